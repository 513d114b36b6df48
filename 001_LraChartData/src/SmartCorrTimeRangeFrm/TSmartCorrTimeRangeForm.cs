/*
 * Lets the user pick a start and end time on a copy of a chart in one of three ways: by dragging
 * two vertical bar shapes across it, by typing into two edits, or by stepping through suggested
 * ranges. Init copies the caller's series into Chart1, rescales their Y values and appends
 * running-Vusers series on the right axis. ChangeLine then shows one measurement series, and
 * SuggestRange may jump to a suggested segment. The chosen range lives in m_TimeRange: SetBarsPos
 * maps it to bar pixels, and the two drag timers map the cursor back into it. FormCreate must run
 * before Init, because Init and SuggestRange use m_Suggests and m_TimeRange.
 */
using System;
using System.Data;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.Utils;

using Borland.Delphi;
using Borland.Vcl;

using TreeListWrapperLib.Controls;
using SQLSynEditWrapperLib.Controls;
using WebBrowserWrapperLib.Controls;
using LraBaseForm;
using LraConstants;
using UIGeneralClasses;
using SmartCorrInputFrm;
using StatisticClasses;
using LraTime;
using ValuesPreProcess;
using LraSeries;
using TimeRangeFunction;
using SmartAnalysisDocument;
using ValuesData;
using TeEngine;
using TeeProcs;
using Chart;
using Series;

using LraFunctionsUnit = Lra_Functions.Units.Lra_Functions;
using ApplicationUnit = Borland.Vcl.Units.Forms;
using FormsUnit = Borland.Vcl.Units.Forms;
using LraTimeUnit = LraTime.Units.LraTime;
using ColorConstants = Borland.Vcl.TColor;
using CursorConst = Borland.Vcl.TCursor;
using ControlsConsts = Borland.Vcl.TCursor;
using WindowsUnit = Borland.Vcl.Units.Windows;
using UIGeneralClassesUnit = UIGeneralClasses.Units.UIGeneralClasses;
using SystemUnit = Borland.Delphi.Units.System;
using LraConstantsUnit = LraConstants.Units.LraConstants;
using SmartCorrTimeRangeFrmUnit = SmartCorrTimeRangeFrm.Units.SmartCorrTimeRangeFrm;

namespace SmartCorrTimeRangeFrm
{
  /// <summary>
  /// Form that holds the chart copy, the two draggable bar groups and the suggestion controls; each
  /// bar is drawn with a main shape plus top, bottom and shade shapes that are moved together with
  /// it.
  /// </summary>
  [TUnitName("SmartCorrTimeRangeFrm")]
  public class TSmartCorrTimeRangeForm : TAForm
  {
    /// <summary>
    /// Chart that receives copies of the caller's series; its bottom axis converts between times
    /// and the pixel positions used for the bars.
    /// </summary>
    public TChart Chart1;
    public TGroupBox GroupBox2;
    public TMemo HintMemo;
    /// <summary>
    /// Runs Timer1Timer repeatedly while the first bar is held down with the mouse.
    /// </summary>
    public TTimer Timer1;
    /// <summary>
    /// Runs Timer2Timer repeatedly while the second bar is held down with the mouse.
    /// </summary>
    public TTimer Timer2;
    public TLabel Label1;
    public TMaskEdit FromEdit;
    public TLabel Label2;
    public TMaskEdit ToEdit;
    public TLabel Label4;
    public TLabel Label5;
    /// <summary>
    /// The shade shapes of each bar sit 2 pixels to the right of the main shape; the Top and Bottom
    /// shapes share its Left and colour.
    /// </summary>
    public TShape Shape1BottomShade;
    public TShape Shape1TopShade;
    public TShape Shape1Shade;
    public TShape Shape1Bottom;
    public TShape Shape1Top;
    public TShape Shape1;
    public TShape Shape2BottomShade;
    public TShape Shape2TopShade;
    public TShape Shape2Shade;
    public TShape Shape2Bottom;
    public TShape Shape2Top;
    public TShape Shape2;
    public TButton ShowFullRangeBtn;
    public TLabel ShowFullRangeLabel;
    public TLabel Label6;
    public TLabel Label7;
    public TComboBox ComboSuggestBy;
    public TLabel LabelSuggestBy;
    public TButton btnSuggestBest;
    public TButton btnSuggestPrev;
    public TButton btnSuggestNext;
    public TCheckBox CheckboxAutoSuggest;
    /// <summary>
    /// Polls the cursor position to refresh HintMemo with text for the control under the mouse.
    /// </summary>
    public TTimer TimerHint;
    
    /// <summary>
    /// Form that passed itself to Init; ShowFullRangeBtnClick only acts when it is a
    /// TSmartCorrInputForm.
    /// </summary>
    internal TForm m_SmartCorrInputForm;
    /// <summary>
    /// Lower bound of the time filter, in the same unit as FromTime and ToTime; SuggestRange
    /// divides it by 24 and 3600 to get a fraction of a day.
    /// </summary>
    internal double m_TimeFilterMin;
    /// <summary>
    /// Upper bound of the time filter; the bars are clamped between the pixels of these two bounds
    /// while dragging.
    /// </summary>
    internal double m_TimeFilterMax;
    /// <summary>
    /// Step used when filling the Vusers values in SuggestRange, converted with the same division
    /// as the filter bounds.
    /// </summary>
    internal int m_Granularity;
    /// <summary>
    /// Holds the selected From and To times and validates the two edits; created in FormCreate and
    /// freed in FormDestroy.
    /// </summary>
    internal TUITimeRange m_TimeRange;
    /// <summary>
    /// Index into Chart1.SeriesList of the one active measurement series; out-of-range values make
    /// GetSelectedSeries return null.
    /// </summary>
    internal int m_Selected;
    /// <summary>
    /// Number of running-Vusers series appended after the measurement series; ChangeLine skips
    /// these trailing entries when toggling Active.
    /// </summary>
    internal int m_VusersLinesCount;
    /// <summary>
    /// Cleared during Init and SetStartEnd and set back to true when they finish.
    /// </summary>
    internal bool m_bFinishedInit;
    /// <summary>
    /// Private copies of the running-Vusers series made on the first Init and reused by later
    /// calls; only entry 0 feeds the suggestion calculation.
    /// </summary>
    internal TList m_RunningVUsersSeriesList;
    internal double m_ScenarioStartTime;
    /// <summary>
    /// Makes FormPaint repaint and unzoom Chart1 only once until something resets this flag.
    /// </summary>
    internal bool m_bRefreshedChartAlready;
    /// <summary>
    /// Cached suggestions; its Tag records the chart series they were computed for, so SuggestRange
    /// recomputes only when the selected series changes.
    /// </summary>
    internal TLra_AllSuggests m_Suggests;
    /// <summary>
    /// Last cursor position in client coordinates; hint text is rebuilt only when the cursor
    /// differs from it.
    /// </summary>
    internal TPoint m_LastMousePoint;
    
    /// <summary>
    /// Validates the From edit through m_TimeRange; on success the bars are moved to match,
    /// otherwise the error text is shown and the bars stay where they were.
    /// </summary>
    public void FromEditExit(Object Sender/*System.Object*/)
    /* TSmartCorrTimeRangeForm.FromEditExit PROCEDURE */
    {
      string Error;
      Error = m_TimeRange.DoFromEditExit();
      if (!string.IsNullOrEmpty(Error)) {
        LraFunctionsUnit.MyMessageBox(Error, ApplicationUnit.Application.Title, 48);
      }
      else
      {
        this.SetBarsPos();
      }
    }
    /// <summary>
    /// Same as FromEditExit but for the To edit.
    /// </summary>
    public void ToEditExit(Object Sender)
    /* TSmartCorrTimeRangeForm.ToEditExit PROCEDURE */
    {
      string Error;
      Error = m_TimeRange.DoToEditExit();
      if (!string.IsNullOrEmpty(Error)) {
        LraFunctionsUnit.MyMessageBox(Error, ApplicationUnit.Application.Title, 48);
      }
      else
      {
        this.SetBarsPos();
      }
    }
    /// <summary>
    /// Frees the chart series and the objects created in FormCreate and Init.
    /// </summary>
    public void FormDestroy(Object Sender)
    /* TSmartCorrTimeRangeForm.FormDestroy PROCEDURE */
    {
      Chart1.FreeAllSeries();
      m_RunningVUsersSeriesList.Free();
      m_Suggests.Free();
      m_TimeRange.Free();
    }
    /// <summary>
    /// Re-places the bars after every chart redraw, because axis scaling can change the pixel
    /// position of the same time.
    /// </summary>
    public void Chart1AfterDraw(Object Sender)
    /* TSmartCorrTimeRangeForm.Chart1AfterDraw PROCEDURE */
    {
      this.SetBarsPos();
    }
    /// <summary>
    /// Detaches the edits' change handlers so they do not fire while the drag updates the range,
    /// then starts the timer that follows the cursor.
    /// </summary>
    public void Shape1MouseDown(Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
    /* TSmartCorrTimeRangeForm.Shape1MouseDown PROCEDURE */
    {
      FromEdit.OnChange = null;
      ToEdit.OnChange = null;
      Timer1.Enabled = true;
    }
    /// <summary>
    /// Stops following the cursor; the last position written by Timer1Timer stays as the range.
    /// </summary>
    public void Shape1MouseUp(Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
    /* TSmartCorrTimeRangeForm.Shape1MouseUp PROCEDURE */
    {
      Timer1.Enabled = false;
    }
    public void Shape2MouseDown(Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
    /* TSmartCorrTimeRangeForm.Shape2MouseDown PROCEDURE */
    {
      FromEdit.OnChange = null;
      ToEdit.OnChange = null;
      Timer2.Enabled = true;
    }
    public void Shape2MouseUp(Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
    /* TSmartCorrTimeRangeForm.Shape2MouseUp PROCEDURE */
    {
      Timer2.Enabled = false;
    }
    /// <summary>
    /// Moves the first bar to the cursor and writes the matching time into the range. The bar left
    /// of the other one is coloured lime and sets FromTime, and the one on the right is red and
    /// sets ToTime, so dragging one bar past the other swaps their roles.
    /// </summary>
    public void Timer1Timer(Object Sender)
    /* TSmartCorrTimeRangeForm.Timer1Timer PROCEDURE */
    {
      int SelX, BarArea;
      int AbsoluteMinPixels, AbsoluteMaxPixels;
      TPoint CursorPos;
      double Time;
      
      // Pixel positions of the filter bounds on the bottom axis; the cursor is clamped between
      // them.
      AbsoluteMinPixels = Chart1.BottomAxis.CalcXPosValue(LraTimeUnit.GetTimeStructure(m_TimeFilterMin, 0, false));
      AbsoluteMaxPixels = Chart1.BottomAxis.CalcXPosValue(LraTimeUnit.GetTimeStructure(m_TimeFilterMax, 0, false));
      
      CursorPos = Chart1.GetCursorPos();
      SelX = CursorPos.X;
      if (SelX < AbsoluteMinPixels) {
        SelX = AbsoluteMinPixels;
      }
      if (SelX > AbsoluteMaxPixels) {
        SelX = AbsoluteMaxPixels;
      }
      
      // Centres the bar on the cursor by shifting it left by half its width.
      BarArea = SelX - Shape1.Width / 2;
      if (SelX - AbsoluteMinPixels <= 0) {
        Time = m_TimeFilterMin;
      }
      else
      {
        // Linear interpolation from pixels to time; for example, with bounds 0 and 600 mapped to
        // pixels 100 and 500, a cursor at pixel 300 gives 0 + (200 / 400) * 600 = 300.
        Time = m_TimeFilterMin + ((double)(SelX - AbsoluteMinPixels ) / (AbsoluteMaxPixels - AbsoluteMinPixels)) * (m_TimeFilterMax - m_TimeFilterMin);
      }
      
      Shape1.Left = BarArea;
      
      // Compares positions after the move, so equal positions count the moved bar as the From bar.
      if (Shape1.Left <= Shape2.Left) {
        Shape1.Brush.Color = ColorConstants.clLime;
        Shape2.Brush.Color = ColorConstants.clRed;
        // The time is rounded to a whole number before it is stored.
        m_TimeRange.FromTime = System.Math.Round(Time);
      }
      else
      {
        Shape1.Brush.Color = ColorConstants.clRed;
        Shape2.Brush.Color = ColorConstants.clLime;
        m_TimeRange.ToTime = System.Math.Round(Time);
      }
      
      // Moves the decoration shapes of both bars and copies the colours, since the roles of both
      // bars may have just changed.
      Shape1BottomShade.Left = Shape1.Left + 2;
      Shape1TopShade.Left = Shape1.Left + 2;
      Shape1Shade.Left = Shape1.Left + 2;
      Shape1Bottom.Left = Shape1.Left;
      Shape1Bottom.Brush.Color = Shape1.Brush.Color;
      Shape1Top.Left = Shape1.Left;
      Shape1Top.Brush.Color = Shape1.Brush.Color;
      Shape2BottomShade.Left = Shape2.Left + 2;
      Shape2TopShade.Left = Shape2.Left + 2;
      Shape2Shade.Left = Shape2.Left + 2;
      Shape2Bottom.Left = Shape2.Left;
      Shape2Bottom.Brush.Color = Shape2.Brush.Color;
      Shape2Top.Left = Shape2.Left;
      Shape2Top.Brush.Color = Shape2.Brush.Color;
    }
    /// <summary>
    /// Mirror of Timer1Timer for the second bar: the same clamping, interpolation and colour and
    /// role swap, with Shape1 and Shape2 exchanged.
    /// </summary>
    public void Timer2Timer(Object Sender)
    /* TSmartCorrTimeRangeForm.Timer2Timer PROCEDURE */
    {
      int SelX, BarArea;
      int AbsoluteMinPixels, AbsoluteMaxPixels;
      TPoint CursorPos;
      double Time;
              
      AbsoluteMinPixels = Chart1.BottomAxis.CalcXPosValue(LraTimeUnit.GetTimeStructure(m_TimeFilterMin, 0, false));
      AbsoluteMaxPixels = Chart1.BottomAxis.CalcXPosValue(LraTimeUnit.GetTimeStructure(m_TimeFilterMax, 0, false));

      CursorPos = Chart1.GetCursorPos();
      SelX = CursorPos.X;
      if (SelX < AbsoluteMinPixels) {
        SelX = AbsoluteMinPixels;
      }
      if (SelX > AbsoluteMaxPixels) {
        SelX = AbsoluteMaxPixels;
      }
      
      BarArea = SelX - Shape1.Width / 2;
      
      if (SelX - AbsoluteMinPixels <= 0) {
        Time = m_TimeFilterMin;
      }
      else
      {
        Time = m_TimeFilterMin + ((double)(SelX - AbsoluteMinPixels ) / (AbsoluteMaxPixels - AbsoluteMinPixels)) * (m_TimeFilterMax - m_TimeFilterMin);
      }
      
      Shape2.Left = BarArea;
      
      if (Shape2.Left <= Shape1.Left) {
        Shape2.Brush.Color = ColorConstants.clLime;
        Shape1.Brush.Color = ColorConstants.clRed;
        m_TimeRange.FromTime = System.Math.Round(Time);
      }
      else
      {
        Shape2.Brush.Color = ColorConstants.clRed;
        Shape1.Brush.Color = ColorConstants.clLime;
        m_TimeRange.ToTime = System.Math.Round(Time);
      }
      
      Shape1BottomShade.Left = Shape1.Left + 2;
      Shape1TopShade.Left = Shape1.Left + 2;
      Shape1Shade.Left = Shape1.Left + 2;
      Shape1Bottom.Left = Shape1.Left;
      Shape1Bottom.Brush.Color = Shape1.Brush.Color;
      Shape1Top.Left = Shape1.Left;
      Shape1Top.Brush.Color = Shape1.Brush.Color;
      Shape2BottomShade.Left = Shape2.Left + 2;
      Shape2TopShade.Left = Shape2.Left + 2;
      Shape2Shade.Left = Shape2.Left + 2;
      Shape2Bottom.Left = Shape2.Left;
      Shape2Bottom.Brush.Color = Shape2.Brush.Color;
      Shape2Top.Left = Shape2.Left;
      Shape2Top.Brush.Color = Shape2.Brush.Color;
    }
    /// <summary>
    /// Shows the horizontal-split cursor when the mouse is within the bounds of either bar shape,
    /// and the default cursor otherwise.
    /// </summary>
    public void Chart1MouseMove(Object Sender, TShiftState Shift, int X, int Y)
    /* TSmartCorrTimeRangeForm.Chart1MouseMove PROCEDURE */
    {
      if (X >= Shape1.Left && X <= (Shape1.Left + Shape1.Width) && Y >= Shape1.Top && Y <= (Shape1.Top + Shape1.Height) || X >= Shape2.Left && X <= (Shape2.Left + Shape2.Width) && Y >= Shape2.Top && Y <= (Shape2.Top + Shape2.Height)) {
        FormsUnit.Screen.Cursor = ControlsConsts.crHSplit;
      }
      else
      {
        FormsUnit.Screen.Cursor = CursorConst.crDefault;
      }
    }
    public void Shape1MouseMove(Object Sender, TShiftState Shift, int X, int Y)
    /* TSmartCorrTimeRangeForm.Shape1MouseMove PROCEDURE */
    {
      FormsUnit.Screen.Cursor = ControlsConsts.crHSplit;
    }
    public void Shape2MouseMove(Object Sender, TShiftState Shift, int X, int Y)
    /* TSmartCorrTimeRangeForm.Shape2MouseMove PROCEDURE */
    {
      FormsUnit.Screen.Cursor = ControlsConsts.crHSplit;
    }
    /// <summary>
    /// Restores the default cursor once the mouse leaves the chart and bars for the form itself.
    /// </summary>
    public void FormMouseMove(Object Sender, TShiftState Shift, int X, int Y)
    /* TSmartCorrTimeRangeForm.FormMouseMove PROCEDURE */
    {
      FormsUnit.Screen.Cursor = CursorConst.crDefault;
    }
    /// <summary>
    /// Asks the input form to show its full range under an hourglass and wait dialog. It then
    /// forces one more repaint and unzoom, and afterwards runs a suggestion pass that recomputes
    /// only when auto-suggest is checked.
    /// </summary>
    public void ShowFullRangeBtnClick(Object Sender)
    /* TSmartCorrTimeRangeForm.ShowFullRangeBtnClick PROCEDURE */
    {
      if (m_SmartCorrInputForm is TSmartCorrInputForm)
      {
        FormsUnit.Screen.Cursor = CursorConst.crHourGlass;
        try
        {
          UIGeneralClassesUnit.ShowWaitDialog(Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsUnit), "LraConstants:PWAIT"), "", "");
          try
          {
            (m_SmartCorrInputForm as TSmartCorrInputForm).ShowFullRange();
            
            // Resetting the flag is what lets the direct FormPaint call below actually repaint.
            m_bRefreshedChartAlready = false;
            FormPaint(this);
          }
          finally
          {
            UIGeneralClassesUnit.CloseWaitDialog();
          }
        } finally {
          FormsUnit.Screen.Cursor = CursorConst.crDefault;
        }
        
        // Runs after the cursor and wait dialog have been restored, outside both finally blocks.
        SuggestRange(CheckboxAutoSuggest.Checked, TWhichSeg.WHICH_SEG_BEST);
      }
    }
    /// <summary>
    /// Repaints Chart1 and undoes any zoom the first time it runs after Init or
    /// ShowFullRangeBtnClick; later paints skip this work.
    /// </summary>
    public void FormPaint(Object Sender)
    /* TSmartCorrTimeRangeForm.FormPaint PROCEDURE */
    {
      if (!(m_bRefreshedChartAlready))
      {
        m_bRefreshedChartAlready = true;
        FormsUnit.Screen.Cursor = CursorConst.crHourGlass;
        try
        {
          Chart1.Repaint();
          Chart1.UndoZoom();
        }
        finally
        {
          FormsUnit.Screen.Cursor = CursorConst.crDefault;
        }
      }
    }
    /// <summary>
    /// Creates the suggestion cache and range holder that Init, SuggestRange and FormDestroy rely
    /// on, and sets the suggestion kind from the combo, defaulting to the first item when none is
    /// selected.
    /// </summary>
    public void FormCreate(Object Sender)
    /* TSmartCorrTimeRangeForm.FormCreate PROCEDURE */
    {
      m_Suggests = new TLra_AllSuggests();
      if (ComboSuggestBy.ItemIndex < 0) {
        ComboSuggestBy.ItemIndex = 0;
      }
      
      m_Suggests.SuggestKind = SmartCorrTimeRangeFrmUnit.SegsKindCombo[ComboSuggestBy.ItemIndex];
      
      m_TimeRange = new TUITimeRange();
    }
    /// <summary>
    /// Recomputes suggestions if the selected series has none cached, then applies the best one.
    /// </summary>
    public void btnSuggestBestClick(Object Sender){
      SuggestRange(true, TWhichSeg.WHICH_SEG_BEST);
    }
    /// <summary>
    /// Steps back through cached suggestions without computing new ones; if the cache belongs to
    /// another series, it is cleared and nothing is applied.
    /// </summary>
    public void btnSuggestPrevClick(Object Sender){
      SuggestRange(false, TWhichSeg.WHICH_SEG_PREV);
    }
    public void btnSuggestNextClick(Object Sender){
      SuggestRange(false, TWhichSeg.WHICH_SEG_NEXT);
    }
    /// <summary>
    /// Changes the suggestion kind without computing new suggestions. If a suggestion was current,
    /// FindLike tries to locate a matching one in the reordered list and shows it; otherwise the
    /// best one is applied.
    /// </summary>
    public void ComboSuggestByChange(Object Sender)
    /* TSmartCorrTimeRangeForm.ComboSuggestByChange PROCEDURE */
    {
      bool Selected;
      TLra_SegSuggest Sug = default(TLra_SegSuggest);
      
      if (ComboSuggestBy.ItemIndex < 0) {
        ComboSuggestBy.ItemIndex = 0;
      }
      
      // Reads the current suggestion before the kind changes, so it can be looked up again
      // afterwards.
      Selected = m_Suggests.SelectedSugs.Curr(ref Sug);
      
      m_Suggests.SuggestKind = SmartCorrTimeRangeFrmUnit.SegsKindCombo[ComboSuggestBy.ItemIndex];
      
      if (Selected) {
        m_Suggests.SelectedSugs.FindLike(ref Sug, ref Sug);
        SuggestRange(false, TWhichSeg.WHICH_SEG_CURR);
      }
      else
      {
        SuggestRange(false, TWhichSeg.WHICH_SEG_BEST);
      }
    }
    /// <summary>
    /// Rebuilds HintMemo when the cursor has moved inside the form's client area. Controls are
    /// tested in a fixed order and the first whose bounds contain the point supplies the text; if
    /// none match, the memo is left empty.
    /// </summary>
    public void TimerHintTimer(Object Sender)
    /* TSmartCorrTimeRangeForm.TimerHintTimer PROCEDURE */
    {
      bool X;
      TRect componentRect;
      TRect ctlRect;
      TPoint p;
      
      try
      {
        p = Borland.Vcl.Units.Controls.Mouse.CursorPos;
        p = ScreenToClient(p);
        
        // Copied to a local because PtInRect takes the rectangle by reference.
        TRect cr = ClientRect;
        X = WindowsUnit.PtInRect(ref cr, p) != 0;
        if (X) {
          if (p.X != m_LastMousePoint.X || p.Y != m_LastMousePoint.Y) {
            HintMemo.Lines.Clear();
            
            componentRect = ShowFullRangeBtn.BoundsRect;
            if (0 != WindowsUnit.PtInRect(ref componentRect, p)) {
              HintMemo.Lines.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsUnit), "LraConstants:TIME_RANGE_HINT_DISPLAY_ALL_TIME"));
            }
            else
            {
              componentRect = Chart1.BoundsRect;
              if (0 != WindowsUnit.PtInRect(ref componentRect, p)) {
                HintMemo.Lines.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsUnit), "LraConstants:TIME_RANGE_HINT_CHART"));
              }
              else
              {
                componentRect = ComboSuggestBy.BoundsRect;
                ctlRect = LabelSuggestBy.BoundsRect;
                if (0 != WindowsUnit.PtInRect(ref componentRect, p) || 0 != WindowsUnit.PtInRect(ref ctlRect, p)) {
                  HintMemo.Lines.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsUnit), "LraConstants:TIME_RANGE_HINT_SUGGEST_BY"));
                }
                else
                {
                  componentRect = FromEdit.BoundsRect;
                  ctlRect = ToEdit.BoundsRect;
                  if (0 != WindowsUnit.PtInRect(ref componentRect, p) || 0 != WindowsUnit.PtInRect(ref ctlRect, p)) {
                    HintMemo.Lines.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsUnit), "LraConstants:TIME_RANGE_HINT_FROM_TO_TIME"));
                  }
                  else
                  {
                    componentRect = btnSuggestBest.BoundsRect;
                    if (0 != WindowsUnit.PtInRect(ref componentRect, p)) {
                      HintMemo.Lines.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsUnit), "LraConstants:TIME_RANGE_HINT_BEST_SUGGEST"));
                    }
                    else
                    {
                      componentRect = btnSuggestPrev.BoundsRect;
                      if (0 != WindowsUnit.PtInRect(ref componentRect, p)) {
                        HintMemo.Lines.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsUnit), "LraConstants:TIME_RANGE_HINT_PREVIOUS_SUGGEST"));
                      }
                      else
                      {
                        componentRect = btnSuggestNext.BoundsRect;
                        if (0 != WindowsUnit.PtInRect(ref componentRect, p)) {
                          HintMemo.Lines.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsUnit), "LraConstants:TIME_RANGE_HINT_NEXT_SUGGEST"));
                        }
                        else
                        {
                          componentRect = CheckboxAutoSuggest.BoundsRect;
                          if (0 != WindowsUnit.PtInRect(ref componentRect, p)) {
                            HintMemo.Lines.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsUnit), "LraConstants:TIME_RANGE_HINT_NEW_MSR_AUTO_SUGGEST"));
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
            // Puts the caret at the start with no selection after the text changes.
            HintMemo.SelStart = 0;
            HintMemo.SelLength = 0;
          }
        }
        // The last point is stored only while inside the client area, so leaving and returning to
        // the same spot does not refresh the hint.
        if (X) {
          m_LastMousePoint = p;
        }
      }
      catch (EOSError)
      {
      }
    }
    /// <summary>
    /// Resets the stored cursor point, so the first hint appears after the cursor is at any client
    /// point other than (0,0).
    /// </summary>
    public void FormShow(Object Sender)
    /* TSmartCorrTimeRangeForm.FormShow PROCEDURE */
    {
      m_LastMousePoint = TPoint.Create(0, 0);
    }
    
    /// <summary>
    /// Places both bars at the pixels of FromTime and ToTime, centred by half a bar width.
    /// Whichever bar is currently on the left receives FromTime, which keeps the colour roles set
    /// while dragging.
    /// </summary>
    internal void SetBarsPos()
    /* TSmartCorrTimeRangeForm.SetBarsPos PROCEDURE */
    {
      if (Shape1.Left <= Shape2.Left) {
        Shape1.Left = Chart1.BottomAxis.CalcXPosValue(LraTimeUnit.GetTimeStructure(m_TimeRange.FromTime, 0, false)) - Shape1.Width / 2;
        Shape2.Left = Chart1.BottomAxis.CalcXPosValue(LraTimeUnit.GetTimeStructure(m_TimeRange.ToTime, 0, false)) - Shape2.Width / 2;
      }
      else
      {
        Shape2.Left = Chart1.BottomAxis.CalcXPosValue(LraTimeUnit.GetTimeStructure(m_TimeRange.FromTime, 0, false)) - Shape1.Width / 2;
        Shape1.Left = Chart1.BottomAxis.CalcXPosValue(LraTimeUnit.GetTimeStructure(m_TimeRange.ToTime, 0, false)) - Shape2.Width / 2;
      }
      Shape1BottomShade.Left = Shape1.Left + 2;
      Shape1TopShade.Left = Shape1.Left + 2;
      Shape1Shade.Left = Shape1.Left + 2;
      Shape1Bottom.Left = Shape1.Left;
      Shape1Top.Left = Shape1.Left;
      Shape2BottomShade.Left = Shape2.Left + 2;
      Shape2TopShade.Left = Shape2.Left + 2;
      Shape2Shade.Left = Shape2.Left + 2;
      Shape2Bottom.Left = Shape2.Left;
      Shape2Top.Left = Shape2.Left;
    }
    /// <summary>
    /// Returns the active measurement series, or null when m_Selected is outside Chart1's series
    /// list.
    /// </summary>
    internal TChartSeries GetSelectedSeries()
    /* TSmartCorrTimeRangeForm.GetSelectedSeries FUNCTION */
    {
      TChartSeries TSmartCorrTimeRangeForm_GetSelectedSeries = null;
      if (m_Selected < 0 || m_Selected >= Chart1.SeriesCount()) {
        return TSmartCorrTimeRangeForm_GetSelectedSeries;
      }
      
      TSmartCorrTimeRangeForm_GetSelectedSeries = Chart1.SeriesList[m_Selected];
      return TSmartCorrTimeRangeForm_GetSelectedSeries;
    }
    /// <summary>
    /// Sets both ends of the range and moves the bars; m_bFinishedInit is held false meanwhile and
    /// restored even if a step throws.
    /// </summary>
    internal void SetStartEnd(double InStartTime, double InEndTime)
    /* TSmartCorrTimeRangeForm.SetStartEnd PROCEDURE */
    {
      m_bFinishedInit = false;
      try
      {
        m_TimeRange.FromTime = InStartTime;
        m_TimeRange.ToTime = InEndTime;
        SetBarsPos();
      }
      finally
      {
        m_bFinishedInit = true;
      }
    }
    
    /// <summary>
    /// Applies a suggested segment of the selected series. When the cached suggestions belong to
    /// another series, NewSuggest true recomputes them from the series and the first Vusers series,
    /// while false clears the cache and Tag. The cursor in SelectedSugs then moves by WhichSeg, and
    /// a found segment's times become the range. If none is found and NewSuggest is true, the full
    /// filter range is used.
    /// </summary>
    internal void SuggestRange(bool NewSuggest, TWhichSeg WhichSeg)
    /* TSmartCorrTimeRangeForm.SuggestRange PROCEDURE */
    {
      TLra_SegSuggest Sug = default(TLra_SegSuggest);
      
      int I;
      TChartSeries series;
      TChartSeries Vusers;
      TSmartAnalysisDoc Doc;
      TLra_Series CorrAvgs;
      TLra_Series VUsersCORR;
      TLra_Series TempSeries;
      TLra_ValuesPreProcess ValuesPreProcess;
      bool b;
      
      series = GetSelectedSeries();
      if (series == null) {
        return;
      }
      
      // The cache is rebuilt only for a different series, so repeated calls for the same series
      // reuse the existing list and cursor.
      if (!object.Equals(series, m_Suggests.Tag as TChartSeries)) {
        if (NewSuggest) {
          Doc = new TSmartAnalysisDoc();
          CorrAvgs = new TLra_Series();
          VUsersCORR = new TLra_Series();
          TempSeries = new TLra_Series();
          ValuesPreProcess = new TLra_ValuesPreProcess();
          try {
            for (I = 0; I <= series.Count() - 1; I++)
            {
              CorrAvgs.AddXY(series.XValues[I], series.YValues[I]);
            }
            // Suggestions are still computed with an empty Vusers series when no Vusers list was
            // given.
            Vusers = (m_RunningVUsersSeriesList != null && m_RunningVUsersSeriesList.Count > 0) ? m_RunningVUsersSeriesList[0] as TChartSeries : null;
            for (I = 0; Vusers != null && I <= Vusers.Count() - 1; I++)
            {
              VUsersCORR.AddXY(Vusers.XValues[I], Vusers.YValues[I]);
            }
            // Fills VUsersCORR over the filter range at the granularity step, using blanks for
            // missing points, into TempSeries. The bounds are divided by 86400, so for example
            // 43200 becomes 0.5.
            ValuesPreProcess.FillValues(VUsersCORR, TempSeries, m_TimeFilterMin / 24.0 / 3600.0, m_TimeFilterMax / 24.0 / 3600.0, m_Granularity / 24.0 / 3600.0, TLra_FillValuesKind.fvkBlanks);
            VUsersCORR.AssignValues(TempSeries);
            if (CorrAvgs.Count > 0) {
              // With no points in the selected series no suggestions are computed, yet Tag is
              // still set below, so the empty result is cached for this series.
              Doc.SuggestRange(CorrAvgs, VUsersCORR, m_Suggests);
            }
          }
          finally {
            CorrAvgs.Free();
            VUsersCORR.Free();
            TempSeries.Free();
            Doc.Free();
            ValuesPreProcess.Free();
          }
          
          // Marks the suggestions as computed for this series so later calls skip the calculation.
          m_Suggests.Tag = series;
        }
        else
        {
          m_Suggests.SelectedSugs.Clear();
          m_Suggests.Tag = null;
        }
      }
      b = false;
      if (m_Suggests.Tag != null) {
        switch (WhichSeg) 
        {
          case TWhichSeg.WHICH_SEG_CURR: 
            b = m_Suggests.SelectedSugs.Curr(ref Sug);
            break;
          case TWhichSeg.WHICH_SEG_BEST: 
            // BEST resets the list cursor so the following Next returns the first, top-ranked
            // entry.
            m_Suggests.SelectedSugs.InitIndex();
            b = m_Suggests.SelectedSugs.Next(ref Sug);
            break;
          case TWhichSeg.WHICH_SEG_NEXT: 
            b = m_Suggests.SelectedSugs.Next(ref Sug);
            break;
          case TWhichSeg.WHICH_SEG_PREV: 
            b = m_Suggests.SelectedSugs.Prev(ref Sug);
            break;
        }
      }
      if (b) {
        // Suggested times are in day fractions and are multiplied back by 86400; for example, 0.25
        // becomes 21600.
        SetStartEnd(Sug.StartTime * 24.0 * 3600.0, Sug.EndTime * 24.0 * 3600.0);
      }
      else if (NewSuggest) {
        SetStartEnd(m_TimeFilterMin, m_TimeFilterMax);
      }
      
      // The step buttons follow the list cursor, including after the cache has been cleared.
      btnSuggestNext.Enabled = m_Suggests.SelectedSugs.MoreNext();
      btnSuggestPrev.Enabled = m_Suggests.SelectedSugs.MorePrev();
    }
    /// <summary>
    /// Read-only view of the filter lower bound, hidden from the designer's property list.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public double TimeFilterMin
    {
      get
      {
        double Result = m_TimeFilterMin;
        return Result;
      }
    }
    /// <summary>
    /// Read-only view of the filter upper bound, hidden from the designer's property list.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public double TimeFilterMax
    {
      get
      {
        double Result = m_TimeFilterMax;
        return Result;
      }
    }
    /// <summary>
    /// Returns true only when m_TimeRange reports no error for the From/To pair. An error is shown
    /// to the user, and any exception yields false without a message.
    /// </summary>
    public bool CheckStartEnd()
    /* TSmartCorrTimeRangeForm.CheckStartEnd FUNCTION */
    {
      bool TSmartCorrTimeRangeForm_CheckStartEnd = false;
      try
      {
        string Error;
        
        Error = m_TimeRange.CheckFromTo();
        if (!string.IsNullOrEmpty(Error)) {
          LraFunctionsUnit.MyMessageBox(Error, ApplicationUnit.Application.Title, 48);
        }
        else
        {
          TSmartCorrTimeRangeForm_CheckStartEnd = true;
        }
      }
      catch (Exception)
      {
      }
      return TSmartCorrTimeRangeForm_CheckStartEnd;
    }
    /// <summary>
    /// Rebuilds Chart1 from inChart. Measurement series come first, with only PreSelected active,
    /// and Vusers series follow on the right axis. The method then stores the filter bounds, sets
    /// up the range edits, selects the line and runs a suggestion pass. ScaleArray needs an entry
    /// for every series of inChart, and m_TimeRange must already exist.
    /// </summary>
    public void Init(TForm inSmartCorrInputForm, TChart inChart, TScaleStruct[] ScaleArray, TList RunningVUsersSeriesList, int PreSelected, double ScenarioStartTime, double inTimeFilterMin, double inTimeFilterMax, int InGranularity, double inStartTime, double inEndTime, bool bGraphContainsTimeFilter, bool bFirstInit = true)
    /* TSmartCorrTimeRangeForm.Init PROCEDURE */
    {
      m_bFinishedInit = false;
      m_SmartCorrInputForm = inSmartCorrInputForm;
      m_bRefreshedChartAlready = false;
      m_VusersLinesCount = 0;
      
      // Drops the previous copies so repeated calls, as from ApplyFullRange, do not add
      // duplicates.
      Chart1.FreeAllSeries();
      
      Chart1.BottomAxis.DateTimeFormat = inChart.BottomAxis.DateTimeFormat;
      Chart1.AllowPanning = TPanningMode.pmNone;
      
      Shape1.ShowHint = true;
      Shape2.ShowHint = true;
      
      m_ScenarioStartTime = ScenarioStartTime;
      
      int I;
      TLineSeries NewSeries;
      
      for (I = 0; I <= inChart.SeriesList.Count - 1; I++)
      {
        NewSeries = new TLineSeries(Chart1);
        NewSeries.Assign(inChart.SeriesList[I]);
        
        NewSeries.VertAxis = TVertAxis.aLeftAxis;
        
        NewSeries.LinePen.Width = 4;
        NewSeries.Pointer.Visible = true;
        
        // Only the preselected series is visible; ChangeLine can switch this later by index.
        NewSeries.Active = I == PreSelected;
        
        // Date-time X values are shifted back by the whole part of the scenario start time; a zero
        // start leaves them unchanged.
        if (NewSeries.XValues.DateTime && ScenarioStartTime != 0f) {
          for (int J = 0; J <= NewSeries.Count() - 1; J++)
          {
            NewSeries.XValues[J] = NewSeries.XValues[J] - LraTimeUnit.GetTimeStructure(0.0, (int)(SystemUnit.Trunc(ScenarioStartTime)), false);
          }
        }
        // Undoes the scaling applied for display. Standardized values become y * Std + Avg, for
        // example 1.5 * 2 + 10 = 13, or y * Avg when Std is not positive. Otherwise y is divided
        // by Scale, for example 8 / 4 = 2, and every value becomes 0 when Scale is not positive.
        for (int J = 0; J <= NewSeries.Count() - 1; J++)
        {
          if (ScaleArray[I].Standardized) {
            if (ScaleArray[I].StdForScale1 > 0f) {
              NewSeries.YValues[J] = NewSeries.YValues[J] * ScaleArray[I].StdForScale1 + ScaleArray[I].AvgForScale1;
            }
            else
            {
              NewSeries.YValues[J] = NewSeries.YValues[J] * ScaleArray[I].AvgForScale1;
            }
          }
          else if (ScaleArray[I].Scale > 0f) {
            NewSeries.YValues[J] = NewSeries.YValues[J] / ScaleArray[I].Scale;
          }
          else
          {
            NewSeries.YValues[J] = 0.0;
          }
        }
        Chart1.AddSeries(NewSeries);
      }
      Chart1.LeftAxis.Title.Caption = inChart.LeftAxis.Title.Caption;
      
      // On a later call the existing private copies are kept, and ApplyFullRange passes that same
      // list back in.
      if (bFirstInit) {
        m_RunningVUsersSeriesList = null;
      }
      if (RunningVUsersSeriesList != null) {
        if (bFirstInit) {
          m_RunningVUsersSeriesList = new TList();
          for (I = 0; I <= RunningVUsersSeriesList.Count - 1; I++)
          {
            NewSeries = new TLineSeries(Chart1);     
            NewSeries.Assign(RunningVUsersSeriesList[I] as MarshalByRefObject);
            m_RunningVUsersSeriesList.Add(NewSeries);
          }
        }

        Chart1.Legend.Visible = true;
        
        // Vusers series are always added after the measurement series, which is what lets
        // m_VusersLinesCount exclude them from ChangeLine.
        for (I = 0; I <= RunningVUsersSeriesList.Count - 1; I++)
        {
          NewSeries = new TLineSeries(Chart1);
          NewSeries.Assign(RunningVUsersSeriesList[I] as MarshalByRefObject);
          NewSeries.VertAxis = TVertAxis.aRightAxis;
          
          Chart1.RightAxis.Axis.Color = ColorConstants.clBlack;

          // Only the first Vusers line is forced to black; when several exist, each title gets its
          // own name appended in parentheses.
          if (I == 0) {
            NewSeries.SeriesColor = ColorConstants.clBlack;
          }
          if (RunningVUsersSeriesList.Count > 1) {
            NewSeries.Title = Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsUnit), "LraConstants:RUNNING_VUSRS_STR") + "(" + NewSeries.Title + ")";
          }
          else
          {
            NewSeries.Title = Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsUnit), "LraConstants:RUNNING_VUSRS_STR");
          }
          NewSeries.LinePen.Width = 2;
          NewSeries.Active = true;
          
          if (NewSeries.XValues.DateTime && ScenarioStartTime != 0f) {
            for (int J = 0; J <= NewSeries.Count() - 1; J++)
            {
              NewSeries.XValues[J] = NewSeries.XValues[J] - LraTimeUnit.GetTimeStructure(0.0, (int)(SystemUnit.Trunc(ScenarioStartTime)), false);
            }
          }
          
          m_VusersLinesCount = m_VusersLinesCount + 1;
          
          Chart1.AddSeries(NewSeries);
        }
        Chart1.RightAxis.Title.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsUnit), "LraConstants:RUNNING_VUSRS_STR");
      }
      
      m_TimeFilterMin = inTimeFilterMin;
      m_TimeFilterMax = inTimeFilterMax;
      m_Granularity = InGranularity;
      // The range editor receives the bounds and starting times before ChangeLine places the bars
      // from them.
      m_TimeRange.Init(FromEdit, ToEdit, inTimeFilterMin, inTimeFilterMax, inStartTime, inEndTime);
      ShowFullRangeBtn.Enabled = bGraphContainsTimeFilter;
      ShowFullRangeLabel.Enabled = bGraphContainsTimeFilter;
      m_Selected = PreSelected;
      
      ChangeLine(PreSelected);
      
      HelpContext = 605;
      Chart1.HelpContext = 605;
      FromEdit.HelpContext = 605;
      ToEdit.HelpContext = 605;
      GroupBox2.HelpContext = 605;
      HintMemo.HelpContext = 605;
      
      // Set before the suggestion pass, which may itself change the range through SetStartEnd.
      m_bFinishedInit = true;
      
      SuggestRange(CheckboxAutoSuggest.Checked, TWhichSeg.WHICH_SEG_BEST);
    }
    /// <summary>
    /// Re-runs Init with the stored Vusers copies, scenario start, filter bounds, granularity and
    /// current From/To times. The full-range button is disabled, and the existing Vusers list is
    /// kept because bFirstInit is false.
    /// </summary>
    public void ApplyFullRange(TChart inChart, TScaleStruct[] inScaleArray, int inPreSelected)
    /* TSmartCorrTimeRangeForm.ApplyFullRange PROCEDURE */
    {
      Init(m_SmartCorrInputForm, inChart, inScaleArray, m_RunningVUsersSeriesList, inPreSelected, m_ScenarioStartTime, m_TimeFilterMin, m_TimeFilterMax, m_Granularity, m_TimeRange.FromTime, m_TimeRange.ToTime, false, false);
    }
    /// <summary>
    /// Makes series Index the only active measurement series and fixes the bottom axis to the
    /// filter bounds. It then colours the left axis like that series, moves the bars and runs a
    /// suggestion pass. A negative Index does nothing, and Index must lie within Chart1's series
    /// list.
    /// </summary>
    public void ChangeLine(int Index)
    /* TSmartCorrTimeRangeForm.ChangeLine PROCEDURE */
    {
      if (Index >= 0) {
        // Turning Automatic on and then off before setting Minimum and Maximum leaves the bottom
        // axis pinned to the filter range, whichever series is shown.
        Chart1.BottomAxis.Automatic = true;
        
        int I;
        for (I = 0; I <= Chart1.SeriesList.Count - m_VusersLinesCount - 1; I++)
        {
          Chart1.SeriesList[I].Active = I == Index;
        }
        Chart1.BottomAxis.Automatic = false;
        
        Chart1.BottomAxis.Minimum = LraTimeUnit.GetTimeStructure(m_TimeFilterMin, 0, false);
        Chart1.BottomAxis.Maximum = LraTimeUnit.GetTimeStructure(m_TimeFilterMax, 0, false);
        
        m_Selected = Index;
        
        Chart1.LeftAxis.Axis.Color = Chart1.SeriesList[Index].SeriesColor;
        SetBarsPos();
        
        // A change of series does not match the cached Tag, so suggestions are recomputed only
        // when auto-suggest is checked; otherwise the cache is cleared.
        SuggestRange(CheckboxAutoSuggest.Checked, TWhichSeg.WHICH_SEG_BEST);
      }
    }

    public TSmartCorrTimeRangeForm(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
    [TIdentifier("CreateNew")]
    public TSmartCorrTimeRangeForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 A) : base(AOwner, Dummy, A)
    {
    }
  }
}
