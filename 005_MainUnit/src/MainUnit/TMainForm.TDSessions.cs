/*
 * Handles main-form work around result sessions: freeing a tab with its database-backed document,
 * keeping the recent-files list and its File menu items in step, checking free disk space on a
 * worker thread, copying the active chart (optionally with its legend) to the clipboard, and
 * saving or opening a session stored beside the results. The save and open paths build the same
 * recent-file entry (header, test id, run id, test path and result names joined by SepSTR) and
 * pass it to UpdateRecentFileMenu, which splits such entries again to make a shorter caption.
 * HandleFullDataImport and HandleCollateResult return false when a running background job should
 * block the caller's next action.
 */
namespace MainUnit
{
	using System;
	using System.Runtime.InteropServices;
	using Borland.Vcl;
	using Borland.Vcl.Units;
	
	public partial class TMainForm : LraBaseForm.TAForm, MainUnitInf.IMainForm
	{
		/// <summary>
		/// Frees one chart tab along with its view and document, removes the document's data from
		/// the database and then frees the dock wrapper itself.
		/// </summary>
		internal void DestroyTabAndRemoveFromDB(DockContentWrapper.TDockContentWrapper dcwGraph)
		{
			LraChart.TLra_Document dcuToFree;
			
			// The wrapper's Tag must hold a TLra_TabView, or the next line throws a
			// NullReferenceException.
			LRView.TLra_TabView tvDel = dcwGraph.Tag as LRView.TLra_TabView;
			dcuToFree = tvDel.GetDocument();

			// When the view has no document, nothing at all is freed, not even the view or the
			// wrapper.
			if  ( dcuToFree != null )
			{
				int i = TabViewList.IndexOf(tvDel) ;
				
				if  ( i >= 0 )
				{
					TabViewList.Delete(i);
				}

				// The document outlives its view here: it deletes its database rows and checks its
				// old table before it is freed itself.
				tvDel.Free();
				dcuToFree.RemoveFromDataBase();
				dcuToFree.CheckRemoveOldTable();
				dcuToFree.Free();
				// dcwGraph is a value parameter, so the nil that FreeAndNil writes back only
				// clears this method's copy; the caller still holds its own reference to the freed
				// wrapper.
				object objToFree = dcwGraph;
				SysUtils.FreeAndNil(ref objToFree);
				dcwGraph = objToFree as DockContentWrapper.TDockContentWrapper;
			}
		}

		/// <summary>
		/// Moves LastWSOpened to the top of m_RecentFiles, then rewrites the numbered File menu
		/// entries, creating menu items on first use and binding each to an action from
		/// MainActionList.
		/// </summary>
		internal void UpdateRecentFileMenu([DefaultParameterValue("")]string LastWSOpened)
		{
			bool InsertMenu;
			TStringList ResNames;
			int NumOfResArr2Use;
			int StartOfLastFiles;
			InsertMenu = false;
			
			int i = m_RecentFiles.IndexOf(LastWSOpened) ;
			
			// When the entry is already first (i == 0), neither the list nor the menu is touched.
			// An empty argument leaves the list unchanged and only refreshes captions, unless ""
			// itself sits first.
			if  ( i != 0 )
			{
				// Recent-file items are placed directly after the N1 separator in the File menu.
				StartOfLastFiles = FileMenu.IndexOf(N1) + 1;
				
				if  (  !System.String.IsNullOrEmpty(LastWSOpened)  ) 
				{

					// Example: with [A,B,C,D] and a new E, D is dropped and the list becomes
					// [E,A,B,C], so insertions here keep at most four entries; reopening B from
					// [A,B,C] gives [B,A,C].
					if  ( i == -1 )
					{

						if  ( m_RecentFiles.Count >= 4 )
						{
							m_RecentFiles.Delete(3);
						}
						m_RecentFiles.Insert(0, LastWSOpened);
					} 
					else 
					{
						m_RecentFiles.Delete(i);
						m_RecentFiles.Insert(0, LastWSOpened);
					}
				}
				NumOfResArr2Use = 0;
				
				// The first action whose caption is "0" marks where the recent-file actions start;
				// if none matches, index 0 is used.
				for (i = 0; i <= MainActionList.ActionCount - 1; i++)
				{
					TAction actionT = MainActionList.get_Actions(i) as TAction;

					if  (  System.String.CompareOrdinal(actionT.Caption, "0") == 0  ) 
					{
						NumOfResArr2Use = i;
						break;
					}
				}

				for (i = 0; i <= m_RecentFiles.Count - 1; i++)
				{

					// Items are made once and reused; item i is bound to the action i places after
					// the start action found above.
					if  ( RcFileArr[i] == null )
					{
						RcFileArr[i] = new TMenuItem(FileMenu);
						RcFileArr[i].Action = (TBasicAction)MainActionList.get_Actions(NumOfResArr2Use + i);
						InsertMenu = true;
					}
					LastWSOpened = m_RecentFiles.get_Strings(i);

					// Entries built by the session save or open code are split into parts, and
					// only parts 0 and 3 are joined for display, dropping parts 1 and 2; shorter
					// splits keep the full string.
					if  ( Lra_Functions.Units.Lra_Functions.StrHead(LastWSOpened, LraConstants.Units.LraConstants.TD_FILEHEADER) || Lra_Functions.Units.Lra_Functions.StrHead(LastWSOpened, LraConstants.Units.LraConstants.TD_FILEHEADER_OLD) ) 
					{
						ResNames = new TStringList();
						Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(LastWSOpened, ResNames, "", false);

						if  ( ResNames.Count > 3 )
						{
							LastWSOpened = ResNames.get_Strings(0) + ResNames.get_Strings(3);
						}
						ResNames.Free();
					}
					// The leading "&" makes the number an accelerator key, e.g. the second entry
					// reads "&2  name".
					RcFileArr[i].Caption = "&" + SysUtils.IntToStr(i + 1) + "  " + LastWSOpened;

					// Only items created in this pass are inserted; existing ones already sit in
					// the menu and just get a new caption.
					if  ( InsertMenu )
					{
						FileMenu.Insert(StartOfLastFiles + i, RcFileArr[i]);
					}
					InsertMenu = false;
				}

				// The separator is shown only when there is at least one recent file.
				if  ( m_RecentFiles.Count == 0 )
				{
					N1.Visible = false;
				} 
				else 
				{
					N1.Visible = true;
				}
			}
		}

		/// <summary>
		/// Runs a disk-space check thread on the result path, the target directory and, for DBType
		/// 2, a storage location, waiting on it while keeping the UI pumped. Returns false only
		/// when space is short and the user declines to continue.
		/// </summary>
		internal bool CheckFreeDiskSpace(string ResultPathe, string TargetDir)
		{
			bool Result;
			bool WaitDialogShown;
			GeneralClasses.TCheckDiskSpaceThread CheckDiskSpace;
			long Diff;
			int MissingMB;
			int Return = 0;
			int waitCounter = 0;
			Result = true;
			WaitDialogShown = true;
			
			// A path not ending in a backslash loses the tail AnsiStrRScan returns from its last
			// backslash onward, e.g. "C:\R\out.x" becomes "C:\R"; if no backslash is found (null)
			// nothing is removed.
			if  ( !Lra_Functions.Units.Lra_Functions.EndingWithBackSlash(ResultPathe) ) 
			{
				ResultPathe = ResultPathe.Substring(0, ResultPathe.Length - (Workarounds.Units.Workarounds.AnsiStrRScan(ResultPathe, '\\') ?? "").Length);
			}

			if  ( !Lra_Functions.Units.Lra_Functions.EndingWithBackSlash(TargetDir) ) 
			{
				TargetDir = TargetDir.Substring(0, TargetDir.Length - (Workarounds.Units.Workarounds.AnsiStrRScan(TargetDir, '\\') ?? "").Length);
			}

			// If showing the wait dialog fails, it is closed and the later dialog-closing steps
			// are skipped.
			try 
			{
				UIGeneralClasses.Units.UIGeneralClasses.HideProgress();
				UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.CHECKING_DISK_SPACE, "", "");
				Repaint();
			} 
			catch (System.Exception)
			{
				UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
				WaitDialogShown = false;
			}
			

			// The thread is created suspended so its paths can be set before Resume;
			// FreeOnTerminate is false so its results can still be read after Done and it is freed
			// here.
			CheckDiskSpace = new GeneralClasses.TCheckDiskSpaceThread(true);
			CheckDiskSpace.Init();
			CheckDiskSpace.FreeOnTerminate = false;
			CheckDiskSpace.ResultPathe = ResultPathe;
			CheckDiskSpace.AddTargetDirectory(TargetDir);

			// For DBType 2, a server on this machine has its physical storage location checked;
			// for a remote server its free space is passed in and the local storage location is
			// checked.
			if  ( ResultManager.DataBaseConfigInfo.DBType == 2 ) 
			{

				if  ( ResultManager.DBConnectedToLocalServer() ) 
				{
					CheckDiskSpace.AddTargetDirectory(ResultManager.DataBaseConfigInfo.sPhStorageLocation);
				} 
				else 
				{
					CheckDiskSpace.RemoateFreeSpace = ResultManager.GetRemoteServerFreeDiskSpace();
					CheckDiskSpace.AddTargetDirectory(ResultManager.DataBaseConfigInfo.sLoStorageLocation);
				}
			}
			CheckDiskSpace.Resume();

			// Busy-waits on the Done flag; every fourth sleep of twice the global sleep time the
			// message queue is processed so the window keeps repainting.
			while (!CheckDiskSpace.Done)
			{
				SysUtils.Sleep((int)(2 * Lra_Functions.Units.Lra_Functions.GetGlobalSleepTime()));
				waitCounter++;
				
				if  ( waitCounter == 4 )
				{
					Forms.Application.ProcessMessages();
					waitCounter = 0;
				}
			}
			// All results are copied out before Free, since the thread object is gone after it.
			Return = CheckDiskSpace.ReturnCode;
			Diff = CheckDiskSpace.Diff;
			TargetDir = CheckDiskSpace.GetProblematicDir();
			CheckDiskSpace.Free();
			SysUtils.Sleep(5);
			// Bytes are turned into MB with an almost-ceiling rounding: Diff of 1.2 MiB gives
			// 1.699, rounded to 2; Diff of 0 gives round(0.499) = 0, so nothing is reported
			// missing.
			MissingMB = (int)(System.Math.Round((double)Diff / 1048576D + 0.499));

			// Menu enabling is recomputed with m_ThreadRunning false while the dialog closes and
			// messages are pumped, then recomputed again with it set back to true.
			if  ( WaitDialogShown ) 
			{
				m_ThreadRunning = false;
				HandleMenuEnabling();
				UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
				Forms.Application.ProcessMessages();
				m_ThreadRunning = true;
				HandleMenuEnabling();
			}
			// Restores the progress display hidden before the check, whether or not the wait
			// dialog was shown.
			UIGeneralClasses.Units.UIGeneralClasses.ShowProgress();

			// Only return code 2 with a non-zero shortage asks the user; Cancel is the default
			// button, and anything but OK makes the method return false.
			if  ( MissingMB != 0 )
			{

				if  ( Return == 2 ) 
				{
					int MBoxRes = Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.NO_DISK_SPACE1 + SysUtils.IntToStr(MissingMB) + LraConstants.Units.LraConstants.NO_DISK_SPACE2 + TargetDir + LraConstants.Units.LraConstants.NO_DISK_SPACE3, Forms.Application.Title, Windows.MB_OKCANCEL | Windows.MB_ICONWARNING | Windows.MB_DEFBUTTON2);

					if  ( MBoxRes != Windows.IDOK ) 
					{
						Result = false;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Renders the active chart, and optionally its legend below it, onto a hidden borderless
		/// form, captures that form's image and puts it on the clipboard.
		/// </summary>
		internal void CopyGraphFactory(bool AddLegend)
		{
			TBitmap CopiedImage = null;
			TForm frmCopyFactory;
			TBitmap LegendBmp = null;
			TImage ImageMainGraph = null;
			TImage ImageLegend = null;
			frmCopyFactory = null;
			ushort AFormat = 0;
			int AData = 0;
			int APaletteData = 0;
			Chart.TChart ChGraph;
			int Difference = -1;
			
			try 
			{

				// Nothing is built unless graphs exist and the active wrapper holds a chart form.
				if  ( (AllGraphs.Count > 0)  &&  (this.IsChartForm((ActiveGraph as DockContentWrapper.TDockContentWrapper).Tag)) ) 
				{
					frmCopyFactory = new TForm(null);
					CopiedImage = new TBitmap();
					ImageMainGraph = new TImage(frmCopyFactory);

					if  ( AddLegend ) 
					{
						LegendBmp = new TBitmap();
						ImageLegend = new TImage(frmCopyFactory);
					}
					LraChartForm.TLra_ChartForm Gr = (ActiveGraph as DockContentWrapper.TDockContentWrapper).Tag as LraChartForm.TLra_ChartForm;

					// Difference stays -1 when the chart has no graphics elements; otherwise the
					// chart width is passed to GetLegendBMP.
					if  ( Gr.HasGrphicsElements() ) 
					{
						ChGraph = Gr.GetTChart;
						Difference = ChGraph.Width;
					}

					if  ( LegendBmp != null ) 
					{
						// The bitmap GetLegendBMP returns replaces the one made above and is the
						// one freed in the finally block.
						LegendBmp = Gr.GetDocument().GetChartDataObject().GetLegendBMP(Difference);
					}
					ChGraph = Gr.GetTChart;
					CopiedImage.Height = ChGraph.Height;

					// With a legend, the copy takes the legend's width rather than the chart's,
					// and the chart is drawn at that width.
					if  ( LegendBmp != null ) 
					{
						CopiedImage.Width = LegendBmp.Width;
					} 
					else 
					{
						CopiedImage.Width = ChGraph.Width;
					}
					ChGraph.Draw(CopiedImage.Canvas, Types.Rect(0, 0, CopiedImage.Width + 1, CopiedImage.Height));
					ChGraph.Repaint();
					// The form is one pixel wider and taller than the chart image, plus the
					// legend's height, so the gray form color shows in the spare pixel rows and
					// columns.
					frmCopyFactory.Width = CopiedImage.Width + 1;
					frmCopyFactory.Height = CopiedImage.Height + 1;

					if  ( LegendBmp != null ) 
					{
						frmCopyFactory.Height += LegendBmp.Height;
					}
					frmCopyFactory.Color = TColor.clGray;
					frmCopyFactory.BorderStyle = TFormBorderStyle.bsNone;
					ImageMainGraph.Top = 0;
					ImageMainGraph.Left = 0;
					ImageMainGraph.Height = CopiedImage.Height;
					ImageMainGraph.Width = CopiedImage.Width;
					ImageMainGraph.Picture.Bitmap = CopiedImage;
					ImageMainGraph.Parent = frmCopyFactory;

					if  ( LegendBmp != null ) 
					{
						// The legend sits one pixel below the chart image, leaving a one-pixel
						// gray line between them.
						ImageLegend.Top = CopiedImage.Height + 1;
						ImageLegend.Left = 0;
						ImageLegend.Height = LegendBmp.Height;
						ImageLegend.Width = LegendBmp.Width;
						ImageLegend.Picture.Bitmap = LegendBmp;
						ImageLegend.Parent = frmCopyFactory;
					}
					// The whole form image is converted to a clipboard format and handle, and that
					// handle is placed on the clipboard.
					frmCopyFactory.GetFormImage().SaveToClipboardFormat(ref AFormat, ref AData, ref APaletteData);
					Clipbrd.Clipboard().SetAsHandle(AFormat, AData);
				}
			} 
			catch (System.Exception)
			{
				// Any failure while building or copying the image shows this one informational
				// message.
				Forms.Application.MessageBox(LraConstants.Units.LraConstants.CANT_COPY_LEGEND, Forms.Application.Title, Windows.MB_ICONINFORMATION);
			}
			finally 
			{
				// Nothing was made when no chart is active; Free on nil does nothing, as in Delphi.
				Borland.Delphi.TObjectHelper.Free(CopiedImage);
				Borland.Delphi.TObjectHelper.Free(LegendBmp);
				Borland.Delphi.TObjectHelper.Free(ImageMainGraph);
				Borland.Delphi.TObjectHelper.Free(ImageLegend);
				Borland.Delphi.TObjectHelper.Free(frmCopyFactory);
			}
		}

		/// <summary>
		/// Saves the current results as a session in a fixed folder beside the first result, then
		/// switches the workspace to that copy and refreshes the recent-file entry, tree root,
		/// graphs and reports.
		/// </summary>
		internal void HandleTDSaveSession()
		{
			int i;
			string iPathLocal;
			TTreeNode GRoot;
			string ExRes;
			string SessionPath;
			string SessionName;
			string iResNameLocal;
			string PostFix;
			string TestPath;
			string TestName;
			string OldDB;

			// With DBType 2 the session cannot be saved this way; after confirmation the
			// connection is dropped and a Save As of the workspace is offered.
			if  ( ResultManager.DataBaseConfigInfo.DBType == 2 ) 
			{

				if  ( Dialogs.MessageDlg(LraConstants.Units.LraConstants.MSG_NO_SAVE_SQS_AND_TD, TMsgDlgType.mtWarning, Dialogs.mbOKCancel, -1) == Controls.mrOk ) 
				{
					DisconnectFromTD(false);
					SaveAsWorkSpace("Save As", false, "");
				}
			} 
			else 
			{
				// The session folder is the parent of the first result name, kept with its
				// trailing backslash: "C:\R\run1" becomes "C:\R\" before the session folder name
				// is appended.
				iPathLocal = ResultManager.AllResultNames.get_Strings(0);
				iResNameLocal = Workarounds.Units.Workarounds.AnsiStrRScan(iPathLocal, '\\');
				iPathLocal = iPathLocal.Substring(0, iPathLocal.Length - iResNameLocal.Length + 1);
				ExRes = iPathLocal.Substring(0, System.Math.Max(0, iPathLocal.Length - iResNameLocal.Length));
				SessionPath = iPathLocal;
				iPathLocal += LraConstants.Units.LraConstants.TD_DEF_SESSION_LOC;

				// A missing folder is created (failure shows a message and aborts); an existing
				// one is emptied so the new copy replaces any earlier session.
				if  ( !(FileCtrl.DirectoryExists(iPathLocal) == true )  ) 
				{

					try 
					{
						System.IO.Directory.CreateDirectory(iPathLocal);
					} 
					catch (System.Exception)
					{
						Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.CANT_CR_DIR_1 + ExRes + LraConstants.Units.LraConstants.CANT_CR_DIR_2, Forms.Application.Title, Windows.MB_ICONINFORMATION);
						return;
					}
				} 
				else 
				{
					Lra_Functions.Units.Lra_Functions.DeleteAllFilesInDir(iPathLocal, false);
				}
				UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.SAVING_SESSION, "", "");
				Repaint();
				iPathLocal = iPathLocal + "\\" + LraConstants.Units.LraConstants.TD_DEF_SES_NAME;
				OldDB = ResultManager.WorkSpacePath;

				// The wait dialog is closed on failure here and at the end of the success branch.
				if  ( !ResultManager.ReplicateDataBase(iPathLocal) ) 
				{
					UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
					Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.CANT_CR_DIR_1 + ExRes + LraConstants.Units.LraConstants.CANT_CR_DIR_2, Forms.Application.Title, Windows.MB_ICONINFORMATION);
				} 
				else 
				{
					ResultManager.ReplicateDirs(iPathLocal, false);
					ResultManager.DBSaved = true;
					ResultManager.WorkSpacePath = iPathLocal;
					// The session name is the file name after the last backslash of the new
					// database path.
					SessionName = Workarounds.Units.Workarounds.AnsiStrRScan(iPathLocal, '\\').Substring(1);
					ResultManager.SaveMetaData();
					m_SessionName = SessionName;
					m_SessionPath = System.IO.Path.GetDirectoryName(iPathLocal);
					GRoot = GraphsTreeView.Items.GetFirstNode() ;
					GRoot.Text = SessionName;
					TestPath = m_QcManager.QcSession.GetTestPath(m_LastTDTestId);
					TestName = m_QcManager.QcSession.GetTestName(m_LastTDTestId);
					// The entry holds the header, test id, run id and "..." plus test path and
					// name, separated by SepSTR; the result names are appended below.
					PostFix = LraConstants.Units.LraConstants.TD_FILEHEADER + Lra_Functions.Units.Lra_Functions.SepSTR + SysUtils.IntToStr(m_LastTDTestId) + Lra_Functions.Units.Lra_Functions.SepSTR + SysUtils.IntToStr(m_LastTDRunId) + Lra_Functions.Units.Lra_Functions.SepSTR + "..." + TestPath + "\\" + TestName + "\\";
					OldDB = SysUtils.ExtractFileName(ResultManager.AllResultNames.get_Strings(0));
					{
						// Drops the last four characters, e.g. "Run1.abc" becomes "Run1"; names
						// must be at least four characters long, or Substring throws.
						int tempVar = (OldDB != null) ? OldDB.Length : 0;

						if  ( tempVar - 4 > OldDB.Length ) 
						{
							OldDB = OldDB.PadRight(tempVar - 4);
						} 
						else 
						{
							OldDB = OldDB.Substring(0, tempVar - 4);
						}
					}
					
					// Further results are appended with " + ", e.g. "Run1 + Run2".
					for (i = 1; i <= ResultManager.GetResultCount() - 1; i++)
					{
						iPathLocal = SysUtils.ExtractFileName(ResultManager.AllResultNames.get_Strings(i));
						{
							int tempVar2 = (iPathLocal != null) ? iPathLocal.Length : 0;

							if  ( tempVar2 - 4 > iPathLocal.Length ) 
							{
								iPathLocal = iPathLocal.PadRight(tempVar2 - 4);
							} 
							else 
							{
								iPathLocal = iPathLocal.Substring(0, tempVar2 - 4);
							}
						}
						OldDB += " + " + iPathLocal;
					}
					PostFix += OldDB;
					// The database is reconnected and the workspace saved before each graph's
					// document is told its new database name.
					UpdateRecentFileMenu(PostFix);
					ResultManager.ReConnectToDataBase();
					SaveWorkspace();
					Repaint();

					for (i = AllGraphs.Count - 1; i >= 0; i--)
					{
						(AllGraphs[i].Tag as LRView.TLra_TabView).GetDocument().SetDataBaseName();
					}

					if  ( Lra_Functions.Units.Lra_Functions.bEnableCrystalReports ) 
					{
						InitializeReports();
					}

					// A leftover temporary database file is deleted once the session copy is in
					// place.
					if  ( System.IO.File.Exists(m_TempDBlocation) ) 
					{
						Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(m_TempDBlocation);
					}
					UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
				}
			}
		}
		
		/// <summary>
		/// Opens the session stored beside ResDirLoc if one exists, otherwise builds a new
		/// workspace from it. Returns false only when called for a new workspace and the user
		/// chooses to keep and open the existing session.
		/// </summary>
		internal bool HandleTDOpenSession(string ResDirLoc, bool CalledFromNew)
		{
			bool CreatedSes;
			int i;
			string iPathLocal;
			string iResNameLocal;
			string iPathRem;
			CreatedSes = true;
			
			// Example: "C:\R\Run" gives tail "\Run", parent "C:\R\" and then the session file path
			// under the session folder.
			string ExRes = Workarounds.Units.Workarounds.AnsiStrRScan(ResDirLoc, '\\');
			iPathRem = ResDirLoc.Substring(0, ResDirLoc.Length - ExRes.Length + 1);
			iPathLocal = iPathRem + LraConstants.Units.LraConstants.TD_DEF_SESSION_LOC + "\\" + LraConstants.Units.LraConstants.TD_DEF_SES_NAME;

			if  ( System.IO.File.Exists(iPathLocal) ) 
			{

				if  ( CalledFromNew ) 
				{

					// OK discards the existing session files and builds a new workspace; any other
					// answer opens the existing session instead.
					if  ( Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.SES_ALL_READY_CR_IN_TD, Forms.Application.Title, Windows.MB_OKCANCEL | Windows.MB_ICONINFORMATION) != Windows.IDOK ) 
					{
						CreatedSes = false;
						ResultManager.WorkSpacePath = iPathLocal;
						OpenWorkspace(iPathLocal, true);
						iResNameLocal = "";

						// An empty session has no test or run to show, so both ids are reset to -1
						// and the recent-file menu is left unchanged.
						if  ( ResultManager.GetResultCount() == 0 ) 
						{
							m_LastTDTestId = -1;
							m_LastTDRunId = -1;
						} 
						else 
						{
							iResNameLocal = m_QcManager.QcSession.GetTestPath(m_LastTDTestId);
							iPathRem = m_QcManager.QcSession.GetTestName(m_LastTDTestId);
							// Builds the same recent-file entry as HandleTDSaveSession, so both
							// paths produce matching menu captions.
							iResNameLocal = LraConstants.Units.LraConstants.TD_FILEHEADER + Lra_Functions.Units.Lra_Functions.SepSTR + SysUtils.IntToStr(m_LastTDTestId) + Lra_Functions.Units.Lra_Functions.SepSTR + SysUtils.IntToStr(m_LastTDRunId) + Lra_Functions.Units.Lra_Functions.SepSTR + "..." + iResNameLocal + "\\" + iPathRem + "\\";
							iPathRem = SysUtils.ExtractFileName(ResultManager.AllResultNames.get_Strings(0));
							{
								int tempVar = (iPathRem != null) ? iPathRem.Length : 0;

								if  ( tempVar - 4 > iPathRem.Length ) 
								{
									iPathRem = iPathRem.PadRight(tempVar - 4);
								} 
								else 
								{
									iPathRem = iPathRem.Substring(0, tempVar - 4);
								}
							}
							
							for (i = 1; i <= ResultManager.GetResultCount() - 1; i++)
							{
								iPathLocal = SysUtils.ExtractFileName(ResultManager.AllResultNames.get_Strings(i));
								{
									int tempVar2 = (iPathLocal != null) ? iPathLocal.Length : 0;

									if  ( tempVar2 - 4 > iPathLocal.Length ) 
									{
										iPathLocal = iPathLocal.PadRight(tempVar2 - 4);
									} 
									else 
									{
										iPathLocal = iPathLocal.Substring(0, tempVar2 - 4);
									}
								}
								iPathRem += " + " + iPathLocal;
							}
							iResNameLocal += iPathRem;
							UpdateRecentFileMenu(iResNameLocal);
							// A freshly opened session counts as saved and unchanged.
							m_bWSNotSaved = false;
							m_bDataChanged = false;
						}
					} 
					else 
					{
						// Files in the session folder are deleted before the new workspace is
						// created in its place.
						Lra_Functions.Units.Lra_Functions.DeleteAllFilesInDir(iPathRem + LraConstants.Units.LraConstants.TD_DEF_SESSION_LOC, false);

						if  ( CreatNewWorkSpace(ResDirLoc, true, true) ) 
						{
							// A new workspace is marked unsaved and changed; the default template
							// and full data load only follow when the summary is created.
							m_bWSNotSaved = true;
							m_bDataChanged = true;
							NewGraphOption();

							if  ( CreateSummary("") ) 
							{
								ApplyDefaultTemplateIfExists("");
								CreateFullData();
							}
						}
					}
				} 
				else 
				{
					// Without CalledFromNew an existing session is always opened, and the method
					// still returns true.
					ResultManager.WorkSpacePath = iPathLocal;
					OpenWorkspace(iPathLocal, true);
					iResNameLocal = "";

					if  ( ResultManager.GetResultCount() == 0 ) 
					{
						m_LastTDTestId = -1;
						m_LastTDRunId = -1;
					} 
					else 
					{
						iResNameLocal = m_QcManager.QcSession.GetTestPath(m_LastTDTestId);
						iPathRem = m_QcManager.QcSession.GetTestName(m_LastTDTestId);
						iResNameLocal = LraConstants.Units.LraConstants.TD_FILEHEADER + Lra_Functions.Units.Lra_Functions.SepSTR + SysUtils.IntToStr(m_LastTDTestId) + Lra_Functions.Units.Lra_Functions.SepSTR + SysUtils.IntToStr(m_LastTDRunId) + Lra_Functions.Units.Lra_Functions.SepSTR + "..." + iResNameLocal + "\\" + iPathRem + "\\";
						iPathRem = SysUtils.ExtractFileName(ResultManager.AllResultNames.get_Strings(0));
						{
							int tempVar3 = (iPathRem != null) ? iPathRem.Length : 0;

							if  ( tempVar3 - 4 > iPathRem.Length ) 
							{
								iPathRem = iPathRem.PadRight(tempVar3 - 4);
							} 
							else 
							{
								iPathRem = iPathRem.Substring(0, tempVar3 - 4);
							}
						}
						
						for (i = 1; i <= ResultManager.GetResultCount() - 1; i++)
						{
							iPathLocal = SysUtils.ExtractFileName(ResultManager.AllResultNames.get_Strings(i));
							{
								int tempVar4 = (iPathLocal != null) ? iPathLocal.Length : 0;

								if  ( tempVar4 - 4 > iPathLocal.Length ) 
								{
									iPathLocal = iPathLocal.PadRight(tempVar4 - 4);
								} 
								else 
								{
									iPathLocal = iPathLocal.Substring(0, tempVar4 - 4);
								}
							}
							iPathRem += " + " + iPathLocal;
						}
						iResNameLocal += iPathRem;
						UpdateRecentFileMenu(iResNameLocal);
						m_bWSNotSaved = false;
						m_bDataChanged = false;
					}
				}
			} 
			else 
			{

				// No session file exists, so a new workspace is built the same way as when the
				// user chooses to recreate one.
				if  ( CreatNewWorkSpace(ResDirLoc, true, true) ) 
				{
					m_bWSNotSaved = true;
					m_bDataChanged = true;
					NewGraphOption();

					if  ( CreateSummary("") ) 
					{
						ApplyDefaultTemplateIfExists("");
						CreateFullData();
					}
				}
			}
			return CreatedSes;
		}
		
		/// <summary>
		/// Returns false when a full-data or regenerate thread is running, after asking whether to
		/// cancel it; otherwise clears the last action code and returns true.
		/// </summary>
		internal bool HandleFullDataImport()
		{
			bool Result = true;

			if  ( m_FullDataThreadActive ) 
			{
				string sMessText;

				if  ( ResultManager.SummaryDataMode ) 
				{

					// The message depends on summary versus regenerate mode and on whether the
					// last action code is 7.
					if  ( m_LastActionCode != 7 ) 
					{
						sMessText = LraConstants.Units.LraConstants.FULL_IN_PROGRESS;
					} 
					else 
					{
						sMessText = LraConstants.Units.LraConstants.FULL_IN_PROGRESS_WORD;
					}
				} 
				else 
				{

					if  ( m_LastActionCode != 7 ) 
					{
						sMessText = LraConstants.Units.LraConstants.REGEN_DATA_IN_PROGRESS;
					} 
					else 
					{
						sMessText = LraConstants.Units.LraConstants.REGEN_DATA_IN_PROGRESS_AND_WORD;
					}
				}

				try 
				{
					// The open-dialog counter is raised around the message box and lowered in
					// finally, so it stays balanced if the box throws.
					Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal + 1;

					if  ( Lra_Functions.Units.Lra_Functions.MyMessageBox(sMessText, Forms.Application.Title, Windows.MB_YESNO | Windows.MB_ICONQUESTION) == Windows.IDYES ) 
					{
						// Yes cancels the running job; No clears the last action code. Either way
						// the caller's action does not go ahead now.
						CancelGettingFullDataClick();
					} 
					else 
					{
						m_LastActionCode = -1;
					}
					Result = false;
				}
				finally 
				{
					Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal - 1;
				}
			} 
			else 
			{
				m_LastActionCode = -1;
			}
			return Result;
		}

        /// <summary>
        /// Returns true when no collate thread exists, or when the user agrees to stop it; Cancel
        /// leaves the thread running and returns false.
        /// </summary>
        internal bool HandleCollateResult()
        {
            {
                bool Result = true;

                if (m_CollResultThread != null)
                {

                    if (Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.COLLTE_NOT_FINISHED, Forms.Application.Title, Windows.MB_OKCANCEL | Windows.MB_ICONQUESTION) == Windows.IDOK)
                    {
                        Result = true;
                        // StopExecute is only requested here; this method does not wait for the
                        // thread or clear m_CollResultThread.
                        m_CollResultThread.StopExecute();
                    }
                    else
                    {
                        Result = false;
                    }
                }
                return Result;
            }
        }
    }
}
