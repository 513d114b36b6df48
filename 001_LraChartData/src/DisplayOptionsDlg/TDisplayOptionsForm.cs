/*
 * Lets the user change how one chart form is displayed: its display type, 3D view and depth,
 * legend, absolute or relative time, a BD measurement flag and the pen used for drawn arrows.
 * SetChartForm must run before any handler, because the handlers use m_ChartForm and m_Chart
 * without checking them. SetChartForm relies on m_DisplayAvailble, which FormCreate creates. Most
 * handlers follow one pattern: write the chart form's DisplayOptions, clear bRefreshCorrMat,
 * refresh the view, refresh the main form's node views, reselect the smart correlation base series
 * in the legend, and flag the main-form chart as changed. ChangesWhereMade compares the current
 * state against the m_Original* snapshot taken in SetChartForm.
 */
namespace DisplayOptionsDlg
{
	using System;
	using System.ComponentModel;
	using Borland.Delphi;
	using Borland.Vcl;
	using System.Drawing;
	using System.Runtime.InteropServices;

	using DisplayValuesForm;
	using GeneralClasses;
	using LraChart;
	using LraChartData;
	using LraChartForm;
	using TeCanvas;
	using TeeEvenToo;
	using TeeTools;
	using Chart;
  using Borland.Vcl.Units;
  using System.Runtime.CompilerServices;
  [TUnitName("DisplayOptionsDlg")]
  public class TDisplayOptionsForm : LraBaseForm.TAForm
  {

    #region Translated Code
    #region Component Designer code

    public TGroupBox GroupBox1;
public TButton btnClose;
public TGroupBox GroupBoxDisplayOptions;
public TCheckBox ThreeDCheckBox;
public TLabel Label3D;
public TEdit Edit3d;
public TUpDown ThreeDUpDown;
public TCheckBox ShowLegendCheckBox;
public TRadioGroup TimeRadioGroup;
public DisplayValuesForm.TDisplayValuesFrm DisplayValuesFrm;
public TGroupBox gbDrow;
public TLabel lbColor;
public TLabel Label2;
public TButton btnPenProp;
public TButton Button1;
public TPanel pnlTypes;
public TLabel Label1;
public TComboBox DisplayTypeCombo;
public TCheckBox CheckBoxShowBDMsr;
    /// <summary>
    /// The chart form being edited. It is null until SetChartForm assigns it, and most handlers
    /// dereference it directly.
    /// </summary>
    internal TLra_ChartForm m_ChartForm;
internal Chart.TChart m_Chart;
/// <summary>
/// This field and the three after it hold the chart's state as SetChartForm found it.
/// ChangesWhereMade compares against them.
/// </summary>
internal bool m_OriginalAbsTime;
internal bool m_Original3D;
internal bool m_OriginalShowLegend;
internal int m_Original3dPercent;
/// <summary>
/// Set when the pen dialog returns true, and reset to false by SetChartForm.
/// </summary>
internal bool m_bArrowSettingsChanged;
internal LRTypes.TDisplayOptions m_OriginalDisplayOptions;
internal GeneralClasses.TDisplayAvailable m_DisplayAvailble;
/// <summary>
/// The chart is flagged as changed only when the checkbox differs from the chart's current 3D
/// state. The up-down depth is written before View3D is switched on, so the chart opens at the
/// chosen percent. The three depth controls are enabled only while 3D is on.
/// </summary>
public void ThreeDCheckBoxClick(object Sender)
{
bool Show3D;
  if (this.m_Chart.View3D != this.ThreeDCheckBox.Checked)
  {
    MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
  }
  Show3D = this.ThreeDCheckBox.Checked;
  if (Show3D)
  {
    this.m_Chart.Chart3DPercent = this.ThreeDUpDown.Position;
  }
  this.m_Chart.View3D = Show3D;
  this.Edit3d.Enabled = Show3D;
  this.ThreeDUpDown.Enabled = Show3D;
  this.Label3D.Enabled = Show3D;
}

/// <summary>
/// The depth is read from ThreeDUpDown's Position, not from Edit3d's text. SetChartForm attaches
/// this handler only after it has written the initial position.
/// </summary>
public void Edit3DChange(object Sender)
{
  if (this.m_Chart.Chart3DPercent != this.ThreeDUpDown.Position)
  {
    MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
  }
  this.m_Chart.Chart3DPercent = this.ThreeDUpDown.Position;
}

public void DisplayTypeComboChange(object Sender)
{
LRTypes.TDisplayType DisplayType;
LraChartData.TLra_ChartData ChartData;
bool TempView3D;
LRTypes.TDisplayOptions CurDispOpt;
LRTypes.TDisplayOptions NewDispOpt;
LRTypes.TDisplayOptions TempVar;
  ChartData = this.m_ChartForm.GetDocument().GetChartDataObject();
  // With nothing selected, the first listed type is used.
  if (this.DisplayTypeCombo.ItemIndex < 0)
  {
    this.DisplayTypeCombo.ItemIndex = 0;
  }
  // Each combo item carries its display type as its object, stored by SetChartForm.
  DisplayType = (LRTypes.TDisplayType)(object)this.DisplayTypeCombo.Items.get_Objects(this.DisplayTypeCombo.ItemIndex);
  CurDispOpt = this.m_ChartForm.DisplayOptions;
  // The chart form keeps options per type. They are reused only when the stored entry really
  // belongs to the requested type; otherwise the defaults from m_DisplayAvailble are used.
  TempVar = this.m_ChartForm[DisplayType];
  if (TempVar.DisplayType == DisplayType)
  {
    NewDispOpt = this.m_ChartForm[DisplayType];
  }
  else
  {
    NewDispOpt = this.m_DisplayAvailble.DefaultOptions(DisplayType);
  }
  // The BD measurement flag is kept across a change of display type.
  NewDispOpt.BDMsrShow = this.m_ChartForm.DisplayOptions.BDMsrShow;
  this.m_ChartForm.DisplayOptions = NewDispOpt;
  DisplayValuesFrm.Options = this.m_ChartForm.DisplayOptions;
  this.m_ChartForm.GetDocument().GetChartDataObject().bRefreshCorrMat = (bool)false;
  ((LRView.TLra_ChartView)this.m_ChartForm).Refresh();
  // Leaving the 100% stacked bar type puts the left and right axes back on automatic scaling.
  if (CurDispOpt.DisplayType == LRTypes.TDisplayType.stackedbar100 && NewDispOpt.DisplayType != LRTypes.TDisplayType.stackedbar100)
  {
    this.m_ChartForm.MainChart.LeftAxis.Automatic = true;
    this.m_ChartForm.MainChart.RightAxis.Automatic = true;
  }
  // The chart's 3D state is read back after the refresh so that the checkbox and depth match what
  // the new type produced.
  TempView3D = this.m_Chart.View3D;
  if (TempView3D)
  {
    this.ThreeDUpDown.Position = (short)this.m_Chart.Chart3DPercent;
  }
  this.ThreeDCheckBox.Checked = TempView3D;
  MainUnitInf.Units.MainUnitInf.MainFormObj.RefreshNodeViews();
  if (this.m_ChartForm.GetDocument().GetChartDataObject().SmartCorrBase > -1)
  {
    MainUnitInf.Units.MainUnitInf.MainFormObj.SelectMeasurementInLegend(this.m_ChartForm.GetSeriesTitleByIndex(this.m_ChartForm.GetDocument().GetChartDataObject().SmartCorrBase), (bool)true);
  }
  MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
  TRadioGroup TimeGroup;

  TimeGroup = this.TimeRadioGroup;
  // The time choice is offered only when all of these hold: series 0 has date-time x values, the
  // result's start absolute time is at least 200000, and the result is not in cross mode. For
  // example, a start time of 150000 disables it.
  if (this.m_Chart.get_Series(0).XValues.DateTime == false || ChartData.GetResultObj().StartTime.AbsoluteTime < 200000 || ChartData.GetResultObj().InCrossMode)
  {
    TimeGroup.Enabled = false;
  }
  else
  { 
    TimeGroup.Enabled = true;
  }
}

/// <summary>
/// Closes the modal dialog with mrYes, which keeps this result apart from an ordinary close.
/// </summary>
public void AdvancedButtonClick(object Sender)
{
  this.ModalResult = TModalResult.mrYes;
}

public void ShowLegendCheckBoxClick(object Sender)
{
  this.m_ChartForm.MainChart.Legend.Visible = this.ShowLegendCheckBox.Checked;
  MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
}

/// <summary>
/// While the pen dialog is open, the pen's OnChange is pointed at PenChanged so that each edit is
/// copied to every drawn line. The earlier handler is put back in the finally block, even if the
/// dialog throws.
/// </summary>
public void btnPenPropClick(object Sender)
{
TNotifyEvent CurEvent;
TDrawLineTool DrawTool;
  if (this.m_ChartForm == null)
  {
    throw new Exception("TDisplayOptionsForm.btnPenPropClick : Target chart form is not assigned!");
  }
  // If there is no draw-line tool of kind dw.rv, the button does nothing.
  DrawTool = TLra_TeeChartTools.FindDrawLineTool(TLra_TeeChartTools.dw.rv, m_ChartForm.MainChart);
  if (DrawTool != null)
  {
    CurEvent = DrawTool.Pen.OnChange;
    try
    {
      DrawTool.Pen.OnChange = PenChanged;
      if (TeeMyPenDlg.Units.TeeMyPenDlg.MyEditChartPen(this, DrawTool.Pen))
      {
        this.m_bArrowSettingsChanged = true;
      }
      this.lbColor.Color = DrawTool.Pen.Color;
    }
    finally
    {
      DrawTool.Pen.OnChange = CurEvent;
    }
  }
}

/// <summary>
/// m_DisplayAvailble is created here and shared with DisplayValuesFrm. DisplayValuesFrm's change
/// callback is hooked to DisplayValuesChanged.
/// </summary>
public void FormCreate(object Sender)
{
  m_DisplayAvailble = new TDisplayAvailable();
  DisplayValuesFrm.set_OnChanged(DisplayValuesChanged);
  DisplayValuesFrm.DisplayAvailble = m_DisplayAvailble;
}

public void FormDestroy(object Sender)
{
  (m_DisplayAvailble).Free();
}

/// <summary>
/// OldIndex follows the radio layout: 1 means absolute time and 0 means relative. The click handler
/// is detached while this runs, so resetting ItemIndex does not re-enter the method. Work is done
/// only when the selection actually differs from the data.
/// </summary>
public void TimeRadioGroupClick(object Sender)
{
LraChart.TLra_Document DocObj;
LraChartData.TLra_ChartData ChartData;
bool NewTimeView3D;
int OldIndex;
LRTypes.TDisplayOptions DispOpt;
  if (this.m_ChartForm != null)
  {
    DocObj = this.m_ChartForm.GetDocument();
    if (DocObj != null)
    {
      ChartData = DocObj.GetChartDataObject();
      if (ChartData != null)
      {
        if (ChartData.AbsoluteTime)
        {
          OldIndex = 1;
        }
        else
        { 
          OldIndex = 0;
        }
        TimeTypeOnClickOff();
        try
        {
          if (this.TimeRadioGroup.ItemIndex < 0)
          {
            this.TimeRadioGroup.ItemIndex = 0;
          }
          if (this.TimeRadioGroup.ItemIndex != OldIndex)
          {
            // View3D is saved and then restored in the finally block, so the refresh cannot leave
            // the 3D view different from what the user chose.
            NewTimeView3D = this.m_Chart.View3D;
            try
            {
              // ChartData and the form's DisplayOptions both receive the new AbsoluteTime, which
              // keeps them in agreement.
              ChartData.AbsoluteTime = this.IsAbsoluteTime;
              DispOpt = this.m_ChartForm.DisplayOptions;
              DispOpt.AbsoluteTime = ChartData.AbsoluteTime;
              this.m_ChartForm.DisplayOptions = DispOpt;
              DocObj.GetChartDataObject().bRefreshCorrMat = (bool)false;
              ((LRView.TLra_ChartView)this.m_ChartForm).Refresh();
            }
            finally
            {
              this.m_Chart.View3D = NewTimeView3D;
            }
            (Borland.Vcl.Units.Forms.Application.MainForm as MainUnitInf.IMainForm).RefreshNodeViews();
            if (ChartData.SmartCorrBase > -1)
            {
              MainUnitInf.Units.MainUnitInf.MainFormObj.SelectMeasurementInLegend(this.m_ChartForm.GetSeriesTitleByIndex(ChartData.SmartCorrBase), (bool)true);
            }
            MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
          }
        }
        finally
        {
          TimeTypeOnClickOn();
        }
      }
    }
  }
}

/// <summary>
/// Stores the checkbox in BDMsrShow, then follows the same refresh pattern, keeping View3D as it
/// was before the refresh.
/// </summary>
public void CheckBoxShowBDMsrClick(object Sender)
{
LraChartData.TLra_ChartData ChartData;
bool TempView3D;
LRTypes.TDisplayOptions TempVar;
  ChartData = m_ChartForm.GetDocument().GetChartDataObject();
  TempView3D = m_Chart.View3D;
  TempVar = m_ChartForm.DisplayOptions;
  TempVar.BDMsrShow = CheckBoxShowBDMsr.Checked;
  m_ChartForm.DisplayOptions = TempVar;
  m_ChartForm.GetDocument().GetChartDataObject().bRefreshCorrMat = (bool)false;
  ((LRView.TLra_ChartView)m_ChartForm).Refresh();
  m_Chart.View3D = TempView3D;
  (Borland.Vcl.Units.Forms.Application.MainForm as MainUnitInf.IMainForm).RefreshNodeViews();
  if (ChartData.SmartCorrBase > -1)
  {
    MainUnitInf.Units.MainUnitInf.MainFormObj.SelectMeasurementInLegend(m_ChartForm.GetSeriesTitleByIndex(ChartData.SmartCorrBase), (bool)true);
  }
  MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
}

    /// <summary>
    /// True when the second radio item (index 1, absolute time) is selected.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public bool IsAbsoluteTime
    {
      get
      {
        bool result;
      result = GetAbsoluteTime();
        return result;
      }
    }

[Browsable(false)]
public TDisplayAvailable DisplayAvailble
{
  get
  {
  TDisplayAvailable result;
    result = m_DisplayAvailble;
    return result;
  }
}

internal bool GetAbsoluteTime()
{
bool result;
  result = this.TimeRadioGroup.ItemIndex == 1;
  return result;
}

/// <summary>
/// Callback from DisplayValuesFrm, set in FormCreate. After the refresh it applies this dialog's 3D
/// checkbox and depth again, so those controls stay in charge of the 3D view.
/// </summary>
internal void DisplayValuesChanged(object Sender)
{
  this.m_ChartForm.DisplayOptions = this.DisplayValuesFrm.Options;
  this.m_ChartForm.GetDocument().GetChartDataObject().bRefreshCorrMat = (bool)false;
  ((LRView.TLra_ChartView)this.m_ChartForm).Refresh();
  if (this.ThreeDCheckBox.Checked)
  {
    this.m_Chart.Chart3DPercent = this.ThreeDUpDown.Position;
  }
  this.m_Chart.View3D = this.ThreeDCheckBox.Checked;
  MainUnitInf.Units.MainUnitInf.MainFormObj.RefreshNodeViews();
  if (this.m_ChartForm.GetDocument().GetChartDataObject().SmartCorrBase > -1)
  {
    MainUnitInf.Units.MainUnitInf.MainFormObj.SelectMeasurementInLegend(this.m_ChartForm.GetSeriesTitleByIndex(this.m_ChartForm.GetDocument().GetChartDataObject().SmartCorrBase), (bool)true);
  }
  MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
}

/// <summary>
/// Reattaches TimeRadioGroupClick. It is paired with TimeTypeOnClickOff around any code that sets
/// ItemIndex.
/// </summary>
internal void TimeTypeOnClickOn()
{
  TimeRadioGroup.OnClick = TimeRadioGroupClick;
}

internal void TimeTypeOnClickOff()
{
TNotifyEvent NoHandler;
  NoHandler = null;
  TimeRadioGroup.OnClick = NoHandler;
}

/// <summary>
/// Copies the tool pen onto each line the tool has drawn, so a pen edit recolours every existing
/// arrow. Senders other than a TChartPen are ignored.
/// </summary>
internal void PenChanged(object Sender)
{
int i;
TDrawLineTool DrawTool;
int LastIndex;
  if (Sender is TeCanvas.TChartPen)
  {
    DrawTool = TLra_TeeChartTools.FindDrawLineTool(TLra_TeeChartTools.dw.rv, m_ChartForm.MainChart);
    if (DrawTool != null)
    {
      LastIndex = DrawTool.Lines.Count - 1;
      for (i = 0; i <= LastIndex; i++)
      {
        DrawTool.Lines.get_Line(i).Pen.Assign(DrawTool.Pen);
      }
    }
  }
}

/// <summary>
/// Binds the dialog to a chart form, fills the display-type combo, loads the controls from the
/// chart and records the original values. Passing null only clears m_Chart.
/// </summary>
public void SetChartForm(TLra_ChartForm ChartForm)
{
const int DisplayTypeCount = 9;
LRTypes.TDisplayOptions CurDispOpt;
LRTypes.TDisplayType DisplayType;
LRTypes.TDisplayType CurDisplayType;
LRTypes.TDisplayOptions AvailableOpt;
TDrawLineTool Tool;
int IndxOfItem;
TLra_ChartForm CurChartForm;
LraChartData.TLra_ChartData ChartData;
  this.m_ChartForm = ChartForm;
  if (this.m_ChartForm == null)
  {
    this.m_Chart = null;
  }
  else
  { 
    this.m_Chart = ChartForm.MainChart;
    this.m_DisplayAvailble.DisplayOptions = this.m_ChartForm.DisplayOptions;
    CurDispOpt = this.m_ChartForm.DisplayOptions;
    CurDisplayType = CurDispOpt.DisplayType;

    // The loop starts at undefined and skips it, then visits the ordinal values 1 to 8 and stops
    // at DisplayTypeCount, 9. A type is listed only if its Availables entry reports that same
    // type, and the current type becomes the selection.
    DisplayType = LRTypes.TDisplayType.undefined;
    do
      {
        if (DisplayType != LRTypes.TDisplayType.undefined)
        {
          AvailableOpt = this.m_DisplayAvailble.Availables[(int)DisplayType];
          if (AvailableOpt.DisplayType == DisplayType)
          {
            IndxOfItem = this.DisplayTypeCombo.Items.Add(LraConstants.Units.LraConstants.DisplayTypeUIStrs[(int)DisplayType]);
            this.DisplayTypeCombo.Items.set_Objects(IndxOfItem, DisplayType);
            if (DisplayType == CurDisplayType)
            {
              this.DisplayTypeCombo.ItemIndex = IndxOfItem;
            }
          }
        }
        DisplayType = (LRTypes.TDisplayType)((int)DisplayType + 1);
      }
      while ((int)DisplayType != DisplayTypeCount);
    // With one type or none available, the combo is disabled.
    this.DisplayTypeCombo.Enabled = this.DisplayTypeCombo.Items.Count > 1;
    this.m_OriginalDisplayOptions = this.m_ChartForm.DisplayOptions;
    DisplayValuesFrm.Options = this.m_ChartForm.DisplayOptions;
    this.m_bArrowSettingsChanged = (bool)false;
    // When 3D is off, the depth is preset to 10, so turning 3D on later starts at 10 percent.
    if (!m_Chart.View3D)
    {
      m_Chart.Chart3DPercent = 10;
    }
    m_Original3D = m_Chart.View3D;
    m_Original3dPercent = m_Chart.Chart3DPercent;
    this.ThreeDUpDown.Position = (short)this.m_Chart.Chart3DPercent;
    ThreeDCheckBox.Checked = m_Chart.View3D;
    this.Edit3d.Enabled = m_Chart.View3D;
    this.ThreeDUpDown.Enabled = m_Chart.View3D;
    this.Label3D.Enabled = m_Chart.View3D;
    Edit3d.OnChange = Edit3DChange;
    this.ShowLegendCheckBox.Checked = this.m_ChartForm.MainChart.Legend.Visible;
    this.m_OriginalShowLegend = this.ShowLegendCheckBox.Checked;
    ChartData = m_ChartForm.GetDocument().GetChartDataObject();
    // The click handler is detached so that setting ItemIndex here does not run
    // TimeRadioGroupClick.
    this.TimeTypeOnClickOff();
    try
    {
      if (ChartData.AbsoluteTime)
      {
        TimeRadioGroup.ItemIndex = 1;
      }
      else
      { 
        TimeRadioGroup.ItemIndex = 0;
      }
    }
    finally
    {
      TimeTypeOnClickOn();
    }
    m_OriginalAbsTime = TimeRadioGroup.ItemIndex == 1;
    CheckBoxShowBDMsr.Enabled = this.m_DisplayAvailble.CanBDMsrShow(m_ChartForm.GetDocument().GetChartType());
    CheckBoxShowBDMsr.Checked = this.m_ChartForm.DisplayOptions.BDMsrShow;
    // Same rule as in DisplayTypeComboChange, but here the group is only ever disabled, never
    // enabled.
    if (m_Chart.get_Series(0).XValues.DateTime == false || ChartData.GetResultObj().StartTime.AbsoluteTime < 200000 || ChartData.GetResultObj().InCrossMode)
    {
      TimeRadioGroup.Enabled = false;
    }
    CurChartForm = m_ChartForm;
    Tool = TLra_TeeChartTools.FindDrawLineTool(TLra_TeeChartTools.dw.rv, CurChartForm.MainChart);
    // If no draw-line tool exists, one is created and wired to the chart form's arrow handlers,
    // with drawing switched off. This gives lbColor and the pen dialog a pen to work with.
    if (Tool == null)
    {
      Tool = new TDrawLineTool(CurChartForm.MainChart);
      Tool.OnNewLine = CurChartForm.NewArrow;
      Tool.OnDraggedLine = CurChartForm.DragArrow;
      CurChartForm.MainChart.Tools.Add(Tool);
      Tool.EnableDraw = false;
    }
    this.lbColor.Color = Tool.Pen.Color;
  }
}

/// <summary>
/// Reports a change if any of these differ from the originals: display options, arrow pen, time
/// index or 3D state. Depth counts only while 3D is checked. For example, turning 3D on, changing
/// the depth and turning it off again reports no change.
/// </summary>
public bool ChangesWhereMade()
{
int OrigIndex;
int Changed;
bool result;
  if (this.m_OriginalAbsTime)
  {
    OrigIndex = 1;
  }
  else
  { 
    OrigIndex = 0;
  }
  if (LRTypes.Units.LRTypes.DisplayOptionsSame(this.m_OriginalDisplayOptions, this.m_ChartForm.DisplayOptions) && !this.m_bArrowSettingsChanged && OrigIndex == this.TimeRadioGroup.ItemIndex && this.m_Original3D == this.ThreeDCheckBox.Checked && (this.m_Original3dPercent == (int)this.ThreeDUpDown.Position || !this.ThreeDCheckBox.Checked))
  {
    Changed = 0;
  }
  else
  { 
    Changed = 1;
  }
  result = Changed != 0;
  return result;
}
    #endregion
/// <summary>
/// Runs the unit's class constructor before this type is used.
/// </summary>
static TDisplayOptionsForm()
{
  RuntimeHelpers.RunClassConstructor(typeof(DisplayOptionsDlg.Units.DisplayOptionsDlg).TypeHandle);
}

    public TDisplayOptionsForm(Component AOwner) : base(AOwner)
    {
    }

    [TIdentifier("CreateNew")]
    public TDisplayOptionsForm(Component AOwner, [Optional, DefaultParameterValue(0)] int Dummy, 
        [Optional, In, DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 a) 
        : base(AOwner, Dummy, a)
    {
    }
			
    #endregion

  }
}
