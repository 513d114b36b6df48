/*
 * Interactive flow-input supplier: it shows a flow form modally and turns the user's confirmed
 * choices into a TFlowAnalysisInputs. The form comes from TFlowFormFactory each time ActiveFilter
 * is set, or on the first read of FreshForm. While the form is fresh, SupplyFlowInputs first
 * builds three overlay charts from TransactionsChart and hands them, with TimeRanges, to the form.
 * Progress goes out through ProgressUpdated: chart building reports 0 to 50 directly, and the
 * form's own progress while it takes the charts is rescaled into the 50 to 100 range by
 * HandleProgressUpdated.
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
using FlowFactories;
using StatisticClasses;
using LRTypes;
using MainUnitInf;
using FlowConstants;
using FlowFormFactory;
using FlowForm;


namespace GUIInputSupplier
{
	[TUnitName("GUIInputSupplier")]
	public partial class TGUIInputSupplier
		: IInputSupplier, IExposesProgress
	{


		/// <summary>
		/// Builds the overlays in a fixed order into three slots: 0 is running Vusers, 1 is
		/// throughput and 2 is hits per second, each laid over TransactionsChart under
		/// ActiveFilter. Progress is reported as 0, 16, 33 and 50, because Convert.ToInt32(16.5)
		/// rounds half to even and gives 16.
		/// </summary>
		internal LraChart.TLra_Chart[] ProduceChartsForFlowForm()	
		{
			LraChart.TLra_Chart[] Result = default(LraChart.TLra_Chart[]);
			LraChart.TLra_Chart[] charts = default(LraChart.TLra_Chart[]);
			IChartSupplier supplier = null;
			charts = new LraChart.TLra_Chart[3];
			supplier = TFlowFactories.CreateChartSupplier(TFlowFactories.ClassRefTypes.Instance);
			//+ ModelMaker runs for ProduceChartsForFlowForm(0-13)
			//> !Creates progress here.
			OnProgressUpdated(Convert.ToInt32(0), FlowConstants.Units.FlowConstants.FLOW_PROGRESS_PREPARING_VUSERS_CHART);
			//+ ModelMaker runs for ProduceChartsForFlowForm(0-14)
			charts[0] = supplier.OverlayChartWithRunningVusers(TransactionsChart, ActiveFilter);
			//> Advances progress.
			OnProgressUpdated(Convert.ToInt32(16.5), FlowConstants.Units.FlowConstants.FLOW_PROGRESS_PREPARING_THROUGHPUT_CHART);
			//+ ModelMaker runs for ProduceChartsForFlowForm(0-16)
			charts[1] = supplier.OverlayChartWithThroughput(TransactionsChart, ActiveFilter);
			//> Advances progress.
			OnProgressUpdated(Convert.ToInt32(33.0), FlowConstants.Units.FlowConstants.FLOW_PROGRESS_PREPARING_HPS_CHART);
			//+ ModelMaker runs for ProduceChartsForFlowForm(0-18)
			charts[2] = supplier.OverlayChartWithHitsPerSecond(TransactionsChart, ActiveFilter);
			//> Finishes progress.
			OnProgressUpdated(Convert.ToInt32(50), FlowConstants.Units.FlowConstants.FLOW_PROGRESS_DONE_PREPARING_CHARTS);
			Result = charts;
			//~ model end (Function_Body)
			return Result;
		}
	

		/// <summary>
		/// The range is set only after ProduceChartsForFlowForm returns, because that method
		/// reports its own values directly and only HandleProgressUpdated uses the range. The
		/// handler is attached just around the ChartCollection assignment, so only progress the
		/// form raises while it takes the charts reaches this object's listeners. The range fields
		/// keep 50 and 100 afterwards.
		/// </summary>
		internal void SupplyChartsToFlowForm(FlowForm.TFlowForm FlowForm)
		{
			//+ ModelMaker runs for SupplyChartsToFlowForm(0-0)
			LraChart.TLra_Chart[] charts = default(LraChart.TLra_Chart[]);
			//> !Delegate to ProduceChartsForFlowForm.
			charts = ProduceChartsForFlowForm();
			//> Set the progress range to 50-100%.
			m_ProgressRangeMin = 50;
			m_ProgressRangeMax = 100;
			FlowForm.ProgressUpdated += new LraProgress.ProgressUpdatedEventHandler(HandleProgressUpdated);
			//+ ModelMaker runs for SupplyChartsToFlowForm(0-12)
			FlowForm.ChartCollection = charts;
			// Removing a newly created delegate works because delegates compare equal by target
			// and method.
			FlowForm.ProgressUpdated -= new LraProgress.ProgressUpdatedEventHandler(HandleProgressUpdated);
			//~ model end (Procedure_Body)
		}
	

		/// <summary>
		/// Passes the form's percentage and the current m_ProgressRangeMin and m_ProgressRangeMax
		/// to FitPercentInRange, then re-raises the result with the form's message unchanged.
		/// </summary>
		internal void HandleProgressUpdated(System.Object Sender, LraProgress.ProgressUpdatedEventArgs E)
		{
			//+ ModelMaker runs for HandleProgressUpdated(0-3)
			int ResultingProgress = 0;
			//+ ModelMaker runs for HandleProgressUpdated(0-1)
			ResultingProgress = LraProgress.Units.LraProgress.FitPercentInRange(m_ProgressRangeMin, m_ProgressRangeMax, E.Progress);
			//> Relay the progress update through the received message.
			OnProgressUpdated(Convert.ToInt32(ResultingProgress), E.Message);
			//~ model end (Procedure_Body)
		}
	

		/// <summary>
		/// Replaces m_FlowForm with the form the factory singleton returns for the current
		/// ActiveFilter and the first loaded result; any earlier form reference held here is
		/// dropped.
		/// </summary>
		internal void RefreshForm()
		{
			//+ ModelMaker runs for RefreshForm(0-1)
			FlowFormFactory.TFlowFormFactory FF = FlowFormFactory.TFlowFormFactory.GetInstance(FlowFormFactory.TFlowFormFactory.ClassRefTypes.Instance);
			//+ ModelMaker runs for RefreshForm(0-2)
			m_FlowForm = FF.GetFlowForm(ActiveFilter, MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.FirstResultObj());
			//~ model end (Procedure_Body)
		}
	

		protected internal void OnProgressUpdated(int Progress, string Message)
		{
			//+ ModelMaker runs for OnProgressUpdated(1-0)
			OnProgressUpdated(new LraProgress.ProgressUpdatedEventArgs(Progress, Message));
			//~ model end (Procedure_Body)
		}
	

		/// <summary>
		/// Raises ProgressUpdated with this supplier as sender; with no subscribers the update is
		/// dropped.
		/// </summary>
		protected internal virtual void OnProgressUpdated(LraProgress.ProgressUpdatedEventArgs E)
		{
			if (m_ProgressUpdated != null)
			{
				m_ProgressUpdated(this, E);
			}
		}
	

		/// <summary>
		/// Reading this has a side effect: when no form exists yet it calls RefreshForm first, then
		/// reports the form's own FreshForm flag.
		/// </summary>
		[Browsable(false)]
		public bool FreshForm
		{
			get
			{
				bool Result = false;
				if (m_FlowForm == null)
				{
					RefreshForm();
				}
				Result = m_FlowForm.FreshForm;
				//~ Return section
				return Result;
			}
		}


		public TGUIInputSupplier()
		{
		}
		   

		/// <summary>
		/// Held here until SupplyFlowInputs passes it to a fresh form; a form that is no longer
		/// fresh does not receive later changes.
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
		/// Returns null when ShowModal gives anything other than 1 (the VCL OK result), so callers
		/// must treat null as a cancelled choice. Charts and time ranges go only to a fresh form,
		/// so repeated calls on the same form skip rebuilding them, while the selected transaction
		/// is pushed every time. ActiveFilter must be set beforehand, and setting it also creates
		/// the form.
		/// </summary>
		public FlowAnalysisInputs.TFlowAnalysisInputs SupplyFlowInputs()
		{
			FlowAnalysisInputs.TFlowAnalysisInputs Result = null;
			//+ ModelMaker runs for SupplyFlowInputs(0-3)
			Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance, ActiveFilter, "ActiveFilter must not be null.");
			//+ ModelMaker runs for SupplyFlowInputs(0-10)
			if (FreshForm)
			{
				//+ ModelMaker runs for SupplyFlowInputs(0-37)
				SupplyChartsToFlowForm(m_FlowForm);
				//+ ModelMaker runs for SupplyFlowInputs(0-2)
				m_FlowForm.TimeRanges = TimeRanges;
			}
			//+ ModelMaker runs for SupplyFlowInputs(0-6)
			m_FlowForm.SelectedTransaction = SelectedTransaction;
			//+ ModelMaker runs for SupplyFlowInputs(0-5)
			if (m_FlowForm.ShowModal() == 1)
			{
				//+ ModelMaker runs for SupplyFlowInputs(0-28)
				m_ChartSnapshot = m_FlowForm.ChartSnapshot;
				// Stored only on OK and before the inputs are built, so after a cancel
				// ChartSnapshot and ChartLegend keep their earlier values, or stay null.
				m_ChartLegend = m_FlowForm.ChartLegend;
				//+ ModelMaker runs for SupplyFlowInputs(0-44)
				Result = new FlowAnalysisInputs.TFlowAnalysisInputs();
				//+ ModelMaker runs for SupplyFlowInputs(0-1)
				Result.ActiveFilter = ActiveFilter;
				Result.SelectedTimeRange = m_FlowForm.SelectedTimeRange;
				Result.SelectedTransaction = m_FlowForm.SelectedTransaction;
				// Stores a clone rather than the session's settings object itself.
				Result.RelevantFlowSettings = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.FlowSettings.Clone();
				Result.TransactionDurationTimeRange = m_FlowForm.GetTransactionDuration("");
			} else
			Result = null;
			//~ Return section
			return Result;
		}


		/// <summary>
		/// Setting this always rebuilds the form through RefreshForm, even when the same filter is
		/// assigned again.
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
				//+ ModelMaker runs for set_ActiveFilter(0-3)
				RefreshForm();
				//~ model end (Write_Body)
			}
		}
	

		/// <summary>
		/// SupplyFlowInputs copies this into the form before each ShowModal and reads the user's
		/// pick back from the form, not from here.
		/// </summary>
		[Browsable(false)]
		public string SelectedTransaction
		{
			get
			{
				string Result = "";
	Result = m_SelectedTransaction;
	return Result;
	}
			[param: In]
			set
			{
	m_SelectedTransaction = value;
			}
		}


		/// <summary>
		/// Base chart for the three overlays; it is read only when a fresh form needs charts.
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
		/// Null until a dialog is confirmed with OK.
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
		/// Handlers are combined into m_ProgressUpdated; removing one that was never added leaves
		/// the list unchanged.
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
		/// class-level ones take the ClassRefTypes reference as Self.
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
				FInstanceTypeHandle = typeof(TGUIInputSupplier).TypeHandle;
			}

			static ClassRefTypes()
			{
				Instance = new ClassRefTypes();
				RuntimeHelpers.RunClassConstructor(typeof(TGUIInputSupplier).TypeHandle);
			}

			public virtual object Create()
			{
				object _result = new TGUIInputSupplier();
				return _result;
			}
		}

		/// <summary>
		/// Forces the static constructor of the unit class GUIInputSupplier.Units.GUIInputSupplier
		/// to run before this type is used.
		/// </summary>
		static TGUIInputSupplier()
		{
			RuntimeHelpers.RunClassConstructor(typeof(GUIInputSupplier.Units.GUIInputSupplier).TypeHandle);
		}

	}
}
