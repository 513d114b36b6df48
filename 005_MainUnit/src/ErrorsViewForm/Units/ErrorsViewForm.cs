/*
 * Mirrors four Delphi units as .NET classes, each with a static constructor that forces the class
 * constructors of the units it depends on, in a fixed order, and then calls its own initialization
 * hook, which is empty in every class shown. The runtime runs a type's static constructor at most
 * once, so a unit reached along several paths, such as LraResult through both LraGlobals and
 * RG_AnalysisInjector, initializes only on the first request. The ErrorsViewForm class also holds
 * log formats with Delphi-style %s placeholders rather than .NET {0} ones, and constants whose
 * values are "unit:name" resource keys rather than display text. LraGlobals exposes four shared
 * static references, and three classes keep a nested private holder of static fields typed with
 * the unit's classes.
 */
namespace ErrorsViewForm.Units
{
    /// <summary>
    /// Type: <c>ErrorsViewForm</c>
    /// </summary>
    /// <remarks>
    /// Delphi File: ErrorsViewForm.pas
    /// </remarks>
    public sealed class ErrorsViewForm
    {
        /// <summary>
        /// Delphi Const: <c>ErrorsAvailable</c>
        /// </summary>
        public const string rdsErrorsAvailable = "ErrorsAvailable";

        /// <summary>
        /// Delphi Const: <c>NoErrorsAvailable</c>
        /// </summary>
        public const string rdsNoErrorsAvailable = "NoErrorsAvailable";

        /// <summary>
        /// Delphi Const: <c>ErrorsRetrieved</c>
        /// </summary>
        public const string rdsErrorsRetrieved = "ErrorsRetrieved";

        /// <summary>
        /// Delphi Const: <c>%s: Exception occurred while trying to set time filter. Inner message: %s</c>
        /// </summary>
        public const string VIEW_ERROR_WHILE_TRYING_TO_SET_FILTER_LOG = "%s: Exception occurred while trying to set time filter. Inner message: %s";

        /// <summary>
        /// Delphi Const: <c>No Analysis session is currently open.</c>
        /// </summary>
        public const string NO_SESSION_IS_OPENED_LOG = "No Analysis session is currently open.";

        /// <summary>
        /// Delphi Const: <c>%s: Exception occurred while trying to get the Controller output messages view for this session. Inner message: %s</c>
        /// </summary>
        public const string ERROR_WHILE_TRYING_TO_GET_ERRORS_LOG = "%s: Exception occurred while trying to get the Controller output messages view for this session. Inner message: %s";

        /// <summary>
        /// Resource key: <c>ErrorsViewForm:NO_SESSION_IS_OPENED</c>
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute()]
        public const string NO_SESSION_IS_OPENED = "ErrorsViewForm:NO_SESSION_IS_OPENED";

        /// <summary>
        /// Resource key: <c>ErrorsViewForm:CLICK_TO_GET_ERRORS</c>
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute()]
        public const string CLICK_TO_GET_ERRORS = "ErrorsViewForm:CLICK_TO_GET_ERRORS";

        /// <summary>
        /// Resource key: <c>ErrorsViewForm:ERROR_WHILE_TRYING_TO_GET_ERRORS</c>
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute()]
        public const string ERROR_WHILE_TRYING_TO_GET_ERRORS = "ErrorsViewForm:ERROR_WHILE_TRYING_TO_GET_ERRORS";

        /// <summary>
        /// Runs the first time a static member of this class is used. Reading one of the const
        /// strings above does not trigger it, because constant values are copied into the calling
        /// code at compile time. Each call below forces one dependency's static constructor, and a
        /// call for a type that is already initialized returns without running it again.
        /// </summary>
        static ErrorsViewForm()
        {
            // The list follows the unit dependency order. Moving a line changes which unit
            // initializes first, which matters only where one unit's setup reads another unit's
            // static state.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            // LraBaseForm is forced after the VCL Dialogs unit and before StdCtrls. Its
            // constructor can count on Dialogs being ready, but not on StdCtrls being forced from
            // this list.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraBaseForm.Units.LraBaseForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SessionMgr.Units.SessionMgr).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PCLoggerFactory.Units.PCLoggerFactory).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.NetControlContainer).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.NetControl).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.NetControlWrapper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Wrapper.OutputUIWrapperLib.Units.OutputUIWrapperControl).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            // ErrorsHelper and, further down, ErrorsOcxHelper are forced separately. Each one's
            // static state is set up by the time the hook at the end runs.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ErrorsHelper.Units.ErrorsHelper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraTime.Units.LraTime).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScenarioDoc.Units.ScenarioDoc).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnitInf.Units.MainUnitInf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ErrorsOcxHelper.Units.ErrorsOcxHelper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_ComFunctions.Units.Lra_ComFunctions).TypeHandle);
            // LraResult is last in this list, so if an earlier unit already forced it, this call
            // is a no-op.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
            // Runs only after every dependency above has been forced, so any setup added to this
            // empty hook can use all of them.
            InitializeErrorsViewUnits();
        }
        #region Insert Into INITIALIZATION Section

        /// <summary>
        /// Delphi Initialization Section
        /// </summary>
        public static void InitializeErrorsViewUnits()
        {
        }
        #endregion Insert Into INITIALIZATION Section
        #region Insert Into DECLARATION Section
        /// <summary>
        /// Private nested holder for a single static field of the form type. Only code inside the
        /// holder can reach it.
        /// </summary>
        private static class ErrorsViewFormHolder
        {
            /// <summary>
            /// Starts null and nothing in this class assigns it.
            /// </summary>
            private static TErrorsViewForm TErrorsViewForm;
        }

        #endregion Insert Into DECLARATION Section
    }
}
namespace LraGlobals.Units
{
    /// <summary>
    /// Type: <c>LraGlobals</c>
    /// </summary>
    /// <remarks>
    /// Delphi File: LraGlobals.pas
    /// </remarks>
    public sealed class LraGlobals
    {
        /// <summary>
        /// Delphi Var: <c>GLra_ResultManager</c>
        /// </summary>
        public static LraResult.TLra_ResultMgr GLra_ResultManager;

        /// <summary>
        /// Delphi Var: <c>GLra_SummaryDoc</c>
        /// </summary>
        public static LraSummaryData.TLra_SummaryData GLra_SummaryDoc;

        /// <summary>
        /// Delphi Var: <c>GLra_ChartViewFactory</c>
        /// </summary>
        public static LraChartViewFactory.TLra_ChartViewFactory GLra_ChartViewFactory;

        /// <summary>
        /// Delphi Var: <c>GLra_ReportGenerator</c>
        /// </summary>
        public static RCW_ReportGeneratorLib.IRG_Facade GLra_ReportGenerator;

        /// <summary>
        /// Any read or write of one of the four public fields runs this constructor first. The
        /// fields start null and nothing here assigns them, so readers must allow for null until
        /// other code stores an instance.
        /// </summary>
        static LraGlobals()
        {
            // The base unit goes first, ahead of the three units that declare the field types.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            // These three calls force the units behind the types of three globals. Nothing is
            // forced for the report generator's interface library, so that field's type gets no
            // unit initialization from here.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartViewFactory.Units.LraChartViewFactory).TypeHandle);
            // Empty hook, called once the three units above are ready.
            InitializeGlobalUnits();
        }
        #region Insert Into INITIALIZATION Section

        /// <summary>
        /// Delphi Initialization Section
        /// </summary>
        public static void InitializeGlobalUnits()
        {
        }
        #endregion Insert Into INITIALIZATION Section
    }
}
namespace RG_AnalysisInjector.Units
{
    /// <summary>
    /// Type: <c>RG_AnalysisInjector</c>
    /// </summary>
    /// <remarks>
    /// Delphi File: RG_AnalysisInjector.pas
    /// </remarks>
    public sealed class RG_AnalysisInjector
    {
        /// <summary>
        /// Forces LraGlobals partway through the list. That way the shared globals class and,
        /// through its constructor, LraResult are both initialized before this unit's hook runs.
        /// </summary>
        static RG_AnalysisInjector()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RG_Constants.Units.RG_Constants).TypeHandle);
            // LraGlobals' own constructor forces LraResult. The explicit LraResult call at the end
            // of this list then finds it already initialized and returns at once. Worked order:
            // System, RG_Constants, then LraGlobals (System again as a no-op, LraResult,
            // LraSummaryData, LraChartViewFactory), then Classes and the rest.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraGlobals.Units.LraGlobals).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RG_Interfaces.Units.RG_Interfaces).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GeneralClasses.Units.GeneralClasses).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PCLoggerFactory.Units.PCLoggerFactory).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            // No-op when LraGlobals has already forced LraResult, as traced above. It is kept, so
            // this unit stays correct even if LraGlobals stops forcing LraResult.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
            // Empty hook, reached only after all ten units above are initialized.
            InitializeInjectorUnits();
        }
        #region Insert Into INITIALIZATION Section

        /// <summary>
        /// Delphi Initialization Section
        /// </summary>
        public static void InitializeInjectorUnits()
        {
        }
        #endregion Insert Into INITIALIZATION Section
        #region Insert Into DECLARATION Section
        /// <summary>
        /// Private nested holder of six static fields: one typed with the event-argument class,
        /// four with the handler types and one with the injector class.
        /// </summary>
        private static class InjectorEventHolder
        {
            /// <summary>
            /// Each of these fields starts null and is reachable only inside the holder.
            /// </summary>
            private static TaskEventArgs TaskEventArgs;
            private static TaskUpdateEventHandler TaskUpdateEventHandler;
            private static TasksFinishedEventHandler TasksFinishedEventHandler;
            private static TaskNotifyFailureEventHandler TaskNotifyFailureEventHandler;
            private static NotifyGeneralFailureHandler NotifyGeneralFailureHandler;
            private static TRG_AnalysisInjector TRG_AnalysisInjector;
        }

        #endregion Insert Into DECLARATION Section
    }
}
namespace IndeterminateProgressForm.Units
{
    /// <summary>
    /// Type: <c>IndeterminateProgressForm</c>
    /// </summary>
    /// <remarks>
    /// Delphi File: IndeterminateProgressForm.pas
    /// </remarks>
    public sealed class IndeterminateProgressForm
    {
        /// <summary>
        /// If a unit forced below ever forced this class back, the runtime would return at once on
        /// the same thread. That unit would then see this class before this constructor had
        /// finished.
        /// </summary>
        static IndeterminateProgressForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            // LraBaseForm comes after the VCL form and dialog units here too, the same order as in
            // ErrorsViewForm.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraBaseForm.Units.LraBaseForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            // Forcing RG_AnalysisInjector brings in its whole chain: RG_Constants, LraGlobals,
            // LraResult and the rest. The later RG_Constants call on the next line then returns
            // without running again.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RG_AnalysisInjector.Units.RG_AnalysisInjector).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RG_Constants.Units.RG_Constants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RG_Exception.Units.RG_Exception).TypeHandle);
            // The three NetControl units are forced before AnalysisIconsForm and the progress-bar
            // wrapper, so those two see them already initialized.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.NetControlContainer).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.NetControl).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.NetControlWrapper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AnalysisIconsForm.Units.AnalysisIconsForm).TypeHandle);
            // This wrapper unit is forced only after the NetControl units above, matching
            // ErrorsViewForm, where the output wrapper also follows them.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Wrapper.IndeterminateProgressBarWrapperLib.Units.IndeterminateProgressBarWrapper).TypeHandle);
            // PCLoggerFactory and LraConstants were likely already initialized through
            // RG_AnalysisInjector, whose list includes both, so these calls usually return at
            // once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PCLoggerFactory.Units.PCLoggerFactory).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            // Empty hook, called after all 26 forced units.
            InitializeProgressUnits();
        }
        #region Insert Into INITIALIZATION Section

        /// <summary>
        /// Delphi Initialization Section
        /// </summary>
        public static void InitializeProgressUnits()
        {
        }
        #endregion Insert Into INITIALIZATION Section
        #region Insert Into DECLARATION Section
        /// <summary>
        /// Private nested holder for a single static field of the progress form type.
        /// </summary>
        private static class ProgressFormHolder
        {
            /// <summary>
            /// Starts null and is reachable only from inside the holder.
            /// </summary>
            private static TIndeterminateProgressForm TIndeterminateProgressForm;
        }

        #endregion Insert Into DECLARATION Section
    }
}
