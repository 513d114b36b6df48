/*
 * Lets the main form find or open chart tabs, react to numbered mode notifications, drive the
 * full-data import, and save or upload the session. NavigateToTab and TabNavigationFilterOrGroupBy
 * both build charts from "<template>.def" files in the data directory. UpdateByMode sends
 * summary-report requests to them using m_SummaryReport's current template, filters and group-bys.
 * CreateFullData checks whether the single result is ready; it then calls ImportFullData at once
 * or starts a collate thread. SaveAsWorkSpace turns a chosen path into a session folder holding a
 * same-named .lra file, then checks disk space before SaveWorkSpaceToLocation writes it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MainUnit
{
	public partial class TMainForm : LraBaseForm.TAForm, MainUnitInf.IMainForm
	{
		public bool IsSummaryExists()
		{
			// Any exception while walking the graphs is swallowed, so the method then returns
			// false as if no summary form were open.
			try
			{
				int num = 0;
				int num2 = AllGraphs.Count - 1;
				for (int i = num; i <= num2; i++)
				{
					DockContentWrapper.TDockContentWrapper val = AllGraphs[i];
					if (IsSummaryForm(((Control)val).Tag))
					{
						return true;
					}
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		public bool NavigateToTab(string TemplateName)
		{
			DockContentWrapper.TDockContentWrapper graph = null;
			bool result = false;
			if (AllGraphs.Count == 0)
			{
				return false;
			}
			// Returns at once when the active tab is a chart whose template name matches exactly
			// (string.Compare is case-sensitive here), so nothing in the tree changes.
			if (IsChartForm(((Control)ActiveGraph).Tag) && string.Compare(((LraChart.TLra_ChartTemplate)(((Control)ActiveGraph).Tag as LraChartForm.TLra_ChartForm).GetChartDocument()).GetTemplateName(), TemplateName) == 0)
			{
				return true;
			}
			Borland.Vcl.TTreeView treeView = (Borland.Vcl.TTreeView)GraphsTreeView;
			int lastIndex = treeView.Items.Count - 1;
			// The search starts at tree item 2, so items 0 and 1 are never matched. Selecting a
			// matching node is what switches the visible tab.
			for (int i = 2; i <= lastIndex; i++)
			{
				graph = treeView.Items[i].Data as DockContentWrapper.TDockContentWrapper;
				if (graph != null && IsChartForm(((Control)graph).Tag) && string.Compare(((LraChart.TLra_ChartTemplate)(((Control)graph).Tag as LraChartForm.TLra_ChartForm).GetChartDocument()).GetTemplateName(), TemplateName) == 0)
				{
					treeView.Items[i].Selected = true;
					result = true;
					break;
				}
			}
			// When no open tab matches, a new view is built from the template's .def file with the
			// first result. The method still returns false in this case, because only an existing
			// tab counts as found. If the file is missing, nothing is opened.
			if (!result)
			{
				LraResult.TLra_Result[] results = new LraResult.TLra_Result[1];
				string fileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + TemplateName + ".def";
				if (Borland.Vcl.Units.SysUtils.FileExists(fileName))
				{
					LraChart.TLra_ChartTemplate template = new LraChart.TLra_ChartTemplate(fileName);
					results[0] = ResultManager.FirstResultObj();
					CreateView(template, results);
				}
			}
			SetHelpContextForGraphsTreeView();
			return result;
		}

		/// <summary>
		/// Builds a new chart tab from a template and narrows it with filters and group-bys. A
		/// non-empty FrameTemplateName supplies the chart layout instead of TemplateName. The wait
		/// dialog and hourglass cursor are undone in the finally block on every exit path,
		/// including the early return.
		/// </summary>
		public bool TabNavigationFilterOrGroupBy([In] string FrameTemplateName, [In] string TemplateName, Borland.Vcl.TStringList Filters, Borland.Vcl.TStringList GroupBys)
		{
			LraChart.TLra_Chart chart = null;
			LraChartData.TLra_ChartData chartData = null;
			bool result = true;
			UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.CR_GRAPH + Lra_Functions.Units.Lra_Functions.GetTitleForTemplate(TemplateName), LraConstants.Units.LraConstants.PWAIT, "");
			try
			{
				Repaint();
				Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crHourGlass;
				if (!string.IsNullOrEmpty(FrameTemplateName))
				{
					chart = ChartViewFactory.ChartFactory.CreateChart(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + FrameTemplateName + ".def", GetResultArrayForCreateView(), true);
				}
				else
				{
					chart = ChartViewFactory.ChartFactory.CreateChart(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + TemplateName + ".def", GetResultArrayForCreateView(), true);
				}
				chartData = chart.GetChartDataObject();
				int numOfDataObjects = chartData.GetNumOfDataObjects();
				// For dynamic data, data object 0 is switched to TemplateName's data. If that
				// switch fails, the method returns before any view is inserted.
				if (chartData is LraChartData.TLra_DynamicData && !string.IsNullOrEmpty(TemplateName) && !((LraChartData.TLra_DynamicData)chartData).SwitchDataObj(0, TemplateName, false))
				{
					return result;
				}
				if (Filters != null && Filters.Count > 0)
				{
					int lastFilter = Filters.Count - 1;
					for (int i = 0; i <= lastFilter; i++)
					{
						// Filters holds name=value pairs. For example, "Host=web1" gives dimension
						// "Host" and value "web1". An entry with an empty name or value is
						// skipped.
						string dimension = Filters.get_Names(i);
						string filterValue = Filters.get_Values(Filters.get_Names(i));
						if (string.IsNullOrEmpty(dimension) || string.IsNullOrEmpty(filterValue))
						{
							continue;
						}
						for (int j = 0; j <= numOfDataObjects - 1; j++)
						{
							// Each data object is visited by moving the shared current index, so
							// every GetDataObject call below refers to object j.
							chartData.SetCurrentIndex(j);
							if (chartData.GetDataObject().isDimensionRelevent(dimension))
							{
								// Without a frame template, a filtered dimension is also added as
								// a group-by, unless it is already in the basic or additional
								// group-by lists. This check avoids duplicates.
								if (string.IsNullOrEmpty(FrameTemplateName) && !chartData.GetDataObject().DataObj.GroupByObj.BasicGroupBy.IsDimensionExists(dimension) && !chartData.GetDataObject().DataObj.GroupByObj.AdditionalGroupBy.IsDimensionExists(dimension))
								{
									chartData.GetDataObject().GetGroupByObject().AddGroupByItem(dimension);
								}
								// Any existing filter on the dimension is deleted first, so the
								// new discrete value replaces it instead of adding to it.
								chartData.GetFilterObject().DeleteFilterDimension(dimension);
								chartData.AddDiscreteFilter(dimension, (object)filterValue, false, false);
							}
						}
						// The current index is set back to 0 so that later steps and the view see
						// the first data object.
						chartData.SetCurrentIndex(0);
					}
				}
				// Group-bys are applied only when no frame template is used, and only to data
				// objects where the dimension is relevant and not already grouped.
				if (GroupBys != null && GroupBys.Count > 0 && string.IsNullOrEmpty(FrameTemplateName))
				{
					int lastGroupBy = GroupBys.Count - 1;
					for (int i = 0; i <= lastGroupBy; i++)
					{
						string groupBy = GroupBys.get_Strings(i);
						if (!string.IsNullOrEmpty(groupBy))
						{
							for (int j = 0; j <= numOfDataObjects - 1; j++)
							{
								chartData.SetCurrentIndex(j);
								if (chartData.GetDataObject().isDimensionRelevent(groupBy) && !chartData.GetDataObject().DataObj.GroupByObj.BasicGroupBy.IsDimensionExists(groupBy) && !chartData.GetDataObject().DataObj.GroupByObj.AdditionalGroupBy.IsDimensionExists(groupBy))
								{
									chartData.GetDataObject().GetGroupByObject().AddGroupByItem(groupBy);
								}
							}
							chartData.SetCurrentIndex(0);
						}
					}
				}
				LRView.TLra_TabChartView view = ChartViewFactory.CreateView(chart);
				InserTab(view, true, true, null, true);
				return result;
			}
			finally
			{
				UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
				Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crDefault;
			}
		}

		/// <summary>
		/// Dispatches a numeric mode code to one UI action. Codes with no case are ignored.
		/// </summary>
		public void UpdateByMode(int Mode)
		{
			switch (Mode)
			{
			case 0:
				// Modes 0 and 9 both go to the summary report's current template. Mode 9 then also
				// selects its current measurement in the legend.
				NavigateToTab(m_SummaryReport.CurrentTemplateName);
				break;
			case 1:
				ClearCurrentWorkSpace(false);
				break;
			case 2:
			{
				int lastView = NodeViewList.Count - 1;
				for (int i = 0; i <= lastView; i++)
				{
					(NodeViewList.get_Items(i) as LRView.TLra_ChartView).Save();
				}
				break;
			}
			case 3:
				if (ActiveGraph != null)
				{
					UpdateViews(((Control)ActiveGraph).Tag as LRView.TLra_TabView);
				}
				break;
			case 4:
				// Modes 4 and 5 set the thread-running flag, and HandleMenuEnabling refreshes the
				// menus from it.
				m_ThreadRunning = true;
				HandleMenuEnabling();
				break;
			case 5:
				m_ThreadRunning = false;
				HandleMenuEnabling();
				break;
			case 19:
				Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crAppStart;
				// Modes 19 and 20 switch the stay-in-active-tab state and cursor. They then call
				// modes 4 and 5 so the thread flag and menus follow.
				m_StayInActiveTab = true;
				IsolateActiveTab();
				UpdateByMode(4);
				break;
			case 20:
				Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crDefault;
				m_StayInActiveTab = false;
				IsolateActiveTab();
				UpdateByMode(5);
				break;
			case 6:
				frmLegendView.ConfigureMeasurementsFromViewMenu();
				break;
			case 15:
				frmLegendView.ShowMsrDescriptionFromViewMenu();
				break;
			case 7:
				frmLegendView.ConfigureColumnsFromViewMenu();
				break;
			case 8:
				BuildLegendColumnsForAllGraphs();
				break;
			case 9:
				NavigateToTab(m_SummaryReport.CurrentTemplateName);
				SelectMeasurementInLegend(m_SummaryReport.CurrentMeasurementName, true);
				break;
			case 17:
				TabNavigationFilterOrGroupBy(m_SummaryReport.CurrentFrameTemplateName, m_SummaryReport.CurrentTemplateName, m_SummaryReport.CurrentFilters, m_SummaryReport.CurrentGroupBys);
				break;
			case 10:
				frmLegendView.RestoreOriginalLinesWidth();
				break;
			case 11:
				SwitchToHTMLHelp();
				break;
			case 12:
				SwitchToWinHelp();
				break;
			case 13:
				m_bDataChanged = true;
				break;
			case 14:
				// Mode 14 saves the summary data to the temporary summary file first. If the
				// full-data thread is active and progress is above 70, it also sets a flag to
				// refresh the summary from that template. Then it clears the running state and
				// updates the summary view.
				m_SummaryReport.GetSummaryData().SaveToTemplateFile(GetTempSummaryFileName());
				if (m_FullDataThreadActive && UIGeneralClasses.Units.UIGeneralClasses.SMProgress > 70)
				{
					m_bRefreshSummaryFromTemplate = true;
				}
				m_ThreadRunning = false;
				HandleMenuEnabling();
				UpdateViews(m_SummaryTag as LRView.TLra_TabView);
				break;
			case 16:
				CreateOverlayWithWANEmulation();
				break;
			case 18:
				UpdateCurrentGraphTitle();
				break;
			}
		}

		/// <summary>
		/// Acts only when the active tab is a chart. Exceptions from setting focus are swallowed,
		/// so a control that cannot take focus still leaves the measurement selected.
		/// </summary>
		public void SelectMeasurementInLegend(string Name, bool SetFocus = true)
		{
			if (ActiveGraph != null && IsChartForm(((Control)ActiveGraph).Tag))
			{
				((WeifenLuo.WinFormsUI.Docking.DockContent)m_DockContentImages.dcwLegendView).Activate();
				frmLegendView.SetSelectedMeasurement(Name);
				try
				{
					if (Enabled)
					{
						if (SetFocus)
						{
							((Control)m_DockContentImages.dcwLegendView).Focus();
							((Borland.Vcl.TWinControl)frmLegendView.Grid).SetFocus();
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		public void SelectSeriesInLegend(int SIInd, int SInd, int VInd)
		{
			frmLegendView.SelectSeries(SIInd, SInd, VInd);
		}

		/// <summary>
		/// The sort direction is set before sorting, because SortByColumnType reads it. Focus
		/// exceptions here are logged rather than swallowed.
		/// </summary>
		public void SortLegendByColumnType(LRTypes.TColumnTypes ColumnType, int inSortDirection, bool CheckedLinesFirst = false)
		{
			if (ActiveGraph != null && IsChartForm(((Control)ActiveGraph).Tag))
			{
				((WeifenLuo.WinFormsUI.Docking.DockContent)m_DockContentImages.dcwLegendView).Activate();
				frmLegendView.SortDirection = inSortDirection;
				frmLegendView.SortByColumnType(ColumnType, CheckedLinesFirst);
				try
				{
					if (Enabled)
					{
						((Control)m_DockContentImages.dcwLegendView).Focus();
						((Borland.Vcl.TWinControl)frmLegendView.Grid).SetFocus();
					}
				}
				catch (Exception ex)
				{
					LogUtils.TLog.Log(LogUtils.TLog.TLogPriority.plError, Borland.Vcl.Units.SysUtils.Format("TMainForm.SortLegendByColumnType exception (%s): %s", new object[2] { Borland.Delphi.TObjectHelper.ClassName(ex.GetType()), ex.Message }));
				}
			}
		}

		/// <summary>
		/// Returns true only when the full-data import was started right away. Starting the collate
		/// thread or showing the warning both return false.
		/// </summary>
		public bool CreateFullData()
		{
			bool result = false;
			UpdateModeStatusBar();
			if (m_MutexMode == 1)
			{
				return result;
			}
			if (!ResultManager.SummaryDataMode)
			{
				return result;
			}
			if (m_DataCollectionMode == 0)
			{
				// Continues only with exactly one result name, and only if that name is an
				// existing file.
				if (((Borland.Vcl.TStrings)ResultManager.AllResultNames).Count != 1 || !Borland.Vcl.Units.SysUtils.FileExists(((Borland.Vcl.TStrings)ResultManager.AllResultNames).get_Strings(0)))
				{
					return result;
				}
				if (Lra_Functions.Units.Lra_Functions.FinishedCollatingResults(ResultManager.FirstResultObj().ResultName))
				{
					ImportFullData();
					result = true;
				}
				else if (m_FullDataIsOnTheWay)
				{
					// The thread's result name and termination handler are set before Resume lets
					// it run. ThreadCollateResultDone runs when it ends.
					m_CollResultThread = new GeneralClasses.TCheckCollateThread(true);
					m_CollResultThread.SetResultName(ResultManager.FirstResultObj().ResultName);
					m_CollResultThread.OnTerminate = new Borland.Vcl.TNotifyEvent(ThreadCollateResultDone);
					// Creates a named Win32 event with auto-reset and an initial non-signalled
					// state. The handle is stored in a shared field of GeneralClasses.
					GeneralClasses.Units.GeneralClasses.hEvent = Borland.Vcl.Units.Windows.CreateEvent(IntPtr.Zero, (Borland.Delphi.LongBool)0, (Borland.Delphi.LongBool)0, "AnalysisCollate");
					m_CollResultThread.Resume();
				}
				else
				{
					string text = LraConstants.Units.LraConstants.COLLATE_FIRST;
					// For results that IsResultProTune accepts, the controller wording in the
					// warning is replaced by the console wording.
					if (LraResult.TLra_Result.IsResultProTune(LraResult.TLra_Result.TLra_ResultClass.Instance, ResultManager.FirstResultObj().ResultName))
					{
						text = Borland.Vcl.Units.SysUtils.StringReplace(text, LraConstants.Units.LraConstants.CONTROLLER_STR, LraConstants.Units.LraConstants.CONSOLE_STR, (Borland.Vcl.TReplaceFlags)3);
					}
					Borland.Vcl.Units.Dialogs.MessageDlg(text, Borland.Vcl.TMsgDlgType.mtWarning, (Borland.Vcl.TMsgDlgButtons)4, -1);
				}
			}
			return result;
		}

		/// <summary>
		/// Sets up the progress display and a thread record, copies the summary template to the
		/// temporary summary file, and hands the record to ResultManager.CreateFullData. It returns
		/// true whatever happens later.
		/// </summary>
		public bool ImportFullData()
		{
			if (ResultManager.SummaryDataMode)
			{
				UIGeneralClasses.Units.UIGeneralClasses.SetStsBarPrefix(LraConstants.Units.LraConstants.FD_IMPORT);
			}
			else
			{
				UIGeneralClasses.Units.UIGeneralClasses.SetStsBarPrefix(LraConstants.Units.LraConstants.REGEN_IMPORT);
			}
			UIGeneralClasses.Units.UIGeneralClasses.SetProgressObjectType(1);
			UIGeneralClasses.Units.UIGeneralClasses.UpdateProgress(0);
			LraDataBuilder.ThreadDataExecRec threadDataExecRec = default(LraDataBuilder.ThreadDataExecRec);
			threadDataExecRec.OnTermThread = new Borland.Vcl.TNotifyEvent(ThreadFullDataDone);
			// The two paths come from m_TempFDlocation. For example, "C:\t\res.tmp" gives the
			// working directory "C:\t\res.tmp.mdb" and DirsLocation "C:\t\res\DirsDef.def",
			// because the extension is cut off before the folder part is added.
			threadDataExecRec.WorkingDirectory = m_TempFDlocation + ".mdb";
			string extension = Borland.Vcl.Units.SysUtils.ExtractFileExt(m_TempFDlocation);
			string location = m_TempFDlocation ?? "";
			threadDataExecRec.DirsLocation = location.Substring(0, location.Length - (extension?.Length ?? 0)) + "\\" + "DirsDef.def";
			// The active flag is set before the status bar is updated, so UpdateModeStatusBar
			// shows that full data is running.
			m_FullDataThreadActive = true;
			UpdateModeStatusBar();
			ResultManager.DataCollectionInfo = m_DataCollectionInfo;
			if (m_SummaryReport != null)
			{
				m_SummaryReport.ReSyncFileLocation();
			}
			// CopyFile is given a true fail-if-exists flag, so an existing temporary summary file
			// is not overwritten. The filter is then saved into that same file.
			Borland.Vcl.Units.Windows.CopyFile(LraSummaryData.TLra_SummaryData.GetTemplateSummaryASCFile(LraSummaryData.TLra_SummaryData.hg.Instance, ResultManager), GetTempSummaryFileName(), unchecked((Borland.Delphi.LongBool)(-1)));
			if (m_SummaryReport != null)
			{
				m_SummaryReport.GetSummaryData().SaveFilterToFile(GetTempSummaryFileName());
			}
			ResultManager.CreateFullData(threadDataExecRec);
			return true;
		}

		public virtual void GoImportFullData(object Sender)
		{
			ImportFullData();
		}

		/// <summary>
		/// Returns true only when the session was written, or when re-saving the current workspace
		/// at its own path. Cancelling, refusing an overwrite and failed checks all return false.
		/// </summary>
		public bool SaveAsWorkSpace(string FileCaption, bool SaveAs, string SessionName = "")
		{
			const int MB_ICONEXCLAMATION = 48;
			string sessionPath = "";
			string sessionDir = null;
			string sessionFileName = null;
			string parentDir = null;
			long missingSpace = 0;
			long requiredSpace = 0;
			int diskSpaceStatus = 0;
			int missingMegabytes = 0;
			bool flag = false;
			int[] array = new int[48];
			if (IsConnectedToTDOldMode())
			{
				HandleTDSaveSession();
				return flag;
			}
			for (int index = 0; index < 48; index++)
			{
				array[index] = 0;
			}
			// A 48-entry integer array, zeroed and with element 0 set to 25, is passed unchanged
			// to the save-session dialog.
			array[0] = 25;
			if (string.IsNullOrEmpty(SessionName))
			{
				string path;
				if (!string.IsNullOrEmpty(m_GenTabData.UserGivenDir) && Borland.Vcl.Units.FileCtrl.DirectoryExists(m_GenTabData.UserGivenDir))
				{
					path = m_GenTabData.UserGivenDir;
				}
				else
				{
					path = sLastOpendSesDirectory;
				}
				// The dialog is shown again until the user cancels, which gives an empty path, or
				// picks a file name with no invalid characters.
				while (true)
				{
					m_QcManager.UiManager.ShowSaveSessionDialog((int)(IntPtr)Handle, path, array);
					if (!string.IsNullOrEmpty(m_QcManager.UiManager.QcServerPath))
					{
						// When a server path is set, the session goes to a temporary path derived
						// from the selected run's name without its extension. Otherwise the local
						// file-system path is used.
						string runName = ((Analysis.Caesium.CsDataTypes.CsDataItem)(m_QcManager.UiManager as Analysis.Caesium.UI.OtaUiManager).LastSelectedRunResult).Name;
						runName = Path.GetFileNameWithoutExtension(runName);
						sessionPath = (m_QcManager.QcSession as Analysis.Caesium.Ota.OtaSession).GetTempPath(runName);
					}
					else
					{
						sessionPath = m_QcManager.UiManager.FileSystemPath;
						m_IsSessionFromPC = false;
					}
					if (string.IsNullOrEmpty(sessionPath))
					{
						break;
					}
					string invalidChars = Lra_Functions.Units.Lra_Functions.CheckIfFileNameIsValid(Borland.Vcl.Units.SysUtils.ExtractFileName(sessionPath));
					if (string.IsNullOrEmpty(invalidChars))
					{
						break;
					}
					Borland.Vcl.Units.Dialogs.MessageDlg(LraConstants.Units.LraConstants.MSG_INVALID_FNAME1 + Borland.Vcl.Units.SysUtils.ExtractFileName(sessionPath) + LraConstants.Units.LraConstants.MSG_INVALID_FNAME2 + invalidChars + LraConstants.Units.LraConstants.MSG_INVALID_FNAME3, Borland.Vcl.TMsgDlgType.mtWarning, (Borland.Vcl.TMsgDlgButtons)4, -1);
				}
			}
			else if (SessionName.IndexOf(":\\", StringComparison.Ordinal) == 1 || SessionName.IndexOf("\\\\", StringComparison.Ordinal) == 0)
			{
				// A given SessionName is used only if it is an absolute drive path ("X:\" at index
				// 1) or a UNC path. Any other name leaves the path empty, so nothing is saved.
				sessionPath = SessionName;
			}
			else
			{
				sessionPath = "";
			}
			if (!string.IsNullOrEmpty(sessionPath))
			{
				sessionDir = sessionPath;
				// The chosen path becomes a folder holding a same-named .lra file. For example,
				// "C:\S\run1" gives parentDir "C:\S\" and the session file "C:\S\run1\run1.lra".
				string lastSegment = Workarounds.Units.Workarounds.AnsiStrRScan(sessionPath, '\\');
				sessionFileName = (lastSegment != null && lastSegment.Length > 1) ? lastSegment.Substring(1) : "";
				parentDir = sessionPath.Substring(0, sessionPath.Length - sessionFileName.Length);
				sessionFileName += ".lra";
				sessionPath = sessionDir + "\\" + sessionFileName;
				if (!Borland.Vcl.Units.FileCtrl.DirectoryExists(sessionDir))
				{
					Lra_Functions.Units.Lra_Functions.CreatePath(sessionDir);
				}
				else if (Borland.Vcl.Units.SysUtils.FileExists(sessionPath))
				{
					// Saving over the workspace that is already open is a plain Save.
					if (string.Compare(sessionPath, ResultManager.WorkSpacePath) == 0)
					{
						SaveWorkspace();
						return true;
					}
					if (Borland.Vcl.Units.Dialogs.MessageDlg(sessionFileName + LraConstants.Units.LraConstants.SESSION_ALL_READY_EXIST, Borland.Vcl.TMsgDlgType.mtConfirmation, (Borland.Vcl.TMsgDlgButtons)3, -1) == Borland.Vcl.Units.Controls.mrYes)
					{
						// To overwrite, the old session's result manager is loaded only to remove
						// its database and result. Then every file in the folder is deleted before
						// the new save.
						MyIniFiles.TMyMemIniFile iniFile = new MyIniFiles.TMyMemIniFile(sessionPath, false);
						LraResult.TLra_ResultMgr resultMgr = new LraResult.TLra_ResultMgr(false);
						resultMgr.ReadFromFile(iniFile);
						resultMgr.WorkSpacePath = sessionPath;
						resultMgr.AddResult(iniFile, "Result0");
						resultMgr.RemoveDataBase();
						resultMgr.DeleteResult(0, false);
						resultMgr.Free();
						((Borland.Vcl.TCustomIniFile)iniFile).Free();
						Lra_Functions.Units.Lra_Functions.DeleteAllFilesInDir(sessionDir, false);
					}
					else
					{
						SaveAsClick(null);
						return false;
					}
				}
				else
				{
					// A folder that exists but has no matching .lra file is not reused. The Save
					// As dialog opens again instead.
					Borland.Vcl.Units.Forms.Application.MessageBox(LraConstants.Units.LraConstants.PATH_EXISTS + sessionDir, Borland.Vcl.Units.Forms.Application.Title, MB_ICONEXCLAMATION);
					SaveAsClick(null);
					return false;
				}
				// The folder is checked again after CreatePath. If it is still missing, it could
				// not be created, and the error names the parent folder.
				if (!Borland.Vcl.Units.FileCtrl.DirectoryExists(sessionDir))
				{
					Borland.Vcl.Units.Dialogs.MessageDlg(LraConstants.Units.LraConstants.MSG_NO_WRITE_PREM + parentDir, Borland.Vcl.TMsgDlgType.mtError, (Borland.Vcl.TMsgDlgButtons)4, -1);
					flag = false;
				}
				else
				{
					diskSpaceStatus = 0;
					LRTypes.DBConfigRec dataBaseConfigInfo = ResultManager.DataBaseConfigInfo;
					if (dataBaseConfigInfo.DBType != 2)
					{
						LRTypes.DBConfigRec fileConfigInfo = ResultManager.DataBaseConfigInfo;
						// Required space is the database file size plus 1 MB. Missing bytes are
						// rounded up to whole megabytes: for example, 1572864 bytes is 1.5 +
						// 0.499, which rounds to 2.
						requiredSpace = Lra_Functions.Units.Lra_Functions.MyGetFileSize(fileConfigInfo.sDataBaseLocation) + 1048576L;
						diskSpaceStatus = Lra_Functions.Units.Lra_Functions.CheckDiskSpace("", sessionDir, ref missingSpace, ref requiredSpace, 1);
						missingMegabytes = (int)checked((long)Math.Round((double)missingSpace / 1048576.0 + 0.499));
					}
					else
					{
						missingMegabytes = 0;
						if (ResultManager.DBSaved)
						{
							// For DBType 2, the space check asks the server only if the database
							// was saved. The message then names the server storage location
							// instead of the session folder.
							missingMegabytes = ((database.TLra_AdoNet_DatabaseDataModule)ResultManager.GetDatabaseHandle()).GetServerDiffSpaceToSave();
							diskSpaceStatus = 2;
							LRTypes.DBConfigRec serverConfigInfo = ResultManager.DataBaseConfigInfo;
							sessionDir = serverConfigInfo.sLoStorageLocation;
						}
					}
					if (missingMegabytes > 0 && diskSpaceStatus == 2)
					{
						// The space warning appears only when status is 2 and some megabytes are
						// missing. Any answer other than 1 stops the save.
						int answer = Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.NO_DISK_SPACE15 + Borland.Vcl.Units.SysUtils.IntToStr(missingMegabytes) + LraConstants.Units.LraConstants.NO_DISK_SPACE2 + sessionDir + LraConstants.Units.LraConstants.NO_DISK_SPACE3, Borland.Vcl.Units.Forms.Application.Title, 305);
						if (answer != 1)
						{
							return false;
						}
					}
					string lastStrings = Workarounds.Units.Workarounds.AnsiStrRScan(sessionPath, '\\');
					// Removing the last segment "\run1.lra" leaves the session folder itself, for
					// example "C:\S\run1", which becomes the next starting directory.
					sLastOpendSesDirectory = sessionPath.Substring(0, sessionPath.Length - (lastStrings?.Length ?? 0));
					flag = SaveWorkSpaceToLocation(sessionDir, sessionPath);
					// Saved to its place, the session is no longer new: Save writes it there.
					if (flag) m_bWSNotSaved = false;
				}
			}
			return flag;
		}

		/// <summary>
		/// Uploads the whole folder of the current workspace file for the last selected run result.
		/// It returns false when the connection or integration is not active, and the wait dialog
		/// closes even if the upload throws.
		/// </summary>
		public bool UploadCurrentSessionToPcQc()
		{
			bool result;
			if (!IsConnectedToTD() || !m_QcManager.IsPcIntegrationActive)
			{
				result = false;
			}
			else
			{
				string directoryName = Path.GetDirectoryName(ResultManager.WorkSpacePath);
				UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.MSG_TD_UPLOAD, LraConstants.Units.LraConstants.PWAIT, "");
				Repaint();
				try
				{
					result = (m_QcManager.QcSession as Analysis.Caesium.Ota.OtaSession).UploadRunResultFiles((m_QcManager.UiManager as Analysis.Caesium.UI.OtaUiManager).LastSelectedRunResult, directoryName, true);
				}
				finally
				{
					UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
				}
			}
			return result;
		}
	}
}
