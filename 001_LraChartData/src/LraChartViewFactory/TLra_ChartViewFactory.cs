/*
 * Turns chart documents into tab chart view forms on top of a chart factory that each instance
 * creates and owns. Every chart-building method asks that factory for a chart, whether from a
 * template object, a template name or file, a chart file, an array of existing charts or the
 * default set, and hands the chart to CreateView. CreateView picks a form class from the chart
 * type, may refresh the chart, attaches it as the form's document and may open the filter dialog.
 * The ForceChartFilterDialog flag changes which of those steps run. Load, Save, Clear and the file
 * methods pass straight through to the factory, and Dispose frees it once.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using LraResult;
using LRTypes;
using LRView;
using LraChart;
using LraChartFactory;

namespace LraChartViewFactory
{
    [TUnitName("LraChartViewFactory")]
    public partial class TLra_ChartViewFactory : MarshalByRefObject, IDisposable, IPersistentVirtuals
    {
        /// <summary>
        /// Registers the instance with the persistent helper, creates the chart factory that all
        /// Create, Load and Save methods call into, and fetches the logger for the "Analysis"
        /// category.
        /// </summary>
        public TLra_ChartViewFactory()
         : base() {
            TPersistentHelper.Create(this);
            m_ChartFactory = new LraChartFactory.TLra_ChartFactory();
            m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
        }

        /// <summary>
        /// Runs the unit's class constructor so unit-level initialisation is done before this type
        /// is first used.
        /// </summary>
        static TLra_ChartViewFactory() {
            RuntimeHelpers.RunClassConstructor(typeof(LraChartViewFactory.Units.LraChartViewFactory).TypeHandle);
        }

        #region IDisposable Members

        /// <summary>
        /// The Disposed_ flag makes repeat calls do nothing, so the factory is freed at most once.
        /// </summary>
        public virtual void Dispose() {
            if (!Disposed_) {
                m_ChartFactory.Free();
                Disposed_ = true;
            }
        }

        #endregion

        #region Other methods
        /// <summary>
        /// Exceptions from the factory or from CreateView reach the caller here, unlike the
        /// chart-file overload below; a null chart from the factory gives a null view.
        /// </summary>
        public TLra_TabChartView CreateChartView(TLra_ChartTemplate Template, TLra_Result[] ResultList) {
            TLra_Chart CN = default;
            TLra_TabChartView CL = default;
            CN = m_ChartFactory.CreateChart(Template, ResultList);
            CL = 
              CreateView(CN);
            return CL;
        }

        /// <summary>
        /// Any exception while building the chart or its view is swallowed and null is returned, so
        /// callers must test for null. A RuntimeWrappedException is unwrapped so ExceptObject holds
        /// the thrown object itself while the handler runs; it is cleared again afterwards.
        /// </summary>
        public TLra_TabChartView CreateChartView(string ChartFileName, TLra_Result[] ResultList, [DefaultParameterValue(true)] bool AddResultNameFilterBy) {
            TLra_TabChartView CreateChartView_result = default;
            try {
                CreateChartView_result = 
                  CreateView(m_ChartFactory.CreateChart(ChartFileName, ResultList, AddResultNameFilterBy));
            } catch (Exception generatedExceptionName) {
                object E = generatedExceptionName is RuntimeWrappedException ? ((RuntimeWrappedException)generatedExceptionName).WrappedException : generatedExceptionName;
                Borland.Delphi.Units.System.ExceptObject = E;
                CreateChartView_result = (TLra_TabChartView)null;
                Borland.Delphi.Units.System.ExceptObject = null;
            }
            return CreateChartView_result;
        }

        public TLra_TabChartView CreateChartViewFromTemplate(string TemplateName, TLra_Result[] ResultList) {
            TLra_TabChartView CreateChartViewFromTemplate_result = default;
            string S = "";
            // The path is the dat directory path, then TemplateName, then the graph extension,
            // joined with no separator added between them.
            S = string.Concat(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), TemplateName, global::LraConstants.Units.LraConstants.GRAPH_EXTENSION);
            CreateChartViewFromTemplate_result = 
              CreateChartViewFromTemplateFile(S, ResultList);
            return CreateChartViewFromTemplate_result;
        }

        public TLra_TabChartView CreateChartViewFromTemplateFile(string TemplateFileName, TLra_Result[] ResultList) {
            TLra_TabChartView CreateChartViewFromTemplateFile_result = default;
            TLra_ChartTemplate CR = default;
            // The template read from the file lives only for this call; the finally block frees it
            // on every path, including the early null return.
            CR = new TLra_ChartTemplate(TemplateFileName);
            try {
                // Only the first result is checked. If it has a metadata handle that reports no
                // data for the template's event type and event name, null is returned and no chart
                // is built. An empty ResultList makes this index throw, and the template is still
                // freed.
                if (ResultList[0].GetMetadataHandle() != null && !ResultList[0].GetMetadataHandle().CheckIfDataExistForEventEx(CR.EventType, CR.EventName)) {
                    CreateChartViewFromTemplateFile_result = (TLra_TabChartView)null;
                    return CreateChartViewFromTemplateFile_result;
                }
                CreateChartViewFromTemplateFile_result = 
                  CreateView(m_ChartFactory.CreateChart(CR, ResultList));
            } finally {
                object obj = CR;
                SysUtils.FreeAndNil(ref obj);
                CR = obj as TLra_ChartTemplate;
            }
            return CreateChartViewFromTemplateFile_result;
        }

        /// <summary>
        /// Asks the factory for a new chart of ChartType built from the given charts and titled
        /// ChartTitle, then wraps it in a view.
        /// </summary>
        public TLra_TabChartView CreateChartView(TLra_ChartType ChartType, TLra_Chart[] ChartArray, string ChartTitle) {
            TLra_TabChartView CreateChartView_result = default;
            CreateChartView_result = 
              CreateView(m_ChartFactory.CreateChart(ChartType, ChartArray, ChartTitle));
            return CreateChartView_result;
        }

        /// <summary>
        /// A wait dialog stays open while the factory builds the default charts. Each chart is
        /// refreshed, and only those returning R_DataOK get a view. The result holds views in chart
        /// order with no gaps, and stays null when no chart has data.
        /// </summary>
        public TLra_TabChartView[] CreateDefaultCharts(TLra_Result LraResult) {
            TLra_TabChartView[] CreateDefaultCharts_result = default;
            string FormatStr = "";
            object[] SysUtils_Format_Arr = new object[2];
            int i = default; int Limit = default; int CurrIndex = default; TLra_Chart[] Charts = default;
            FormatStr = Borland.Delphi.Units.System.LoadResString(typeof(LraChartViewFactory.Units.LraChartViewFactory), "LraChartViewFactory:TLra_ChartViewFactory.CreateDefaultCharts:FormatStr");
            SysUtils_Format_Arr[0] = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:CAP_CR_DEF_GRAPHS");
            SysUtils_Format_Arr[1] = "...";
            UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(SysUtils.Format(FormatStr, SysUtils_Format_Arr), "", Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:CAP_CR_DEF_GRAPHS"));
            try {
            Charts = m_ChartFactory.CreateDefaultCharts(LraResult);
            CurrIndex = 0;
            // Limit is the last index, so a null Charts gives Limit -1 and the loop does not run.
            for (i = 0, Limit = (Charts != null ? Charts.Length : 0) - 1; i <= Limit; i++) {
                string FormatStr_1 = "";
                object[] SysUtils_Format_Arr_1 = new object[2];
                FormatStr_1 = Borland.Delphi.Units.System.LoadResString(typeof(LraChartViewFactory.Units.LraChartViewFactory), "LraChartViewFactory:TLra_ChartViewFactory.CreateDefaultCharts:FormatStr");
                SysUtils_Format_Arr_1[0] = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:W_CR_GRAPHS");
                SysUtils_Format_Arr_1[1] = Charts[i].ChartTitle;
                UIGeneralClasses.Units.UIGeneralClasses.SetWaitDialogCurrentText(SysUtils.Format(FormatStr_1, SysUtils_Format_Arr_1));
                // Charts that get a view are refreshed here, and CreateView may refresh them again
                // unless ForceChartFilterDialog is set.
                if (Charts[i].Refresh() == LRTypes.TReturnCodes.R_DataOK) {
                    UIGeneralClasses.Units.UIGeneralClasses.SetWaitDialogSecText("");
                    CurrIndex++;
                    // The array is grown to exactly CurrIndex slots and the existing views are
                    // copied across. For example, on the third chart with data CurrIndex is 3, the
                    // old array has 2 slots, so a 3-slot array is made and 2 entries copied; the
                    // loop then exits.
                    while (CreateDefaultCharts_result == null || CurrIndex > CreateDefaultCharts_result.Length) {
                        TLra_TabChartView[] OldArr = CreateDefaultCharts_result;
                        CreateDefaultCharts_result = new TLra_TabChartView[global::System.Math.Max((CurrIndex > 0 ? CurrIndex : 0), OldArr != null ? OldArr.Length : 0)];
                        if (CurrIndex > 0 && OldArr != null) {
                            Array.Copy(OldArr, CreateDefaultCharts_result, global::System.Math.Min(OldArr.Length, CurrIndex));
                        }
                    }
                    CreateDefaultCharts_result[CurrIndex - 1] = 
                      CreateView(Charts[i]);
                } else {
                    string FormatStr_2 = "";
                    object[] SysUtils_Format_Arr_2 = new object[2];
                    FormatStr_2 = Borland.Delphi.Units.System.LoadResString(typeof(LraChartViewFactory.Units.LraChartViewFactory), "LraChartViewFactory:TLra_ChartViewFactory.CreateDefaultCharts:FormatStr");
                    SysUtils_Format_Arr_2[0] = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_DATA_FOR_GRAPHS");
                    SysUtils_Format_Arr_2[1] = Charts[i].ChartTitle;
                    UIGeneralClasses.Units.UIGeneralClasses.SetWaitDialogSecText(SysUtils.Format(FormatStr_2, SysUtils_Format_Arr_2));
                    // A chart without data gets no view and is freed here, after its title is
                    // shown in the dialog's second line.
                    Charts[i].Free();
                }
            }
            Charts = null;
            } catch {
                // On an exception, the charts not yet reached (indices i+1 to Limit) are freed
                // before the exception is rethrown. If the factory call itself threw, i and Limit
                // are both 0 and nothing is freed.
                for (int j = i + 1; j <= Limit; j++) {
                    Charts[j].Free();
                }
                throw;
            } finally {
                // This close runs on the normal path and also when an exception leaves the loop.
                UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
            }
            return CreateDefaultCharts_result;
        }

        /// <summary>
        /// Passes through to the owned factory; Save, Clear, SaveToFile and LoadFromFile below do
        /// the same with no work of their own.
        /// </summary>
        public void Load(TLra_Result LraResult) {
            m_ChartFactory.Load(LraResult);
            return;
        }

        public void Save(TLra_Result LraResult) {
            m_ChartFactory.Save(LraResult);
            return;
        }

        public void Clear() {
            m_ChartFactory.Clear();
            return;
        }

        public void SaveToFile(string sFileName) {
            m_ChartFactory.SaveToFile(sFileName);
            return;
        }

        public void LoadFromFile(TLra_Result LraResult, string sFileName) {
            m_ChartFactory.LoadFromFile(LraResult, sFileName);
            return;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the same factory instance this object owns, so it is freed when this object is
        /// disposed.
        /// </summary>
        [Browsable(false)]
        public TLra_ChartFactory ChartFactory {
            get {
                return m_ChartFactory;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns null for a null chart. Otherwise it builds the form for the chart type and
        /// attaches the chart to it. Failures other than a no-data exception free the chart and
        /// rethrow, so a caller must not use the chart after an exception.
        /// </summary>
        public TLra_TabChartView CreateView(TLra_Chart Chart) {
            TLra_TabChartView Result = default;
            TLra_ChartType ChartType = default;
            if (Chart != null) {
                LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, "TLra_ChartViewFactory.CreateView - start");
                // The chart is cast to TLra_ChartTemplate to read its type; a chart of another
                // class makes this cast throw before any form is built.
                ChartType = ((TLra_ChartTemplate)Chart).GetChartType();
                try 
                {
                    // Overlay and extended overlay use the overlay form; breakdown, dynamic and
                    // multi-display types use their own forms; every other type, sensor overlay
                    // included, uses the single-chart form. Each form is created with the
                    // application's main form as its owner.
                    if (ChartType == LRTypes.TLra_ChartType.TC_OVERLAY || ChartType == LRTypes.TLra_ChartType.TC_OVERLAY_EX) {
                        Result = new LraOverlayForm.TLra_OverlayChartForm((Component)Borland.Vcl.Units.Forms.Application.MainForm);
                    } else if (ChartType == LRTypes.TLra_ChartType.TC_BREAKDOWNPLOT) {
                        Result = new LraBreakdownForm.TLra_BreakdownForm((Borland.Vcl.TComponent)Borland.Vcl.Units.Forms.Application.MainForm);
                    } else if (ChartType == LRTypes.TLra_ChartType.TC_DYNAMICPLOT) {
                        Result = new LraDynamicForm.TLra_DynamicForm((Borland.Vcl.TComponent)Borland.Vcl.Units.Forms.Application.MainForm);
                    } else if (ChartType == LRTypes.TLra_ChartType.TC_MULTIDISP) {
                        Result = new LraMultiDispFrm.TLra_MultiDispForm((Component)Borland.Vcl.Units.Forms.Application.MainForm);
                    } else {
                        Result = new LraSingleChartFrm.TLra_SingleChartForm((Component)Borland.Vcl.Units.Forms.Application.MainForm);
                    }
                }
                catch (Exception generatedExceptionName) {
                    Borland.Delphi.Units.System.ExceptObject = generatedExceptionName;
                    Exception E = generatedExceptionName;
                    LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, string.Concat("TLra_ChartViewFactory.CreateView: Unable to create view: ", E.Message));
                    object obj = Chart;
                    SysUtils.FreeAndNil(ref obj);
                    Chart = obj as TLra_Chart;
                    throw ;
                }
                // The chart is refreshed unless the filter dialog is forced; sensor overlay and
                // breakdown charts are refreshed in every case. For example, with the flag set a
                // dynamic plot is not refreshed here.
                if (!m_ForceChartFilterDialog || ChartType == LRTypes.TLra_ChartType.TC_OVERLAY_SENSOR || ChartType == LRTypes.TLra_ChartType.TC_BREAKDOWNPLOT) {
                    LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, "   refresh Chart document");
                    Chart.Refresh();
                }
                LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, "   set document to form");
                try 
                {
                    Result.SetDocument((TLra_Document)Chart);
                }
                catch (LraChartData.ELra_NoDataException EE) {
                    Borland.Delphi.Units.System.ExceptObject = EE;
                    LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, "<<< NO DATA >>>");
                    if (Result is LraChartForm.TLra_ChartForm) {
                        (Result as LraChartForm.TLra_ChartForm).DisplayNoDataGraph();
                    }
                    Borland.Delphi.Units.System.ExceptObject = null;
                }
                catch (Exception generatedExceptionName_1) {
                    Borland.Delphi.Units.System.ExceptObject = generatedExceptionName_1;
                    Exception E = generatedExceptionName_1;
                    LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, string.Concat("TLra_ChartViewFactory.CreateView: Unable to set document: ", E.Message));
                    object obj = Chart;
                    SysUtils.FreeAndNil(ref obj);
                    Chart = obj as TLra_Chart;
                    throw ;
                }
                // The filter and group-by dialog opens only when the flag is set, the form is a
                // TLra_ChartForm and the view reports data.
                if (m_ForceChartFilterDialog && Result is LraChartForm.TLra_ChartForm && ((TLra_ChartView)Result).HasData()) {
                    LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, "   call Graph Filter dialog");
                    ((LraChartForm.TLra_ChartForm)Result).FilterGroupBySet(null, null, LraChartForm.TFilterGroupBy.FilterAndGroupBy);
                }
                LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, "TLra_ChartViewFactory.CreateView - end");
                return Result;
            } else {
                return Result;
            }
        }

        /// <summary>
        /// When true, CreateView skips its own refresh for most chart types and opens the filter
        /// dialog after the document is attached.
        /// </summary>
        [Browsable(false)]
        public bool ForceChartFilterDialog {
            get {
                return m_ForceChartFilterDialog;
            }
            [param: In]
            set {
                m_ForceChartFilterDialog = value;
            }
        }

        #endregion

        #region Declarations
        /// <summary>
        /// The persistent members in this region pass straight to TPersistentHelper.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }

        /// <summary>
        /// The explicit interface member calls the virtual one so that overrides in subclasses
        /// still take effect.
        /// </summary>
        void IPersistentVirtuals.AssignTo(MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer) {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void IPersistentVirtuals.DefineProperties(TFiler Filer) {
            this.DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner() {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentVirtuals.GetOwner() {
            return this.GetOwner();
        }

        public virtual void Assign(MarshalByRefObject Source) {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual string GetNamePath() {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner(this);
        }
        /// <summary>
        /// Free and the object members below pass straight to TObjectHelper.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType() {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These static class-level methods take the MetaClass as Self, in place of an instance.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(MetaClass Self) {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(MetaClass Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(MetaClass Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(MetaClass Self, TClass AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion

        /// <summary>
        /// Class reference for TLra_ChartViewFactory, used to create instances through a class
        /// reference instead of a direct constructor call.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaClass : TClass
        {
            /// <summary>
            /// Creates the instance through the parameterless constructor, so it gets its own new
            /// chart factory.
            /// </summary>
            public virtual object Create() {
                object __n44d8890f883820620ec58307_result = new TLra_ChartViewFactory();
                return __n44d8890f883820620ec58307_result;
            }

            /// <summary>
            /// Stores the type handle of TLra_ChartViewFactory as the instance type this class
            /// reference stands for.
            /// </summary>
            public MetaClass() {
                FInstanceTypeHandle = typeof(TLra_ChartViewFactory).TypeHandle;
            }

            public static new readonly MetaClass Instance;

            /// <summary>
            /// Builds the single Instance and then runs the outer class's static constructor, so
            /// the unit's initialisation has run once the class reference exists.
            /// </summary>
            static MetaClass() {
                Instance = new TLra_ChartViewFactory.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TLra_ChartViewFactory).TypeHandle);
            }
        }
    }
}
