using System;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace MainUnit
{
	public partial class TMainForm : LraBaseForm.TAForm, MainUnitInf.IMainForm
	{
		// --------------------------------------
		// SaveWorkSpaceToLocation
		// --------------------------------------
		public bool SaveWorkSpaceToLocation(string DestDir, string Location) 
		{
			bool Result;
			string srcRules;
			string dstRules;
			Borland.Vcl.TTreeNode TopNode;

			string sNewFileName = Location;
			string srcUntFile = ResultManager.WorkSpacePath;
			string dstUntFile = Location;
			string srcUncFile;
			string dstUncFile;
			UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.SAVING_SESSION, "", "");
			try
			{
				this.Repaint();
				// copy SAP rules to desired dir with new session workspace name, change alert path
				if(SysUtils.FileExists(m_ResultManager.AlertsPath))
				{
					// Ensures DestDir ends in a backslash, because the rules and error file names
					// are appended to it directly. An empty DestDir would fail on this index.
					if(DestDir[DestDir.Length - 1] != '\\') // DestDir = \Res\sum_data_0\     
					{
						DestDir = DestDir + '\\';
					}

					string sNameWithoutExt = Lra_Functions.Units.Lra_Functions.GetFileNameWithNoExt(SysUtils.ExtractFileName(sNewFileName));
					srcRules = m_ResultManager.AlertsPath; // sap rules stored here on cutive with run result
					dstRules = DestDir + sNameWithoutExt + "_SAP_Rules.xml";
					Windows.CopyFile(m_ResultManager.AlertsPath, dstRules, false);
					// GetTempDir is compared with a trailing path delimiter appended. Only a rules file
					// that lives in the temp dir is deleted and repointed; otherwise AlertsPath
					// keeps pointing at the source while a copy is made.
					if(SysUtils.IncludeTrailingPathDelimiter(SysUtils.ExtractFileDir(m_ResultManager.AlertsPath)) == Lra_Functions.Units.Lra_Functions.GetTempDir()) // delete sap rules file only if lr analysis is in tmp dir ("exported from *.arz")
					{
						Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(m_ResultManager.AlertsPath);
						m_ResultManager.AlertsPath = dstRules;
					}
				}

				LRTypes.DBConfigRec DBConfigInfo = ResultManager.DataBaseConfigInfo;
				// For DBType 2, the first save only marks the database as saved and does not
				// replicate it. Later saves go through ReplicateDataBase.
				if (DBConfigInfo.DBType == 2 && !ResultManager.DBSaved)
				{
					Result = true;
					ResultManager.DBSaved = true;
				}
				else
				{
					// Copy workspace database to session dir.
					if (!ResultManager.ReplicateDataBase(Location))
					{
						UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
						Dialogs.MessageDlg(LraConstants.Units.LraConstants.CANT_COPY_FILE1 + sNewFileName, TMsgDlgType.mtError, TMsgDlgButtons.mbOK, -1);
						Result = false;
						// Returning from inside the try still runs the finally block; the wait
						// dialog is already closed above so the error dialog is not hidden behind
						// it.
						return Result;
					}
					Result = true;
				}

				// Copy temp dir files
				ResultManager.ReplicateDirs(Location, false);

				// Assumes a three-character extension. For example, "C:\S\run.wks" becomes
				// "C:\S\run.unt".
				srcUntFile = Borland.Delphi.Units.System.Copy(srcUntFile, 1, srcUntFile.Length - 3) + "unt"; // replace .wks => .unt
				if (SysUtils.FileExists(srcUntFile))
				{
					dstUntFile = Borland.Delphi.Units.System.Copy(dstUntFile, 1, dstUntFile.Length - 3) + "unt"; // replace .wks => .unt
					Windows.CopyFile(srcUntFile, dstUntFile, false);
					// The source is deleted after the copy, so the unit file moves rather than
					// being duplicated.
					SysUtils.DeleteFile(srcUntFile);
				}
				// srcUntFile already ends in "unt" here, so cutting three characters still gives
				// the base name; for example "a.unt" becomes "a.unc".
				srcUncFile = Borland.Delphi.Units.System.Copy(srcUntFile, 1, srcUntFile.Length - 3) + "unc"; // replace .wks => .unc
				if (SysUtils.FileExists(srcUncFile))
				{
					dstUncFile = Borland.Delphi.Units.System.Copy(dstUntFile, 1, dstUntFile.Length - 3) + "unc"; // replace .wks => .unc
					Windows.CopyFile(srcUncFile, dstUncFile, false);
					SysUtils.DeleteFile(srcUncFile);
				}

				if (m_DataCollectionInfo.ErrCopyMode == 0)
				{
					// Copy all errors
					ErrorsHelper.TErrorsHelper.CopyErrorFileIfNeeded(ErrorsHelper.TErrorsHelper.jc.Instance, DestDir, -1);
				}

				if ((int)m_DataCollectionInfo.ErrCopyMode == 1)
				{
					// IF: Copy only < 1000 errors .err files.
					ErrorsHelper.TErrorsHelper.CopyErrorFileIfNeeded(ErrorsHelper.TErrorsHelper.jc.Instance, DestDir, m_DataCollectionInfo.iErrCopyThereshold);
				}

				// Update workspace path & name in ResultMgr data
				ResultManager.WorkSpacePath = sNewFileName;
				// Keeps the text after the last backslash. For example, "C:\S\run.lra" gives
				// "run.lra", which becomes the session name and the tree's top node text.
				string NewName = Borland.Delphi.Units.System.Copy(Workarounds.Units.Workarounds.AnsiStrRScan(sNewFileName, '\\'), 2, int.MaxValue);
				ResultManager.SaveMetaData();

				// Update form caption and tree node value
				m_SessionName = NewName;
				m_SessionPath = System.IO.Path.GetDirectoryName(sNewFileName);
				TopNode = GraphsTreeView.Items.GetFirstNode();
				TopNode.Text = NewName;

				this.UpdateRecentFileMenu(sNewFileName);
				
				// Reconnect after WorkSpacePath and the metadata point at the new location, so the
				// database opened is the copy rather than the old one.
				ResultManager.ReConnectToDataBase();

				// And save the workspace
				Result = this.SaveWorkspace();

				// Every open view refreshes its database name after the reconnect, so none keeps
				// querying the old path.
				for (int i = AllGraphs.Count - 1; i >= 0; i--) 
				{
					((AllGraphs[i] as System.Windows.Forms.Control).Tag as LRView.TLra_TabView).GetDocument().SetDataBaseName();
				}

				// 7.2 - Fix bug 28671 - [LR Analysis + Native DB Mode] The message 'Failed to receive data from the network' appears when opening an existing session.
				// It appeared because after doing reconnect the data base, the info at FReportGenerator.DB was not updated.
				// so it goes to the DB with the old path.
				// To do this, we regenerate the Crystal Reports database.
				if (Lra_Functions.Units.Lra_Functions.bEnableCrystalReports) 
				{
					// Regenerated after the reconnect so the report database also uses the new
					// path.
					InitializeReports();
				}

				DeleteTemporaryFiles();
			}
			finally
			{
				UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
			}

			return Result;
		}

		// --------------------------------------
		// ClearCurrentWorkSpace
		// --------------------------------------
		public void ClearCurrentWorkSpace(bool SaveAs)
		{
			int i;

			m_bRefreshSummaryFromTemplate = false;
			// The temp summary file is removed before the workspace is freed, and the
			// template-refresh flag is cleared with it.
			Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(GetTempSummaryFileName());
			FreeWorkSpace(SaveAs);

			// Delete all results
			int index = 0;
			// Index stays 0 on purpose: each pass removes the first result, so the loop runs
			// GetResultCount() times and empties the list from the front.
			for(i = m_ResultManager.GetResultCount() - 1; i >= 0; i--) 
			{
				DeleteResult(index, false);
			}

			// Set as default
			if (m_DataCollectionMode == 2)
			{
				// Collection mode 2 defaults to full data; every other mode defaults to summary.
				m_ResultManager.SummaryDataMode = false;
			}
			else
			{
				m_ResultManager.SummaryDataMode = true;
			}

			// The open-dialog counter is reset so a new session starts with none recorded.
			Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = 0;
			m_SessionName = "";
			m_SessionPath = "";
			frmErrorsView.AnalysisStateRefresh(); // This is for disabling the "Open" action.

			UpdateModeStatusBar( );
		}

		// --------------------------------------
		// AddResult
		// --------------------------------------
		public LraResult.TLra_Result AddResult(string ResultFileName)
		{
			// notify ani mgr that a new result will soon be added
			m_SessionMgr.BeforeResultsChanged();

			// return value
			LraResult.TLra_Result result;
			try
			{
				// Destroy all graphs/table views - to inform all complilers objects...
				m_ChartViewFactory.Clear();

				result = null;
				bool Continue = true;
				LraResult.ELra_ResultError LraResultError;

				string ResNameWithOutFullRes;
				string path;
				bool bGotFullData = false;
				bool bChangeMode = false;

				// --------- For .lrs file works on Summary Data Mode only!! -------------
				// 6.11 - in case it is still summary, check if to change mode
				ResNameWithOutFullRes = Workarounds.Units.Workarounds.AnsiStrRScan(ResultFileName, '\\');
				// Takes the folder of the result file and appends "\sum_data\". For example,
				// "C:\R\res.lrr" gives "C:\R\\sum_data\".
				path = Borland.Delphi.Units.System.Copy(ResultFileName, 1, ResultFileName.Length - (ResNameWithOutFullRes == null ? 0 : ResNameWithOutFullRes.Length)) + "\\sum_data\\";
				// Without the trailing backslash, DirectoryExists sees a plain folder path, and
				// the ini path below adds its own separator.
				path = Borland.Delphi.Units.System.Copy(path, 1, path.Length - 1); // drop the trailing backslash
				if(!FileCtrl.DirectoryExists(path))
				{
					// With no sum_data folder the result is treated as full data, and summary mode
					// is switched off.
					bGotFullData = true;
					m_ResultManager.SummaryDataMode = false;
					m_ResultManager.DataCollectionInfo.DataCreationMode = 3; // need to copy also the .ex? files
				}
				// else mantain summary as it is!
				else
				{
					if(SysUtils.FileExists(path + @"\sum_dat.ini"))
					{
						try
						{
							string strNotComplete;
							// Check if to reload
							bool bCanLoadFull = Lra_Functions.Units.Lra_Functions.CheckIfToGetFullDataNow(ResultFileName);
							MyIniFiles.TMyMemIniFile Ini = new MyIniFiles.TMyMemIniFile(ResultFileName, false);
							try
							{
								// A missing FullData key counts as full data.
								bGotFullData = Ini.ReadBool("Data Collection", "FullData", true);
							}
							finally
							{
								Ini.Free();
							}

							if (bCanLoadFull && m_DataCollectionMode == 0 && !bGotFullData && m_FullDataIsOnTheWay) 
							{
								Lra_Functions.Units.Lra_Functions.UpdateResultFileToEndSummaryData(ResultFileName);
								try
								{
									strNotComplete = LraConstants.Units.LraConstants.WAITING_FOR_FULL_DATA;
									if (LraResult.TLra_Result.IsResultProTune(LraResult.TLra_Result.TLra_ResultClass.Instance, ResultFileName)) 
									{
										strNotComplete = SysUtils.StringReplace(strNotComplete, LraConstants.Units.LraConstants.CONTROLLER_STR, LraConstants.Units.LraConstants.CONSOLE_STR, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
									}

									UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(strNotComplete, "", "");
									// Polls every 3 seconds while pumping messages so the UI stays
									// responsive. This loop only ends when collation reports
									// finished.
									while (!Lra_Functions.Units.Lra_Functions.FinishedCollatingResults(ResultFileName))
									{
										Forms.Application.ProcessMessages();
										SysUtils.Sleep(3000);
									}
								}
								finally
								{
									UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
								}
								bGotFullData = true;
							}

							if (bGotFullData && m_DataCollectionMode == 1) 
							{
								// check the result dirs; ask the user whether to enforce full data collection in load test result
								int cacheResult = Lra_Functions.Units.Lra_Functions.CheckResultDirs(SysUtils.ExtractFilePath(ResultFileName));
							    // Any of bits 8, 16, 32 or 64 from CheckResultDirs triggers the
							    // prompt.
							    if ((cacheResult & 8) != 0 || (cacheResult & 16) != 0 || (cacheResult & 32) != 0 || (cacheResult & 64) != 0)
								{
									// ask user what to do
									int iRetVal = Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.MSG_DIAGNOSTICS_FORCE_FULL_DATA, TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo | TMsgDlgButtons.mbCancel, -1);
									// Yes or OK forces full data, Cancel aborts loading, and No
									// keeps the current mode.
									if(iRetVal == Controls.mrYes || iRetVal == Controls.mrOk)
									{
										bChangeMode = true;
									}
									else if(iRetVal == Controls.mrCancel)
									{
										Continue = false;
									}
								}
							}

							if (Continue) 
							{
								// && binds tighter than ||, so bChangeMode alone is enough to
								// switch to full data.
								if (bGotFullData && bCanLoadFull && m_DataCollectionMode != 1 || bChangeMode) 
								{
									bChangeMode = true;
									m_ResultManager.SummaryDataMode = false;
									m_ResultManager.DataCollectionInfo.DataCreationMode = 3; // need to copy also the .ex? files
								}
							}
						}
						catch (System.Exception)
						{
							// continue not start
						}
					}

					// Reset so the disk-space check below is driven only by the collection mode or
					// an explicit mode change, not by the ini flag.
					bGotFullData = false;
				}

				if (!m_ResultManager.SummaryDataMode && !string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(base.Caption, " (Summary Data)"))) 
				{
					string strCaption = base.Caption;
					// Assumes " (Summary Data)" is the caption suffix and removes that many
					// characters from the end.
					base.Caption = Borland.Delphi.Units.System.Copy(strCaption, 1, strCaption.Length - " (Summary Data)".Length);
				}

				// Check if enough memory is available, calc estimated memory needed in mode diagnostics or when user has reload with diagnostycs data
				if (Continue) 
				{
					// Non-short-circuit |; all three flags are plain bools, so the result is the
					// same as with ||.
					if (m_DataCollectionMode == 2 | bGotFullData | bChangeMode)
					{
						Continue = CheckFreeDiskSpace(ResultFileName, m_ResultManager.WorkSpacePath);
					}
					else
					{
						Continue = true;
					}
				}

				// Add the result to te current workspace
				if(!Continue)
				{
					m_ThreadRunning = false;
					HandleMenuEnabling();

					// Set cursor to crDefault = 0
					Forms.Screen.Cursor = Controls.crDefault;

					// The session identity is cleared only when nothing is loaded. An earlier
					// session with results keeps its name.
					if(m_ResultManager.GetResultCount() == 0)
					{
						m_SessionName = "";
						m_SessionPath = "";
					}
					return result;
				}

				// Set cursor to crHourGlass = -11
				Forms.Screen.Cursor = Controls.crHourGlass;

				try
				{
					try
					{
						LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, "Loading Result using Loader.NET ...");
						// Exceptions other than ELra_ResultError are not caught here; they
						// propagate after the finally blocks restore the cursor and menus.
						result = m_ResultManager.AddResult(ResultFileName);
						if(result != null)
						{
							result.iTestID = m_LastTDTestId;
							result.iRunID = m_LastTDRunId;
						}
					}
					finally
					{
						LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, "Loading Result using Loader.NET - done");
						m_ThreadRunning = false;
						HandleMenuEnabling();

						// Set cursor to crDefault = 0
						Forms.Screen.Cursor = Controls.crDefault;

						StatusBar.Panels[2].Text = "";
					}
				}
				catch (LraResult.ELra_ResultError LraResultError_E)
				{
					LraResultError = LraResultError_E;
					Forms.Application.MessageBox(LraResultError.Message, Forms.Application.Title, Windows.MB_ICONEXCLAMATION + Windows.MB_OK);

					m_SessionName = "";
					m_SessionPath = "";

					HandleAnalysisLog("", "");
				}
			}
			finally
			{
				// Always paired with BeforeResultsChanged at the top, including the early return
				// and error paths.
				m_SessionMgr.AfterResultChanged();
				AdaptUiStringsToProduct();
			}

			return result;
		}

		// --------------------------------------
		// DeleteResult
		// --------------------------------------
		public void DeleteResult(int index, bool RemoveFromDB)
		{
			// notify ani mgr that a result will soon be deleted
			m_SessionMgr.BeforeResultsChanged();
			try
			{
				// Destroy all graphs/table views - to inform all compilers objects...
				m_ChartViewFactory.Clear();
				Forms.Screen.Cursor = Controls.crHourGlass;
				try
				{
					m_ResultManager.DeleteResult(index, RemoveFromDB);
				}
				finally
				{
					// Set cursor to crDefault = 0
					Forms.Screen.Cursor = Controls.crDefault;
				}
			}
			finally
			{
				// Paired with BeforeResultsChanged even if the delete throws.
				m_SessionMgr.AfterResultChanged();
				AdaptUiStringsToProduct();
			}
		}

		// --------------------------------------
		// UpgradeToLastVersion
		// --------------------------------------
		public bool UpgradeToLastVersion()
		{
			// notify ani mgr that a result will soon be changed
			m_SessionMgr.BeforeResultsChanged();

			bool retVal;
			LraUpdateVer.TLra_ConvertVersion Converter = new LraUpdateVer.TLra_ConvertVersion(ResultManager);
			try
			{
				retVal = Converter.IsWorkSpaceLatestVersion();
				if (retVal == false)
				{
					// Only runs when the workspace is not already at the latest version.
					retVal = Converter.UpdateToLatestVersion();
				}
			}
			finally
			{
				// The converter is freed and the session manager notified whether or not the
				// upgrade throws.
				Converter.Free();
				m_SessionMgr.AfterResultChanged();
			}
			if(retVal == false)
			{
				// On failure the cursor is reset here, since the caller may not reach its own
				// reset.
				Forms.Screen.Cursor = Controls.crDefault;
			}

			return retVal;
		}

		[System.ComponentModel.Browsable(false)]
		public TList ListTabView
		{
			get
			{
				TList graphsViewsList = get_TabViewList();
				return graphsViewsList;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public SessionMgr.TLra_SessionMgr SessionMgr
		{
			get
			{
				return m_SessionMgr;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool BlockedByThread
		{
			get
			{
				return m_ThreadRunning;
			}
		}
	}
}
