/*
 * Non-interactive flow-input supplier. With no dialog, SupplyFlowInputs takes the first suggestion
 * of the first entry in TimeRanges and turns it into a TFlowAnalysisInputs. PopulateChart then
 * renders a running-Vusers chart with the chosen band, an expected-SLA series and a legend to a
 * PNG snapshot. Suggestion times are in days and the inputs hold seconds, so values are multiplied
 * by 86400 on the way in and divided by 86400 for the chart. A failure after the ActiveFilter
 * check is rethrown as TFlowException wrapping the cause, and a successful run is logged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using ChartSupplierInf;
using InputSupplierInf;
using FlowAnalysisInputs;
using FlowLegendItems;
using LraProgress;
using LraChart;
using StatisticClasses;
using LRTypes;
using MainUnitInf;
using LraChartData;
using FlowConstants;
using Preconditions;
using FlowException;
using FlowFactories;
using LraChartViewFactory;
using LRView;
using FlowGraphHelper;
using JPEGWorkarounds;
using RCW_PCLogger;
using PCLoggerFactory;
using TeeTools;


namespace SilentSLAInputSupplier
{
	[TUnitName("SilentSLAInputSupplier")]
	public partial class TSilentSLAInputSupplier
		: IInputSupplier, IExposesProgress
	{


		/// <summary>
		/// Does nothing when TransactionsChart is null, and then ChartSnapshot and ChartLegend keep
		/// their earlier values. Otherwise it builds the overlay, the view, the colour band, the
		/// expected-SLA series, the legend and the transaction selection, and only then takes the
		/// snapshot, so the image contains all of them.
		/// </summary>
		internal void PopulateChart(FlowAnalysisInputs.TFlowAnalysisInputs Inputs)
		{
		    //+ ModelMaker runs for PopulateChart(0-39)
			IChartSupplier ChartSupplier = null;
		    //+ ModelMaker runs for PopulateChart(0-3)
			LraChart.TLra_Chart SuppliedChart = default(LraChart.TLra_Chart);
		    //+ ModelMaker runs for PopulateChart(0-4)
			LRView.TLra_TabChartView View = null;
		    //+ ModelMaker runs for PopulateChart(0-6)
			LraChartViewFactory.TLra_ChartViewFactory VF = default(LraChartViewFactory.TLra_ChartViewFactory);
		    //+ ModelMaker runs for PopulateChart(0-6)
			FlowGraphHelper.TFlowGraphHelper Graph = null;
		    //+ ModelMaker runs for PopulateChart(0-5)
			TeeTools.TColorBandTool Range = default(TeeTools.TColorBandTool);
		    //+ ModelMaker runs for PopulateChart(0-3)
			JPEGWorkarounds.TTypedImage ImageAndType = default(JPEGWorkarounds.TTypedImage);
			if (TransactionsChart != null)
			{
				//+ ModelMaker runs for PopulateChart(0-49)
				ChartSupplier = TFlowFactories.CreateChartSupplier(TFlowFactories.ClassRefTypes.Instance);
				//+ ModelMaker runs for PopulateChart(0-18)
				SuppliedChart = ChartSupplier.OverlayChartWithRunningVusers(TransactionsChart, ActiveFilter);
				//+ ModelMaker runs for PopulateChart(0-30)
				VF = new LraChartViewFactory.TLra_ChartViewFactory();
				//+ ModelMaker runs for PopulateChart(0-27)
				View = VF.CreateView(SuppliedChart);
				//+ ModelMaker runs for PopulateChart(0-32)
				Graph = new FlowGraphHelper.TFlowGraphHelper();
				//+ ModelMaker runs for PopulateChart(0-34)
				Range = Graph.PrepareColorBandForChart(View);
				//+ ModelMaker runs for PopulateChart(0-1)
				Range.StartValue = Inputs.SelectedTimeRange.min / 86400.0;
				// Both band edges are divided by 86400 to turn seconds into days; for example,
				// 3600 to 7200 seconds gives about 0.041667 to 0.083333.
				Range.EndValue = Inputs.SelectedTimeRange.max / 86400.0;
				//+ ModelMaker runs for PopulateChart(0-32)
				Graph.AddExpectedSLASeriesToChart(View);
				Graph.PrepareLegendForChart(View);
				Graph.SelectTransactionInChart(Inputs.SelectedTransaction, View);
				//+ ModelMaker runs for PopulateChart(0-6)
				ImageAndType = View.GetImgAsPNG(Inputs.RelevantFlowSettings.ChartSnapshotWidth, Inputs.RelevantFlowSettings.ChartSnapshotHeight);
				// Only the image part of the typed result is kept; its size comes from
				// ChartSnapshotWidth and ChartSnapshotHeight in the cloned flow settings.
				m_ChartSnapshot = ImageAndType.img;
				// The "Running Vusers" label matches the overlay chosen above.
				m_ChartLegend = Graph.CreateFlowLegendItems(Inputs.SelectedTransaction, "Running Vusers");
			}
			//~ model end (Procedure_Body)
		}
	

		public TSilentSLAInputSupplier() : base()
		{
			// Gets the logger singleton with "Analysis"; SupplyFlowInputs logs through it.
			m_pLogger = TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
		}


		/// <summary>
		/// ActiveFilter is checked before the try block, so a failed check propagates unwrapped.
		/// When no exception occurs, the result is never null.
		/// </summary>
		public FlowAnalysisInputs.TFlowAnalysisInputs SupplyFlowInputs()
		{
			FlowAnalysisInputs.TFlowAnalysisInputs Result = default(FlowAnalysisInputs.TFlowAnalysisInputs);
			TimeRangeSuggestions.TTimeRangeSuggestions TimeRange = default(TimeRangeSuggestions.TTimeRangeSuggestions);
			StatisticClasses.TLra_SegSuggests[] Suggestions = default(StatisticClasses.TLra_SegSuggests[]);
			StatisticClasses.TLra_SegSuggest Chosen = default(StatisticClasses.TLra_SegSuggest);
			LRTypes.TRangePair SelectedRange = default(LRTypes.TRangePair);
			//+ ModelMaker runs for SupplyFlowInputs(0-4)
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance, ActiveFilter, "ActiveFilter must not be null.");
            try
            {
				//+ ModelMaker runs for SupplyFlowInputs(0-176)
				Result = new FlowAnalysisInputs.TFlowAnalysisInputs();
				Result.ActiveFilter = ActiveFilter;
				// Always uses the first time range and, below, its first suggestion; a null or
				// empty array here throws inside the try and comes out as TFlowException.
				TimeRange = TimeRanges[0];
				Suggestions = TimeRange.Suggestions;
				//+ ModelMaker runs for SupplyFlowInputs(0-16)
				Suggestions[0].Curr(ref Chosen);
				//+ ModelMaker runs for SupplyFlowInputs(0-11)
				SelectedRange.min = Chosen.StartTime * 86400.0;
				// Days become seconds: StartTime 0.5 and EndTime 0.75 give 43200 to 64800.
				SelectedRange.max = Chosen.EndTime * 86400.0;
				Result.SelectedTimeRange = SelectedRange;
				//+ ModelMaker runs for SupplyFlowInputs(0-2)
				Result.SelectedTransaction = Convert.ToString(Suggestions[0].Tag);
				// Stores a clone rather than the session's settings object itself; PopulateChart
				// reads the snapshot size from it.
				Result.RelevantFlowSettings = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.FlowSettings.Clone();
				// The duration is looked up by the transaction name taken from the suggestion's
				// Tag.
				Result.TransactionDurationTimeRange = LraChartData.TLra_ChartData.GetAbsoluteTransactionDuration(LraChartData.TLra_ChartData.MetaTLra_ChartData.Instance, Result.SelectedTransaction, null);
				// Runs last because it reads the selected range, the transaction and the settings
				// from the filled inputs.
				PopulateChart(Result);
				//+ ModelMaker runs for SupplyFlowInputs(0-9)
				m_pLogger.Log((RCW_PCLogger.LogLevel) 2, Borland.Vcl.Units.SysUtils.Format("TSilentSLAInputSupplier.SupplyFlowInputs: Ready to analyze transaction: %s, between %d and %d seconds.", new object[]{(object)Result.SelectedTransaction, Convert.ToInt32(Result.SelectedTimeRange.min), Convert.ToInt32(Result.SelectedTimeRange.max)}), "", -1);
			}
            catch (Exception E)
            {
				//+ ModelMaker runs for SupplyFlowInputs(0-6)
				throw new FlowException.TFlowException("TSilentSLAInputSupplier.SupplyFlowInputs: Exception encountered, see internal exception.", E);
			}
			   
			return Result;
		}


		/// <summary>
		/// Setting this only stores the value; no form is built.
		/// </summary>
		[Browsable(false)]
		public filterdata.TLra_FilterData ActiveFilter
		{
			get
			{
				filterdata.TLra_FilterData Result = default(filterdata.TLra_FilterData);
				Result = m_ActiveFilter;
				//~ Return section
				return Result;
			}
			[param: In]
			set
			{
				//+ ModelMaker runs for set_ActiveFilter(0-0)
				m_ActiveFilter = value;
				//~ model end (Write_Body)
			}
		}


		[Browsable(false)]
		public FlowLegendItems.TFlowLegendItems ChartLegend
		{
			get
			{
				FlowLegendItems.TFlowLegendItems Result = null;
				Result = m_ChartLegend;
				//~ Return section
				return Result;
			}
		}


		/// <summary>
		/// Set only by PopulateChart; null until a run with a non-null TransactionsChart.
		/// </summary>
		public System.Drawing.Image ChartSnapshot
		{
			get
			{
				System.Drawing.Image Result = null;
				Result = m_ChartSnapshot;
				//~ Return section
				return Result;
			}
		}


		/// <summary>
		/// True while TimeRanges is null, that is, before any suggestions have been supplied.
		/// </summary>
		[Browsable(false)]
		public bool FreshForm
		{
			get
			{
				bool Result = false;
				Result = (TimeRanges == null);
				//~ Return section
				return Result;
			}
		}


		/// <summary>
		/// Must hold at least one range with at least one suggestion before SupplyFlowInputs is
		/// called.
		/// </summary>
		[Browsable(false)]
		public TimeRangeSuggestions.TTimeRangeSuggestions[] TimeRanges
		{
			get
			{
				TimeRangeSuggestions.TTimeRangeSuggestions[] Result = null;
				Result = m_TimeRanges;
				//~ Return section
				return Result;
			}
			[param: In]
			set
			{
				m_TimeRanges = value;
			}
		}


		/// <summary>
		/// If this is left null, SupplyFlowInputs still returns inputs, but no snapshot or legend
		/// is produced.
		/// </summary>
		[Browsable(false)]
		public LraChart.TLra_Chart TransactionsChart
		{
			get
			{
				LraChart.TLra_Chart Result = default(LraChart.TLra_Chart);
				Result = m_TransactionsChart;
				//~ Return section
				return Result;
			}
			[param: In]
			set
			{
				//+ ModelMaker runs for set_TransactionsChart(0-0)
				m_TransactionsChart = value;
				//~ model end (Write_Body)
			}
		}
	

		/// <summary>
		/// Subscribers are kept in m_ProgressUpdated through Delegate.Combine and Delegate.Remove.
		/// </summary>
		public event LraProgress.ProgressUpdatedEventHandler ProgressUpdated
		{
			add
			{
				m_ProgressUpdated = (LraProgress.ProgressUpdatedEventHandler) System.Delegate.Combine(m_ProgressUpdated, value);
			}
			remove
			{
				m_ProgressUpdated = (LraProgress.ProgressUpdatedEventHandler) System.Delegate.Remove(m_ProgressUpdated, value);
			}
		}


		/// <summary>
		/// These members forward to TObjectHelper to give the class the Delphi TObject members; the
		/// class-level ones take ClassRefTypes as Self.
		/// </summary>
		public void Free()
			{TObjectHelper.Free((Object) this);}
		

		public TClass ClassType()
			{return TObjectHelper.ClassType((Object) this);}
		

		public static string ClassName(ClassRefTypes Self)
			{return TObjectHelper.ClassName((TClass) Self);}
		

		public static bool ClassNameIs(ClassRefTypes Self, [In] string Name)
			{return TObjectHelper.ClassNameIs((TClass) Self, Name);}
		

		public static TClass ClassParent(ClassRefTypes Self)
			{return TObjectHelper.ClassParent((TClass) Self);}
		

		public static System.Type ClassInfo(ClassRefTypes Self)
			{return TObjectHelper.ClassInfo((TClass) Self);}
		

		public static bool InheritsFrom(ClassRefTypes Self, TClass AClass)
			{return TObjectHelper.InheritsFrom((TClass) Self, AClass);}
		

		public static System.Reflection.MemberInfo MethodAddress(ClassRefTypes Self, [In] string AName)
			{return TObjectHelper.MethodAddress((TClass) Self, AName);}
		

		public static string MethodName(ClassRefTypes Self, System.Reflection.MemberInfo ACode)
			{return TObjectHelper.MethodName((TClass) Self, ACode);}
		

		public object FieldAddress([In] string AName)
			{return TObjectHelper.FieldAddress((Object) this, AName);}
		

		public void Dispatch(ref object Message)
			{TObjectHelper.Dispatch((Object) this, ref Message);}
		

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ClassRefTypes : TClass
		{
			public static ClassRefTypes Instance;

			public ClassRefTypes() : base()
			{
				FInstanceTypeHandle = typeof(TSilentSLAInputSupplier).TypeHandle;
			}

			static ClassRefTypes()
			{
				Instance = new ClassRefTypes();
				RuntimeHelpers.RunClassConstructor(typeof(TSilentSLAInputSupplier).TypeHandle);
			}

			public virtual object Create()
			{
				object _result = new TSilentSLAInputSupplier();
				return _result;
			}
		}

		/// <summary>
		/// Forces the static constructor of the unit class
		/// SilentSLAInputSupplier.Units.SilentSLAInputSupplier to run before this type is used.
		/// </summary>
		static TSilentSLAInputSupplier()
		{
			RuntimeHelpers.RunClassConstructor(typeof(SilentSLAInputSupplier.Units.SilentSLAInputSupplier).TypeHandle);
		}

	}
}
