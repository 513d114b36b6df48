/*
 * Builds analysis charts for the first loaded result. Each chart comes from a graph template file
 * in the dat directory, with a filter and a time granularity applied. Single-template charts are
 * built by InternalGetChartByTemplateAndFilter and InternalGetChartByObservation. The public
 * methods first derive a filter and granularity from the flow inputs, then pass them to those
 * builders. MergeCharts and GetOverlaidChart combine several charts or chart data sets into one
 * merged chart. Every chart reads from the result manager's first result object, which the methods
 * fetch again on each call rather than caching it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace ChartSupplier {
	[TUnitName("ChartSupplier")]
	public partial class TChartSupplier: ChartSupplierInf.IChartSupplier {
	
		/// <summary>
		/// Derives a granularity from the width of the selected time range, divided by 1000,
		/// rounded, and held to a floor of 5.
		/// </summary>
		internal float SuggestGranularity (FlowAnalysisInputs.TFlowAnalysisInputs Inputs) {
			// Worked example: a range of 300000 gives 300. A range of 3000 gives 3, which is
			// raised to 5. A zero or reversed range also yields 5.
			return (float)global::System.Math.Max (Convert.ToInt64 (Math.Round ((Inputs.SelectedTimeRange.max - Inputs.SelectedTimeRange.min) / 1000.0)), 5);
		}
		
		/// <summary>
		/// Builds one chart from a template file name, including its extension, against the first
		/// result. A Granularity of -1 leaves the template's own granularity, and a null
		/// ActiveFilter leaves the data unfiltered.
		/// </summary>
		internal LraChart.TLra_Chart InternalGetChartByTemplateAndFilter (string TemplateName, filterdata.TLra_FilterData ActiveFilter, float Granularity) {
			string TemplatePath;
			LraResult.TLra_Result Result;
			LraChartData.TLra_SingleChartData ChartData;
			LraChart.TLra_ChartTemplate ChartTemplate;
			LraChart.TLra_Chart Chart;
			LraChart.TLra_Chart result;
			
			// TemplateName is appended to the dat directory as given, so callers pass the full
			// file name such as "ResponseTime.def".
			TemplatePath = String.Concat (Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath (), TemplateName);
			Result = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.FirstResultObj ();
			
			ChartTemplate = new LraChart.TLra_ChartTemplate (TemplatePath);
			
			ChartData = new LraChartData.TLra_SingleChartData (Result, String.Concat (Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath (), TemplateName), false);
			// -1 is the sentinel every default-granularity caller in this class passes; any other
			// value, including 0, is applied.
			if (Granularity != -1) {
				ChartData.ChangeGranularity (Granularity);
			}
			if (ActiveFilter != null) {
				ChartData.ApplyExternalFilter (ActiveFilter);
			}
			// Refresh runs only after granularity and filter are set, so the loaded data reflects
			// both.
			ChartData.Refresh ();
			// The suggestors read the series of SeriesInfoArray[0], which Refresh leaves to its caller.
			if (!ChartData.NoData) {
				ChartData.UpdateSeriesInfo (ChartData.BaseDisplayOptions);
			}
			
			// The chart wraps the prepared data together with the template parsed from the same
			// path.
			Chart = new LraChart.TLra_Chart (ChartData, ChartTemplate);
			
			result = Chart;
			
			return result;
		}
		
		/// <summary>
		/// Response-time chart shared by the transaction methods; the granularity is passed
		/// straight through, so -1 keeps the template default.
		/// </summary>
		internal LraChart.TLra_Chart InternalGetChartWithTransactions (filterdata.TLra_FilterData ActiveFilter, float Granularity) {
			LraChart.TLra_Chart result;
			
			result = InternalGetChartByTemplateAndFilter ("ResponseTime.def", ActiveFilter, Granularity);
			
			return result;
		}
		
		/// <summary>
		/// Builds the chart behind one observation. Its filter is the inputs' filter, narrowed to
		/// the selected time range and then to each of the observation's dimension values. Its
		/// granularity is suggested from the inputs.
		/// </summary>
		internal LraChart.TLra_Chart InternalGetChartByObservation (FlowAnalysisInputs.TFlowAnalysisInputs Inputs, FlowObservation.TObservation Observation) {
			string TemplatePath;
			filterdata.TLra_FilterData ActiveFilter;
			LraResult.TLra_Result Result;
			LraChartData.TLra_SingleChartData ChartData;
			LraChart.TLra_ChartTemplate ChartTemplate;
			LraChart.TLra_Chart Chart;
			float Granularity;
			int i;
			LraChart.TLra_Chart result;
			
			FlowFilterHelper.TFlowFilterHelper FlowFilterHelper1 = new FlowFilterHelper.TFlowFilterHelper ();
			
			// Observation.ChartTemplate carries no extension, so ".def" is appended here.
			TemplatePath = String.Concat (Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath (), Observation.ChartTemplate, ".def");
			Result = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.FirstResultObj ();
			
			ChartTemplate = new LraChart.TLra_ChartTemplate (TemplatePath);
			
			ChartData = new LraChartData.TLra_SingleChartData (Result, TemplatePath, false);
			
			Granularity = SuggestGranularity (Inputs);
			
			ActiveFilter = FlowFilterHelper1.AddTimeRangeFilter (Inputs.ActiveFilter, Inputs.SelectedTimeRange);
			
			// A null DimensionValues gives zero iterations. DimensionNames is indexed in step with
			// DimensionValues, so entry i of each forms one name/value filter.
			for(i = 0; i <= (Observation.DimensionValues != null? Observation.DimensionValues.Length: 0) - 1; i++ ) {
				// Each call returns a new filter that is fed into the next, so all dimension
				// filters accumulate on top of the time-range filter.
				ActiveFilter = FlowFilterHelper1.AddCustomFilter (ActiveFilter, Observation.DimensionNames[i], Observation.DimensionValues[i]);
			}
			
			ChartData.ChangeGranularity (Granularity);
			ChartData.ApplyExternalFilter (ActiveFilter);
			// Scaling is switched off for this data before the refresh.
			ChartData.DoScaling = false;
			
			ChartData.Refresh ();
			
			Chart = new LraChart.TLra_Chart (ChartData, ChartTemplate);
			
			result = Chart;
			
			return result;
		}
		
		/// <summary>
		/// Running-Vusers chart filtered by ActiveFilter at the template's default granularity.
		/// </summary>
		internal LraChart.TLra_Chart GetChartWithRunningVusers (filterdata.TLra_FilterData ActiveFilter) {
			LraChart.TLra_Chart result;
			
			result = InternalGetChartByTemplateAndFilter ("VuserStateGraph.def", ActiveFilter, -1);
			
			return result;
		}
		
		/// <summary>
		/// Throughput chart filtered by ActiveFilter at the template's default granularity.
		/// </summary>
		internal LraChart.TLra_Chart GetChartWithThroughput (filterdata.TLra_FilterData ActiveFilter) {
			LraChart.TLra_Chart result;
			
			result = InternalGetChartByTemplateAndFilter ("Throughput.def", ActiveFilter, -1);
			
			return result;
		}
		
		/// <summary>
		/// Hits-per-second chart filtered by ActiveFilter at the template's default granularity.
		/// </summary>
		internal LraChart.TLra_Chart GetChartWithHitsPerSecond (filterdata.TLra_FilterData ActiveFilter) {
			LraChart.TLra_Chart result;
			
			result = InternalGetChartByTemplateAndFilter ("HitsPerSecond.def", ActiveFilter, -1);
			
			return result;
		}
		
		/// <summary>
		/// Two-chart convenience form: the charts are placed in a two-element array, Chart1 first,
		/// and passed to the array overload.
		/// </summary>
		internal LraChart.TLra_Chart MergeCharts (LraChart.TLra_Chart Chart1, LraChart.TLra_Chart Chart2) {
			LraChart.TLra_Chart result;
			
			LraChart.TLra_Chart[] param = new LraChart.TLra_Chart[0];
			LraChart.TLra_Chart[] TmpVar0;
			TmpVar0 = new LraChart.TLra_Chart[2];
			Array.Copy (param, TmpVar0, Math.Min (param.Length, 2));
			param = TmpVar0;
			param[0] = Chart1;
			param[1] = Chart2;
			result = MergeCharts (param);
			return result;
		}
		
		/// <summary>
		/// Merges charts pairwise from left to right. A null or empty array returns null, and a
		/// single chart is returned unchanged without a factory.
		/// </summary>
		internal LraChart.TLra_Chart MergeCharts (LraChart.TLra_Chart[] ChartsArray) {
			int i;
			LraChart.TLra_Chart MergedChart;
			LraChartFactory.TLra_ChartFactory ChartFactory;
			LraChart.TLra_Chart result;
			LraChart.TLra_Chart[] ChartsToMerge = null;
			
			if (ChartsArray == null || (ChartsArray != null? ChartsArray.Length: 0) == 0) {
				result = null;
			}
			else if ((ChartsArray != null? ChartsArray.Length: 0) == 1) {
				result = ChartsArray[0];
			}
			else {
				ChartFactory = new LraChartFactory.TLra_ChartFactory ();
				
				MergedChart = ChartsArray[0];
				
				// Each step merges the running result with the next chart. For titles A, B and C,
				// the first step yields "A - B" and the second yields "A - B - C".
				for(i = 1; i <= (ChartsArray != null? ChartsArray.Length: 0) - 1; i++ ) {
					ChartsToMerge = new LraChart.TLra_Chart[2];
					ChartsToMerge[0] = MergedChart;
					ChartsToMerge[1] = ChartsArray[i];
					MergedChart = ChartFactory.CreateChart (LRTypes.TLra_ChartType.ctMerged, ChartsToMerge, String.Concat (ChartsToMerge[0].ChartTitle, " - ", ChartsToMerge[1].ChartTitle));
				}
				result = MergedChart;
			}
			
			return result;
		}
		
		/// <summary>
		/// Response-time chart for the flow inputs: the combined filter from FlowFilterHelper plus
		/// a granularity suggested from the selected time range.
		/// </summary>
		public LraChart.TLra_Chart GetChartWithTransaction (FlowAnalysisInputs.TFlowAnalysisInputs Inputs) {
			float Granularity;
			filterdata.TLra_FilterData ActiveFilter;
			LraChart.TLra_Chart result;
			
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance,Inputs, "Inputs must not be null." );
			FlowFilterHelper.TFlowFilterHelper FlowFilterHelper1 = new FlowFilterHelper.TFlowFilterHelper ();
			
			ActiveFilter = FlowFilterHelper1.CreateCombinedFilter (Inputs);
			
			Granularity = SuggestGranularity (Inputs);
			
			result = InternalGetChartWithTransactions (ActiveFilter, Granularity);
			
			return result;
		}
		
		/// <summary>
		/// The response-time chart is built on a clone of ActiveFilter, so the caller's filter
		/// object is not the one handed to the chart data.
		/// </summary>
		public LraChart.TLra_Chart GetChartWithTransactionsDefaultGranularity (filterdata.TLra_FilterData ActiveFilter) {
			LraChart.TLra_Chart result;
			
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance,ActiveFilter, "ActiveFilter must not be null." );
			result = InternalGetChartWithTransactions (ActiveFilter.Clone (), -1);
			
			return result;
		}
		
		/// <summary>
		/// Uses the first result's SLA tracking period, in seconds, as the granularity, so the
		/// response-time buckets line up with that period.
		/// </summary>
		public LraChart.TLra_Chart GetChartWithTransactionsSLAGranularity (filterdata.TLra_FilterData ActiveFilter) {
			LraChart.TLra_Chart result;
			
			int TrackingPeriodInSec;
			LraResult.TLra_Result Result;
			
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance,ActiveFilter, "ActiveFilter must not be null." );
			Result = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.FirstResultObj ();
			TrackingPeriodInSec = Result.SLASupervisor.GetTrackingPeriodInSec ();
			
			// The integer period is widened to float. A period of -1 would fall on the
			// default-granularity sentinel.
			result = InternalGetChartWithTransactions (ActiveFilter.Clone (), TrackingPeriodInSec);
			
			return result;
		}
		
		/// <summary>
		/// Builds the response-time chart for the inputs and the chart behind the observation. It
		/// merges the two in that order under the title "BaseDimensionValue - SeriesTitle".
		/// </summary>
		public LraChart.TLra_Chart GetChartByObservation (FlowAnalysisInputs.TFlowAnalysisInputs Inputs, FlowObservation.TObservation Observation) {
			LraChart.TLra_Chart ResponseChart;
			LraChart.TLra_Chart ObservationChart;
			LraChart.TLra_Chart[] ChartsToMerge = null;
			string ChartTitle;
			LraChartFactory.TLra_ChartFactory ChartFactory;
			LraChart.TLra_Chart result;
			
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance, Inputs, "Inputs must not be null." );
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance, Observation, "Observation must not be null." );
			ResponseChart = GetChartWithTransaction (Inputs);
			
			ObservationChart = InternalGetChartByObservation (Inputs, Observation);
			
			ChartTitle = String.Concat (Observation.BaseDimensionValue, " - ", Observation.SeriesTitle);
			
			ChartsToMerge = new LraChart.TLra_Chart[2];
			ChartsToMerge[0] = ResponseChart;
			ChartsToMerge[1] = ObservationChart;
			ChartFactory = new LraChartFactory.TLra_ChartFactory ();
			
			// This goes to the factory directly, not through MergeCharts, so the custom title
			// replaces the concatenated one.
			result = ChartFactory.CreateChart (LRTypes.TLra_ChartType.ctMerged, ChartsToMerge, ChartTitle);
			
			return result;
		}
		
		/// <summary>
		/// Merges Chart with a running-Vusers chart built under ActiveFilter. Through MergeCharts,
		/// the result is titled "&lt;Chart title&gt; - &lt;Vusers title&gt;".
		/// </summary>
		public LraChart.TLra_Chart OverlayChartWithRunningVusers (LraChart.TLra_Chart Chart, filterdata.TLra_FilterData ActiveFilter) {
			LraChart.TLra_Chart RunningVUsersChart;
			LraChart.TLra_Chart MergedChart;
			LraChart.TLra_Chart result;
			
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance,Chart, "Chart must not be null." );
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance,ActiveFilter, "ActiveFilter must not be null." );
			RunningVUsersChart = GetChartWithRunningVusers (ActiveFilter);
			
			MergedChart = MergeCharts (Chart, RunningVUsersChart);
			
			result = MergedChart;
			
			return result;
		}
		
		/// <summary>
		/// Merges Chart with a throughput chart built under ActiveFilter, titled as in the other
		/// overlay methods.
		/// </summary>
		public LraChart.TLra_Chart OverlayChartWithThroughput (LraChart.TLra_Chart Chart, filterdata.TLra_FilterData ActiveFilter) {
			LraChart.TLra_Chart ThroughputChart;
			LraChart.TLra_Chart MergedChart;
			LraChart.TLra_Chart result;
			
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance,Chart, "Chart must not be null." );
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance,ActiveFilter, "ActiveFilter must not be null." );
			ThroughputChart = GetChartWithThroughput (ActiveFilter);
			
			MergedChart = MergeCharts (Chart, ThroughputChart);
			
			result = MergedChart;
			
			return result;
		}
		
		/// <summary>
		/// Merges Chart with a hits-per-second chart built under ActiveFilter, titled as in the
		/// other overlay methods.
		/// </summary>
		public LraChart.TLra_Chart OverlayChartWithHitsPerSecond (LraChart.TLra_Chart Chart, filterdata.TLra_FilterData ActiveFilter) {
			LraChart.TLra_Chart HitsPerSecondChart;
			LraChart.TLra_Chart MergedChart;
			LraChart.TLra_Chart result;
			
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance,Chart, "Chart must not be null." );
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance,ActiveFilter, "ActiveFilter must not be null." );
			HitsPerSecondChart = GetChartWithHitsPerSecond (ActiveFilter);
			
			MergedChart = MergeCharts (Chart, HitsPerSecondChart);
			
			result = MergedChart;
			
			return result;
		}
		
		/// <summary>
		/// Overlays chart data rather than charts. BaseChart's data comes first, followed by one
		/// data set per template name in TemplatesList. Each data set is filtered to the inputs'
		/// filter and selected time range at the suggested granularity.
		/// </summary>
		public LraChart.TLra_Chart GetOverlaidChart (LraChart.TLra_Chart BaseChart, FlowAnalysisInputs.TFlowAnalysisInputs Inputs, Borland.Vcl.TStringList TemplatesList) {
			System.Collections.ArrayList _ChartsArray;
			int i;
			LraChartData.TLra_SingleChartData _ChartData;
			string TemplatePath;
			filterdata.TLra_FilterData _Filter;
			LraResult.TLra_Result _Result;
			LraChart.TLra_Chart OverlaidChart;
			float Granularity;
			LraChartData.TLra_ChartData[] param;
			LraChartData.TLra_OverlayData _OverlayData;
			LraChart.TLra_Chart result;
			
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance,BaseChart, "BaseChart must not be null." );
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance,Inputs, "Inputs must not be null." );
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance,TemplatesList, "TemplatesList must not be null." );
			FlowFilterHelper.TFlowFilterHelper FlowFilterHelper1 = new FlowFilterHelper.TFlowFilterHelper ();
			
			_Filter = FlowFilterHelper1.AddTimeRangeFilter (Inputs.ActiveFilter, Inputs.SelectedTimeRange);
			
			_Result = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.FirstResultObj ();
			_ChartsArray = new System.Collections.ArrayList ();
			_ChartsArray.Add (BaseChart.GetChartDataObject ());
			
			for(i = 0; i <= TemplatesList.Count - 1; i++ ) {
				// Entries in TemplatesList are bare names; the graph extension constant is
				// appended to each.
				TemplatePath = String.Concat (Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath (), TemplatesList[i], LraConstants.Units.LraConstants.GRAPH_EXTENSION);
				_ChartData = new LraChartData.TLra_SingleChartData (_Result, TemplatePath, false);
				
				Granularity = SuggestGranularity (Inputs);
				
				_ChartData.ChangeGranularity (Granularity);
				
				_ChartData.ApplyExternalFilter (_Filter);
				_ChartData.Refresh ();
				
				// Templates whose refreshed data is empty are dropped. If all are dropped, the
				// overlay holds only the base chart's data.
				if (!_ChartData.NoData) {
					_ChartsArray.Add (_ChartData);
				}
			}
			
			// The ArrayList is copied into a typed array in insertion order, so index 0 stays the
			// base chart's data.
			param = new LraChartData.TLra_ChartData[_ChartsArray.Count];
			Array.Copy (_ChartsArray.ToArray (), param, _ChartsArray.Count);
			
			_OverlayData = new LraChartData.TLra_OverlayData (param);
			
			OverlaidChart = new LraChart.TLra_Chart (_OverlayData, LRTypes.TLra_ChartType.ctMerged);
			
			result = OverlaidChart;
			
			return result;
		}
		
		/// <summary>
		/// Errors-per-second chart limited to the inputs' filter and selected time range, at the
		/// template's default granularity.
		/// </summary>
		public LraChart.TLra_Chart GetErrorsPerSecondChart (FlowAnalysisInputs.TFlowAnalysisInputs Inputs) {
			filterdata.TLra_FilterData ActiveFilter;
			LraChart.TLra_Chart result;
			
			FlowFilterHelper.TFlowFilterHelper FlowFilterHelper1 = new FlowFilterHelper.TFlowFilterHelper ();
			
			ActiveFilter = FlowFilterHelper1.AddTimeRangeFilter (Inputs.ActiveFilter, Inputs.SelectedTimeRange);
			
			result = InternalGetChartByTemplateAndFilter ("ErrorsPerSecond.def", ActiveFilter, -1);
			
			return result;
		}
		
		// Class Constructor
		static TChartSupplier() {
			// Forces the unit class's static constructor to run, so unit-level initialization is
			// done before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(ChartSupplier.Units.ChartSupplier).TypeHandle);
		}
		
		// Destructor
		public void Free () {
			// Releases the instance through the shared object helper.
			TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// Returns this instance's class reference as computed by the object helper.
		/// </summary>
		public TClass ClassType () {
			return TObjectHelper.ClassType(this);
		}
		
		// Returns the name of a class as string.
		[TMethod(4u)] 
		public static string ClassName (TChartSupplier.aq Self) {
			// Self is cast to TClass, and the helper answers for that class reference.
			return TObjectHelper.ClassName((TClass)Self);
		}
		
		// Indicates whether the name of a class as a string is specified.
		[TMethod(4u)] 
		public static bool ClassNameIs (TChartSupplier.aq Self, [In] string Name) {
			return TObjectHelper.ClassNameIs((TClass)Self, Name);
		}
		
		// Returns the parent class of a class.
		[TMethod(4u)] 
		public static TClass ClassParent (TChartSupplier.aq Self) {
			return TObjectHelper.ClassParent((TClass)Self);
		}
		
		// Returns the class information for the specified class.
		[TMethod(4u)] 
		public static Type ClassInfo (TChartSupplier.aq Self) {
			return TObjectHelper.ClassInfo((TClass)Self);
		}
		
		// Indicates whether a specified class is at any level a subclass of another class.
		[TMethod(4u)] 
		public static bool InheritsFrom (TChartSupplier.aq Self, TClass AClass) {
			return TObjectHelper.InheritsFrom((TClass)Self, AClass);
		}
		
		// Returns the address of a public method.
		[TMethod(4u)] 
		public static System.Reflection.MemberInfo MethodAddress (TChartSupplier.aq Self, [In] string AName) {
			return TObjectHelper.MethodAddress((TClass)Self, AName);
		}
		
		// Returns the address of a public method as a string.
		[TMethod(4u)] 
		public static string MethodName (TChartSupplier.aq Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName((TClass)Self, ACode);
		}
		
		// Returns the address of the published field passed in.
		public object FieldAddress ([In] string AName) {
			// Looks up a field by name on this instance through the helper.
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		// Determins, dynamically, which message method should handle the message record passed in before directing the call
		//  to the method.
		public void Dispatch (ref object Message) {
			// Message is passed by reference, so a handler may replace it before control returns.
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
