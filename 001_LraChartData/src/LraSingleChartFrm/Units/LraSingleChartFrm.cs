/*
 * Four sealed classes, one per namespace, each run a static constructor that forces the type
 * initializers of the classes they depend on, in listed order, and then call their own empty
 * Initialize. Those dependencies include the Borland Delphi and VCL runtime classes, TeeChart
 * classes and cx editor classes. Calling any static member of one of these classes from outside,
 * Initialize included, runs its whole chain first. LraSingleChartFrm also reads one UI flag from
 * the application INI file through _ReadConfigurationSettings, and LegendColumns holds three
 * resource key strings.
 */
namespace LraSingleChartFrm.Units
{
    /// <summary>
    /// Static holder for the single-chart form's dependency setup and its one configuration flag,
    /// which _ReadConfigurationSettings fills from the INI file.
    /// </summary>
    public sealed class LraSingleChartFrm
    {
        /// <summary>
        /// Because the class declares an explicit static constructor, it runs before the first
        /// access to any static member here. That includes _ReadConfigurationSettings and the two
        /// flags, so every listed dependency is initialized before they are used.
        /// </summary>
        static LraSingleChartFrm()
        {
            // This asks for the type initializer of the class whose initializer is already
            // running. The runtime sees that on the same thread and returns at once, so this does
            // not recurse.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSingleChartFrm).TypeHandle);
            // RunClassConstructor runs a type's initializer only if it has not run yet. The order
            // of these lines is therefore the order in which not-yet-initialized dependencies
            // start. If a dependency's own initializer reaches back into this class during that
            // time, it sees static fields still at their defaults.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            // The project's own classes are mixed in with the library ones, so a project class is
            // only sure to see the library classes listed above it as already initialized.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartForm.Units.LraChartForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeeEdit.Units.TeeEdit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeEngine.Units.TeEngine).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Series.Units.Series).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeeProcs.Units.TeeProcs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Chart.Units.Chart).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSeries.Units.LraSeries).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ToolWin).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeeScroB.Units.TeeScroB).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(groupbydata.Units.groupbydata).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(filterdata.Units.filterdata).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GeneralClasses.Units.GeneralClasses).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeeTools.Units.TeeTools).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FrameMsrNameProps.Units.FrameMsrNameProps).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxEdit.Units.cxEdit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxTextEdit.Units.cxTextEdit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxMaskEdit.Units.cxMaskEdit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxDropDownEdit.Units.cxDropDownEdit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RangeDlg.Units.RangeDlg).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraTime.Units.LraTime).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnitInf.Units.MainUnitInf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TelraVia.Units.TelraVia).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_DrillDownOptions.Units.Lra_DrillDownOptions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIGeneralClasses.Units.UIGeneralClasses).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTree.Units.MsrsTree).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIInfoMsr.Units.UIInfoMsr).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LogUtils.Units.LogUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MyIniFiles.Units.MyIniFiles).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConfigUtils.Units.LraConfigUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Colors.Units.Lra_Colors).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ValuesData.Units.ValuesData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(graphmetadatainfo.Units.graphmetadatainfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(data.Units.data).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Mask).TypeHandle);
            // Runs after every dependency above, so code added to Initialize can rely on all of
            // them being ready.
            Initialize();
        }
        
        /// <summary>
        /// Stays false unless _ReadConfigurationSettings finds the key set to true. A missing file,
        /// section or key leaves it false through the ReadBool default.
        /// </summary>
        internal static bool _DoNotResetChartViewOnApplyTemplate;
        
        /// <summary>
        /// _ReadConfigurationSettings never writes this flag. It stays false unless other code sets
        /// it, so a caller that wants to read the INI only once has to track that itself.
        /// </summary>
        internal static bool _isConfigSettingsReadComplete;
        
        /// <summary>
        /// Opens the INI file named by Get_Ini_FileName, copies the
        /// DoNotResetChartViewOnApplyTemplate value from the "UI Settings" section into the static
        /// flag, and frees the file object. It returns true when the read completes and never
        /// returns false. If opening or reading throws, the exception propagates to the caller and
        /// the flag keeps its earlier value.
        /// </summary>
        internal static bool _ReadConfigurationSettings()
        {
            MyIniFiles.TMyMemIniFile LraIni;
            string initFileName;
            bool Result;
            // The path comes from Get_Ini_FileName applied to the LRA_INI_FILSPEC constant, so
            // this method reads whichever file that helper resolves.
            initFileName = LraConfigUtils.TConstUtil.Get_Ini_FileName(LraConfigUtils.TConstUtil.__n3f742ed4ee1d73062000c799.LRA_INI_FILSPEC);
            // The object is built before the try block. If the constructor throws, there is
            // nothing yet to free, and the finally block never runs on a null reference.
            LraIni = new MyIniFiles.TMyMemIniFile(initFileName, false);
            try
            {
                // The call goes through the TCustomIniFile view of the object. The default of
                // false covers a missing section or key: with no
                // "DoNotResetChartViewOnApplyTemplate" entry under "UI Settings", the flag ends up
                // false.
                _DoNotResetChartViewOnApplyTemplate = ((Borland.Vcl.TCustomIniFile)LraIni).ReadBool("UI Settings", "DoNotResetChartViewOnApplyTemplate", false);
                // Result is set only after ReadBool has returned. An exception from ReadBool
                // therefore skips both this line and the return.
                Result = true;
            }
            finally
            {
                ((Borland.Vcl.TCustomIniFile)LraIni).Free();
            }
            // Reached only along the successful path, so the value returned here is always true.
            return Result;
        }
        /// <summary>
        /// Nested private holder that declares one static field of the TLra_SingleChartForm type.
        /// Nothing in this class reads or writes that field.
        /// </summary>
        private static class UnitTypes
        {
            private static TLra_SingleChartForm TLra_SingleChartForm;
        }
        /// <summary>
        /// Empty, and called last by the static constructor. Because it is public and static,
        /// calling it from outside is enough to force the whole dependency chain above to run.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}

namespace LraOverlayForm.Units
{
    /// <summary>
    /// Dependency setup for the overlay chart form. It has the same layout as LraSingleChartFrm but
    /// no configuration reading, and its list also covers GanttCh, TeCanvas and the VCL Types
    /// class.
    /// </summary>
    public sealed class LraOverlayForm
    {
        /// <summary>
        /// Runs before the first access to any static member of this class. It starts each listed
        /// dependency that has not been initialized yet, then calls Initialize.
        /// </summary>
        static LraOverlayForm()
        {
            // This is the class's own initializer, already in progress on this thread, so the
            // runtime returns immediately.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraOverlayForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartForm.Units.LraChartForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeeEdit.Units.TeeEdit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeEngine.Units.TeEngine).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Series.Units.Series).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeeProcs.Units.TeeProcs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Chart.Units.Chart).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            // LraSeries comes before LraChartData here but after it in LraSingleChartFrm.
            // Whichever of the two classes is touched first decides the order in which these
            // dependencies start.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSeries.Units.LraSeries).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ToolWin).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeeScroB.Units.TeeScroB).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Colors.Units.Lra_Colors).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeeTools.Units.TeeTools).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FrameMsrNameProps.Units.FrameMsrNameProps).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxEdit.Units.cxEdit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxTextEdit.Units.cxTextEdit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxMaskEdit.Units.cxMaskEdit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxDropDownEdit.Units.cxDropDownEdit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
            // GanttCh and TeCanvas appear only in this class's list, so they are initialized here
            // only if no earlier code has already triggered them.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GanttCh.Units.GanttCh).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIInfoMsr.Units.UIInfoMsr).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeCanvas.Units.TeCanvas).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            // Called only after every type initializer above has been requested.
            Initialize();
        }
        
        /// <summary>
        /// Declares one private static field of the TLra_OverlayChartForm type, which no code in
        /// this class uses.
        /// </summary>
        private static class UnitTypes
        {
            private static TLra_OverlayChartForm TLra_OverlayChartForm;
        }
        /// <summary>
        /// Empty. A public static call to it runs the static constructor first, which is its only
        /// effect.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}

namespace LegendDlg.Units
{
    /// <summary>
    /// Dependency setup for the legend line dialog. Its shorter list pulls in LraBaseForm together
    /// with the VCL, LRTypes, Lra_Functions and LraConstants classes.
    /// </summary>
    public sealed class LegendDlg
    {
        /// <summary>
        /// Same pattern as the other classes: it forces the listed initializers in order and then
        /// calls Initialize.
        /// </summary>
        static LegendDlg()
        {
            // Own type, already initializing, so this call returns without re-entering.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LegendDlg).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            // LraBaseForm is started after Dialogs but before StdCtrls, ExtCtrls and ComCtrls, so
            // it can only count on the classes listed above it having run.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraBaseForm.Units.LraBaseForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            // Runs once all of the dependencies above have been requested.
            Initialize();
        }
        
        /// <summary>
        /// Holds one private static field each for TScaleMode, TLineInfo and TLegendLineDlg.
        /// Nothing in this class reads any of them.
        /// </summary>
        private static class UnitTypes
        {
            private static TScaleMode TScaleMode;
            private static TLineInfo TLineInfo;
            private static TLegendLineDlg TLegendLineDlg;
        }
        /// <summary>
        /// Empty. Invoking it from outside is a way to trigger this class's static constructor.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}

namespace LegendColumns.Units
{
    public sealed partial class LegendColumns
    {
        /// <summary>
        /// Forces the listed initializers, which include CheckLst, Buttons and LraHelpDefs, before
        /// Initialize and before any of the three key constants below are reached through static
        /// access.
        /// </summary>
        static LegendColumns()
        {
            // Self-reference to an initializer already in progress, so the runtime returns at
            // once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LegendColumns).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.CheckLst).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSeries.Units.LraSeries).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraBaseForm.Units.LraBaseForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            // LraHelpDefs is the last dependency started, so Initialize is the first code here
            // that can rely on it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraHelpDefs.Units.LraHelpDefs).TypeHandle);
            // Called after every dependency above, as in the other classes.
            Initialize();
        }
        
        /// <summary>
        /// Declares one private static field of the TLegendColumnsDlg type, which this class never
        /// touches.
        /// </summary>
        private static class UnitTypes
        {
            private static TLegendColumnsDlg TLegendColumnsDlg;
        }
        /// <summary>
        /// The attribute marks this constant as a resource key rather than display text. Its value
        /// has the form unit:class.method:name, here naming TLegendColumnsDlg.CheckBasicColumns
        /// with the last segment Mand. Editing any segment changes the key itself.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute()]
        public const string sMand = "LegendColumns:TLegendColumnsDlg.CheckBasicColumns:Mand";
        /// <summary>
        /// Differs from sMand only in its last segment, MandFirst. The three keys must stay
        /// distinct, or two of them would resolve to the same entry.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute()]
        public const string sMandFirst = "LegendColumns:TLegendColumnsDlg.CheckBasicColumns:MandFirst";
        /// <summary>
        /// The third key for the same method, with the last segment FormatStr. It follows the same
        /// unit:class.method:name layout as the two keys above it.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute()]
        public const string sFormatStr = "LegendColumns:TLegendColumnsDlg.CheckBasicColumns:FormatStr";
        /// <summary>
        /// Empty. Calling it from outside only forces this class's static constructor to run.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
