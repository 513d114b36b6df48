/*
 * Shows a summary of analysis results as an HTML page inside an embedded web browser tab.
 * SetDocument builds the summary data object in m_Document from a result, works out the .html path
 * kept in m_WorkSpaceLocation, writes the page and navigates to it through DisplaySummary.
 * Filtering, templates, the cross page and the full-data switch each refresh or rebuild
 * m_Document, write HTML to the main path or to a "1.html" variant, and navigate again. Browser
 * events feed NavigationComplete, which turns "sla_invoke_analyze_tx:" links into flow analyses
 * reported through the shared m_FlowProgressForm. FormCraete must run before FormShow and
 * FormDestroy, because they use the lists and flags it creates.
 */
using System;

namespace LraSummary
{
	[Borland.Delphi.TUnitName("LraSummary")]
	public partial class TLrSummaryForm : LRView.TLra_TabView, LraSummaryInf.ILrSummaryForm
	{
		public Borland.Vcl.TToolBar SummaryToolBar;
		public Borland.Vcl.TToolButton btnFilter;
		public Borland.Vcl.TActionList alSummary;
		public Borland.Vcl.TMainMenu SummaryMainMenu;
		public Borland.Vcl.TMenuItem mnuView;
		public Borland.Vcl.TMenuItem mnuSFilter;
		public Borland.Vcl.TAction ActionSummaryFilter;
		public Borland.Vcl.TAction ActionExpToExcel;
		public Borland.Vcl.TMenuItem mnuExcekexp;
		public Borland.Vcl.TPopupMenu mnuPopup;
		public Borland.Vcl.TMenuItem mnuProperties;
		public Borland.Vcl.TAction ActionShowProperties;
		public Borland.Vcl.TMenuItem AnalyzeTransaction1;
		public Borland.Vcl.TMenuItem ActionStartSLA1;
		public Borland.Vcl.TAction Action_WebCopy;
		public Borland.Vcl.TMenuItem mnuWebCopy;
		public Borland.Vcl.TToolButton btnExportToExcel;
		/// <summary>
		/// Cleared before each navigation this form starts and set once a navigation completes;
		/// NavigationCheck stops the browser only while this is set and m_NavContorl is above zero.
		/// </summary>
		internal bool m_StopNavigation;
		/// <summary>
		/// Path of the .html page this tab shows; filtered output replaces ".html" with "1.html"
		/// and full-data output with "FD.html".
		/// </summary>
		internal string m_WorkSpaceLocation;
		/// <summary>
		/// Holds the location in use before SetWorkSpaceLocation changes it, or the new location
		/// after SetDocument or ReSyncFileLocation.
		/// </summary>
		internal string m_TempWSLocation;
		/// <summary>
		/// Paths deleted one by one in FormDestroy; CopyImageFiles fills it when a summary is
		/// written to the temp directory.
		/// </summary>
		internal Borland.Vcl.TStringList m_FilesToDelete;
		internal string m_CurrentFrameTemplateName;
		internal string m_CurrentTemplateName;
		internal string m_CurrentMeasurementName;
		internal Borland.Vcl.TStringList m_CurrentFilters;
		internal Borland.Vcl.TStringList m_CurrentGroupBys;
		/// <summary>
		/// Assigned to each new summary data object right after it is built, so SetChartFactory
		/// must run before SetDocument for the first document to receive it.
		/// </summary>
		internal LraChartFactory.TLra_ChartFactory m_SChartFactory;
		/// <summary>
		/// Set to zero in FormCraete and decremented on each download start in NavigationCheck.
		/// </summary>
		internal int m_NavContorl;
		/// <summary>
		/// Shared by both analysis paths: created by the progress handler at progress 0 and freed
		/// at 100 or in the analysis finally block.
		/// </summary>
		internal LRASimpleProgressForm.TSimpleProgressForm m_FlowProgressForm;
		internal System.IntPtr m_MouseHook;
		/// <summary>
		/// Keeps FormShow from building the browser a second time when the form is shown again.
		/// </summary>
		internal bool m_FormShown;
		internal Borland.Wrapper.WebBrowserWrapperLib.TImpWebBrowserWrapper ImpWebBrowserWrapper1;
		public AxInterop.SHDocVw.AxWebBrowser SummaryBrowser;

		/// <summary>
		/// Does nothing beyond the base constructor; lists, flags and image lists are set up in
		/// FormCraete.
		/// </summary>
		public TLrSummaryForm(
			System.ComponentModel.Component AOwner
		) : base(AOwner)
		{
		}

		public void
		Action_WebCopyExecute(
			object Sender
		)
		{
			// ExecWB takes its input and output arguments by reference, so two null locals are
			// passed for a copy command that needs neither.
			object v = null;
			object v2 = null;
			if ( SummaryBrowser != null )
			{
				SummaryBrowser.ExecWB(Interop.SHDocVw.OLECMDID.OLECMDID_COPY, Interop.SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref v, ref v2);
			}
		}
		/// <summary>
		/// Deletes each file queued by CopyImageFiles, frees the lists FormCraete created, then
		/// detaches and frees the browser, so FormCraete must have run first.
		/// </summary>
		public void
		FormDestroy(
			object Sender
		)
		{
			int i;
			int stop2;
			stop2 = m_FilesToDelete.Count - 1;
			for(
				i = 0;
				i <= stop2;
				i++
			)
			{
				Lra_Functions.Units.Lra_Functions.SafeDeleteFile(m_FilesToDelete[i]);
			}
			m_CurrentFilters.Free();
			m_CurrentGroupBys.Free();
			m_FilesToDelete.Free();
			DestroySummaryBrowser();
		}
		public void
		NavigationCheck(
			object Sender,
			System.EventArgs navComp
		)
		{
			// A download is stopped only after an earlier navigation has completed and
			// m_NavContorl is positive; the counter drops on every call, stopped or not.
			if ( m_StopNavigation && m_NavContorl > 0 )
			{
				SummaryBrowser.Stop();
			}
			m_NavContorl--;
		}
		public void
		FormCraete(
			object Sender
		)
		{
			// Both flags start false, so the first FormShow builds the browser and the first
			// download is not stopped.
			m_FormShown = false;
			m_StopNavigation = false;
			m_FilesToDelete = new Borland.Vcl.TStringList();
			m_CurrentFrameTemplateName = "";
			m_CurrentTemplateName = "";
			m_NavContorl = 0;
			// The toolbar, the action list and the menu all draw their icons from the main form's
			// single image list.
			SummaryToolBar.Images = MainUnit.Units.MainUnit.MainForm.TBarImageList;
			alSummary.Images = MainUnit.Units.MainUnit.MainForm.TBarImageList;
			SummaryMainMenu.Images = MainUnit.Units.MainUnit.MainForm.TBarImageList;
			m_CurrentFilters = new Borland.Vcl.TStringList();
			m_CurrentGroupBys = new Borland.Vcl.TStringList();
		}
		public void
		FormShow(
			object Sender
		)
		{
			// The browser is built only on the first show; later shows keep the same wrapper and
			// handlers.
			if ( !m_FormShown )
			{
				// Detaches and frees any earlier browser and wrapper, leaving both fields null
				// before the new wrapper is made.
				DestroySummaryBrowser();
				ImpWebBrowserWrapper1 = new Borland.Wrapper.WebBrowserWrapperLib.TImpWebBrowserWrapper(this);
				Borland.Wrapper.WebBrowserWrapperLib.TImpWebBrowserWrapper with_2;
				// If GetWebBrowser throws, the error is shown and SummaryBrowser stays null, so
				// the wrapper is still laid out but no events are attached.
				try
				{
					SummaryBrowser = ImpWebBrowserWrapper1.GetWebBrowser();
				}
				catch(System.Exception re)
				{
					System.Exception e = re;
					Borland.Vcl.Units.Dialogs.MessageDlg(string.Concat("GetWebBrowser error: \r",e.Message),(Borland.Vcl.TMsgDlgType.mtError),Borland.Vcl.TMsgDlgButtons.mbOK,0);
				}
				ImpWebBrowserWrapper1.PopupMenu = new Borland.Vcl.TPopupMenu(null);
				with_2 = ImpWebBrowserWrapper1;
				// The fixed bounds are the starting size; alClient then sizes the wrapper to fill
				// the form's client area.
				with_2.Left = 0;
				with_2.Top = 0;
				with_2.Width = 744;
				with_2.Height = 516;
				with_2.Align = Borland.Vcl.TAlign.alClient;
				with_2.TabOrder = 0;
				if ( SummaryBrowser != null )
				{
					// This set of handlers must match the set DestroySummaryBrowser removes; a
					// handler added here but not removed there stays attached to a freed browser.
					SummaryBrowser.DownloadBegin += new EventHandler(NavigationCheck);
					SummaryBrowser.BeforeNavigate2 += new AxInterop.SHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(CatchURL);
					SummaryBrowser.NewWindow2 += new AxInterop.SHDocVw.DWebBrowserEvents2_NewWindow2EventHandler(NewWindow);
					SummaryBrowser.NavigateComplete2 += new AxInterop.SHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(NavigationComplete);
					SummaryBrowser.NavigateError += new AxInterop.SHDocVw.DWebBrowserEvents2_NavigateErrorEventHandler(OnNavigateError);
				}
				m_FormShown = true;
			}
		}
		public void
		NavigationComplete(
			object Sender,
			AxInterop.SHDocVw.DWebBrowserEvents2_NavigateComplete2Event NavComp
		)
		{
			// Marks the navigation as done so NavigationCheck may stop later downloads.
			m_StopNavigation = true;
			// Only when WinVersion equals 7 is the analysis link handled here: the URL is parsed,
			// the stop flag cleared and the unfiltered page loaded again, so the tab returns to
			// the summary.
			if ( ( Lra_Functions.Units.Lra_Functions.WinVersion == 7 ) && ( NavComp != null ) && ( (NavComp.uRL as string).IndexOf("sla_invoke_analyze_tx:") >= 0 ) )
			{
				CheckAnalyzeInvocation(((object) NavComp.uRL).ToString());
				m_StopNavigation = false;
				DisplaySummary(false);
			}
		}
		public void
		OnNavigateError(
			object Sender,
			AxInterop.SHDocVw.DWebBrowserEvents2_NavigateErrorEvent E
		)
		{
		}
		public void
		NewWindow(
			object Sender,
			AxInterop.SHDocVw.DWebBrowserEvents2_NewWindow2Event NewWin
		)
		{
			// Cancels every request for a new window, so no link opens outside this tab.
			NewWin.cancel = true;
		}
		public void
		ActionShowPropertiesExecute(
			object Sender
		)
		{
			// Passes the call on to the main form, which shows the properties.
			MainUnitInf.Units.MainUnitInf.MainFormObj.ActionShowPropertiesExecute(Sender);
		}
		public void
		btnFilterClick(
			object Sender
		)
		{
			// The filter dialog starts from the current summary data; F is freed after the try
			// block on every path.
			GlobalFilterForm.TGlobalFilterFrm F = new GlobalFilterForm.TGlobalFilterFrm(this);
			try
			{
				F.InitDataFromSummary(GetSummaryData());
				// The open-dialog counter goes up once here and comes down once on each path:
				// accepted, cancelled or failed.
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
				// 1 is the VCL modal result for OK; any other result only restores the counter.
				if ( F.ShowModal() == 1 )
				{
					bool firstTime;
					firstTime = true;
					UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.APP_SUM_FILTER,"","");
					// The filter button stays disabled while the filter is applied and the page
					// rewritten, and is enabled again on success or failure.
					btnFilter.Enabled = false;
					MainUnit.Units.MainUnit.MainForm.UpdateByMode(4);
					GetSummaryData().ApplyFilter();
					GetSummaryData().Refresh();
					string tempstr;
					// With a ".lra" workspace the filtered page goes to a separate "1.html" file
					// and DisplaySummary(true) builds the same name: "C:\ws\run.html" becomes
					// "C:\ws\run1.html". Any other extension overwrites the main page and shows it
					// unfiltered.
					tempstr = Borland.Vcl.Units.SysUtils.ExtractFileExt(GetSummaryData().ResultManager.WorkSpacePath);
					if ( tempstr != ".lra" )
					{
						tempstr = m_WorkSpaceLocation;
						firstTime = false;
					}
					else
					{
						tempstr = Borland.Vcl.Units.SysUtils.StringReplace(m_WorkSpaceLocation,".html","1.html",((Borland.Vcl.TReplaceFlags.rfReplaceAll)));
					}
					GetSummaryData().WriteToHTML(tempstr,null,"IE",false);
					m_StopNavigation = false;
					DisplaySummary(firstTime);
					MainUnit.Units.MainUnit.MainForm.UpdateByMode(14);
					btnFilter.Enabled = true;
					MainUnit.Units.MainUnit.MainForm.UpdateByMode(13);
					UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
					Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
				}
				else
				{
					Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
				}
				// The SLA results tab, if open, is refreshed whether or not a filter was applied.
				if ( MainUnit.Units.MainUnit.MainForm.IsSLAResultsFormOpen() )
				{
					MainUnit.Units.MainUnit.MainForm.SLAResultsFrm.Refresh();
				}
			}
			catch(System.Exception re)
			{
				// Undoes the UI state from the accepted branch (wait dialog, button, counter)
				// without rethrowing, so a failed filter leaves the tab usable.
				object E = ((re is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException) re).WrappedException : re);
				UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
				btnFilter.Enabled = true;
				MainUnit.Units.MainUnit.MainForm.UpdateByMode(5);
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
			}
			F.Free();
		}
	
		public void
		ActionExpToExcelExecute(
			object Sender
		)
		{
			Borland.Vcl.TSaveDialog SaveDialog;
			ValdeRio.TGalratra_GridToExcel ToExcel;
			Borland.Vcl.TStringGrid tmpgrid;
			// The finally block frees the dialog on every exit, including both early returns.
			SaveDialog = new Borland.Vcl.TSaveDialog(this);
			try
			{
				SaveDialog.DefaultExt = "xls";
				SaveDialog.FileName = "AnalysisSummary.xls";
				SaveDialog.Filter = "Excel files|*.xls";
				SaveDialog.InitialDir = Lra_Functions.Units.Lra_Functions.GetTempDir();
				SaveDialog.Title = LraConstants.Units.LraConstants.SELECT_RAW_DATA;
				SaveDialog.Options = Borland.Vcl.TOpenOptions.ofOverwritePrompt | Borland.Vcl.TOpenOptions.ofHideReadOnly;
				// A cancelled dialog, or an ExportToGridLayOut that returns false, ends the export
				// without writing a file.
				if ( !SaveDialog.Execute() )
				{
					return;
				}
				else
				{
					string[][] ArToExport=default(string[][]);
					if ( GetSummaryData().ExportToGridLayOut(ref ArToExport) == false )
					{
						return;
					}
					else
					{
						// The exported two-dimensional array becomes a string grid, which the
						// Excel writer reads; it is freed in its own finally block.
						tmpgrid = Lra_Functions.Units.Lra_Functions.TwoDimArrayToStringGrid(ArToExport);
						ToExcel = new ValdeRio.TGalratra_GridToExcel(tmpgrid,false);
						try
						{
							// The first grid row is written as ordinary data, not as column
							// headers.
							ToExcel.GridFirstLineIsColumnHeaders = false;
							ToExcel.ExportExcel(SaveDialog.FileName,true);
						}
						finally
						{
							ToExcel.Free();
						}
					}
				}
			}
			finally
			{
				SaveDialog.Free();
			}
		}
		public void
		Debugcrosspage1Click(
			object Sender
		)
		{
			DebugCrossPage();
		}
		/// <summary>
		/// Picks the "1.html" filtered variant when bFilterd is set, otherwise the main page, shows
		/// the tab and navigates; a Navigate failure is logged at debug level and not rethrown.
		/// </summary>
		internal void
		DisplaySummary(
			[System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bFilterd
		)
		{
			string DocToNavigate;
			if ( bFilterd )
			{
				DocToNavigate = Borland.Vcl.Units.SysUtils.StringReplace(m_WorkSpaceLocation,".html","1.html",((Borland.Vcl.TReplaceFlags.rfReplaceAll)));
			}
			else
			{
				DocToNavigate = m_WorkSpaceLocation;
			}
			base.Show();
			try
			{
				// The shared EmptyParam is passed by reference for the optional arguments Navigate
				// does not use.
				SummaryBrowser.Navigate(DocToNavigate,ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam,ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam,ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam,ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam);
			}
			catch(System.Exception re)
			{
				System.Exception e = re;
				LogUtils.TLog.Log(LogUtils.TLog.Debug,string.Concat("SummaryBrowser.Navigate error: ",e.Message));
			}
		}
		/// <summary>
		/// Rebuilds the data and writes the main page only when iCrStatus is zero after
		/// SetDataSource; callers read iCrStatus to learn of a failure.
		/// </summary>
		internal void
		GetData()
		{
			GetSummaryData().SetDataSource();
			if ( GetSummaryData().iCrStatus == 0 )
			{
				UIGeneralClasses.Units.UIGeneralClasses.UpdateProgress(95);
				GetSummaryData().Refresh();
				GetSummaryData().WriteToHTML(m_WorkSpaceLocation,null,"IE",false);
			}
		}
		internal void
		DestroySummaryBrowser()
		{
			// Important in case there are currently connections with web browser
			if ( SummaryBrowser != null )
			{
				// Delegates built from the same method and target compare equal, so each -=
				// removes the handler FormShow added.
				SummaryBrowser.DownloadBegin -= new EventHandler(NavigationCheck);
				SummaryBrowser.BeforeNavigate2 -= new AxInterop.SHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(CatchURL);
				SummaryBrowser.NewWindow2 -= new AxInterop.SHDocVw.DWebBrowserEvents2_NewWindow2EventHandler(NewWindow);
				SummaryBrowser.NavigateComplete2 -= new AxInterop.SHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(NavigationComplete);
				SummaryBrowser.NavigateError -= new AxInterop.SHDocVw.DWebBrowserEvents2_NavigateErrorEventHandler(OnNavigateError);
			}
			object TempObj;
			// FreeAndNil works on an object reference, so each field goes through a temporary and
			// is cast back, leaving both fields null afterwards.
			TempObj = SummaryBrowser;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref TempObj);
			SummaryBrowser = (AxInterop.SHDocVw.AxWebBrowser) TempObj;
			object TempObj2;
			TempObj2 = ImpWebBrowserWrapper1;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref TempObj2);
			ImpWebBrowserWrapper1 = (Borland.Wrapper.WebBrowserWrapperLib.TImpWebBrowserWrapper) TempObj2;
		}
		internal void
		AnalyzeTransaction(
			string TransactionName
		)
		{
			// With flow analysis disabled only a message is shown and nothing else runs.
			if ( !GetSummaryData().ResultManager.FlowSettings.IsEnabled )
			{
				Borland.Vcl.Units.Forms.Application.MessageBox(FlowConstants.Units.FlowConstants.FLOW_NOT_ENABLED_MESSAGE,Borland.Vcl.Units.Forms.Application.Title,((Borland.Vcl.Units.Windows.MB_ICONINFORMATION)|(Borland.Vcl.Units.Windows.MB_OK)));
			}
			else
			{
				// Create the transactions report form.
                FlowClient.TFlowClient flowClient;
				// The input supplier takes the transaction handler's active filter; a transaction
				// is preselected only when a non-empty name is given.
				GUIInputSupplier.TGUIInputSupplier inputSupplier;
				TrxHandler.TTrxHandler trxHandler = new TrxHandler.TTrxHandler();
				inputSupplier = new GUIInputSupplier.TGUIInputSupplier();
				inputSupplier.ActiveFilter = trxHandler.ActiveFilter;
				if ( !string.IsNullOrEmpty(TransactionName) )
				{
					inputSupplier.SelectedTransaction = TransactionName;
				}
				flowClient = new FlowClient.TFlowClient();
				flowClient.InputSupplier = inputSupplier;
				// Progress events drive the shared m_FlowProgressForm through
				// HandleFlowClientProgressUpdated.
				flowClient.ProgressUpdated += new LraProgress.ProgressUpdatedEventHandler(HandleFlowClientProgressUpdated);
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
				// On success or failure the finally block frees the progress form, brings the
				// counter back down and calls UpdateByMode(5) after the UpdateByMode(4) made
				// before the analysis.
				try
				{
					MainUnit.Units.MainUnit.MainForm.UpdateByMode(4);
					flowClient.AnalyzeAsync();
				}
				catch(System.Exception re)
				{
					System.Exception e = re;
					Lra_Functions.Units.Lra_Functions.MyMessageDlg(e.GetBaseException().Message,(Borland.Vcl.TMsgDlgType.mtError),Borland.Vcl.TMsgDlgButtons.mbOK,-1);
				}
				finally
				{
					object TmpObject;
					TmpObject = m_FlowProgressForm;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref TmpObject);
					m_FlowProgressForm = (LRASimpleProgressForm.TSimpleProgressForm) TmpObject;
					Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
					MainUnit.Units.MainUnit.MainForm.UpdateByMode(5);
				}
				// A report form is added as a tab only when the flow client produced one.
				if ( flowClient.FlowReportForm != null )
				{
					MainUnit.Units.MainUnit.MainForm.InserTab(flowClient.FlowReportForm,true,true,null,true);
				}
			}
		}
		internal void
		HandleFlowClientProgressUpdated(
			object Sender,
			LraProgress.ProgressUpdatedEventArgs E
		)
		{
			// A progress form is made only when progress 0 arrives and none exists, so a run whose
			// first event is above 0 shows no form.
			if ( ( E.Progress == 0 ) && ( m_FlowProgressForm == null ) )
			{
				m_FlowProgressForm = new LRASimpleProgressForm.TSimpleProgressForm(null);
				m_FlowProgressForm.btnCancel.Visible = false;
				m_FlowProgressForm.Caption = FlowConstants.Units.FlowConstants.FLOW_PROGRESS_START_ANALYZING;
				m_FlowProgressForm.Show();
			}
			if ( m_FlowProgressForm != null )
			{
				m_FlowProgressForm.ProgressGauge.Progress = E.Progress;
				m_FlowProgressForm.memText.SetText(E.Message);
				// Pumps pending messages so the progress form repaints during the analysis.
				Borland.Vcl.Units.Forms.Application.ProcessMessages();
			}
			// For events 0, 40 and 100 the form is created at 0, updated at 0, 40 and 100, and
			// freed after 100.
			if ( E.Progress == 100 )
			{
				object F_2 = m_FlowProgressForm;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref F_2);
				m_FlowProgressForm = (LRASimpleProgressForm.TSimpleProgressForm) F_2;
			}
		}
		internal void
		AnalyzeTransactionNoGUI(
			string analyzeTxName,
			string analyzeStartTimeInSec,
			string analyzeEndTimeInSec
		)
		{
			// Create the transactions report form.
			InputSupplierInf.IInputSupplier inputSupplier;
			ChartSupplierInf.IChartSupplier chartSupplier;
			FlowClient.TFlowClient flowClient;
			string analyzeTxNameTemp = analyzeTxName;
			double analyzeStartTimeInDays = Convert.ToDouble(analyzeStartTimeInSec);
			double analyzeEndTimeInDays = Convert.ToDouble(analyzeEndTimeInSec);
			var analysisHelper = new FlowSummaryHelper.TFlowSummaryHelper();
			// Each link of the session chain is checked for null; the range is adjusted to the SLA
			// only when all exist and AutoAdjustToSLA is set.
			if ( SessionMgr.Units.SessionMgr.GSessionMgr != null && SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr != null && SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.FlowSettings != null && SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.FlowSettings.AutoAdjustToSLA )
			{
				analysisHelper.AdjustRangeToSLA(analyzeTxNameTemp, ref analyzeStartTimeInDays, ref analyzeEndTimeInDays);
			}
			// The adjusted values are still seconds and become days here: 3600 / 86400 gives about
			// 0.0417.
			inputSupplier = analysisHelper.GetInputSupplierForTransactionAndTimeRange(analyzeTxNameTemp, (analyzeStartTimeInDays / 86400), (analyzeEndTimeInDays / 86400));
			// The transactions chart is taken at SLA granularity using the input supplier's own
			// active filter.
			chartSupplier = FlowFactories.TFlowFactories.CreateChartSupplier(FlowFactories.TFlowFactories.ClassRefTypes.Instance);
			inputSupplier.TransactionsChart = chartSupplier.GetChartWithTransactionsSLAGranularity(inputSupplier.ActiveFilter);
			flowClient = new FlowClient.TFlowClient();
			flowClient.InputSupplier = inputSupplier;
			flowClient.ProgressUpdated += new LraProgress.ProgressUpdatedEventHandler(HandleFlowClientProgressUpdated);
			// Counter, progress form and tab handling follow the same steps as AnalyzeTransaction.
			Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal+1;
			try
			{
				MainUnit.Units.MainUnit.MainForm.UpdateByMode(4);
				flowClient.AnalyzeAsync();
			}
			catch(System.Exception re)
			{
				System.Exception e = re;
				Lra_Functions.Units.Lra_Functions.MyMessageDlg(e.GetBaseException().Message,(Borland.Vcl.TMsgDlgType.mtError),Borland.Vcl.TMsgDlgButtons.mbOK,-1);
			}
			finally
			{
				object TmpObject;
				TmpObject = m_FlowProgressForm;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref TmpObject);
				m_FlowProgressForm = (LRASimpleProgressForm.TSimpleProgressForm) TmpObject;
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal-1;
				MainUnit.Units.MainUnit.MainForm.UpdateByMode(5);
			}
			if ( flowClient.FlowReportForm != null )
			{
				MainUnit.Units.MainUnit.MainForm.InserTab(flowClient.FlowReportForm,true,true,null,true);
			}
		}
		internal bool
		CheckAnalyzeInvocation(
			string aURL
		)
		{
			bool Result = false;
			int Pos;
			// The marker's position is found in the raw URL; the return value stays false when the
			// marker is absent or the status is neither "valid" nor "invalid".
			Pos = aURL.IndexOf("sla_invoke_analyze_tx:");
			if ( Pos >= 0 )
			{
				string URL;
				URL = System.Web.HttpUtility.UrlDecode(aURL);
				// Keeps the decoded URL from Pos onward, so the split parts start with the marker
				// itself.
				URL = URL.Substring(Pos + 1 - 1, URL.Length - Pos);
				string[] TmpParams = default(string[]);
				char[] divider = new char[1];
				divider[0] = ':';
				// "sla_invoke_analyze_tx:valid:Login:100:250" splits into the marker, the status
				// "valid", the transaction "Login" and the times "100" and "250".
				TmpParams = URL.Split(divider);
				if ( Borland.Vcl.Units.SysUtils.SameText(TmpParams[1], "invalid") )
				{
					// For "invalid" the third part is shown as the message text.
					Borland.Vcl.Units.Forms.Application.MessageBox(TmpParams[2], Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_ICONINFORMATION | Borland.Vcl.Units.Windows.MB_OK);
					Result = true;
				}
				else 
				if ( Borland.Vcl.Units.SysUtils.SameText(TmpParams[1], "valid") )
				{
					string TxName;
					string TimeMarkerAStart;
					string TimeMarkerAEnd;
					// A part the URL lacks falls back to "".
					if ( ( TmpParams != null ? TmpParams.Length : 0 ) > 2 )
					{
						TxName = TmpParams[2];
					}
					else {
						TxName = "";
					}
					if ( ( TmpParams != null ? TmpParams.Length : 0 ) > 3 )
					{
						TimeMarkerAStart = TmpParams[3];
					}
					else {
						TimeMarkerAStart = "";
					}
					if ( ( TmpParams != null ? TmpParams.Length : 0 ) > 4 )
					{
						TimeMarkerAEnd = TmpParams[4];
					}
					else {
						TimeMarkerAEnd = "";
					}
					try
					{
						// The true result is set in a finally block, but an exception from the
						// analysis still leaves this method.
						AnalyzeTransactionNoGUI(TxName, TimeMarkerAStart, TimeMarkerAEnd);
					}
					finally
					{
						Result = true;
					}
				}
			}
			return Result;
		}
		internal string
		GetASCFileNameFromTemplateName(
			[System.Runtime.InteropServices.In] string aTamplateName,
			bool aCrossMode
		)
		{
			string Result = default(string);
			// Drops the extension and adds ".asc", with "-cross" first in cross mode:
			// "C:\tpl\Std.xml" becomes "C:\tpl\Std-cross.asc".
			Result = Borland.Vcl.Units.SysUtils.ChangeFileExt(aTamplateName, "");
			if ( aCrossMode )
			{
				Result += "-cross";
			}
			Result += ".asc";
			if ( ( aCrossMode ) && ( !Borland.Vcl.Units.SysUtils.FileExists(Result) ) )
			{
				// A missing cross file is made by copying the default cross template; the last
				// argument tells CopyFile not to overwrite an existing file.
				Borland.Vcl.Units.Windows.CopyFile(LraSummaryData.TLra_SummaryData.GetTemplateCrossSummaryASCFile(LraSummaryData.TLra_SummaryData.hg.Instance), Result, true);
			}
			return Result;
		}
		internal void
		SaveMultyGraphFieldToCSV(
			[System.Runtime.InteropServices.In] string aLineTableID
		)
	{
			int i;
			// Takes the first multi-graph field of the line; later multi-graph fields of the same
			// line are not exported.
			LraSummaryData.TLra_SummaryLine TmpSummaryLine = GetSummaryData().GetLineByTableID(aLineTableID);
			LraSummaryData.TLra_MultiGraphField TmpMultiGraphField = null;
			int tmpStop2;
			tmpStop2 = TmpSummaryLine.FieldsCount - 1;
			for ( i = 0; i <= tmpStop2; i++ )
			{
				if ( TmpSummaryLine[i] is LraSummaryData.TLra_MultiGraphField )
				{
					TmpMultiGraphField = (LraSummaryData.TLra_MultiGraphField) TmpSummaryLine[i];
					break;
				}
			}
			Borland.Vcl.TSaveDialog SaveDialog;
			SaveDialog = new Borland.Vcl.TSaveDialog(null);
			try
			{
				SaveDialog.DefaultExt = "csv";
				// The default name is "Summary-" plus the table ID, and DefaultExt adds ".csv"
				// when the user types no extension.
				SaveDialog.FileName = string.Concat("Summary-",aLineTableID);
				SaveDialog.Filter = "CSV files|*.csv|All files|*.*";
				SaveDialog.Title = "Export Summary Data to CSV file";
				// ofNoChangeDir keeps the process's current directory unchanged after the dialog
				// closes.
				SaveDialog.Options = Borland.Vcl.TOpenOptions.ofOverwritePrompt | Borland.Vcl.TOpenOptions.ofHideReadOnly | Borland.Vcl.TOpenOptions.ofNoChangeDir | Borland.Vcl.TOpenOptions.ofPathMustExist | Borland.Vcl.TOpenOptions.ofEnableSizing;
				if ( SaveDialog.Execute() )
				{
					TmpMultiGraphField.ExportToCSVFile(SaveDialog.FileName);
				}
			}
			finally
			{
				SaveDialog.Free();
			}
		}
		public void
		SetChartFactory(
			LraChartFactory.TLra_ChartFactory Factory
		)
		{
			m_SChartFactory = Factory;
		}
		public LraSummaryData.TLra_SummaryData
		GetSummaryData()
		{
			LraSummaryData.TLra_SummaryData Result;
			// m_Document is typed by the base view; the cast assumes it holds summary data, and a
			// null document yields null.
			Result = (LraSummaryData.TLra_SummaryData) m_Document;
			return Result;
		}
		public int
		SetDocument(
			LraResult.TLra_Result ResultObj,
			string WSLocation,
			[System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("")] string TemplateName
		)
		{
			bool NewSummary;
			bool SavedWorkSpace;
			string SummaryFile;
			string WorkSpacePath;
			string Ext;
			int Result = 0;
			// With no workspace location the template comes from TemplateName or the default ASC
			// file, and the page path comes from the result manager's workspace path.
			if ( string.IsNullOrEmpty(WSLocation) )
			{
				if ( string.IsNullOrEmpty(TemplateName) )
				{
					SummaryFile = LraSummaryData.TLra_SummaryData.GetTemplateSummaryASCFile(LraSummaryData.TLra_SummaryData.hg.Instance, (LraResult.TLra_ResultMgr) ResultObj.Father);
				}
				else
				{
					SummaryFile = TemplateName;
				}
				WorkSpacePath = ((LraResult.TLra_ResultMgr) ResultObj.Father).WorkSpacePath;
				SavedWorkSpace = ((LraResult.TLra_ResultMgr) ResultObj.Father).WorkSpaceSaved;
				if ( SavedWorkSpace )
				{
					// AnsiStrRScan gives the tail from the last '.', which is cut and replaced:
					// "C:\ws\run.lra" gives "C:\ws\run.html"; with no dot the whole path gets
					// ".html".
					Ext = Workarounds.Units.Workarounds.AnsiStrRScan(WorkSpacePath, '.');
					m_WorkSpaceLocation = WorkSpacePath.Substring(0, WorkSpacePath.Length - ( Ext != null ? Ext.Length : 0 )) + ".html";
				}
				else
				{
					// An unsaved workspace path loses exactly its last 8 characters before ".html"
					// is added.
					m_WorkSpaceLocation = WorkSpacePath.Substring(0, WorkSpacePath.Length - 8) + ".html";
				}
				NewSummary = true;
				m_TempWSLocation = m_WorkSpaceLocation;
			}
			else
			{
				// An existing .html beside the given location is reused as is; without one a new
				// summary is built and its images go beside it, not to the temp directory.
				Ext = Workarounds.Units.Workarounds.AnsiStrRScan(WSLocation, '.');
				m_WorkSpaceLocation = WSLocation.Substring(0, WSLocation.Length - ( Ext != null ? Ext.Length : 0 )) + ".html";
				SummaryFile = m_WorkSpaceLocation;
				NewSummary = !Borland.Vcl.Units.SysUtils.FileExists(SummaryFile);
				SavedWorkSpace = NewSummary;
			}
			try
			{
				if ( NewSummary )
				{
					// Progress is shown only for a new summary, but the finally block closes it
					// and restores the cursor on every exit, early returns included.
					UIGeneralClasses.Units.UIGeneralClasses.ShowProgress();
				}
				m_Document = new LraSummaryData.TLra_SummaryData(ResultObj, SummaryFile);
				// A nonzero iCrStatus is returned straight to the caller; zero means the document
				// was built.
				if ( GetSummaryData().iCrStatus != 0 )
				{
					return GetSummaryData().iCrStatus;
				}
				GetSummaryData().ChartFactory = m_SChartFactory;
				Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crHourGlass;
				if ( NewSummary )
				{
					UIGeneralClasses.Units.UIGeneralClasses.SelectivlyRepaintProgress();
					GetData();
					if ( GetSummaryData().iCrStatus == 0 )
					{
						// Images are copied to the temp directory only for an unsaved workspace;
						// there they and the page are queued for deletion when the form is
						// destroyed.
						CopyImageFiles(!SavedWorkSpace);
						UIGeneralClasses.Units.UIGeneralClasses.UpdateProgress(100);
						UIGeneralClasses.Units.UIGeneralClasses.SelectivlyRepaintProgress();
					}
				}
				else
				{
					// The saved page is shown as it is; its data (the lines, the SLA rules' results) is
					// calculated again, as the SLA, flow and report parts read it from the summary.
					GetSummaryData().SetDataSource();
					GetSummaryData().Refresh();
				}
				if ( GetSummaryData().iCrStatus != 0 )
				{
					return GetSummaryData().iCrStatus;
				}
				// A successful build ends by showing the unfiltered page and returning 0.
				DisplaySummary(false);
				Result = 0;
			}
			finally
			{
				Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crDefault;
				UIGeneralClasses.Units.UIGeneralClasses.CloseProgress();
			}
			return Result;
		}

		public void
		CopyImageFiles(
			bool ToTemp
		)
		{
			Borland.Vcl.TStringList TmpImagesFiles;
			int i;
			string TmpActualWSDir;
			string HTMLDir;
			// In temp mode images go to the temp directory; otherwise to the folder of
			// m_WorkSpaceLocation.
			if ( ToTemp == true )
			{
				TmpActualWSDir = Lra_Functions.Units.Lra_Functions.GetTempDir();
			}
			else
			{
				// The tail after the last backslash is cut from the path: "C:\ws\run.html" gives
				// "run.html", leaving "C:\ws\". With no backslash the whole path is kept.
				TmpActualWSDir = Workarounds.Units.Workarounds.AnsiStrRScan(m_WorkSpaceLocation,'\\');
				TmpActualWSDir = ( TmpActualWSDir != null && TmpActualWSDir.Length > 1 ) ? TmpActualWSDir.Substring(1) : "";
				TmpActualWSDir = m_WorkSpaceLocation.Substring(0, m_WorkSpaceLocation.Length - TmpActualWSDir.Length);
			}
			HTMLDir = Lra_Functions.Units.Lra_Functions.GetHTMLDirectoryPath();
			TmpImagesFiles = GetSummaryData().GetAllImageFilesName();
			// Copies each image file the summary names from the HTML directory into the chosen
			// folder.
			Lra_Functions.Units.Lra_Functions.CopyFilesList(TmpImagesFiles,HTMLDir,TmpActualWSDir);
			if ( ToTemp == false )
			{
				// In the workspace folder the page is written again after the images are copied;
				// in temp mode nothing is rewritten and the page and images are queued for
				// deletion instead.
				GetSummaryData().WriteToHTML(m_WorkSpaceLocation,null,"IE",false);
			}
			else
			{
				m_FilesToDelete.Add(m_WorkSpaceLocation);
				int tmpStop3;
				tmpStop3 = TmpImagesFiles.Count - 1;
				for ( i = 0; i <= tmpStop3; i++ )
				{
					m_FilesToDelete.Add(TmpActualWSDir + TmpImagesFiles[i]);
				}
			}
			// The list comes from GetAllImageFilesName and is freed here once copying and queueing
			// are done.
			TmpImagesFiles.Free();
		}
		
		public void
		SaveSummary(
			[System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)] bool bCopyImegs,
			[System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)] bool UseIds
		)
		{
			// Saves the summary data to the page path before the page and images are written.
			GetSummaryData().SaveToFile(m_WorkSpaceLocation, UseIds);
			if ( bCopyImegs )
			{
				CopyImageFiles(false);
			}
			else
			{
				GetSummaryData().WriteToHTML(m_WorkSpaceLocation, null, "IE", false);
				// Without image copying the page is written directly and the filtered "1.html"
				// variant is deleted, so only the unfiltered page remains.
				Lra_Functions.Units.Lra_Functions.SafeDeleteFile(Borland.Vcl.Units.SysUtils.StringReplace(m_WorkSpaceLocation, ".html", "1.html", Borland.Vcl.TReplaceFlags.rfReplaceAll));
			}
			m_StopNavigation = false;
			DisplaySummary(false);
		}


		public bool
		SwitchToFullData(
			LraResult.TLra_Result ResultObject,
			bool inSDMode
		)
		{
			bool Result = default(bool);
			string TempRes = ((LraResult.TLra_ResultMgr) ResultObject.Father).WorkSpacePath;
			// For an ".mdb" workspace the page moves to an "FD.html" name once: "C:\ws\run.html"
			// becomes "C:\ws\runFD.html", and the StrTail check stops a second call from adding
			// "FD" again.
			if ( ( Lra_Functions.Units.Lra_Functions.StrTail(TempRes, ".mdb") ) && ( !Lra_Functions.Units.Lra_Functions.StrTail(m_WorkSpaceLocation, "FD.html") ) )
			{
				m_WorkSpaceLocation = Borland.Vcl.Units.SysUtils.StringReplace(m_WorkSpaceLocation,".html","FD.html",((Borland.Vcl.TReplaceFlags.rfReplaceAll)));
			}
			// The old document is freed before the new one is built from the same result object
			// and location.
			m_Document.Free();
			m_Document = null;
			m_Document = new LraSummaryData.TLra_SummaryData(ResultObject,m_WorkSpaceLocation);
			GetSummaryData().ChartFactory = m_SChartFactory;
			GetSummaryData().SetDataSource();
			GetSummaryData().Refresh();
			GetSummaryData().WriteToHTML(m_WorkSpaceLocation,null,"IE",false);
	
			m_StopNavigation = false;
			DisplaySummary(false);
			// Returns true on every path that returns; a failure inside the rebuild surfaces as an
			// exception.
			Result = true;
			return Result;
		}
		public string
		get_WorkSpaceLocation()
		{
			string Result;
			Result = m_WorkSpaceLocation;
			return Result;
		}
		
		
		/// <summary>
		/// Only changes the stored paths; nothing is written or loaded, and the old location goes
		/// to m_TempWSLocation.
		/// </summary>
		public void
		SetWorkSpaceLocation(
			string WSLocation
		)
		{
			m_TempWSLocation = m_WorkSpaceLocation;
			string Ext = Workarounds.Units.Workarounds.AnsiStrRScan(WSLocation, '.');
			// The "1 - 1" terms cancel, so the path minus its last extension gets ".html":
			// "D:\r\a.lra" becomes "D:\r\a.html".
			m_WorkSpaceLocation = WSLocation.Substring(1 - 1, WSLocation.Length - ( Ext != null ? Ext.Length : 0 ) + 1 - 1) + ".html";
		}
		
		
		
		public void
		set_WorkSpaceLocation(
			string WSLocation
		)
		{
			// Property-style setter with the same effect as SetWorkSpaceLocation.
			SetWorkSpaceLocation( WSLocation );
		}
		[System.ComponentModel.Browsable(false)]
		public string CurrentFrameTemplateName
		{
			get
			{
				string Result;
				Result = m_CurrentFrameTemplateName;
				return Result;
			}
		}
	
		[System.ComponentModel.Browsable(false)]
		public string CurrentTemplateName
		{
			get
			{
				string Result;
				Result = m_CurrentTemplateName;
				return Result;
			}
		}
	
		[System.ComponentModel.Browsable(false)]
		public string CurrentMeasurementName
		{
			get
			{
				string Result;
				Result = m_CurrentMeasurementName;
				return Result;
			}
		}
	
		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TStringList CurrentFilters
		{
			get
			{
				Borland.Vcl.TStringList Result;
				Result = m_CurrentFilters;
				return Result;
			}
		}
	
		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TStringList CurrentGroupBys
		{
			get
			{
				Borland.Vcl.TStringList Result;
				Result = m_CurrentGroupBys;
				return Result;
			}
		}
		public override Borland.Vcl.TToolBar
		GetToolBar()
		{
			// Hands the base tab view this form's own toolbar; GetMenu does the same for its main
			// menu.
			Borland.Vcl.TToolBar Result = default(Borland.Vcl.TToolBar);
			Result = SummaryToolBar;
			return Result;
		}
	
		
		public override Borland.Vcl.TMainMenu
		GetMenu()
		{
			Borland.Vcl.TMainMenu Result = null;
			Result = SummaryMainMenu;
			return Result;
		}
		
		/// <summary>
		/// Refreshes and writes the page like btnFilterClick but without the dialog or ApplyFilter;
		/// any exception is caught and reported as false.
		/// </summary>
		public bool RefreshAfterFilter() {
			bool Result;
			Result = true;
			try {
				GetSummaryData().Refresh();
				string tempstr;
				bool firstTime;
				firstTime = true;
				tempstr = Borland.Vcl.Units.SysUtils.ExtractFileExt(GetSummaryData().ResultManager.WorkSpacePath);
				// The same ".lra" rule as btnFilterClick picks between the "1.html" variant and
				// the main page.
				if ( tempstr != ".lra" )
				{
					tempstr = m_WorkSpaceLocation;
					firstTime = false;
				}
				else
				{
					tempstr = Borland.Vcl.Units.SysUtils.StringReplace(m_WorkSpaceLocation,".html","1.html",Borland.Vcl.TReplaceFlags.rfReplaceAll);
				}
				GetSummaryData().WriteToHTML(tempstr, null, "IE", false);
				m_StopNavigation = false;
				DisplaySummary(firstTime);
			}
			catch(System.Exception re) {
				object e = ((re is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException) re).WrappedException : re);
				Result = false;
			}
			return Result;
		}
	
		/// <summary>
		/// The parameter named Result is the analysis result, not a return value.
		/// </summary>
		public void
		ApplyTemplate(
			LraResult.TLra_Result Result,
			[System.Runtime.InteropServices.In] string TemplateName
		)
		{
			// Cross mode is chosen when the result manager holds more than one result: with 2
			// results "Std.xml" resolves to "Std-cross.asc".
			string tempStr = GetASCFileNameFromTemplateName(TemplateName, ((LraResult.TLra_ResultMgr) Result.Father).GetResultCount() > 1);
			// If the .asc file does not exist, the current document and page stay as they are.
			if ( Borland.Vcl.Units.SysUtils.FileExists(tempStr) )
			{
				m_Document.Free();
				m_Document = null;
				m_Document = new LraSummaryData.TLra_SummaryData(Result, tempStr);
				GetSummaryData().ChartFactory = m_SChartFactory;
				GetSummaryData().SetDataSource();
				GetSummaryData().Refresh();
				string tempstr = Borland.Vcl.Units.SysUtils.ExtractFileExt(GetSummaryData().ResultManager.WorkSpacePath);
				bool firstTime;
				firstTime = true;
				if ( tempstr != ".lra" )
				{
					tempstr = m_WorkSpaceLocation;
					firstTime = false;
				}
				else
				{
					tempstr = Borland.Vcl.Units.SysUtils.StringReplace(m_WorkSpaceLocation,".html","1.html", Borland.Vcl.TReplaceFlags.rfReplaceAll);
				}
				GetSummaryData().WriteToHTML(tempstr, null, "IE", false);
				m_StopNavigation = false;
				DisplaySummary(firstTime);
			}
		}

		public void
		ReSyncFileLocation()
		{
			// Acts only for an unsaved workspace outside summary-data mode that already has a
			// document.
			if ( m_Document != null && 
				GetSummaryData().ResultManager.WorkSpaceSaved == false &&
				GetSummaryData().ResultManager.SummaryDataMode == false	)
			{
				GetSummaryData().ReSyncFileLocation();
				string tempWorkSpcaeName = GetSummaryData().ResultManager.TempPath;
				// The temp path loses its last 8 characters and gains ".html", as SetDocument does
				// for unsaved workspaces.
				tempWorkSpcaeName = tempWorkSpcaeName.Substring(0,tempWorkSpcaeName.Length - 8)+".html";

				if ( tempWorkSpcaeName != m_WorkSpaceLocation )
				{
					// The target is deleted first because CopyFile is told not to overwrite, so
					// the current page's copy can take its place before the tab is switched to it.
					Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(tempWorkSpcaeName);			
					Borland.Vcl.Units.Windows.CopyFile( m_WorkSpaceLocation, tempWorkSpcaeName, true );
					m_WorkSpaceLocation = tempWorkSpcaeName;
					m_TempWSLocation = m_WorkSpaceLocation;
					m_StopNavigation = false;
					DisplaySummary(false);
				}	
			}	
		}
		public void
		GetSLARulesView(
			string ruleName
		)
		{
			// The null-conditional chain gives a null supervisor when there is no summary or no
			// default result.
			SLASupervisorInf.TSLaSupervisorAbstract supervisor = GetSummaryData()?.DefaultResult?.SLASupervisor;
			SLARulesInf.ISLARuleDef RuleDef = supervisor.GetRuleDefinitionByName(ruleName);
			string NavigateToRuleName;
			if ( RuleDef != null )
			{
				// Spaces are removed from the rule's UI name to form the target: "Avg Trans Time"
				// becomes "AvgTransTime"; an unknown rule gives an empty target.
				NavigateToRuleName = Borland.Vcl.Units.SysUtils.StringReplace(RuleDef.GetRuleUIName(), " ", "", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
			}
			else
			{
				NavigateToRuleName = Borland.Vcl.Units.SysUtils.EmptyStr;
			}
			// When the SLA results tab is not open it is created, refreshed, inserted and pointed
			// at the rule, provided SLA is enabled; otherwise a message is shown.
			if ( !MainUnit.Units.MainUnit.MainForm.IsSLAResultsFormOpen() )
			{
				if ( ( SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr != null ) && ( SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.IsSLAEnabled() ) )
				{
					MainUnit.Units.MainUnit.MainForm.SLAResultsFrm = new SLAResultsForm.TSLAResultsForm(supervisor);
					MainUnit.Units.MainUnit.MainForm.UpdateByMode(4);
					MainUnit.Units.MainUnit.MainForm.SLAResultsFrm.Refresh();
					if ( MainUnit.Units.MainUnit.MainForm.SLAResultsFrm != null )
					{
						MainUnit.Units.MainUnit.MainForm.InserTab(MainUnit.Units.MainUnit.MainForm.SLAResultsFrm, true, true, null, true);
					}
					MainUnit.Units.MainUnit.MainForm.UpdateByMode(5);
					MainUnit.Units.MainUnit.MainForm.UpdateViews(MainUnit.Units.MainUnit.MainForm.SLAResultsFrm);
					MainUnit.Units.MainUnit.MainForm.SLAResultsFrm.NavigateToSpecificRule(NavigateToRuleName);
				}
				else
				{
					Borland.Vcl.Units.Forms.Application.MessageBox(SLAConstants.Units.SLAConstants.SLA_NOT_ENABLED_MESSAGE, Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_ICONINFORMATION | Borland.Vcl.Units.Windows.MB_OK);
				}
			}
			else
			{
				// An open SLA tab is pointed at the rule and brought to the front without being
				// rebuilt.
				MainUnit.Units.MainUnit.MainForm.SLAResultsFrm.NavigateToSpecificRule(NavigateToRuleName);
				MainUnit.Units.MainUnit.MainForm.NavigateToSLAResultsTab();
			}
		}
		public override Borland.Vcl.TStringList
		GetTabUserNotes()
		{
			Borland.Vcl.TStringList Result = default(Borland.Vcl.TStringList);
			Result = null;
			// Returns null when no document has been set yet.
			if ( m_Document != null )
			{
				Result = m_Document.GetUserNotes;
			}
			return Result;
		}
		public void
		DebugCrossPage()
		{
			m_Document.Free();
			m_Document = null;
			// Rebuilds the page from the first result with the default cross template, then writes
			// and shows it with the same ".lra" rule as ApplyTemplate.
			m_Document = new LraSummaryData.TLra_SummaryData(SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetResult(0), LraSummaryData.TLra_SummaryData.GetTemplateCrossSummaryASCFile(LraSummaryData.TLra_SummaryData.hg.Instance));
			GetSummaryData().ChartFactory = m_SChartFactory;
			GetSummaryData().SetDataSource();
			GetSummaryData().Refresh();
			string tempstr = Borland.Vcl.Units.SysUtils.ExtractFileExt(GetSummaryData().ResultManager.WorkSpacePath);
			bool firstTime;
			firstTime = true;
			if ( tempstr != ".lra" )
			{
				tempstr = m_WorkSpaceLocation;
				firstTime = false;
			}
			else
			{
				tempstr = Borland.Vcl.Units.SysUtils.StringReplace(m_WorkSpaceLocation,".html","1.html", Borland.Vcl.TReplaceFlags.rfReplaceAll);
			}
			GetSummaryData().WriteToHTML(tempstr, null, "IE", false);
			m_StopNavigation = false;
			DisplaySummary(firstTime);
		}
		private static string
		DecodeURL(
			[System.Runtime.InteropServices.In] string sURL
		)
		{
			// Swaps encoded angle brackets and three custom tokens for literal text:
			// "a###@###b<#SLASH#>c" becomes "a//b/c".
			string Result = sURL;
			Result = Result.Replace("%3C", "<");
			Result = Result.Replace("%3E", ">");
			Result = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(Result, "###@###", "//");
			Result = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(Result, "@*$*@", "?");
			Result = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(Result, "<#SLASH#>", "/");
			return Result;
		}
	}
}
