/*
 * Fills an alerts grid from the alert records in the document's chart data, and lets the user open
 * each alert's linked graph in a new tab. FormCreate must run first: it caches the grid's data
 * controller and turns two image-list bitmaps into cell values for the type column. GetData
 * rebuilds every row and records, for each row, the index of its alert in the collection. The
 * cell-properties handler and the link click handler read that list to reach the alert behind a
 * row. IsActionAvailable decides, both when filling and when clicking, whether a row gets the link
 * that opens a chart built from the alert's graph template with the alert's context applied.
 */
using System;
using System.ComponentModel;
using Borland.Vcl;
using cxGridTableView;
using cxGridLevel;
using cxGrid;
using cxEdit;
using cxGridCustomTableView;
using cxCustomData;
using DiagAlerts;
using LraChartData;
using LraChart;
using LraResult;
using LraChartFactory;
using LraTime;
using Borland.Vcl.Units;
using SessionMgr.Units;
using LRView;
using Lra_Functions.Units;
using LraConstants.Units;
using AlertsConstants.Units;
using cxGridStrs.Units;
using MainUnit.Units;
using Workarounds.Units;

namespace Alerts
{
	[global::Borland.Delphi.TUnitNameAttribute("Alerts")]
	public class TAlertsForm : TLra_ChartView
	{
		public global::Borland.Vcl.TImageList ImageList1;
		public global::cxGridTableView.TcxGridTableView alertsGridTableView1;
		public global::cxGridLevel.TcxGridLevel alertsGridLevel1;
		public global::cxGrid.TcxGrid alertsGrid;
		public global::cxGridTableView.TcxGridColumn alertsType;
		public global::cxGridTableView.TcxGridColumn alertsTimeStamp;
		public global::cxGridTableView.TcxGridColumn alertsContext;
		public global::cxGridTableView.TcxGridColumn alertsDescription;
		public global::cxGridTableView.TcxGridColumn alertsRecommendedStep;
		public global::cxGridTableView.TcxGridColumn alertsAction;
		public global::cxEdit.TcxEditRepository alertsRepository;
		public global::cxEditRepositoryItems.TcxEditRepositoryHyperLinkItem alertsRepositoryHyperLinkItem;
		/// <summary>
		/// Cached by InitGrid, and GetData and the click handler both use it, so they depend on
		/// FormCreate having run first.
		/// </summary>
		internal global::cxGridCustomTableView.TcxGridDataController alertsDataController;
		/// <summary>
		/// Column-0 values built in FormCreate from image-list entries 0 and 1. GetData picks the
		/// special one when an alert's RuleIndicator is nonzero.
		/// </summary>
		internal System.String regularAlertString;
		internal System.String specialAlertString;
		/// <summary>
		/// Maps each grid record index to a collection index and is rebuilt on each GetData.
		/// Example: with three alerts where the second has no report instance, rows 0 and 1 hold 0
		/// and 2.
		/// </summary>
		private System.Collections.ArrayList alertRecordIndexes = new System.Collections.ArrayList();
		
		public TAlertsForm(global::System.ComponentModel.Component AOwner) : 
				base(AOwner)
		{
		}
		
		public TAlertsForm(global::System.ComponentModel.Component AOwner, global::LraChart.TLra_Chart Document) : 
				base(AOwner, Document)
		{
		}
		
		[global::Borland.Delphi.TIdentifierAttribute("CreateNew")]
		public TAlertsForm(global::System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.DefaultParameterValue(global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 createMode) : 
				base(AOwner, Dummy, createMode)
		{
		}
		
		/// <summary>
		/// Called per record for the action column. Rows whose alert has an action get the
		/// hyperlink editor and become editable. Other rows keep the default properties and are
		/// read-only. A null record leaves everything unchanged.
		/// </summary>
		public void alertsActionGetProperties(global::cxGridCustomTableView.TcxCustomGridTableItem Sender, global::cxGridCustomTableView.TcxCustomGridRecord ARecord, ref global::cxEdit.TcxCustomEditProperties AProperties)
		{
			if((ARecord) != null){
				// The Editing flag lives on the column's options, so it takes the value decided
				// for the record passed in this call.
				if(this.IsActionAvailable((int)this.alertRecordIndexes[ARecord.RecordIndex])){
					AProperties = this.alertsRepositoryHyperLinkItem.Properties;
					((TcxCustomGridTableItemOptions)this.alertsAction.Options).Editing = true;
				}
				else{
					((TcxCustomGridTableItemOptions)this.alertsAction.Options).Editing = false;
				}
			}
		}
		
		protected internal override void GetData()
		{
			// The rows and the index map are both emptied first, so repeated calls rebuild instead
			// of appending, and the two stay aligned.
			this.alertsDataController.RecordCount = 0;
			this.alertRecordIndexes.Clear();
			TLra_ChartData chartDataObj;
			System.String fromTime = null, toTime = null;
			int resIdx;
			System.String contextString;
			TFullAlertDataRec alertDataObj;
			if((this.m_Document) != null){
				chartDataObj = this.m_Document.GetChartDataObject();
				if(this.IsValidChartDataAlertsDoc(chartDataObj)){
					// Skipped records get no grid row, so grid row numbers follow the collection
					// index only while every record has a report instance. The collection index of
					// each grid row is kept in alertRecordIndexes for the cell and click handlers.
					for(int alertIdx = 0; alertIdx <= (chartDataObj.AlertsDataDoc.AlertsDataCollection.AlertDataRecCollection.Count - 1); ++alertIdx){
						alertDataObj = chartDataObj.AlertsDataDoc.AlertsDataCollection.AlertDataRecCollection.get_Items(alertIdx) as TFullAlertDataRec;
						contextString = "";
						// The as-cast yields null for records of any other type, so those are
						// skipped along with records that lack a report instance.
						if(((alertDataObj) != null) && ((alertDataObj.AlertReportInstance) != null)){
							resIdx = this.alertsDataController.AppendRecord();
							this.alertRecordIndexes.Add(alertIdx);
							// RuleIndicator 0 selects the regular bitmap string, and any other
							// value selects the special one.
							if(alertDataObj.RuleIndicator == 0){
								this.alertsDataController.set_Values(resIdx, 0, this.regularAlertString);
							}
							else{
								this.alertsDataController.set_Values(resIdx, 0, this.specialAlertString);
							}
							// Column 1 shows the bucket range as "from - to", both ends formatted
							// the same way.
							this.BuildTimeRange(chartDataObj, ref fromTime, ref toTime, alertDataObj.BucketStartTime, alertDataObj.BucketEndTime);
							this.alertsDataController.set_Values(resIdx, 1, fromTime + " - " + toTime);
							// Without a context, the column-2 cell is left unset.
							if((alertDataObj.AlertReportInstance.alertContext) != null){
								this.BuildContextString(ref contextString, alertDataObj.AlertReportInstance.alertContext);
								this.alertsDataController.set_Values(resIdx, 2, contextString);
							}
							this.alertsDataController.set_Values(resIdx, 3, alertDataObj.AlertReportInstance.description);
							this.alertsDataController.set_Values(resIdx, 4, alertDataObj.AlertReportInstance.recommendedStep);
							// IsActionAvailable takes the collection index here. The cell and
							// click handlers map the grid record index to it first.
							if(this.IsActionAvailable(alertIdx)){
								// Rows without an action get no value in column 5, and
								// alertsActionGetProperties keeps them non-editable.
								this.alertsDataController.set_Values(resIdx, 5, "Open Graph");
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Opens the alert's graph by building a chart from "&lt;dat
		/// directory&gt;&lt;graphToOpen&gt;.def" over the result manager's first result. It then
		/// applies the alert's context to the new chart data, wraps the chart in a view and inserts
		/// it as a new tab. Nothing happens when the alert has no action or when either session
		/// manager is missing.
		/// </summary>
		public void cxEditRepository1HyperLinkItem1PropertiesStartClick(System.Object Sender)
		{
			// The clicked link belongs to the focused row. That row's index is mapped to its
			// position in the alert collection.
			int actionResultIdx = (int)this.alertRecordIndexes[this.alertsDataController.FocusedRecordIndex];
			TLra_ChartData chartDataObj;
			System.String reportToOpen;
			global::LraResult.TLra_Result[] resultObjsList = null;
			TLra_Chart newChart;
			TLra_ChartData newChartDataObj;
			TLra_TabChartView newTab;
			if(this.IsActionAvailable(actionResultIdx)){
				chartDataObj = this.m_Document.GetChartDataObject();
				reportToOpen = (chartDataObj.AlertsDataDoc.AlertsDataCollection.AlertDataRecCollection.get_Items(actionResultIdx) as TFullAlertDataRec).AlertReportInstance.graphToOpen;
				if(((global::SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager) != null) && ((global::SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr) != null)){
					resultObjsList = new TLra_Result[1];
					resultObjsList[0] = global::SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetResult(0);
					global::UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(global::Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:CR_GRAPH") + global::Lra_Functions.Units.Lra_Functions.GetTitleForTemplate(reportToOpen), global::Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:PWAIT"), "");
					// The wait dialog and the hourglass cursor are reset in finally, so a failure
					// while creating the chart or the tab still clears them.
					try{
						((global::Borland.Vcl.TWinControl)global::MainUnit.Units.MainUnit.MainForm).Repaint();
						global::Borland.Vcl.Units.Forms.Screen.Cursor = TCursor.crHourGlass;
						newChart = (global::SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.ChartFactory as TLra_ChartFactory).CreateChart(global::Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + reportToOpen + ".def", resultObjsList, true);
						newChartDataObj = newChart.GetChartDataObject();
						global::SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.ApplyContextToChartData(newChartDataObj, (chartDataObj.AlertsDataDoc.AlertsDataCollection.AlertDataRecCollection.get_Items(actionResultIdx) as TFullAlertDataRec).AlertReportInstance.alertContext, global::SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr);
						newTab = global::MainUnit.Units.MainUnit.MainForm.ChartViewFactory.CreateView(newChart);
						global::MainUnit.Units.MainUnit.MainForm.InserTab(newTab, true, true, null, true);
						// In COM server mode the tab is inserted, but the views and the breakdown
						// window are not refreshed.
						if(!global::Lra_Functions.Units.Lra_Functions.COMServerMode){
							global::MainUnit.Units.MainUnit.MainForm.UpdateViews(newTab);
							global::MainUnit.Units.MainUnit.MainForm.HandleBreakdownWindow(true);
						}
					}
					finally{
						global::UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
						global::Borland.Vcl.Units.Forms.Screen.Cursor = TCursor.crDefault;
					}
				}
			}
		}
		
		/// <summary>
		/// InitGrid runs before anything else so that the data controller is cached. Each bitmap is
		/// saved into a string stream, and the stream's DataString becomes the cell value. The
		/// bitmap and the stream are freed after each read.
		/// </summary>
		public void FormCreate(System.Object Sender)
		{
			this.InitGrid();
			global::Borland.Vcl.TBitmap bitmap;
			global::Borland.Vcl.TStream stream;
			bitmap = new global::Borland.Vcl.TBitmap();
			stream = new global::Borland.Vcl.TStringStream("");
			this.ImageList1.GetBitmap(0, bitmap);
			bitmap.SaveToStream(stream);
			this.regularAlertString = ((TStringStream)stream).DataString;
			stream.Free();
			bitmap.Free();
			bitmap = new global::Borland.Vcl.TBitmap();
			stream = new global::Borland.Vcl.TStringStream("");
			this.ImageList1.GetBitmap(1, bitmap);
			bitmap.SaveToStream(stream);
			this.specialAlertString = ((TStringStream)stream).DataString;
			stream.Free();
			bitmap.Free();
		}
		
		/// <summary>
		/// Writes the formatted start and end of a bucket into the ref parameters. With absolute
		/// time, the bucket offsets are based on the result's absolute start time. Otherwise the
		/// base is 0 and the times show as plain offsets. Both ends use the chart's own format
		/// string.
		/// </summary>
		internal void BuildTimeRange(TLra_ChartData chartDataObj, ref System.String fromTime, ref System.String toTime, int bucketStartTime, int bucketEndTime)
		{
			int startTimeAbsolute;
			if(chartDataObj.AbsoluteTime){
				startTimeAbsolute = chartDataObj.GetResultObj().StartTime.AbsoluteTime;
			}
			else{
				startTimeAbsolute = 0;
			}
			System.String timeFormat = chartDataObj.GetTimeFormatString();
			fromTime = global::Workarounds.Units.Workarounds.FormatDateTimeInterop(timeFormat, global::LraTime.Units.LraTime.GetTimeStructure(bucketStartTime, startTimeAbsolute, false));
			toTime = global::Workarounds.Units.Workarounds.FormatDateTimeInterop(timeFormat, global::LraTime.Units.LraTime.GetTimeStructure(bucketEndTime, startTimeAbsolute, false));
		}
		
		/// <summary>
		/// Appends every value of the name=value list to contextString, joined by " / ", after
		/// replacing the two all-items placeholders with localized texts. Example: values "?All
		/// Servers?" and "Login" with an empty start string give "&lt;all-servers text&gt; /
		/// Login". An empty list leaves the string unchanged.
		/// </summary>
		internal void BuildContextString(ref System.String contextString, global::Borland.Vcl.TStringList context)
		{
			for(int I = 0; I <= (context.Count - 1); ++I){
				System.String value = context.get_Values(context.get_Names(I));
				if(global::Borland.Delphi.Units.System.CompareStr(value, "?All Transactions?") == 0){
					value = global::Borland.Delphi.Units.System.LoadResString(typeof(global::AlertsConstants.Units.AlertsConstants), "AlertsConstants:ALL_TRANSACTIONS_PRESENTATION");
				}
				else{
					if(global::Borland.Delphi.Units.System.CompareStr(value, "?All Servers?") == 0){
						value = global::Borland.Delphi.Units.System.LoadResString(typeof(global::AlertsConstants.Units.AlertsConstants), "AlertsConstants:ALL_SERVERS_PRESENTATION");
					}
				}
				if(global::Borland.Delphi.Units.System.CompareStr(contextString, "") != 0){
					contextString = contextString + " / " + value;
				}
				else{
					contextString = value;
				}
			}
		}
		
		/// <summary>
		/// True only when every link from the chart data down to the record collection is non-null.
		/// The &amp;&amp; chain checks them in order, so no null link is dereferenced.
		/// </summary>
		internal bool IsValidChartDataAlertsDoc(TLra_ChartData chartDataObj)
		{
			bool result = false;
			if((((chartDataObj) != null) && ((chartDataObj.AlertsDataDoc) != null)) && ((chartDataObj.AlertsDataDoc.AlertsDataCollection) != null) && ((chartDataObj.AlertsDataDoc.AlertsDataCollection.AlertDataRecCollection) != null)){
				result = true;
			}
			return result;
		}
		
		/// <summary>
		/// An action exists only for dynamic chart data, and only when the alert's graph template
		/// differs from the template file name of the first data object. alertIndex must be a
		/// collection index whose item is a TFullAlertDataRec with a report instance, as GetData
		/// ensures for its rows.
		/// </summary>
		internal bool IsActionAvailable(int alertIndex)
		{
			bool result = false;
			if((this.m_Document.GetChartDataObject()) is TLra_DynamicData){
				TLra_DynamicData dynamicChartDataObject;
				dynamicChartDataObject = this.m_Document.GetChartDataObject() as TLra_DynamicData;
				System.String graphToOpen = (dynamicChartDataObject.AlertsDataDoc.AlertsDataCollection.AlertDataRecCollection.get_Items(alertIndex) as TFullAlertDataRec).AlertReportInstance.graphToOpen;
				if(global::Borland.Delphi.Units.System.CompareStr(graphToOpen, ((dynamicChartDataObject.DataObjects[0] as TLra_SingleChartData)).GetTemplateFileName) != 0){
					result = true;
				}
			}
			return result;
		}
		
		internal void InitGrid()
		{
			// The grid's no-data text is set to empty, so an alert list with no rows shows a blank
			// grid.
			global::cxClasses.Units.cxClasses.cxSetResourceStringNet(global::Borland.Delphi.Units.System.LoadResString(typeof(global::cxGridStrs.Units.cxGridStrs), "cxGridStrs:scxGridNoDataInfoText"), "");
			this.alertsDataController = this.alertsGridTableView1.DataController;
		}
	}
}
