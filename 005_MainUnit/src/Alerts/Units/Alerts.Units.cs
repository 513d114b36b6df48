/*
 * Five sealed classes, each in its own namespace, make a fixed set of dependent types run their
 * static initializers. Each class has a static constructor that calls
 * RuntimeHelpers.RunClassConstructor once per listed type, from top to bottom, so those
 * initializers run in that order. It then calls the class's own empty public static method.
 * Calling that public method from elsewhere sets off the chain, because C# initializes a type with
 * an explicit static constructor before its first static member is used. LRTreeForm also has a
 * helper that copies the first filter entry from one object into another and then frees the source
 * object.
 */
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace Alerts.Units
{
	/// <summary>
	/// Holds no instance state. Its only job is to bring the alert-related form, chart, session and
	/// grid units into an initialized state, in a fixed order, the first time this class is
	/// touched.
	/// </summary>
	public sealed class Alerts
	{
		/// <summary>
		/// Runs once per process, on the first use of any static member of Alerts. Each call below
		/// runs the named type's static initializer if it has not run yet, and returns at once if
		/// that type was already initialized by another path.
		/// </summary>
		static Alerts()
		{
			// The list opens with this class itself. Its initializer is already running on this
			// thread, so the runtime does not start it a second time and goes on to the next line.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Alerts).TypeHandle);
			// The calls run strictly top to bottom, so the System unit and the framework units up
			// to Dialogs are initialized before any application unit further down. Moving a line
			// changes which initializer runs first.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			// From here the list moves to the application's chart, alert, result, session and time
			// units, mixed in with the cx grid and editor units. Each one is forced in exactly
			// this order.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DiagAlerts.Units.DiagAlerts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AlertsConstants.Units.AlertsConstants).TypeHandle);
			// If any listed initializer throws, RunClassConstructor raises a
			// TypeInitializationException and the remaining lines are skipped. This class's own
			// initialization then fails, and the runtime reports a TypeInitializationException on
			// every later use of Alerts in the process.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SessionMgr.Units.SessionMgr).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartFactory.Units.LraChartFactory).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraTime.Units.LraTime).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxStyles.Units.cxStyles).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxCustomData.Units.cxCustomData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGraphics.Units.cxGraphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxFilter.Units.cxFilter).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxData.Units.cxData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxDataStorage.Units.cxDataStorage).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxEdit.Units.cxEdit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxDBData.Units.cxDBData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGridLevel.Units.cxGridLevel).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxClasses.Units.cxClasses).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGridCustomView.Units.cxGridCustomView).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGridCustomTableView.Units.cxGridCustomTableView).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGridTableView.Units.cxGridTableView).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGridDBTableView.Units.cxGridDBTableView).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGrid.Units.cxGrid).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGridStrs.Units.cxGridStrs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxImage.Units.cxImage).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxHyperLinkEdit.Units.cxHyperLinkEdit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxEditRepositoryItems.Units.cxEditRepositoryItems).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxImageComboBox.Units.cxImageComboBox).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIGeneralClasses.Units.UIGeneralClasses).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
			// MainUnit is also named in LraSummary, RawDataFrm and LRTreeForm. Whichever of those
			// classes is initialized first runs MainUnit's initializer, and the later calls find
			// it already done.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnit.Units.MainUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartViewFactory.Units.LraChartViewFactory).TypeHandle);

			// This is reached only after every listed type has initialized without throwing. The
			// call goes to the empty method below, so it adds no work of its own.
			Alerts.sn();
		}

		/// <summary>
		/// The body is empty. Calling it from outside forces the static constructor above to run
		/// first, and that chain of initializers is the only effect.
		/// </summary>
		public static void sn()
		{
		}

		#region RTL
		/// <summary>
		/// Private nested holder that is reachable only from inside Alerts. It carries a static
		/// field typed as the alerts form type.
		/// </summary>
		private static class AlertsFormTypes
		{
			/// <summary>
			/// Never assigned in this class, so it keeps the default null.
			/// </summary>
			private static TAlertsForm TAlertsForm;
		}
		#endregion RTL
	}
}


namespace LraSummary.Units
{
	/// <summary>
	/// Holds no instance state. It forces the summary form's dependencies to initialize in a fixed
	/// order: framework units, flow and progress units, control wrappers, SLA units and chart
	/// units.
	/// </summary>
	public sealed class LraSummary
	{
		/// <summary>
		/// Runs once per process, when LraSummary is first used. Each listed type's initializer
		/// runs at most once however many of these classes name it. For example, LraResult is also
		/// listed by Alerts, RawDataFrm and LRTreeForm, and only the first of them to run actually
		/// executes it.
		/// </summary>
		static LraSummary()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummary).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			// The application units start here, after the framework units above. Input supplier,
			// progress and flow types are initialized before the summary data and result types
			// that follow them.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GUIInputSupplier.Units.GUIInputSupplier).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraProgress.Units.LraProgress).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowConstants.Units.FlowConstants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OfficeWorkarounds.Units.OfficeWorkarounds).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryInf.Units.LraSummaryInf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowClient.Units.FlowClient).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRASimpleProgressForm.Units.LRASimpleProgressForm).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartFactory.Units.LraChartFactory).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIGeneralClasses.Units.UIGeneralClasses).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ToolWin).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			// The control container, control and wrapper types are forced through the same call as
			// the units. Like the others, each is initialized only once for the process.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetControlContainer).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowSummaryHelper.Units.FlowSummaryHelper).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InputSupplierInf.Units.InputSupplierInf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ChartSupplierInf.Units.ChartSupplierInf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowFactories.Units.FlowFactories).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetControl).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetControlWrapper).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnitInf.Units.MainUnitInf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Wrapper.WebBrowserWrapperLib.Units.WebBrowserWrapper).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SLASupervisorInf.Units.SLASupervisorInf).TypeHandle);
			// SLA interface, results form and constants units are forced here, between the web
			// browser wrapper and the session manager. Their order relative to MainUnit, which
			// follows a few lines later, is fixed by this sequence.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SLAResultsForm.Units.SLAResultsForm).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SLARulesInf.Units.SLARulesInf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SessionMgr.Units.SessionMgr).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SLAConstants.Units.SLAConstants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnit.Units.MainUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ValdeRio.Units.ValdeRio).TypeHandle);
			// Grids and Types are framework units, but they are initialized near the end, after
			// the application units above. Any application initializer that relies on them runs
			// before they are forced here, unless something else has initialized them already.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Grids).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LogUtils.Units.LogUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowSettings.Units.FlowSettings).TypeHandle);

			// Runs only after all the types above have initialized without throwing. The empty
			// method does nothing further.
			LraSummary.so();
		}

		/// <summary>
		/// The body is empty. Calling it guarantees that LraSummary's static constructor, and so
		/// the whole list above, has run.
		/// </summary>
		public static void so()
		{
		}

		#region RTL
		/// <summary>
		/// Private nested holder for a static field of the summary form type. Only code inside
		/// LraSummary can reach it.
		/// </summary>
		private static class SummaryFormTypes
		{
			/// <summary>
			/// Not assigned here, so it holds null.
			/// </summary>
			private static TLrSummaryForm TLrSummaryForm;
		}
		#endregion RTL
	}
}


namespace RawDataFrm.Units
{
	/// <summary>
	/// Besides forcing the raw data form's dependencies to initialize, it publishes three string
	/// constants that name raw data states.
	/// </summary>
	public sealed class RawDataFrm
	{
		/// <summary>
		/// These are const, so the compiler copies their values into every caller. Changing a value
		/// means callers in other assemblies must be rebuilt to see it. The three values are
		/// distinct, so they can be told apart by string equality.
		/// </summary>
		public const string rdsRawDataAvailable = "RawDataAvailable";
		public const string rdsNoRawDataAvailable = "NoRawDataAvailable";
		public const string rdsRawDataRetrieved = "RawDataRetrieved";

		/// <summary>
		/// Runs once when RawDataFrm is first used. It forces the framework units, the cx grid
		/// units and then the breakdown, chart, memory data source and clipboard units, strictly in
		/// this order.
		/// </summary>
		static RawDataFrm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RawDataFrm).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Grids).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ToolWin).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxStyles.Units.cxStyles).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxCustomData.Units.cxCustomData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGraphics.Units.cxGraphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxFilter.Units.cxFilter).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxData.Units.cxData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxDataStorage.Units.cxDataStorage).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxEdit.Units.cxEdit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGridCustomView.Units.cxGridCustomView).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGridCustomTableView.Units.cxGridCustomTableView).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGridTableView.Units.cxGridTableView).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxClasses.Units.cxClasses).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGridLevel.Units.cxGridLevel).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGrid.Units.cxGrid).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
			// From here the application units follow the cx grid units. Each one is forced only
			// after the whole grid stack above has initialized.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TelraVia.Units.TelraVia).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BreakdownMgrData.Units.BreakdownMgrData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSingleChartFrm.Units.LraSingleChartFrm).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(QGridMemoryDataSource.Units.QGridMemoryDataSource).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
			// Clipbrd is a framework unit placed among the application units. It initializes after
			// the chart units and before LraChartData.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Clipbrd).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ValdeRio.Units.ValdeRio).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnit.Units.MainUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);

			// Reached only when every listed initializer has succeeded. The target method is
			// empty.
			RawDataFrm.sp();
		}

		/// <summary>
		/// The body is empty. Calling it triggers RawDataFrm's static constructor, and that is its
		/// only effect.
		/// </summary>
		public static void sp()
		{
		}

		#region RTL
		/// <summary>
		/// Private nested holder for a static field of the raw data form type.
		/// </summary>
		private static class RawDataFormTypes
		{
			/// <summary>
			/// Never assigned in this class, so it stays null.
			/// </summary>
			private static TRawDataForm TRawDataForm;
		}
		#endregion RTL
	}
}


namespace LRTreeForm.Units
{
	/// <summary>
	/// Forces the tree form's dependencies to initialize: framework units, help, ini file, filter,
	/// chart metadata and dimension units. It also offers a helper that moves one filter entry
	/// between two filter info objects.
	/// </summary>
	public sealed class LRTreeForm
	{
		/// <summary>
		/// Runs once on first use of LRTreeForm. UpdateFilterInfo is a static member, so calling it
		/// first also triggers this constructor, and the whole list below runs before the helper's
		/// body.
		/// </summary>
		static LRTreeForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTreeForm).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckLst).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraHelpDefs.Units.LraHelpDefs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
			// The ini file units are split. This one is initialized early, while IniFiles is
			// forced last in the list, after the config utils unit that sits just before it.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MyIniFiles.Units.MyIniFiles).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(filterdata.Units.filterdata).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GeneralClasses.Units.GeneralClasses).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraBaseForm.Units.LraBaseForm).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TreeViewFix.Units.TreeViewFix).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnit.Units.MainUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(graphmetadatainfo.Units.graphmetadatainfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConfigUtils.Units.LraConfigUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IniFiles).TypeHandle);

			// Reached only if every listed type initialized without throwing. The target method is
			// empty.
			LRTreeForm.sq();
		}

		/// <summary>
		/// Takes two objects that must both be TTemplateFilterInfo. Only the entry at index 0 of
		/// the second object is added to the first; any other entries in it are not carried over.
		/// The second object is freed afterwards, so the caller must not use Obj2 once this
		/// returns.
		/// </summary>
		public static void UpdateFilterInfo(object Obj1, object Obj2) 
		{
			// An explicit cast. A wrong type raises InvalidCastException before anything changes,
			// while null passes the cast and fails on first use.
			var target = (TTemplateFilterInfo)Obj1;
			var source = (TTemplateFilterInfo)Obj2;
			// Reads the first entry of the source. It must happen before the Free call below,
			// because the source object cannot be used after it is freed.
			LRTypes.TChartFilterInfo filterinfoindex = source.Get(0);
			// Adds the entry to the target, so the target gains exactly one element per call.
			target.Add(filterinfoindex);

			// Frees the same object as source. There is no try/finally, so if the cast, Get or Add
			// throws, this line is never reached and Obj2 is not freed.
			Borland.Delphi.TObjectHelper.Free(Obj2);
		}

		/// <summary>
		/// The body is empty. Calling it forces LRTreeForm's static constructor to run.
		/// </summary>
		public static void sq()
		{
		}

		#region RTL
		/// <summary>
		/// Private nested holder for static fields of the tree form type and the filter info type
		/// that UpdateFilterInfo casts to.
		/// </summary>
		private static class TreeFormTypes
		{
			/// <summary>
			/// Neither field is assigned in this class, so both default to null.
			/// </summary>
			private static TTreeForm TTreeForm;
			private static TTemplateFilterInfo TTemplateFilterInfo;
		}
		#endregion RTL
	}
}


namespace Analysis.GUI.Units
{
	/// <summary>
	/// A small initializer class whose static constructor forces only the System unit and the
	/// assembly info constants unit.
	/// </summary>
	public sealed class AssemblyInfo
	{
		/// <summary>
		/// Runs once on first use of AssemblyInfo. It forces the System unit before
		/// AssemblyInfoConstants, so the constants' initializer runs only after System has been set
		/// up.
		/// </summary>
		static AssemblyInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AssemblyInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			// If this initializer throws, the exception propagates as a
			// TypeInitializationException, and AssemblyInfo stays unusable for the rest of the
			// process.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AssemblyInfoConstants.Units.AssemblyInfoConstants).TypeHandle);

			// Reached only after both listed types have initialized.
			AssemblyInfo.sr();
		}

		/// <summary>
		/// The body is empty. Calling it is a way to make AssemblyInfo's static constructor run.
		/// </summary>
		public static void sr()
		{
		}
	}
}
