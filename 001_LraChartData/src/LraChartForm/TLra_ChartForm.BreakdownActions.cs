/*
 * Works out which breakdown (drill down/up) and tree actions apply to the chart series last
 * clicked, and shows only those in the chart menus; it also draws arrowheads on drawn lines, sets
 * per-type series styling, and clears and initialises the chart. UpdateBDActions uses each
 * action's Tag as both marker and payload: it first nulls every Tag, then asks BDTool which
 * breakdowns and trees are available and stores the matching data object in Tag, and finally
 * derives Enabled and Visible from whether Tag was set. CheckBDTool must run before BDTool is
 * used, both there and in Loaded. ClearData saves pie mark visibility in m_ShowPieMarks before
 * freeing the series, and SetPieInfo reads it back when a pie series is built again.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.Math;
using static Borland.Vcl.Units.TypInfo;
using Chart;
using GanttCh;
using LraConstants.Units;
using LraSeries;
using LRView;
using RefConverter;
using Series;
using TeCanvas;
using TeCanvas.Units;
using TeEngine;
using TeeProcs;
using TeeProcs.Units;
using TeeTools;
using static Lra_ComFunctions.Units.Lra_ComFunctions;
using Lra_Functions.Units;
using static Lra_Functions.Units.Lra_Functions;
using JPEGWorkarounds;
using Lra_MsrsGroup;
using UIGeneralClasses.Units;
using static UIGeneralClasses.Units.UIGeneralClasses;
using GeneralClasses;
using System.Runtime.CompilerServices;
using BreakdownMgr;

namespace LraChartForm
{
  public abstract partial class TLra_ChartForm : TLra_TabChartView
  {
    /// <summary>
    /// After this runs, each action's Enabled and Visible reflect whether a breakdown or tree was
    /// found for the clicked point; its AnyWhere twin copies Tag and Enabled but stays visible. It
    /// ends by refreshing the menu separators and notifying m_OndxBarChanged with false.
    /// </summary>
    internal void UpdateBDActions()
    {
      TBDDirToData BDCntrls;
      bool NodeActionsOK = true;
      bool InTransientStateOrComServerMode = COMServerMode; 
      try
      {
        //ADD BD
        CheckBDTool(); //first make sure it is allocated
        TIndexToMsr IndexToMsr = new TIndexToMsr();
        TLra_Series Series = null;
        TLra_SeriesInfo SeriesInfo = null;
        // Fills IndexToMsr, SeriesInfo and Series for the clicked series; SeriesInfo and Series
        // can stay null, which is why each later step checks them.
        GetLraSeries(ChartSeriesClicked, ref IndexToMsr, ref SeriesInfo, ref Series);
        int LegendIndex = -1;
        // LegendIndex becomes the clicked point's index only when there is at least one point
        // dimension and the legend dimensions equal the point dimensions; otherwise BDTool
        // receives -1.
        if ((SeriesInfo != null) && (SeriesInfo.PointDims.Count > 0) && (SeriesInfo.LegendDims.Equals(SeriesInfo.PointDims)))
        {
          LegendIndex = ChartSeriesClicked.ValueIndex;
        }
        //Clear BD stuff
        int nIndex = 0;
        // Reset pass: Tags on every registered breakdown pair are cleared, so availability from
        // the previous click does not carry over.
        for (int TrickVar1 = m_BDDirToDataPtrs.Count - 1, TrickVar2 = nIndex; TrickVar2 <= TrickVar1; TrickVar2++)
        {
          BDCntrls = m_BDDirToDataPtrs[TrickVar2] as TBDDirToData;
          if (BDCntrls.Action != null)
          {
            BDCntrls.Action.Tag = null;
            BDCntrls.ActionAnyWhere.Tag = null;
          }
          if (BDCntrls.ActionUndo != null)
          {
            BDCntrls.ActionUndo.Tag = null;
            BDCntrls.ActionUndoAnyWhere.Tag = null;
          }
        }

        // With a null SeriesInfo the null-conditional gives null rather than true, so the block is
        // skipped and every breakdown action stays cleared.
        if (SeriesInfo?.LegendDims.Equals(SeriesInfo.PointDims) == true)
        {
          TBDDirToData[] BDDownActions = null;
          TBDDirToData[] BDUpActions = null;
          // Either returned array may be null; the loops below count a null array as length zero.
          BDTool.AvailableBDs(this, IndexToMsr.SeriesInfoIndex, SeriesInfo, Series, LegendIndex, ref BDDownActions, ref BDUpActions);

          for (int nIndex1 = 0, TrickVar3 = ((BDDownActions != null) ? BDDownActions.Length : 0) - 1; nIndex1 <= TrickVar3; nIndex1++)
          {
            BDCntrls = BDDownActions[nIndex1];
            // A down action is offered when a series was clicked, or when the breakdown has an
            // empty FromDimensionName.
            if ((Series != null) || String.Compare(BDCntrls.MsrBD.FromDimensionName, "") == 0) //doing this allows us to have the down ones after drill down
            {
              // Only a null Tag is filled, so when one action is shared by several entries the
              // first entry keeps it.
              if ((BDCntrls.Action != null) && BDCntrls.Action.Tag == null) //e.g. for file they are defined for both lhs & rhs
              {
                BDCntrls.Action.Tag = BDCntrls;
              }
            }
          }
          for (int nIndex1 = 0, TrickVar3 = ((BDUpActions != null) ? BDUpActions.Length : 0) - 1; nIndex1 <= TrickVar3; nIndex1++)
          {
            BDCntrls = BDUpActions[nIndex1];
            if ((BDCntrls.ActionUndo != null) && BDCntrls.ActionUndo.Tag == null) //e.g. for file they are defined for both lhs & rhs
            {
              BDCntrls.ActionUndo.Tag = BDCntrls;
            }
          }
        }
        // Derive pass: a non-null Tag now means available.
        for (int nIndex1 = 0, TrickVar3 = m_BDDirToDataPtrs.Count - 1; nIndex1 <= TrickVar3; nIndex1++)
        {
          BDCntrls = m_BDDirToDataPtrs[nIndex1] as TBDDirToData;
          if (BDCntrls.Action != null)
          {
            BDCntrls.Action.Enabled = BDCntrls.Action.Tag != null;
            BDCntrls.Action.Visible = BDCntrls.Action.Enabled;
            BDCntrls.ActionAnyWhere.Tag = BDCntrls.Action.Tag;
            BDCntrls.ActionAnyWhere.Enabled = BDCntrls.Action.Enabled;
            BDCntrls.ActionAnyWhere.Visible = true; //made true always since there are sometime singls or pie charts that have no series
          }
          if (BDCntrls.ActionUndo != null)
          {
            BDCntrls.ActionUndo.Enabled = BDCntrls.ActionUndo.Tag != null;
            BDCntrls.ActionUndo.Visible = BDCntrls.ActionUndo.Enabled;
            BDCntrls.ActionUndoAnyWhere.Tag = BDCntrls.ActionUndo.Tag;
            BDCntrls.ActionUndoAnyWhere.Enabled = BDCntrls.ActionUndo.Enabled;
            BDCntrls.ActionUndoAnyWhere.Visible = true; //made true always since there are sometime singls or pie charts that have no series
          }
        }
        //Tree
        for (int nIndex1 = 0, TrickVar4 = ((m_TreeActions != null) ? m_TreeActions.Length : 0) - 1; nIndex1 <= TrickVar4; nIndex1++)
        {
          m_TreeActions[nIndex1].Action.Tag = null; //Turn off all
          m_TreeActions[nIndex1].ActionAnyWhere.Tag = null; //Turn off all
        }

        // Tree actions are looked for only when a series was clicked, legend and point dimensions
        // match, and the x axis is time based; otherwise they all stay cleared.
        if ((Series != null) && (SeriesInfo.LegendDims.Equals(SeriesInfo.PointDims)) && (m_TimeBasedXAxis))
        {
          TLra_MsrsTreeBuild[] NodeActions = null;
          BDTool.AvailableTrees(this, IndexToMsr.SeriesInfoIndex, Series, LegendIndex, ref NodeActions);
          for (int nIndex1 = 0, TrickVar5 = ((NodeActions != null) ? NodeActions.Length : 0) - 1; nIndex1 <= TrickVar5; nIndex1++)
          {
            TLra_MsrsTreeBuild NodeAction = NodeActions[nIndex1];
            // The tree build's action is turned into an id through TRefConverter and mapped to
            // this form's action pair; builds with no mapped pair are skipped.
            TMapMsrsTreeBuildToActionRec MapMsrsTreeBuildToActionRec = m_TreeActionToAction.get_Ptrs(TRefConverter.GetInstance().RefToId(NodeAction.Action)) as TMapMsrsTreeBuildToActionRec;
            if (MapMsrsTreeBuildToActionRec != null)
            {
              try
              {
                MapMsrsTreeBuildToActionRec.Action.Tag = NodeAction;
                MapMsrsTreeBuildToActionRec.ActionAnyWhere.Tag = NodeAction;
              }
              catch (Exception e) 
              {
                // The exception is unwrapped, briefly stored in LastException and then cleared;
                // setting NodeActionsOK to false disables every tree action in the loop below.
                object E = e is System.Runtime.CompilerServices.RuntimeWrappedException ? (e as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : e; LastException = E; 
                NodeActionsOK = false;
                LastException = null;
              }
            }
          }
        }
        //else turned off all above 
        m_OneTreeActionEnabled = false;
        for (int nIndex1 = 0, TrickVar6 = ((m_TreeActions != null) ? m_TreeActions.Length : 0) - 1; nIndex1 <= TrickVar6; nIndex1++)
        {
          // Enabled needs a Tag, a time-based axis and no failure above; m_OneTreeActionEnabled
          // records whether at least one action ended up enabled, which drives XSelectLineColor.
          m_TreeActions[nIndex1].Action.Enabled = (m_TreeActions[nIndex1].Action.Tag != null) && m_TimeBasedXAxis && NodeActionsOK;
          m_TreeActions[nIndex1].Action.Visible = m_TreeActions[nIndex1].Action.Enabled;
          m_TreeActions[nIndex1].ActionAnyWhere.Enabled = m_TreeActions[nIndex1].Action.Enabled;
          if (m_TreeActions[nIndex1].Action.Enabled)
            m_OneTreeActionEnabled = true;
        }

        if (XSelectLineColor != null)
        {
          XSelectLineColor.Active = m_OneTreeActionEnabled && m_TimeBasedXAxis;
        }
      }
      finally
      {
      }
      MakeBDMenuVisible();

      if (m_OndxBarChanged != null)
        m_OndxBarChanged(this, false);
    }
    /// <summary>
    /// Passes the items strictly between each begin and end marker to MenuItemSubVisible, in the
    /// popup menu and in Graph1; for example, markers at 3 and 8 give the range 4 to 7.
    /// </summary>
    internal void MakeBDMenuVisible() //trick to ensure separator lines are correct
    {
      int IndexStart = ChartPopupMenu.Items.IndexOf(MenuItemBeginBD1) + 1;
      int IndexEnd = ChartPopupMenu.Items.IndexOf(MenuItemEndBD1) - 1;
      MenuItemSubVisible(ChartPopupMenu.Items, IndexStart, IndexEnd);

      IndexStart = Graph1.IndexOf(MenuItemBeginBD2) + 1;
      IndexEnd = Graph1.IndexOf(MenuItemEndBD2) - 1;
      MenuItemSubVisible(Graph1, IndexStart, IndexEnd);
    }
    
    /// <summary>
    /// Indexes m_PIndexToMsrAndSeries directly; an element of another type gives null through the
    /// as cast.
    /// </summary>
    internal TIndexToMsrAndSeries GetPIndexToMsrAndSeries(int Index) //get location in array where the PIndex is stored
    {
      TIndexToMsrAndSeries GetPIndexToMsrAndSeries = m_PIndexToMsrAndSeries[Index] as TIndexToMsrAndSeries;
      return GetPIndexToMsrAndSeries;
    }
    /// <summary>
    /// Only TDrawLineTool entries among the chart's tools are handled, and every one of their lines
    /// gets an arrowhead.
    /// </summary>
    internal void AddArrowHeadsToLines()
    {
      TDrawLineTool DrawLineTool;
      TDrawLine DrawLine;
      for (int nIndex = 0, TrickVar1 = MainChart.Tools.Count - 1; nIndex <= TrickVar1; nIndex++)
      {
        DrawLineTool = (MainChart.Tools[nIndex] as TDrawLineTool);
        if (DrawLineTool != null)
          for (int nIndex1 = 0, TrickVar2 = DrawLineTool.Lines.Count - 1; nIndex1 <= TrickVar2; nIndex1++)
          {
            DrawLine = DrawLineTool.Lines[nIndex1];
            DrawArrowHead(DrawLine);
          }
      }
    }
    /// <summary>
    /// Converts the line ends from axis values to pixels, then fills a triangle at EndPos whose
    /// other two corners lie Size pixels back along the line, rotated 30 degrees to either side.
    /// Example: with pen width 1, Size is 8; a line pointing right has Angle 0, giving corners
    /// about (-7,+4) and (-7,-4) from EndPos after rounding.
    /// </summary>
    internal void DrawArrowHead(TDrawLine DrawLine) //may Add these arrows to the toolS - see the ondx effective and scenario date lines - this way they will be behind the main series
    {
      TDrawLineTool Tool;
      TCustomAxisPanel ChartPanel;
      double Angle, DeltaAngle, Size;
      double X, Y;
      double X0, Y0;
      double X1, Y1;
      TPoint StartPos, EndPos;
      TPoint Pos1, Pos2;
      TColor PenColor, BrushColor;
      TBrushStyle BrushStyle;
      TPenStyle PenStyle;

      Tool = DrawLine.Parent;
      StartPos = Tool.AxisPoint(DrawLine.StartPos);
      EndPos = Tool.AxisPoint(DrawLine.EndPos);
      // A zero-length line has no direction, so nothing is drawn.
      if ((EndPos.X == StartPos.X) && (StartPos.Y == EndPos.Y))
        return;
      X = EndPos.X - StartPos.X;
      Y = EndPos.Y - StartPos.Y;
      Size = 8 + Tool.Pen.Width - 1; //width of gridline
      DeltaAngle = DegToRad(30.0);
      // Screen Y grows downward, and negating both Y and the result gives atan2(Y, X), the line's
      // direction in pixel coordinates.
      Angle = -ArcTan2(-Y, X);
      X0 = EndPos.X - Size * Cos(Angle - DeltaAngle);
      Y0 = EndPos.Y - Size * Sin(Angle - DeltaAngle);
      X1 = EndPos.X - Size * Cos(Angle + DeltaAngle);
      Y1 = EndPos.Y - Size * Sin(Angle + DeltaAngle);
      Pos1 = new TPoint((int)Math.Round(X0), (int)Math.Round(Y0));
      Pos2 = new TPoint((int)Math.Round(X1), (int)Math.Round(Y1));

      ChartPanel = Tool.ParentChart;
      TCanvas3D RememberCanvas = ChartPanel.Canvas;
      {
        //Saves colours
        BrushColor = ChartPanel.Canvas.Brush.Color;
        BrushStyle = ChartPanel.Canvas.Brush.Style;
        PenColor = ChartPanel.Canvas.Pen.Color;
        // X is reused here to save the pen width, which is restored after drawing.
        X = ChartPanel.Canvas.Pen.Width;
        PenStyle = ChartPanel.Canvas.Pen.Style;

        // The arrowhead is filled solid in the line's own pen colour so it matches the line.
        ChartPanel.Canvas.Pen.Color = Tool.Pen.Color;
        ChartPanel.Canvas.Brush.Color = Tool.Pen.Color;
        ChartPanel.Canvas.Brush.Style = TBrushStyle.bsSolid;
        ChartPanel.Canvas.Pen.Style = TPenStyle.psSolid;
        ChartPanel.Canvas.Pen.Width = Tool.Pen.Width;
        //draw & load figure

        if (ChartPanel.View3D)
        {
          TPoint[] Pt = new TPoint[] { Pos1, Pos2, EndPos };
          // In 3D the polygon is drawn at depth 0 through PolygonWithZ.
          RememberCanvas.PolygonWithZ(Pt, 0); //this puts them into the polygon array for Canvas that normal graphs use
        }
        else
          RememberCanvas.Polygon(new TPoint[] { Pos1, Pos2, EndPos });
        // RememberCanvas is the same canvas reference taken from ChartPanel, so this restores the
        // saved width; the remaining pen and brush settings follow.
        RememberCanvas.Pen.Width = Convert.ToInt32(X);

        ChartPanel.Canvas.Brush.Color = BrushColor;
        ChartPanel.Canvas.Brush.Style = BrushStyle;
        ChartPanel.Canvas.Pen.Color = PenColor;
        ChartPanel.Canvas.Pen.Style = PenStyle;

      }//end draw
    }
    /// <summary>
    /// Forces a 2D chart and turns the selection line off. BD images are appended once;
    /// m_BDImagesBaseIndex holds the image count before the append, so image i of BDTool's list is
    /// at base plus i in TBarImageList.
    /// </summary>
    protected internal override void Loaded()
    {
      base.Loaded();
      MainChart.View3D = false;
      XSelectLineColor.Active = false;
      if (!m_BDImagesCopied)
      {
        CheckBDTool();
        m_BDImagesCopied = true;
        m_BDImagesBaseIndex = TBarImageList.Count;
        TBarImageList.AddImages(BDTool.UIItemsImageList);
      }
    }
    protected internal void ClearPIndexToMsrs()
    {
      if (m_PIndexToMsrAndSeries != null)
        m_PIndexToMsrAndSeries.Clear();
    }
    /// <summary>
    /// Renders the chart to a bitmap at the requested size and converts it; the bitmap is freed in
    /// finally once conversion returns or throws.
    /// </summary>
    protected internal TTypedImage CreateJPEGFromTChart(TChart Chart, int inWidth, int inHeight)
    {
      //Draw BMP  onto JPG

      TBitmap BitMap = null;

      try
      {
        BitMap = GetImgAsBitMap(Chart, inWidth, inHeight);
        return Lra_ComFunctions.Units.Lra_ComFunctions.CreateJPEGFromBMP(BitMap);
      }
      finally
      {
        BitMap.Free();
      }
    }
    /// <summary>
    /// TempLeft is passed as the top and TempTop as the left argument of SetBounds. The label sits
    /// 5 pixels above the point and is centred on it; with no room above it goes to the top edge,
    /// left of the point. Example: Y=30 and Height 13 give top 12; X=100 and Width 40 give left 80.
    /// </summary>
    protected internal void PlaceLabel(TChart inChart, TLabel ALabel, int X, int Y)
    {
      int TempLeft = Y - ALabel.Height - 5;
      int TempTop;
      if (TempLeft < 0)
      {
        TempLeft = 0;
        TempTop = X - ALabel.Width - 5;
      }
      else
        TempTop = X - ALabel.Width / 2;
      // Keeps the label within the chart's client width horizontally.
      if (TempTop < 0)
        TempTop = 0;
      else if (TempTop + ALabel.Width > inChart.ClientWidth)
        TempTop = inChart.ClientWidth - ALabel.Width;
      else if (Left < inChart.Left)
        TempTop = 0;
      ALabel.SetBounds(TempTop, TempLeft, ALabel.Width, ALabel.Height);
    }
    /// <summary>
    /// Needs EditSeriesProc to be set, otherwise it throws. The series reaches the editor through
    /// Form.Tag, and the open-dialog counter is raised before ShowModal and lowered in finally.
    /// </summary>
    protected internal void EditOneSeries(TChartSeries ASeries)
    {
      TForm Form;
      if (GeneralUI.Units.GeneralUI.EditSeriesProc != null)
      {
        Form = GeneralUI.Units.GeneralUI.EditSeriesProc(this) as TForm;
        try
        {
          Form.Position = TPosition.poScreenCenter;
          Form.BorderStyle = TFormBorderStyle.bsDialog;
          Form.BorderIcons = TBorderIcons.biSystemMenu;
          Form.Caption = $"Editing {ASeries.Name}";
          Form.Tag = ASeries;
          Form.Height = 220;
          NumOfOpenDialogsThroughShowModal++;
          Form.ShowModal();
        }
        finally
        {
          Form.Free();
          NumOfOpenDialogsThroughShowModal--;
        }
      }
      else
        throw new Exception(LraConstants.Units.LraConstants.SERIES_NOT_FAOUND);
    }
    /// <summary>
    /// Returns the enum's highest ordinal, not the number of values: an enum with three values
    /// starting at 0 gives 2.
    /// </summary>
    protected internal int GetNumTypes(Type EnumType)
    {
      TTypeData TypeData;
      int Result;

      TypeData = GetTypeData(EnumType);

      Result = (int)TypeData.MaxValue();

      return Result;
    }
    protected internal virtual void SetPieInfo(TPieSeries PieSeries)
    {
      // m_ShowPieMarks carries the mark visibility that ClearData saved from the previous pie
      // series.
      PieSeries.Marks.Visible = m_ShowPieMarks;
      PieSeries.Marks.Style = TSeriesMarksStyle.smsLabelValue;
      PieSeries.ExplodeBiggest = 15;
      PieSeries.RotationAngle = 50;
    }
    protected internal virtual void SetBarInfo(TBarSeries BarSeries)
    {
      const bool DOUBLEINDEXSUPPORT = true;
      BarSeries.BarStyle = Series.TBarStyle.bsRectangle;
      BarSeries.MultiBar = TMultiBar.mbSide;
      // On a time-based axis the bars are thin (2 percent width) with no marks or outline;
      // otherwise they show value marks.
      if (m_TimeBasedXAxis ==DOUBLEINDEXSUPPORT)
      {
        BarSeries.BarWidthPercent = 2;
        BarSeries.Dark3D = false;
        BarSeries.Marks.Visible = false;
        BarSeries.BarPen.Visible = false; //less busy lookings
      }
      else
      {
        BarSeries.Marks.Style = TSeriesMarksStyle.smsValue;
      }

      // Stacking is applied last, so it hides the marks and replaces side-by-side bars in either
      // case.
      if (this.Chart.GetChartDataObject().Stacked)
      {
        BarSeries.Marks.Visible = false;
        BarSeries.MultiBar = TMultiBar.mbStacked;
      }
    }
    protected internal virtual void SetLineInfo(TLineSeries LineSeries)
    {
      LineSeries.Pointer.Visible = true;
      // Also changes the chart's bottom axis, not just the series.
      MainChart.BottomAxis.MinorTickCount = 4;
    }
    protected internal virtual void SetAreaInfo(TAreaSeries AreaSeries)
    {
      if (AreaSeries != null)
        AreaSeries.MultiArea = TMultiArea.maStacked;
    }
    protected internal virtual void SetGanttInfo(TGanttSeries GantSeries)
    {
      GantSeries.ColorEachPoint = false;
      GantSeries.Marks.Visible = true;
      GantSeries.Marks.Color = MainChart.BackColor;
      GantSeries.Marks.ArrowLength = 20;
      GantSeries.Marks.Arrow.Visible = false;
      GantSeries.Pointer.Style = TSeriesPointerStyle.psRectangle;
    }
    protected internal void ClearData()
    {
      // Scans from the last series down to the first, so the last pie series' mark visibility is
      // kept before FreeAllSeries destroys it.
      for (int nIndex = MainChart.SeriesCount() - 1; nIndex >= 0; nIndex--)
      {
        if (MainChart.get_Series(nIndex) is TPieSeries)
        {
          m_ShowPieMarks = MainChart.get_Series(nIndex).Marks.Visible;
          break;
        }
      }

      TChart LocalChart = MainChart; //Gives View3D error sometimes when executed directly instead!?

      ClearPIndexToMsrs();
      LocalChart.FreeAllSeries();
      LocalChart.Title.Text.Clear();
      LocalChart.AllowPanning = TPanningMode.pmNone;
      LocalChart.BottomAxis.Title.Caption = "";
      LocalChart.LeftAxis.Title.Caption = "";
      LocalChart.RightAxis.Title.Caption = "";
      // -1 means no point is marked as previously hovered.
      m_PrevValueIndex = -1;
      m_PrevSeriesIndex = -1;
    }
    /// <summary>
    /// Compares the pixel distance from Pos to the points at Index and Index+1; ties go to Index.
    /// It returns -1 when the closer one is more than 5 pixels away. Example: distances 9 and 6
    /// pick Index+1, but 6 is above 5, so the result is -1. At the last index, Index is returned
    /// with no distance check.
    /// </summary>
    protected internal int GetNearestPoint(TChartSeries Series, TPoint Pos, int Index)
    {
      int GetNearestPoint;
      int X;
      int Y;
      int Distance1;
      int Distance2;

      if (Index == (Series.Count() - 1))
        GetNearestPoint = Index;
      else
      {
        X = Math.Abs(Pos.X - Series.CalcXPos(Index));
        Y = Math.Abs(Pos.Y - Series.CalcYPos(Index));
        Distance1 = (int)Math.Round(Sqrt(1.0 * X * X + 1.0 * Y * Y));

        X = Math.Abs(Pos.X - Series.CalcXPos(Index + 1));
        Y = Math.Abs(Pos.Y - Series.CalcYPos(Index + 1));
        Distance2 = (int)Math.Round(Sqrt(1.0 * X * X + 1.0 * Y * Y));

        if (Distance2 < Distance1)
        {
          GetNearestPoint = Index + 1;
          Distance1 = Distance2;
        }
        else
          GetNearestPoint = Index;

        if (Distance1 > 5 /*at the moment other points are too far away */)
          GetNearestPoint = -1;
      }
      return GetNearestPoint;
    }
    protected internal void InitChart()
    {
      // Clearing first empties the title, so the added line becomes its only text.
      ClearData();
      ActionUndoZoom.Enabled = true;
      MainChart.Title.Text.Add(Chart.ChartTitle);
      MainChart.MarginTop = 1; //let series mark go right up to top
      MainChart.Align = TAlign.alClient;
    }
  }
}
