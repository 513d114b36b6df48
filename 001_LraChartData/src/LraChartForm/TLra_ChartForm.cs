/*
 * Event handlers and helpers of an abstract chart form. They free its owned objects on destroy,
 * switch the chart between arrow-drawing and note-placing modes, and keep the X selection line
 * tied to a scenario time across redraws. They also build the point tooltip text and run breakdown
 * actions and the measurements tree for the clicked series. The screen cursor doubles as mode
 * state: crCross marks arrow drawing, and crDrag with m_ActivateNote marks a pending note that the
 * next MainChartClick places at m_NotePoint. m_ChartSeriesClicked, set through
 * SetChartSeriesClicked, is the point that breakdowns and the tree act on.
 */
namespace LraChartForm {
	using BreakdownMgr;
	using Chart;
	using GeneralClasses;
	using LraBaseForm;
	using LraConstants;
	using MainUnitInf;
	using MsrInfo;
	using MsrsGroups;
	using MsrsTreeForm;
	using System;
	using System.Windows.Forms;
	using TeeTools;
	using ValuesData;
	using SessionMgr;

	public abstract partial class TLra_ChartForm : LRView.TLra_TabChartView
	{
		/// <summary>
		/// FreeAndNilField leaves each field null after freeing it. The action and control lists
		/// are null-checked because they may never have been created, and they are emptied before
		/// being freed.
		/// </summary>
		public void FormDestroy(Object Sender){
			m_LinesForSmartCorr?.Free ();
			ClearPIndexToMsrs ();
			m_PIndexToMsrAndSeries.Free ();
			FreeAndNilField (ref m_BDTool);				
			FreeAndNilField (ref m_BDDirToDataPtrs);
			FreeAndNilField (ref m_TreeActionToAction);
			if (m_BDActions != null)
				m_BDActions.Clear ();
			FreeAndNilField (ref m_BDActions);
			if (m_BDControls != null)
				m_BDControls.Clear ();			
			FreeAndNilField (ref m_BDControls);
			FreeAndNilField (ref m_TChartSaveManager);
			FreeAndNilField (ref m_DefaultXSelectLineColor);
		}

		public void SettingsBtnClick(Object Sender){
			ChangeCorrSettings();
		}

		public void ActionShowPropertiesExecute(Object Sender){
			MainUnitInf.Units.MainUnitInf.MainFormObj.ActionShowPropertiesExecute(Sender);
		}

		public void ActionShowMsrDescriptionExecute(Object Sender){
			MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode (15); // 15: measurement description (TMainForm.UpdateByMode)
		}

		/// <summary>
		/// The action is enabled only outside COM server mode and only when the main form reports a
		/// series description for this form.
		/// </summary>
		public void ActionShowMsrDescriptionUpdate(Object Sender)
		{
			((Borland.Vcl.TAction)Sender).Enabled = !(Lra_Functions.Units.Lra_Functions.COMServerMode || !MainUnitInf.Units.MainUnitInf.MainFormObj.IsSeriesDescription(this));
		}

		public void AddNote1Click(Object Sender){
			// m_NotePoint must already hold the position. A menu click passes true as the second
			// argument, while the internal call from MainChartClick passes a null Sender and
			// therefore false.
			CreateNoteAtPos(new Borland.Vcl.TPoint(m_NotePoint.X, m_NotePoint.Y), Sender != null);
		}

		public void pmnuNotesEditClick(Object Sender){
		  try {
			    // The open-dialog counter is raised before the modal editor and lowered in
			    // finally, so it stays balanced even if ShowModal throws.
			    Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal=Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal+1;
		    TeeMyEditTools.TFormAnnEdit FormAnnEdit__temp1 = new TeeMyEditTools.TFormAnnEdit(this);
				// The editor receives the chart through its Tag.
				FormAnnEdit__temp1.Tag = MainChart;
				FormAnnEdit__temp1.ShowModal();
				AddToActionList(9); // 9: edit notes (TLra_ActionData.GetActionName)
				MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
				FormAnnEdit__temp1.Free();
			}
		  finally {
			    Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal=Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal-1;
			}
		}

		public void mnuAddNote2Click(Object Sender){
			Borland.Vcl.TPoint LPoint = new Borland.Vcl.TPoint();
          Borland.Vcl.TPoint LPt = MainChart.GetCursorPos();
		  // Negative cursor coordinates are clamped to zero so the note stays on the chart, e.g.
		  // cursor (-5, 20) gives a note at (0, 20).
		  LPoint.Y = global::System.Math.Max(LPt.Y, 0);
		  LPoint.X = global::System.Math.Max(MainChart.GetCursorPos().X, 0);
		  CreateNoteAtPos(LPoint, false);
		}

		public void btnArrowClick(Object Sender){
          TDrawLineTool T;

			bool hasDrawLine = false;
		// Every existing draw-line tool is rewired to the arrow handlers and enabled. A new tool
		// is added only when the chart has none, so repeated clicks do not pile up tools.
		for (int i = 0; i < MainChart.Tools.Count; i++) {
			Borland.Vcl.TComponent tlsitem = MainChart.Tools[i];
			if (!(tlsitem is TeeTools.TDrawLineTool))
				continue;
			TDrawLineTool dlt = (TeeTools.TDrawLineTool) tlsitem;
			dlt.OnNewLine = NewArrow;
			dlt.OnDraggedLine = DragArrow;
			dlt.EnableDraw = true;
			hasDrawLine = true;
		}

		if (!hasDrawLine) {
			T = new TDrawLineTool(MainChart);
			T.OnNewLine = NewArrow;
			T.OnDraggedLine = DragArrow;
			MainChart.Tools.Add(T);
			T.EnableDraw = true;
		}
		// The cross cursor marks arrow mode, and btnCrNoteClick tests for it.
		Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crCross;
		}

		public void btnCrNoteClick(Object Sender){
			// Arrow drawing is switched off first so that the two modes are never active together.
			if (Borland.Vcl.Units.Forms.Screen.Cursor == Borland.Vcl.Units.Controls.crCross)
				HandleArrowDrowingEna(false);
		   
		  m_ActivateNote=true;
		  Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crDrag;
		}

		public void MainChartClick(Object Sender){
          // Any click resets the cursor. If note mode is armed, the flag is cleared and a note is
          // created at the click; otherwise the click is hit-tested against existing notes.
          Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crDefault;
		  if(m_ActivateNote){
			m_ActivateNote=false;
			m_NotePoint.X=MainChart.GetCursorPos().X;
			m_NotePoint.Y=MainChart.GetCursorPos().Y;
			AddNote1Click(null);
		  }else{
			TeeTools.TAnnotationTool t = null;			  
			// tt counts only annotation tools up to the hit one, giving its index among notes
			// rather than among all tools. For tools [DrawLine, Ann, Ann] with a hit on the last,
			// tt is 1. The loop stops at the first hit, and t is null if nothing was hit.
			int tt = -1;
			for(int i=0;i<MainChart.Tools.Count;i++){
				if(MainChart.Tools[i] is TeeTools.TAnnotationTool)
				{
					t = (TeeTools.TAnnotationTool)MainChart.Tools[i];
					tt++;
					m_NotePoint.X=MainChart.GetCursorPos().X;
					m_NotePoint.Y=MainChart.GetCursorPos().Y;
 		            if(m_NotePoint.X>= t.Shape.Left &&
					   m_NotePoint.X<=t.Shape.ShapeBounds.Right &&
                       m_NotePoint.Y>= t.Shape.Top && 
                       m_NotePoint.Y<=t.Shape.ShapeBounds.Bottom)
						break;
					else t = null;
				}
			}
			if(t !=null){
			   try {
			     Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal=Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal+1;
			     TeeMyEditTools.TFormAnnEdit FormAnnEdit1 = new TeeMyEditTools.TFormAnnEdit(this);
				// The editor opens with the clicked note selected.
				FormAnnEdit1.iSelectedIndex = tt;
				FormAnnEdit1.Tag = MainChart;
				FormAnnEdit1.ShowModal();
				AddToActionList(9); // 9: edit notes (TLra_ActionData.GetActionName)
				MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
				FormAnnEdit1.Free();
			  }
			  finally {
			     Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal=Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal-1;
			  }
			}
		  }
		}

		public void ActionWANOverlayExecute(Object Sender){
			MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(16); // 16: overlay with WAN emulation
		}

		public void MainChartClickBackground(Chart.TCustomChart Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
		{
			
			MainChart.CancelMouse = false;
			// Left and middle clicks on the background clear the legend selection; a right click
			// keeps it.
			if (Button != Borland.Vcl.TMouseButton.mbRight)
				MainUnitInf.Units.MainUnitInf.MainFormObj.SelectSeriesInLegend(0, -1, -1);
		}

		public void XSelectLineColorEndDragLine(TeeTools.TColorLineTool Sender)
		{
			// The line's scenario time is stored when a drag ends; MainChartBeforeDrawChart uses
			// it to put the line back after the axis changes.
			m_XSelectScnTimeOrig = XSelectScnTime;
		}


		internal LRTypes.TDisplayOptions GetDisplayLastOptions(LRTypes.TDisplayType DispType)
		{
			LRTypes.TDisplayOptions result = this.Chart[DispType];
			return result;
		}


		public void MainChartBeforeDrawChart(Object Sender){
			if (XSelectLineColor!=null)
			{
				(Sender as Chart.TChart).AutoRepaint=false;
				try
				{
				 // A stored time of -1 means none was recorded. If the stored time maps inside the
				 // bottom axis range, the line moves there. Otherwise a line lying outside the
				 // range is pinned to the minimum, e.g. axis 10..50 with the line at 70 moves it
				 // to 10.
				 double NewValue =-1.0d;
				 if(m_XSelectScnTimeOrig>=0)
				   NewValue = GetXChartFromScnTime(m_XSelectScnTimeOrig);
				 if(NewValue >= MainChart.BottomAxis.Minimum && NewValue <= MainChart.BottomAxis.Maximum)
				 {
					if( NewValue != XSelectLineColor.Value)
					   XSelectLineColor.Value = NewValue;
				 }
				 else if(XSelectLineColor.Value < MainChart.BottomAxis.Minimum  || XSelectLineColor.Value >   MainChart.BottomAxis.Maximum)
						  XSelectLineColor.Value = MainChart.BottomAxis.Minimum;
				}finally {(Sender as Chart.TChart).AutoRepaint=true;}
			}
		}

		/// <summary>
		/// The tooltip is built from an X line, a value line and the measurement titles. It is
		/// empty when no value series matches the clicked index.
		/// </summary>
		internal String GetBubbleText(int ChartSeriesIndex,int ValueIndex)
		{
			string XVal,Result="";
			string Format = "";
			Borland.Vcl.TStringList MeasTitles;
			TeEngine.TChartSeries ChSeries;
			LraSeries.TLra_SeriesInfo Series = default;
			LraSeries.TLra_Series ValueSeries= default;
 			ChSeries = MainChart.get_Series(ChartSeriesIndex);
			TIndexToChartSeries db;
			db.SeriesIndex = ChartSeriesIndex;
			db.ValueIndex = ValueIndex;
			 LraSeries.TIndexToMsr LSer = new LraSeries.TIndexToMsr();
			GetLraSeries(db, ref LSer, ref Series, ref ValueSeries);
		   if(ValueSeries != null)
		   {
			XVal ="";
			bool ElapsedTime =false;
			MeasTitles = new Borland.Vcl.TStringList();
			try
			{
				// Index -2 takes only the series title. Titles are joined with ", ", so ["A","B"]
				// gives "A, B".
				if(ValueIndex == -2)
				{
				  MeasTitles.Add(ValueSeries.Title);
				}
				else
				{
				  Series.GetMeasurementTitleAsStrs(MeasTitles,ValueSeries, ValueIndex, null, true);
				}
				if(MeasTitles.Count >0)
				{
					XVal=MeasTitles[0];
					for(int i =1;i<= MeasTitles.Count-1;i++)
						XVal=XVal+", " + MeasTitles[i];
				}

			} finally{MeasTitles.Free();}

		   // The X and value lines are built only for a valid point index; otherwise both stay
		   // empty and only the titles remain.
		   if(ValueIndex >=0  && ValueIndex < ChSeries.Count())
		   {
			 if(m_TimeBasedXAxis)
			 {
				Format = MainChart.BottomAxis.DateTimeFormat;
				// Relative time forces hh:nn:ss, and the caption shows that format with n replaced
				// by m, i.e. hh:mm:ss.
				if(!this.Chart.GetChartDataObject().AbsoluteTime)
				{
				  Format = "hh:nn:ss";
				  ElapsedTime = true;
				}
				Result=Workarounds.Units.Workarounds.FormatDateTimeInterop(Format,ChSeries.XValues[ValueIndex]);
		     }
			 else 
				Result=Borland.Vcl.Units.SysUtils.FloatToStrF(ChSeries.XValues[ValueIndex],Borland.Vcl.TFloatFormat.ffGeneral,6,2);

			 if(ElapsedTime)
			   Result=" " + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELAPSED_SCENARIO_TIME")+ Borland.Vcl.Units.SysUtils.StringReplace(Format, "n", "m", Borland.Vcl.TReplaceFlags.rfReplaceAll) + " = " + Result + "\r";
			 else
			   Result=" " + MainChart.BottomAxis.Title.Caption + " = " + Result + "\r";

			 Format="";
			 double RelativeTime;
			 // The plotted Y value is unscaled. A standardized series gives y*std+avg, or y*avg
			 // when std is not positive; otherwise y/Scale, e.g. y=2 with Scale 4 gives 0.5. A
			 // non-positive Scale gives 0.
			 if(ValueSeries.SeriesScale.Standardized)
			 {
				if(ValueSeries.SeriesScale.StdForScale1 > 0)
					RelativeTime=ChSeries.YValues[ValueIndex]*ValueSeries.SeriesScale.StdForScale1+ValueSeries.SeriesScale.AvgForScale1;
				else
					RelativeTime=ChSeries.YValues[ValueIndex]*ValueSeries.SeriesScale.AvgForScale1;
			 }
			 else if(ValueSeries.SeriesScale.Scale > 0)
				RelativeTime=ChSeries.YValues[ValueIndex]/ValueSeries.SeriesScale.Scale;
			 else
				RelativeTime=0;

			 // Values of magnitude 0.001 or more get 3 decimals, values from 0.00001 get 5, and
			 // smaller ones print as "0". For example, 0.5 gives "0.500" and 0.00002 gives
			 // "0.00002".
			 if(System.Math.Abs(RelativeTime)>= 0.001)
			   Format=Borland.Vcl.Units.SysUtils.FloatToStrF(RelativeTime,Borland.Vcl.TFloatFormat.ffFixed,6,3);
			 else if(System.Math.Abs(RelativeTime)>= 0.00001)
					Format=Borland.Vcl.Units.SysUtils.FloatToStrF(RelativeTime,Borland.Vcl.TFloatFormat.ffFixed,6,5);
			 else
				Format="0";

			  // An empty axis title falls back to VALUE_STR, and carriage returns are stripped so
			  // the label stays on one line.
			  string XTitle = Series.GetAxisTitle(LRTypes.TAxes.vaXAxis);
			  if(XTitle=="")
				  XTitle = LraConstants.Units.LraConstants.VALUE_STR;
			 Format=Lra_Functions.Units.Lra_Functions.RemoveCarriageReturns(XTitle) + " = " + Format + "\r";
		   }
		   else
		   {
			Format="";
			Result="";
		   }
		   // Gantt series leave out the value line.
		   if(ChSeries is GanttCh.TGanttSeries)
				Result=Result+XVal+" ";
		   else
                Result=Result+Format+XVal+" ";

		   // A result of only whitespace becomes an empty string.
		   if(Borland.Vcl.Units.SysUtils.Trim(Result)=="")
			 Result="";
		   }
		return Result;
		}

		internal void SetLegendStyle(LRTypes.TDisplayType DisplayType,bool ContinuousAxis)
		{
				MainChart.Legend.LegendStyle=global::Chart.TLegendStyle.lsSeries;
			// The legend always lists series, and network displays hide the legend symbol.
			if (DisplayType == LRTypes.TDisplayType.Network)
				MainChart.Legend.Symbol.Width=0;
			else MainChart.Legend.Symbol.Width=15;
		}

		/// <summary>
		/// Popup handler of the chart menu; the derived forms set their own items after calling it
		/// (the breakdown actions are already set when a series is clicked).
		/// </summary>
		public virtual void ChartPopupMenuPopup(Object Sender)
		{
		}

		internal void SetChartSeriesClicked([System.Runtime.InteropServices.In]TIndexToChartSeries Value)
		{
			// Only a change of series or point rebuilds the breakdown actions, so repeated clicks
			// on the same point do nothing.
			if (m_ChartSeriesClicked.SeriesIndex!=Value.SeriesIndex || m_ChartSeriesClicked.ValueIndex!=Value.ValueIndex)
			{
				m_ChartSeriesClicked=Value;
				UpdateBDActions();
			}
		}

		/// <summary>
		/// Only a TMsrBD triggers a breakdown. The point index is passed only when the series has
		/// point dimensions equal to its legend dimensions, otherwise -1. Undo runs whatever the
		/// dimensions are, but a new breakdown needs them to be equal.
		/// </summary>
		internal void BDSeries(Object Obj,bool UseCurrentChart,bool Undo)
		{
		      LraSeries.TLra_SeriesInfo Series = default;
		      LraSeries.TLra_Series ValueSeries = default;
			int ValueIndex;
			if (Obj is MsrsGroups.TMsrBD)
			{
				CheckBDTool();

				LraSeries.TIndexToMsr tmp =new LraSeries.TIndexToMsr();
				GetLraSeries(ChartSeriesClicked,ref tmp, ref Series, ref ValueSeries);
				ValueIndex= -1;
				if (Series!=null)
				{
					if (Series.PointDims.Count>0 && Series.LegendDims.Equals(Series.PointDims))
						ValueIndex= ChartSeriesClicked.ValueIndex;
					MsrsGroups.TMsrBD MsrBD = Obj as MsrsGroups.TMsrBD;
					if (!Undo && Series.LegendDims.Equals(Series.PointDims))
						BDTool.BDSeries(this,tmp.SeriesInfoIndex,ValueSeries,ValueIndex,MsrBD,UseCurrentChart);
					if (Undo)
						BDTool.UndoBDSeries(this,tmp.SeriesInfoIndex,ValueSeries,ValueIndex,MsrBD,UseCurrentChart);
				}
			}
		}

		internal void BDActionExecute(Object Sender)
		{
			bool Found;
			// The Tag holds a TBDDirToData. Found turns true if any of the breakdown's templates
			// is already used by the chart data, e.g. templates [T1, T2] with T2 in use stops at
			// i=1. That result becomes UseCurrentChart, and a breakdown without templates leaves
			// it false.
			if (((Borland.Vcl.TBasicAction)Sender).Tag != null)
			{
				MsrsGroups.TMsrBD BD= (((Borland.Vcl.TBasicAction)Sender).Tag as BreakdownMgr.TBDDirToData).MsrBD;

				Borland.Vcl.TStringList TemplateNames  = new Borland.Vcl.TStringList();
                try
				{
					this.Chart.GetChartDataObject().GetUsedTemplateNames(TemplateNames);
					Found=false;
					for(int i = 0; i<= BD.ToUseTemplates.TemplatesCount - 1; i++)
					{
						Found = TemplateNames.IndexOf(BD.ToUseTemplates.get_Templates(i).TemplateName) >= 0;
						if (Found)
							break;
					}
		    } finally {TemplateNames.Free();}
			BDSeries(BD,Found,false);
			}
		}

		internal void BDActionUndoExecute(Object Sender)
		{
			if (((Borland.Vcl.TBasicAction)Sender).Tag != null)
			{
				MsrsGroups.TMsrBD BD = (((Borland.Vcl.TBasicAction)Sender).Tag as BreakdownMgr.TBDDirToData).MsrBD;
				// An undo always works on the current chart.
				BDSeries(BD,true,true);
			}
		}

		internal void MsrsTreeShowExecute(Object Sender)
		{
			float Gran = 0;
			double Offset;
			MsrsTreeForm.TMsrsTreeFrm m_MsrsTreeFrm;
			// Outside COM server mode the tree form is owned by the main form and uses its window
			// handle; in COM server mode this chart form owns it.
			if(!Lra_Functions.Units.Lra_Functions.COMServerMode)
			{
			  m_MsrsTreeFrm= new MsrsTreeForm.TMsrsTreeFrm((LraBaseForm.TAForm)MainUnitInf.Units.MainUnitInf.MainFormObj);
			  m_MsrsTreeFrm.OwnerWnd = ((Object)MainUnitInf.Units.MainUnitInf.MainFormObj as LraBaseForm.TAForm).Handle;
			}
			else
			  m_MsrsTreeFrm= new MsrsTreeForm.TMsrsTreeFrm(this);

			m_MsrsTreeFrm.OnlineMsrsTree.Init();
			SessionMgr.Units.SessionMgr.GSessionMgr.AddFloatingForm(m_MsrsTreeFrm); 
		   CheckBDTool();

		      Lra_MsrsGroup.TLra_MsrsTreeBuild MsrTreeForAuto = default;
              LraSeries.TLra_SeriesInfo LSeries = default;
		      LraSeries.TLra_Series ValueSeries = default;
			int ValueIndex;

			LraSeries.TIndexToMsr tmp =new LraSeries.TIndexToMsr();
			GetLraSeries(ChartSeriesClicked,ref tmp, ref LSeries, ref ValueSeries);

			ValueIndex = -1;
			if (LSeries!=null && LSeries.PointDims.Count>0 && LSeries.LegendDims.Equals(LSeries.PointDims))
			  ValueIndex = ChartSeriesClicked.ValueIndex;

			MsrInfo.TTreeProps TTreeProp;

			// The selected time is snapped by AdjustTimes to a granularity interval. If the
			// selection lies more than half an interval past the adjusted start, the next interval
			// is used. For example, with Gran 10 and a selection of 17, an adjusted 10 becomes 20
			// because 7 > 5.
			int ForX = XSelectScnTime;
		       this.Chart.GetChartDataObject().GetGranularity(ref Gran);
		       int EndTime = (int)(ForX + Gran);
		       this.Chart.GetChartDataObject().AdjustTimes(ref ForX, ref EndTime);
		       if (XSelectScnTime - ForX > (Offset =Gran/2))
		         ForX = (int)(ForX + Gran);		    

			   MsrTreeForAuto = ((Object)Sender as Borland.Vcl.TAction).Tag as Lra_MsrsGroup.TLra_MsrsTreeBuild;
			   TTreeProp = new MsrInfo.TTreeProps();
			   try{

			   TTreeProp.CallType = MsrInfo.TTreeCallType.CTOnlineWin;
			   TTreeProp.RootMethodID = -1;
			   TTreeProp.ForX = ForX;
			   TTreeProp.Gran = (int)Gran;

			   // A null configuration returns before the form is shown; TTreeProp is still freed
			   // by finally.
			   m_MsrsTreeFrm.OnlineMsrsTree.MsrInfosCfg = BDTool.CreateMsrsTreeForm(this,tmp.SeriesInfoIndex,LSeries,ValueSeries,ValueIndex,MsrTreeForAuto, ref TTreeProp);
			   if(m_MsrsTreeFrm.OnlineMsrsTree.MsrInfosCfg == null)
				  return;

			   m_MsrsTreeFrm.OnlineMsrsTree.ExpandOnlyRed();

			   m_MsrsTreeFrm.Show();
			   }finally{TTreeProp.Free();}

		}

		internal int GetXSelectScnTime()
		{
			int Result;
			// The line's X value becomes an integer scenario time, rounded. It is measured from
			// the run's absolute start time when the display uses absolute time, and from 0
			// otherwise.
			if(DisplayOptions.AbsoluteTime)
				Result=(int)Math.Round(LraTime.Units.LraTime.GetInputTimeQuick(XSelectLineColor.Value, this.Chart.GetChartDataObject().GetResultObj().StartTime.AbsoluteTime,false));
			else 
				Result=(int)Math.Round(LraTime.Units.LraTime.GetInputTimeQuick(XSelectLineColor.Value, 0,false));
			return Result;
		}

		internal double GetXChartFromScnTime([System.Runtime.InteropServices.In]int Value)
		{
			double Result;
			// The scenario time is mapped back to a chart X value with the same start-time choice
			// as GetXSelectScnTime.
			if(DisplayOptions.AbsoluteTime)
				Result=LraTime.Units.LraTime.GetTimeStructure(Value, this.Chart.GetChartDataObject().GetResultObj().StartTime.AbsoluteTime,false);
			else 
				Result=LraTime.Units.LraTime.GetTimeStructure(Value, 0,false);
			return Result;
		}

		private static void FreeAndNilField<T>(ref T Field) where T : class
		{
			// FreeAndNil takes an object reference, so the field goes through a local variable; it
			// then receives the result and is null after the free.
			object Obj = Field;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref Obj);
			Field = Obj as T;
		}
	}
}
