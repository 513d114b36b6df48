/*
 * Dialog that collects the inputs for a smart correlation run. These are the measurement line to
 * correlate, a time range, a granularity, either a top-N count or a correlation threshold, and
 * which candidate graphs to include. Init must run first: it builds two tab pages, embeds a
 * time-range form and an options form in them, and fills the line combo from the supplied titles.
 * OkBtnClick validates both pages, copies the results into the public fields and closes with mrOk,
 * after which the caller reads those fields and SelectedMeasurement. ShowFullRange switches to the
 * chart's full time range and rebuilds the line list, keeping the current selection when its title
 * is still present.
 */
using Borland.Delphi;
using Borland.Vcl;
using Chart;
using LraBaseForm;
using LraChartForm;
using LraConstants.Units;
using LraSeries;
using LraTime.Units;
using LRView;
using Series;
using SmartCorrOptionsFrm;
using SmartCorrTimeRangeFrm;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TeEngine;

namespace SmartCorrInputFrm
{
	[global::Borland.Delphi.TUnitName("SmartCorrInputFrm")]
	public class TSmartCorrInputForm : TAForm
	{
		public global::Borland.Vcl.TPageControl PageControl1;

		public global::Borland.Vcl.TButton HelpBtn;

		public global::Borland.Vcl.TButton CancelBtn;

		public global::Borland.Vcl.TButton OkBtn;

		public global::Borland.Vcl.TLabel Label1;

		public global::Borland.Vcl.TComboBox SelectLineCombo;

		internal TSmartCorrTimeRangeForm SmartCorrTimeRangeForm;

		internal TSmartCorrOptionsForm SmartCorrOptionsForm;

		internal global::Borland.Vcl.TTabSheet TimeFilterTabSheet;

		internal global::Borland.Vcl.TTabSheet GraphsTabSheet;

		/// <summary>
		/// Copy of the line titles in combo order; its indexes are what the time-range form
		/// receives.
		/// </summary>
		internal TStringList m_LineTitles;

		internal string m_SelectedMeasurement;

		/// <summary>
		/// Must be a TLra_ChartForm, because Init and ShowFullRange cast it with as and use the
		/// result directly.
		/// </summary>
		internal TForm m_OrigChartForm;

		/// <summary>
		/// One entry per row of the options form's graph list, rebuilt on each pass through
		/// validation.
		/// </summary>
		public bool[] GraphsChecked;

		public float FromTime;

		public float ToTime;

		public int SelectedGranularity;

		public int TopMeasurements;

		public double GoodCorrVal;

		public void FormShow(object Sender)
		{
			SmartCorrTimeRangeForm.Visible = true;
			SmartCorrOptionsForm.Visible = true;
			OkBtn.SetFocus();
		}

		public void FormDestroy(object Sender)
		{
			// Releases the embedded forms and the title list that Init creates.
			SmartCorrTimeRangeForm.Free();
			SmartCorrOptionsForm.Free();
			m_LineTitles.Free();
		}

		public void OkBtnClick(object Sender)
		{
			// With no line selected, the dialog closes as cancelled.
			if (SelectLineCombo.ItemIndex < 0)
			{
				ModalResult = global::Borland.Vcl.TModalResult.mrCancel;
			}
			else
			{
				bool useAutoGranularity = true;
				// Switches to the graphs page before validating its edits, and later switches back
				// to the time page before validating the range.
				PageControl1.ActivePageIndex = 1;
				TSmartCorrOptionsForm smartCorrOptionsForm = SmartCorrOptionsForm;
				bool anyChecked = false;
				for (int i = 0; i <= smartCorrOptionsForm.SelectGraphsListBox.Items.Count - 1; i++)
				{
					if (smartCorrOptionsForm.SelectGraphsListBox.get_Checked(i))
					{
						anyChecked = true;
						break;
					}
				}
				if (!anyChecked)
				{
					smartCorrOptionsForm.ModalResult = global::Borland.Vcl.TModalResult.mrCancel;
				}
				else
				{
					int count = smartCorrOptionsForm.SelectGraphsListBox.Items.Count;
					// Resized to the list's current length, keeping the old prefix; every entry is
					// then overwritten from the check states.
					bool[] graphsChecked = new bool[count < 0 ? 0 : count];
					if (count > 0 && GraphsChecked != null)
					{
						global::System.Array.Copy(GraphsChecked, graphsChecked, Math.Min(GraphsChecked.Length, count));
					}
					GraphsChecked = graphsChecked;
					for (int i = 0; i <= smartCorrOptionsForm.SelectGraphsListBox.Items.Count - 1; i++)
					{
						GraphsChecked[i] = smartCorrOptionsForm.SelectGraphsListBox.get_Checked(i);
					}
					if (smartCorrOptionsForm.UserGranuRadio.Checked)
					{
						// Each Check call gates its edit. On failure the method returns with the
						// dialog still open and no ModalResult, but fields already assigned during
						// this call keep their new values.
						if (!smartCorrOptionsForm.CheckGranuEdit())
						{
							return;
						}
						SelectedGranularity = checked((int)Math.Round(global::Borland.Vcl.Units.SysUtils.StrToFloat(smartCorrOptionsForm.GranuEdit.Text)));
						useAutoGranularity = false;
					}
					if (smartCorrOptionsForm.TopRadio.Checked)
					{
						if (!smartCorrOptionsForm.CheckTopEdit())
						{
							return;
						}
						TopMeasurements = checked((int)Math.Round(global::Borland.Vcl.Units.SysUtils.StrToFloat(smartCorrOptionsForm.TopEdit.Text)));
						// In top-N mode the threshold is replaced by a fixed large negative value.
						// In threshold mode TopMeasurements is set to -1 instead.
						GoodCorrVal = -2147483647.0;
					}
					else
					{
						if (!smartCorrOptionsForm.CheckGoodCorrValueEdit())
						{
							return;
						}
						TopMeasurements = -1;
						// The edit holds a percentage, so an entry of 70 becomes 0.7.
						GoodCorrVal = global::Borland.Vcl.Units.SysUtils.StrToFloat(smartCorrOptionsForm.GoodCorrValueEdit.Text) / 100.0;
					}
					PageControl1.ActivePageIndex = 0;
					TSmartCorrTimeRangeForm smartCorrTimeRangeForm = SmartCorrTimeRangeForm;
					if (smartCorrTimeRangeForm.CheckStartEnd())
					{
						FromTime = LraTime.Units.LraTime.TimeStrToSeconds(SmartCorrTimeRangeForm.FromEdit.Text);
						ToTime = LraTime.Units.LraTime.TimeStrToSeconds(SmartCorrTimeRangeForm.ToEdit.Text);
						if (useAutoGranularity)
						{
							// Automatic granularity is the range divided by 1000 and rounded, with
							// a floor of 5. For example, 0 to 3600 gives 4, which is raised to 5,
							// while 0 to 20000 gives 20.
							SelectedGranularity = (int)Math.Max(checked((long)Math.Round((ToTime - FromTime) / 1000.0)), 5L);
						}
						ModalResult = global::Borland.Vcl.TModalResult.mrOk;
					}
				}
			}
		}

		public void SelectLineComboChange(object Sender)
		{
			if (SelectLineCombo.ItemIndex > -1)
			{
				m_SelectedMeasurement = SelectLineCombo.Items.get_Strings(SelectLineCombo.ItemIndex);
				// IndexOf returns the first match, so duplicate titles map to their first
				// occurrence.
				SmartCorrTimeRangeForm.ChangeLine(m_LineTitles.IndexOf(SelectedMeasurement));
			}
		}

		public void PageControl1Change(object Sender)
		{
			// The help topic follows the active page, and HelpBtnClick passes it to the
			// application help.
			if (PageControl1.ActivePageIndex == 0)
			{
				HelpContext = (global::Borland.Vcl.THelpContext)605;
			}
			else
			{
				HelpContext = (global::Borland.Vcl.THelpContext)606;
			}
		}

		public void HelpBtnClick(object Sender)
		{
			global::Borland.Vcl.Units.Forms.Application.HelpContext(HelpContext);
		}

		public void FormMouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			// Forces the screen cursor back to the default whenever the mouse moves over the form.
			global::Borland.Vcl.Units.Forms.Screen.Cursor = global::Borland.Vcl.TCursor.crDefault;
		}

		[Browsable(false)]
		public string SelectedMeasurement
		{
			get
			{
				return m_SelectedMeasurement;
			}
		}

		public void Init(TForm inChartForm, TScaleStruct[] ScaleArray, TList RunningVUsersSeriesList, TStringList LineTitles, int PreSelectMeasurement, TStringList CandidateMonsForSmartCorr_Titles, int nCheckedTemplates, double ScenarioStartTime, double TimeFilterMin, double TimeFilterMax, double StartTime, double EndTime, int inSelectedGranularity, int TopNumberOfMeasurements, double GoodCorrValue, bool selectTop, bool inUseCurrentGrapgSettings, bool UseBaseGraph, bool bGraphContainsTimeFilter)
		{
			// Creates the embedded forms, owned by this dialog, and places each on its own tab
			// sheet filling the page. Tag 0 marks the time filter sheet and tag 1 the graphs
			// sheet.
			SmartCorrTimeRangeForm = new TSmartCorrTimeRangeForm(this);
			SmartCorrOptionsForm = new TSmartCorrOptionsForm(this);
			TimeFilterTabSheet = new global::Borland.Vcl.TTabSheet(PageControl1);
			GraphsTabSheet = new global::Borland.Vcl.TTabSheet(PageControl1);
			TimeFilterTabSheet.PageControl = PageControl1;
			GraphsTabSheet.PageControl = PageControl1;
			TimeFilterTabSheet.Name = "tsSmartCorrTimeRange";
			GraphsTabSheet.Name = "tsSmartCorrOptions";
			TimeFilterTabSheet.Tag = global::Borland.Vcl.VariantHelper.op_Implicit((sbyte)0);
			GraphsTabSheet.Tag = global::Borland.Vcl.VariantHelper.op_Implicit((sbyte)1);
			TimeFilterTabSheet.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SMART_CORR_TIME_FILTER_TAB_CAPTION");
			GraphsTabSheet.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SMART_CORR_GRAPHS_TAB_CAPTION");
			SmartCorrTimeRangeForm.Parent = TimeFilterTabSheet;
			SmartCorrOptionsForm.Parent = GraphsTabSheet;
			SmartCorrTimeRangeForm.Align = global::Borland.Vcl.TAlign.alClient;
			SmartCorrOptionsForm.Align = global::Borland.Vcl.TAlign.alClient;
			// A negative preselection falls back to the first line.
			if (PreSelectMeasurement < 0)
			{
				PreSelectMeasurement = 0;
			}
			m_OrigChartForm = inChartForm;
			// The time-range form receives the same preselected index before the titles are
			// copied.
			SmartCorrTimeRangeForm.Init(this, (m_OrigChartForm as TLra_ChartForm).MainChart, ScaleArray, RunningVUsersSeriesList, PreSelectMeasurement, ScenarioStartTime, TimeFilterMin, TimeFilterMax, inSelectedGranularity, StartTime, EndTime, bGraphContainsTimeFilter, true);
			SmartCorrOptionsForm.Init(nCheckedTemplates, CandidateMonsForSmartCorr_Titles, inSelectedGranularity, TopNumberOfMeasurements, GoodCorrValue, selectTop, inUseCurrentGrapgSettings, UseBaseGraph);
			m_LineTitles = new TStringList();
			SelectLineCombo.Clear();
			for (int i = 0; i <= LineTitles.Count - 1; i++)
			{
				m_LineTitles.Add(LineTitles.get_Strings(i));
				SelectLineCombo.Items.Add(LineTitles.get_Strings(i));
			}
			// Selects the preselected title by its text; with duplicate titles the combo picks its
			// first match.
			SelectLineCombo.ItemIndex = SelectLineCombo.Items.IndexOf(m_LineTitles.get_Strings(PreSelectMeasurement));
			m_SelectedMeasurement = m_LineTitles.get_Strings(PreSelectMeasurement);
			HelpContext = (global::Borland.Vcl.THelpContext)605;
		}

		public void ShowFullRange()
		{
			// GetFullTimeRangeView creates the full-range view, and the finally block frees it,
			// including on every early return.
			TLra_TabChartView fullRangeView = null;
			TScaleStruct[] scaleArray = new TScaleStruct[0];
			try
			{
				(m_OrigChartForm as TLra_ChartForm).GetFullTimeRangeView(ref fullRangeView, ref scaleArray);
				if (fullRangeView == null || scaleArray == null || scaleArray.Length == 0)
				{
					return;
				}
				// Only a view that is a TLra_ChartForm is used; any other view leaves the dialog
				// unchanged.
				if (fullRangeView is TLra_ChartForm)
				{
					Chart.TChart chart = (fullRangeView as TLra_ChartForm).MainChart;
					if (chart == null)
					{
						return;
					}
					if (chart.SeriesList.Count == 0)
					{
						return;
					}
					m_LineTitles.Clear();
					SelectLineCombo.Clear();
					int selectedIndex = 0;
					for (int i = 0; i <= chart.SeriesList.Count - 1; i++)
					{
						// Each series is cast to TLineSeries to read its title.
						string title = (chart.SeriesList.get_Items(i) as TLineSeries).Title;
						m_LineTitles.Add(title);
						SelectLineCombo.Items.Add(title);
						// A case-sensitive match keeps the previous selection. With duplicate
						// titles the last match wins, and with no match the first line is chosen.
						if (global::Borland.Delphi.Units.System.CompareStr(title, m_SelectedMeasurement) == 0)
						{
							selectedIndex = i;
						}
					}
					SelectLineCombo.ItemIndex = SelectLineCombo.Items.IndexOf(m_LineTitles.get_Strings(selectedIndex));
					m_SelectedMeasurement = m_LineTitles.get_Strings(selectedIndex);
					// The time-range form is given the new chart and scales first, then switched
					// to the kept line.
					SmartCorrTimeRangeForm.ApplyFullRange(chart, scaleArray, SelectLineCombo.ItemIndex);
					SmartCorrTimeRangeForm.ChangeLine(selectedIndex);
				}
			}
			finally
			{
				if (fullRangeView != null)
				{
					((TControl)fullRangeView).Free();
				}
			}
		}

		static TSmartCorrInputForm()
		{
		}

		public TSmartCorrInputForm(global::System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}

		[Borland.Delphi.TIdentifier("CreateNew")]
		public TSmartCorrInputForm(global::System.ComponentModel.Component AOwner, [Optional][DefaultParameterValue(0)] int Dummy, [In][Optional][DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 CreateMode)
			: base(AOwner, Dummy, CreateMode)
		{
		}
	}
}
