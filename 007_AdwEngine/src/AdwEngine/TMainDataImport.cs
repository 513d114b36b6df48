/*
 * Imports a list of external data files, each described by a TExtFileData record, either into a
 * result directory or into a session database. Each of the three import methods picks a handler
 * object per file from its FileType code, keeping one cached instance per built-in code in fields
 * and rebuilding custom-format handlers from an INI file through GetCustomeFormatIndex. It then
 * configures that handler and calls its load method. Progress and per-file errors go to a
 * TAdwProgForm window when ShowProgress was set before the call, or else to the shared global
 * g_ImpDataProg record. Session imports open a database module and a TAdw_Loader75 that handlers
 * write through, and free both after the loop. Each successful file load raises m_ImportSuccess,
 * which is read back through ImportSuccess, and Dispose frees the cached handlers.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace AdwEngine
{
    [Borland.Delphi.TUnitName("AdwEngine")] 
    public partial class TMainDataImport : IDisposable
    {
        /// <summary>
        /// One cached handler per built-in FileType code. Each stays null until the first file of
        /// its type, is then reused for later files and later imports of this instance, and is
        /// freed in Dispose.
        /// </summary>
        internal TNTPrefMonitorFile m_NTPrefMonFile;
        internal TW2KPrefMonitorFile m_W2KPrefMonFile;
        internal TConvCSVFile m_ConvCSVFile;
        internal TMultipalCSVFile m_MultipalCSVFile;
        internal TConvExcelFile m_ConvExcelFile;
        internal TMultipalExcelFile m_MultipalExcelFile;
        internal TSiteScopeLogFile m_SiteScopeLogFile;
        internal THPOpenViewFile m_HPOpenViewFile;
        /// <summary>
        /// Handlers built from the sections of the custom-format INI file at m_CustFmtLocation, one
        /// per section in section order. GetCustomeFormatIndex frees and rebuilds the whole array
        /// on every call, so an index it returns is valid only until its next call.
        /// </summary>
        internal TCustomeExtFile[] m_CustFormats;
        /// <summary>
        /// Running data-point number for result-directory imports. It is seeded from the highest
        /// number already in the output directory, passed to each handler's Load and then advanced
        /// by that handler's DPCount, so files loaded later get numbers after the earlier ones.
        /// </summary>
        internal int m_MaxDPIndexInResult;
        /// <summary>
        /// Directory of the result or session file being imported into. It is set at the start of
        /// each import and handed both to newly created handlers and to Init.
        /// </summary>
        internal string m_OutPutDir;
        /// <summary>
        /// The session import methods create the database module and the loader, share the loader
        /// with each handler through SetLoaderObj, and free both before returning.
        /// </summary>
        internal database.TLra_DatabaseDataModule m_Database;
        internal TAdw_Loader75 m_LoaderObj;
        internal bool m_ShowProgress;
        internal TStringList m_FaildImportFiles;
        /// <summary>
        /// Path of the INI file whose sections define custom formats. It is set by the constructor
        /// and read only when a file's FileType has no built-in handler.
        /// </summary>
        internal string m_CustFmtLocation;
        /// <summary>
        /// Result of the current or last import. Each import method resets it to false at the start
        /// and ORs in each file's load result, so one successful file makes it true; some session
        /// paths force it back to false.
        /// </summary>
        internal bool m_ImportSuccess;

        /// <summary>
        /// Set by Dispose so that a second call frees nothing again.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Reloads every custom format from the INI file and returns the index in m_CustFormats of
        /// the section whose name equals FmtName, or -1. The comparison is ordinal and
        /// case-sensitive. If the INI file does not exist it returns -1 and leaves m_CustFormats as
        /// it was.
        /// </summary>
        internal int GetCustomeFormatIndex(string FmtName)
        {
            int result = -1;
            if (Borland.Vcl.Units.SysUtils.FileExists(m_CustFmtLocation))
            {
                MyIniFiles.TMyMemIniFile pTemp = new MyIniFiles.TMyMemIniFile(m_CustFmtLocation, false);
                TStringList SectionName = new TStringList();
                pTemp.ReadSections(SectionName);
                int i;
                // The existing handlers are freed first, because every section is rebuilt below
                // whatever FmtName is.
                for (i = 0; i <= (m_CustFormats != null ? m_CustFormats.Length : 0) - 1; i++)
                {
                    m_CustFormats[i].Free();
                }
                // The resize keeps the old slots only as references to objects freed above. The
                // loop below overwrites every slot, so no freed handler stays reachable
                // afterwards. A null array simply becomes a new one of the section count.
                Array.Resize(ref this.m_CustFormats, ((TStrings) SectionName).Count);
                for (i = 0; i <= ((TStrings) SectionName).Count - 1; i++)
                {
                    // The loop does not stop at a match, so every section still gets its handler.
                    // If the section list held the same name twice, the later index would win.
                    if (System.String.CompareOrdinal(SectionName[i], FmtName) == 0)
                    {
                        result = i;
                    }

                    // Each handler is built with the current output directory and then filled from
                    // its own section of the in-memory INI held in pTemp.
                    m_CustFormats[i] = new TCustomeExtFile(m_OutPutDir);
                    m_CustFormats[i].SetFileData(pTemp, SectionName[i]);
                }

                ((TStrings)SectionName).Free();
                // The INI reader is freed only after every handler has read its section from it.
                pTemp.Free();
            }

            return result;
        }

        /// <summary>
        /// Stores the custom-format INI path and starts with no handlers, no database, and both the
        /// success and progress flags off. Only the failed-files list is created here.
        /// </summary>
        public TMainDataImport(string sCustMonDeFile)
        {
            m_NTPrefMonFile = null;
            m_ConvCSVFile = null;
            m_MultipalCSVFile = null;
            m_ConvExcelFile = null;
            m_MultipalExcelFile = null;
            m_Database = null;
            m_LoaderObj = null;
            m_W2KPrefMonFile = null;
            m_SiteScopeLogFile = null;
            m_HPOpenViewFile = null;
            m_CustFmtLocation = sCustMonDeFile;
            m_CustFormats = null;
            m_ImportSuccess = false;
            m_ShowProgress = false;
            m_FaildImportFiles = new TStringList();
        }

        /// <summary>
        /// Frees the cached built-in handlers, the failed-files list and every custom-format
        /// handler. The database and loader are not freed here; the session import methods free
        /// them themselves before returning.
        /// </summary>
        virtual public void Dispose()
        {
            if (!(Disposed_))
            {
                Borland.Delphi.TObjectHelper.Free(m_NTPrefMonFile);
                Borland.Delphi.TObjectHelper.Free(m_ConvCSVFile);
                Borland.Delphi.TObjectHelper.Free(m_MultipalCSVFile);
                Borland.Delphi.TObjectHelper.Free(m_ConvExcelFile);
                Borland.Delphi.TObjectHelper.Free(m_MultipalExcelFile);
                Borland.Delphi.TObjectHelper.Free(m_W2KPrefMonFile);
                m_FaildImportFiles.Free();
                Borland.Delphi.TObjectHelper.Free(m_SiteScopeLogFile);
                Borland.Delphi.TObjectHelper.Free(m_HPOpenViewFile);
                // A null m_CustFormats gives an end of -1, so the loop is skipped.
                for (int i = 0, _end_ = (m_CustFormats != null ? m_CustFormats.Length : 0) - 1; i <= _end_; i++)
                {
                    m_CustFormats[i].Free();
                }

                this.m_CustFormats = null;
                Disposed_ = true;
            }

        }

        /// <summary>
        /// Loads each file into the result directory that holds ResFile, with no database involved.
        /// StartTime comes from the Scenario section of ResFile (0 when missing) and is passed to
        /// every handler together with an end time of -1. Returns true when at least one file's
        /// Load returned true.
        /// </summary>
        public bool ImportFilesToResultDirectory(ref LRTypes.TExtFileData[] FileDataArray, string ResFile)
        {
            m_ImportSuccess = false;
            int i = 0;
            AdwProgress.TAdwProgForm AdwProgForm = null;
            // The form is created and shown before any file work, so it is visible while the
            // result file is read.
            if (m_ShowProgress)
            {
                AdwProgForm = new AdwProgress.TAdwProgForm(Borland.Vcl.Units.Forms.Application);
                AdwProgForm.Show();
                AdwProgForm.Repaint();
            }

            TExternalDataFile FileObj = null;
            // The result file is opened only to read the start time and is freed right after.
            MyIniFiles.TMyMemIniFile pResFile = new MyIniFiles.TMyMemIniFile(ResFile, false);
            int StartTime = pResFile.ReadInteger("Scenario", "Start_time",
                                                 0);
            pResFile.Free();
            this.m_OutPutDir = Borland.Vcl.Units.SysUtils.ExtractFilePath(ResFile);
            // Seeds the data-point counter from what already exists in the output directory, so
            // imported data points follow the existing ones.
            m_MaxDPIndexInResult =
                AdwGeneral.Units.AdwGeneral.FindMaxDataPointNumberInResult(this.m_OutPutDir);
            // A null array counts as zero files. Every loop is skipped, the form is still set to
            // 100 at the end, and the method returns false.
            int FilesCount = FileDataArray != null ? FileDataArray.Length : 0;
            bool Inp = true;
            if (this.m_ShowProgress)
            {
                for (i = 0; i <= FilesCount - 1; i++)
                {
                    AdwProgForm.AddFileToList(FileDataArray[i].FileLocation);
                }

                // Here the bar runs from 0 to 100 as a percentage and starts at 10. Each file then
                // sets it to round((i+1)/FilesCount*100); for example, 3 files give 33, 67, then
                // 100.
                AdwProgForm.UpdateMax(100);
                AdwProgForm.lbInit.Caption = LraConstants.Units.LraConstants.CAP_IMPORING;
                AdwProgForm.UpdateProgress(10);
                AdwProgForm.Repaint();
            }
            else
            {
                // Without the form, the same information goes to the shared g_ImpDataProg record.
                // Its sFilesNames array must already have room for FilesCount names.
                AdwGeneral.Units.AdwGeneral.g_ImpDataProg.iProgress = 10;
                AdwGeneral.Units.AdwGeneral.g_ImpDataProg.iFileCount = FilesCount;
                for (i = 0; i <= FilesCount - 1; i++)
                {
                    AdwGeneral.Units.AdwGeneral.g_ImpDataProg.sFilesNames[i] =
                        FileDataArray[i].FileLocation;
                }
            }

            for (i = 0; i <= FilesCount - 1; i++)
            {
                // FileType codes 0 to 7 each map to one cached built-in handler, created on first
                // use with the current output directory. Any other code is treated as a custom
                // format and looked up by CustFormatName.
                switch (FileDataArray[i].FileType)
                {
                    case 0:
                        if (this.m_NTPrefMonFile == null)
                        {
                            m_NTPrefMonFile = new TNTPrefMonitorFile(this.m_OutPutDir);
                        }

                        FileObj = m_NTPrefMonFile;
                        break;
                    case 2:
                        if (this.m_ConvCSVFile == null)
                        {
                            m_ConvCSVFile = new TConvCSVFile(this.m_OutPutDir);
                        }

                        FileObj = m_ConvCSVFile;
                        break;
                    case 4:
                        if (this.m_MultipalCSVFile == null)
                        {
                            m_MultipalCSVFile = new TMultipalCSVFile(this.m_OutPutDir);
                        }

                        FileObj = m_MultipalCSVFile;
                        break;
                    case 3:
                        if (this.m_ConvExcelFile == null)
                        {
                            m_ConvExcelFile = new TConvExcelFile(this.m_OutPutDir);
                        }

                        FileObj = m_ConvExcelFile;
                        break;
                    case 5:
                        if (this.m_MultipalExcelFile == null)
                        {
                            m_MultipalExcelFile = new TMultipalExcelFile(this.m_OutPutDir);
                        }

                        FileObj = m_MultipalExcelFile;
                        break;
                    case 1:
                        if (this.m_W2KPrefMonFile == null)
                        {
                            m_W2KPrefMonFile = new TW2KPrefMonitorFile(this.m_OutPutDir);
                        }

                        FileObj = m_W2KPrefMonFile;
                        break;
                    case 6:
                        if (this.m_SiteScopeLogFile == null)
                        {
                            m_SiteScopeLogFile = new TSiteScopeLogFile(this.m_OutPutDir);
                        }

                        FileObj = m_SiteScopeLogFile;
                        break;
                    case 7:
                        if (this.m_HPOpenViewFile == null)
                        {
                            m_HPOpenViewFile = new THPOpenViewFile(this.m_OutPutDir);
                        }

                        FileObj = m_HPOpenViewFile;
                        break;
                    default:
                        {
                            // This rebuilds all custom-format handlers for every such file. A name
                            // with no matching section, or a missing INI file, leaves FileObj null
                            // and marks the file as failed.
                            int custFmtIdx = GetCustomeFormatIndex(FileDataArray[i].CustFormatName);
                            if (custFmtIdx != -1)
                            {
                                FileObj = m_CustFormats[custFmtIdx];
                            }
                            else
                            {
                                FileObj = null;
                                Inp = false;
                            }
                        }

                        break;
                }

                // A file without a handler is not loaded, but it is still reported in the progress
                // block below.
                if (FileObj != null)
                {
                    // A file object made by an earlier import of this instance writes into this import's output directory.
                    FileObj.Init(this.m_OutPutDir);
                    // Machine name and monitor type are set per file because one handler instance
                    // serves every file of its type.
                    FileObj.MachineName = FileDataArray[i].MachineName;
                    FileObj.MonitorType = FileDataArray[i].MonitorType;
                    // The end time passed here is -1, whereas the session imports pass a
                    // session-derived end time.
                    FileObj.SetTimeHandleData(FileDataArray[i].TimeHandleData, FileDataArray[i].iTimeAttribMode, StartTime,
                                              -1);
                    // Load receives the current counter so the handler can number its data points
                    // from there. The counter then grows by DPCount whether or not Load succeeded;
                    // for example, counter 12 and a file with 5 data points leave 17 for the next
                    // file.
                    Inp = FileObj.Load(FileDataArray[i].FileLocation, FileDataArray[i].DateFormat, m_MaxDPIndexInResult);
                    m_ImportSuccess |= Inp;
                    m_MaxDPIndexInResult += FileObj.DPCount;
                }

                // If no handler was found, Inp is false, so the file is shown as failed.
                if (this.m_ShowProgress)
                {
                    // A found handler reports its own Errors list. Without a handler, the generic
                    // abort message is recorded for that file index.
                    if (FileObj != null)
                    {
                        AdwProgForm.AddErrorMsges(i, FileObj.Errors);
                    }
                    else
                    {
                        AdwProgForm.AddErrorMsg(i, LraConstants.Units.LraConstants.GEM_AB_TERM);
                    }

                    AdwProgForm.SetFileStatus(i, Inp);
                    AdwProgForm.UpdateProgress(System.Convert.ToInt32(System.Math.Round((Double)(i + 1) / FilesCount * 100)));
                }
                else
                {
                    if (FileObj != null)
                    {
                        AdwGeneral.Units.AdwGeneral.g_ImpDataProg.AddErrorMsges(i, FileObj.Errors);
                    }
                    else
                    {
                        AdwGeneral.Units.AdwGeneral.g_ImpDataProg.AddErrorMsg(i, LraConstants.Units.LraConstants.GEM_AB_TERM);
                    }

                    AdwGeneral.Units.AdwGeneral.g_ImpDataProg.bImportFilesSuccess[i] = Inp;
                    AdwGeneral.Units.AdwGeneral.g_ImpDataProg.iProgress = System.Convert.ToInt32(System.Math.Round((Double)(i + 1) / FilesCount * 100));
                }
            }

            // Close is enabled, and after a one-second pause the form is hidden and then shown
            // modally, so the call blocks until the user closes it.
            if (this.m_ShowProgress)
            {
                AdwProgForm.btnClose.Enabled = true;
                AdwProgForm.UpdateProgress(100);
                AdwProgForm.pbImportData.Repaint();
                AdwProgForm.btnClose.Repaint();
                Borland.Vcl.Units.SysUtils.Sleep(1000);
                AdwProgForm.Hide();
                AdwProgForm.ShowModal();
            }

            // This Free is also reached when no form was created, with AdwProgForm still null.
            Borland.Delphi.TObjectHelper.Free(AdwProgForm);
            Boolean result = m_ImportSuccess;
            return result;
        }

        /// <summary>
        /// Imports the files into the session described by the INI file sLraFile, writing through a
        /// database module and a TAdw_Loader75 built from that file's Workspace section. The time
        /// range comes from the session's results through GetSmallestResultStratTimeFromSession.
        /// Returns true only when the session version is above 1 and at least one file loaded.
        /// </summary>
        public bool ImportFilesToSession(ref LRTypes.TExtFileData[] FileDataArray, string sLraFile)
        {
            m_ImportSuccess = false;
            int i = 0;
            TExternalDataFile FileObj = null;
            AdwProgress.TAdwProgForm AdwProgForm = null;
            if (m_ShowProgress)
            {
                AdwProgForm = new AdwProgress.TAdwProgForm(Borland.Vcl.Units.Forms.Application);
                AdwProgForm.Show();
                AdwProgForm.Repaint();
            }

            LRTypes.DBConfigRec DBRec = new LRTypes.DBConfigRec();
            // The metadata file has the session file's name with extension .mtd and is deleted
            // once the import ends.
            string tMetaData = Borland.Vcl.Units.SysUtils.ChangeFileExt(sLraFile, ".mtd");
            this.m_OutPutDir = Borland.Vcl.Units.SysUtils.ExtractFilePath(sLraFile);
            MyIniFiles.TMyMemIniFile pTempLra = new MyIniFiles.TMyMemIniFile(sLraFile, false);
            int FilesCount = FileDataArray != null ? FileDataArray.Length : 0;
            //begin required data for sessions only
            DBRec.sDBName = pTempLra.ReadString("Workspace", "DataBaseName", "");
            DBRec.DBType = pTempLra.ReadInteger("Workspace", "DBType", 0);
            DBRec.sServerName = pTempLra.ReadString("Workspace", "CurrServer", "");
            DBRec.sUserName = pTempLra.ReadString("Workspace", "CurrUser", "sa");
            DBRec.sPassword =
                Lra_Functions.Units.Lra_Functions.DecipherString(pTempLra.ReadString("Workspace", "CurrPswd", ""));
            DBRec.sLoStorageLocation = pTempLra.ReadString("Workspace", "StorageLoc", "");
            DBRec.sPhStorageLocation = pTempLra.ReadString("Workspace", "PhStorageLoc", "");
            DBRec.sLocalStorageLocation = pTempLra.ReadString("Workspace", "LocStorageLoc", "");
            DBRec.sLocalPhStorageLocation = pTempLra.ReadString("Workspace", "LocPhStorageLoc", "");
            DBRec.bUseWindowSecurety = pTempLra.ReadBool("Workspace", "WinIntSec", true);
            // The database path is derived from the session file name with extension .mdb rather
            // than read from the INI.
            DBRec.sDataBaseLocation = Borland.Vcl.Units.SysUtils.ChangeFileExt(sLraFile, ".mdb");
            DBRec.bUseParallelImport = pTempLra.ReadBool("Workspace", "UseParallel", true);
            DBRec.bManagedIndexes = pTempLra.ReadBool("Workspace", "UseManagedIndexes", true);
            DBRec.bUseMSSQLSpecOptions = pTempLra.ReadBool("Workspace", "UseSpecMSSQLParams", true);
            DBRec.bUseNetworkSQLMode = pTempLra.ReadBool("Workspace", "UseNetworkMode", false);
            // Version number, 10 when absent. It goes to the loader and to each handler, and it
            // must be above 1 for LoadToSession to be called.
            int IverNo = pTempLra.ReadInteger("Workspace", "VerNo", 10);
            int StartTime = 0, EndTime = 0;
            // Fills StartTime and EndTime from the session. The same pair goes to the loader and
            // to every handler.
            Lra_Functions.Units.Lra_Functions.GetSmallestResultStratTimeFromSession(pTempLra, ref StartTime, ref EndTime,
                                                                                    true);
            this.m_Database = new database.TLra_DatabaseDataModule(DBRec);
            bool Inp = true;
            m_Database.Saved = true;
            // The database is connected before the loader is built on it. The loader is prepared
            // for the session's time range and version before any handler receives it.
            m_Database.ConnectToDataBase(false, true);
            m_LoaderObj = new TAdw_Loader75(m_Database, null);
            m_LoaderObj.PrepareForExternalDataEx(StartTime, EndTime, IverNo);
            if (this.m_ShowProgress)
            {
                for (i = 0; i <= FilesCount - 1; i++)
                {
                    AdwProgForm.AddFileToList(FileDataArray[i].FileLocation);
                }

                // Here the bar counts files: its maximum is FilesCount and each file sets it to
                // i+1.
                AdwProgForm.UpdateMax(FilesCount);
                AdwProgForm.lbInit.Caption = LraConstants.Units.LraConstants.CAP_IMPORING;
                AdwProgForm.Repaint();
            }
            else
            {
                AdwGeneral.Units.AdwGeneral.g_ImpDataProg.iProgress = 10;
                AdwGeneral.Units.AdwGeneral.g_ImpDataProg.iFileCount = FilesCount;
                for (i = 0; i <= FilesCount - 1; i++)
                {
                    AdwGeneral.Units.AdwGeneral.g_ImpDataProg.sFilesNames[i] =
                        FileDataArray[i].FileLocation;
                }
            }

            for (i = 0; i <= FilesCount - 1; i++)
            {
                switch (FileDataArray[i].FileType)
                {
                    case 0:
                        if (this.m_NTPrefMonFile == null)
                        {
                            m_NTPrefMonFile = new TNTPrefMonitorFile(this.m_OutPutDir);
                        }

                        FileObj = m_NTPrefMonFile;
                        break;
                    case 2:
                        if (this.m_ConvCSVFile == null)
                        {
                            m_ConvCSVFile = new TConvCSVFile(this.m_OutPutDir);
                        }

                        FileObj = m_ConvCSVFile;
                        break;
                    case 4:
                        if (this.m_MultipalCSVFile == null)
                        {
                            m_MultipalCSVFile = new TMultipalCSVFile(this.m_OutPutDir);
                        }

                        FileObj = m_MultipalCSVFile;
                        break;
                    case 3:
                        if (this.m_ConvExcelFile == null)
                        {
                            m_ConvExcelFile = new TConvExcelFile(this.m_OutPutDir);
                        }

                        FileObj = m_ConvExcelFile;
                        break;
                    case 5:
                        if (this.m_MultipalExcelFile == null)
                        {
                            m_MultipalExcelFile = new TMultipalExcelFile(this.m_OutPutDir);
                        }

                        FileObj = m_MultipalExcelFile;
                        break;
                    case 1:
                        if (this.m_W2KPrefMonFile == null)
                        {
                            m_W2KPrefMonFile = new TW2KPrefMonitorFile(this.m_OutPutDir);
                        }

                        FileObj = m_W2KPrefMonFile;
                        break;
                    case 6:
                        if (this.m_SiteScopeLogFile == null)
                        {
                            m_SiteScopeLogFile = new TSiteScopeLogFile(this.m_OutPutDir);
                        }

                        FileObj = m_SiteScopeLogFile;
                        break;
                    case 7:
                        if (this.m_HPOpenViewFile == null)
                        {
                            m_HPOpenViewFile = new THPOpenViewFile(this.m_OutPutDir);
                        }

                        FileObj = m_HPOpenViewFile;
                        break;
                    default:
                        {
                            int custFmtIdx = GetCustomeFormatIndex(FileDataArray[i].CustFormatName);
                            if (custFmtIdx != -1)
                            {
                                FileObj = m_CustFormats[custFmtIdx];
                            }
                            else
                            {
                                FileObj = null;
                                Inp = false;
                            }
                        }

                        break;
                }

                if (FileObj != null)
                {
                    // A file object made by an earlier import of this instance writes into this import's output directory.
                    FileObj.Init(this.m_OutPutDir);
                    FileObj.MachineName = FileDataArray[i].MachineName;
                    FileObj.MonitorType = FileDataArray[i].MonitorType;
                    // Every handler receives the session's StartTime and EndTime here, and
                    // iSesVerNumber passes it the session version.
                    FileObj.SetTimeHandleData(FileDataArray[i].TimeHandleData, FileDataArray[i].iTimeAttribMode, StartTime,
                                              EndTime);
                    // The handler writes through the shared loader only for this file and is
                    // detached again after LoadToSession.
                    FileObj.SetLoaderObj(m_LoaderObj);
                    FileObj.iSesVerNumber = IverNo;
                    // The version is fixed for the whole call. With a version of 1 or lower no
                    // file is loaded, the message box appears once for each file that has a
                    // handler, and the result stays false.
                    if (IverNo > 1)
                    {
                        Inp = FileObj.LoadToSession(FileDataArray[i].FileLocation, FileDataArray[i].DateFormat);

                        m_ImportSuccess |= Inp;
                        FileObj.SetLoaderObj(null);
                    }
                    else
                    {
                        m_ImportSuccess = false;
                        Borland.Vcl.Units.Dialogs.MessageDlg(LraConstants.Units.LraConstants.MSG_SES_OLD_LR, TMsgDlgType.mtInformation, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
                    }
                }

                if (this.m_ShowProgress)
                {
                    if (FileObj != null)
                    {
                        AdwProgForm.AddErrorMsges(i, FileObj.Errors);
                    }
                    else
                    {
                        AdwProgForm.AddErrorMsg(i, LraConstants.Units.LraConstants.GEM_AB_TERM);
                    }

                    AdwProgForm.SetFileStatus(i, Inp);
                    AdwProgForm.UpdateProgress(i + 1);
                }
                else
                {
                    if (FileObj != null)
                    {
                        AdwGeneral.Units.AdwGeneral.g_ImpDataProg.AddErrorMsges(i, FileObj.Errors);
                    }
                    else
                    {
                        AdwGeneral.Units.AdwGeneral.g_ImpDataProg.AddErrorMsg(i, LraConstants.Units.LraConstants.GEM_AB_TERM);
                    }

                    AdwGeneral.Units.AdwGeneral.g_ImpDataProg.bImportFilesSuccess[i] = Inp;
                    AdwGeneral.Units.AdwGeneral.g_ImpDataProg.iProgress = System.Convert.ToInt32(System.Math.Round((Double)(i + 1) / FilesCount * 100));
                }
            }

            // Unlike the result-directory import, the bar is not set to its maximum here before
            // the modal wait.
            if (this.m_ShowProgress)
            {
                AdwProgForm.btnClose.Enabled = true;
                AdwProgForm.pbImportData.Repaint();
                AdwProgForm.btnClose.Repaint();
                Borland.Vcl.Units.SysUtils.Sleep(1000);
                AdwProgForm.Hide();
                AdwProgForm.ShowModal();
            }

            Borland.Delphi.TObjectHelper.Free(AdwProgForm);
            // The loader finishes its external-data work while the database is still connected and
            // is freed after that. Then the database is disconnected and freed, and only then are
            // the session INI reader and the metadata file released.
            m_LoaderObj.EndExternalDataProcess(IverNo);
            m_LoaderObj.Free();
            m_Database.DisConnectFromeDataBase();
            m_Database.Free();
            pTempLra.Free();
            Lra_Functions.Units.Lra_Functions.SafeDeleteFile(tMetaData);

            Boolean result = m_ImportSuccess;
            return result;
        }

        /// <summary>
        /// Works like ImportFilesToSession, but the database settings, output location, version and
        /// time range come from SessionImportInfo, and the loader also receives RCDimensionData.
        /// Each file may also set its own date and number overrides and its own end time. Failures
        /// during setup show the exception message and return false, while an exception during a
        /// file load stops the loop at that file. Each handled file's MachineName in FileDataArray
        /// is replaced by the handler's value, or cleared when that file failed.
        /// </summary>
        public bool ImportFilesToSessionEx(ref LRTypes.TExtFileData[] FileDataArray, ref LRTypes.TSessionImportInfo SessionImportInfo,
                                           ref dimension.TLra_RCDimensionData RCDimensionData)
        {
            m_ImportSuccess = false;
            int i;
            
            TExternalDataFile FileObj = null;
            AdwProgress.TAdwProgForm AdwProgForm = null;
            // Both fields are cleared first. The catch block below disconnects m_Database only
            // when it is not null, which then means it was created in this call.
            m_LoaderObj = null;
            m_Database = null;
            
            FileObj = null;
            //if this variable will be greater than -1 then an error has occurred
            //during the import - and in such case the operation will be terminated.
            //if this variable will be smaller than 0, then no error occurred, so the
            //regulary import operation that was completed sucessfuly.
            int TerminateImport_ErrorDetected = -1;
            if (m_ShowProgress)
            {
                AdwProgForm = new AdwProgress.TAdwProgForm(Borland.Vcl.Units.Forms.Application);

                AdwProgForm.Show();
                AdwProgForm.Repaint();
            }

            LRTypes.DBConfigRec DBRec;
            string tMetaData = Borland.Vcl.Units.SysUtils.ChangeFileExt(SessionImportInfo.sOutputLocation, ".mtd");
            this.m_OutPutDir = Borland.Vcl.Units.SysUtils.ExtractFilePath(SessionImportInfo.sOutputLocation);
            int FilesCount = FileDataArray != null ? FileDataArray.Length : 0;
            // The settings come straight from SessionImportInfo rather than from an INI file.
            DBRec = SessionImportInfo.DataCollectionCfgRec;
            int IverNo = SessionImportInfo.iVersion;
            int StartTime = SessionImportInfo.iStartTime;
            int EndTime = SessionImportInfo.iEndTime;
            bool Inp;
            // Only setup is guarded here: the database connection, loader creation and
            // preparation, and progress initialisation.
            try
            {
                this.m_Database = new database.TLra_DatabaseDataModule(DBRec);
                Inp = true;
                m_Database.Saved = true;
                m_Database.ConnectToDataBase(false, true);

                m_LoaderObj = new TAdw_Loader75(m_Database, null);

                m_LoaderObj.PrepareForExternalDataEx(StartTime, EndTime, IverNo);
                // The dimension data is given to the loader after preparation and before any
                // handler uses it.
                m_LoaderObj.EventDimensionData = RCDimensionData;
                if (this.m_ShowProgress)
                {
                    for (i = 0; i <= FilesCount - 1; i++)
                    {
                        AdwProgForm.AddFileToList(FileDataArray[i].FileLocation);
                    }

                    AdwProgForm.UpdateMax(FilesCount);
                    AdwProgForm.lbInit.Caption = LraConstants.Units.LraConstants.CAP_IMPORING;
                    AdwProgForm.Repaint();
                }
                else
                {
                    AdwGeneral.Units.AdwGeneral.g_ImpDataProg.iProgress = 10;
                    AdwGeneral.Units.AdwGeneral.g_ImpDataProg.iFileCount = FilesCount;
                    for (i = 0; i <= FilesCount - 1; i++)
                    {
                        AdwGeneral.Units.AdwGeneral.g_ImpDataProg.sFilesNames[i] =
                            FileDataArray[i].FileLocation;
                    }
                }
            }
            catch (Exception E)
            {
                // Frees what setup created, in reverse order of creation, and returns false before
                // any file is processed or reported.
                Borland.Delphi.TObjectHelper.Free(AdwProgForm);
                Borland.Delphi.TObjectHelper.Free(m_LoaderObj);
                if (m_Database != null)
                {
                    m_Database.DisConnectFromeDataBase();
                }

                Borland.Delphi.TObjectHelper.Free(m_Database);
                Borland.Vcl.Units.Dialogs.MessageDlg(E.Message, TMsgDlgType.mtError, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
                return false;
            }

            for (i = 0; i <= FilesCount - 1; i++)
            {
                if (FileDataArray[i].bNeedTruncate)
                {
                    // A file flagged for truncation gets an end time half a session span past the
                    // session end. For example, start 0 and end 101 give 101 + Math.Round(50.5) =
                    // 101 + 50 = 151, because Math.Round rounds halves to even. Other files get
                    // -1. The loader was already prepared with the unchanged SessionImportInfo
                    // times.
                    EndTime = Convert.ToInt32(SessionImportInfo.iEndTime + Math.Round((SessionImportInfo.iEndTime - SessionImportInfo.iStartTime) * 0.5));
                }
                else
                {
                    EndTime = -1;
                }
                switch (FileDataArray[i].FileType)
                {
                    case 0:
                        if (this.m_NTPrefMonFile == null)
                        {
                            m_NTPrefMonFile = new TNTPrefMonitorFile(this.m_OutPutDir);
                        }

                        FileObj = m_NTPrefMonFile;
                        break;
                    case 2:
                        if (this.m_ConvCSVFile == null)
                        {
                            m_ConvCSVFile = new TConvCSVFile(this.m_OutPutDir);
                        }

                        FileObj = m_ConvCSVFile;
                        break;
                    case 4:
                        if (this.m_MultipalCSVFile == null)
                        {
                            m_MultipalCSVFile = new TMultipalCSVFile(this.m_OutPutDir);
                        }

                        FileObj = m_MultipalCSVFile;
                        break;
                    case 3:
                        if (this.m_ConvExcelFile == null)
                        {
                            m_ConvExcelFile = new TConvExcelFile(this.m_OutPutDir);
                        }

                        FileObj = m_ConvExcelFile;
                        break;
                    case 5:
                        if (this.m_MultipalExcelFile == null)
                        {
                            m_MultipalExcelFile = new TMultipalExcelFile(this.m_OutPutDir);
                        }

                        FileObj = m_MultipalExcelFile;
                        break;
                    case 1:
                        if (this.m_W2KPrefMonFile == null)
                        {
                            m_W2KPrefMonFile = new TW2KPrefMonitorFile(this.m_OutPutDir);
                        }

                        FileObj = m_W2KPrefMonFile;
                        break;
                    case 6:
                        if (this.m_SiteScopeLogFile == null)
                        {
                            m_SiteScopeLogFile = new TSiteScopeLogFile(this.m_OutPutDir);
                        }

                        FileObj = m_SiteScopeLogFile;
                        break;
                    case 7:
                        if (this.m_HPOpenViewFile == null)
                        {
                            m_HPOpenViewFile = new THPOpenViewFile(this.m_OutPutDir);
                        }

                        FileObj = m_HPOpenViewFile;
                        break;
                    default:
                        {
                            int custFmtIdx = GetCustomeFormatIndex(FileDataArray[i].CustFormatName);
                            if (custFmtIdx != -1)
                            {
                                FileObj = m_CustFormats[custFmtIdx];
                            }
                            else
                            {
                                FileObj = null;
                                Inp = false;
                            }
                        }

                        break;
                }

                if (FileObj != null)
                {
                    //********************** OS override *********************
                    if (FileDataArray[i].bUseOSOverrides)
                    {
                        // Date, time and decimal-separator overrides are applied or cancelled for
                        // each file, so one file's settings do not carry into the next. Both calls
                        // receive the file's DateFormat.
                        AdwGeneral.Units.AdwGeneral.SetOSOverrides(FileDataArray[i].sAMSymbol, FileDataArray[i].sPMSymbol,
                                                                   FileDataArray[i].sTimeSep,
                                                                   FileDataArray[i].sDateSep,
                                                                   FileDataArray[i].sShortDateFmt,
                                                                   FileDataArray[i].sDecSep,
                                                                   FileDataArray[i].DateFormat);
                    }
                    else
                    {
                        AdwGeneral.Units.AdwGeneral.CancelOSOverrides(FileDataArray[i].DateFormat);
                    }

                    // A file object made by an earlier import of this instance writes into this import's output directory.
                    FileObj.Init(this.m_OutPutDir);
                    FileObj.MachineName = FileDataArray[i].MachineName;
                    FileObj.MonitorType = FileDataArray[i].MonitorType;
                    // EndTime here is the per-file value chosen at the top of the loop, while
                    // StartTime stays the session start.
                    FileObj.SetTimeHandleData(FileDataArray[i].TimeHandleData, FileDataArray[i].iTimeAttribMode, StartTime,
                                              EndTime);
                    FileObj.SetLoaderObj(m_LoaderObj);
                    FileObj.iSesVerNumber = IverNo;
                    if (IverNo > 1)
                    {
                        // The custom decimal point is set just around LoadToSession and restored
                        // in finally. The finally block also runs when the catch below breaks out
                        // of the loop.
                        string localCustSeparator = AdwGeneral.Units.AdwGeneral.SetCustomDecimalPoint();
                        try
                        {
                            Inp = FileObj.LoadToSession(FileDataArray[i].FileLocation, FileDataArray[i].DateFormat);

                            m_ImportSuccess |= Inp;
                            //if sucessfully then dimensions extracted by csv/xls file should be updated with machine name
                            if (Inp)
                            {
                                FileDataArray[i].MachineName = FileObj.MachineName;
                            }
                            else
                            {
                                FileDataArray[i].MachineName = "";
                            }

                            FileObj.SetLoaderObj(null);
                        }
                        catch (Exception E)
                        {
                            // Any exception during loading fails the whole import: the result is
                            // forced to false and the loop stops at this file.
                            m_ImportSuccess = false;
                            string tSpecErrorMsg = E.Message;
                            // Applies when GetFileExt is exactly ".CSV" or ".XLS" and the message
                            // contains "I/O", which AnsiStrPos signals by returning a non-empty
                            // tail. In that case hints naming the file are appended to the
                            // message.
                            if ((FileObj.GetFileExt() == ".CSV" || FileObj.GetFileExt() == ".XLS") &&
                                !string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(tSpecErrorMsg, "I/O")))
                            {
                                tSpecErrorMsg += LraConstants.Units.LraConstants.MSG_CLOSE_EXCEL1 +
                                                 FileDataArray[i].FileLocation + LraConstants.Units.LraConstants.MSG_CLOSE_EXCEL2;
                            }

                            FileObj.AddError(LraConstants.Units.LraConstants.MSG_FATAL_ERROR + tSpecErrorMsg);
                            // The index is recorded and the loop is left before the per-file
                            // progress block runs. That is why this file's status is reported
                            // after the loop.
                            TerminateImport_ErrorDetected = i;
                            break;
                        }
                        finally
                        {
                            AdwGeneral.Units.AdwGeneral.ReturnCustomDecimalPoint(localCustSeparator);
                        }
                    }
                    else
                    {
                        m_ImportSuccess = false;
                        Borland.Vcl.Units.Dialogs.MessageDlg(LraConstants.Units.LraConstants.MSG_SES_OLD_LR, TMsgDlgType.mtInformation, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
                    }
                }

                if (this.m_ShowProgress)
                {
                    if (FileObj != null)
                    {
                        AdwProgForm.AddErrorMsges(i, FileObj.Errors);
                    }
                    else
                    {
                        AdwProgForm.AddErrorMsg(i, LraConstants.Units.LraConstants.GEM_AB_TERM);
                    }

                    AdwProgForm.SetFileStatus(i, Inp);
                    AdwProgForm.UpdateProgress(i + 1);
                }
                else
                {
                    if (FileObj != null)
                    {
                        AdwGeneral.Units.AdwGeneral.g_ImpDataProg.AddErrorMsges(i, FileObj.Errors);
                    }
                    else
                    {
                        AdwGeneral.Units.AdwGeneral.g_ImpDataProg.AddErrorMsg(i, LraConstants.Units.LraConstants.GEM_AB_TERM);
                    }

                    AdwGeneral.Units.AdwGeneral.g_ImpDataProg.bImportFilesSuccess[i] = Inp;
                    AdwGeneral.Units.AdwGeneral.g_ImpDataProg.iProgress = System.Convert.ToInt32(System.Math.Round((Double)(i + 1) / FilesCount * 100));
                }
            }
            //if an error has detected
            if (TerminateImport_ErrorDetected > -1)
            {
                // After a break, FileObj is still the handler that threw, so its Errors include
                // the fatal message added in the catch block.
                if (this.m_ShowProgress)
                {
                    //add error string to view
                    if (FileObj != null)
                    {
                        AdwProgForm.AddErrorMsges(TerminateImport_ErrorDetected, FileObj.Errors);
                    }
                    else
                    {
                        AdwProgForm.AddErrorMsg(TerminateImport_ErrorDetected, LraConstants.Units.LraConstants.GEM_AB_TERM);
                    }

                    AdwProgForm.SetFileStatus(TerminateImport_ErrorDetected, false);
                    AdwProgForm.UpdateProgress(TerminateImport_ErrorDetected + 1);
                }
                else
                {
                    //if an error occured then stop the importation process
                    //determine which file created that situation
                    if (FileObj != null)
                    {
                        AdwGeneral.Units.AdwGeneral.g_ImpDataProg.AddErrorMsges(TerminateImport_ErrorDetected,
                                                                                FileObj.Errors);
                    }
                    else
                    {
                        AdwGeneral.Units.AdwGeneral.g_ImpDataProg.AddErrorMsg(TerminateImport_ErrorDetected, LraConstants.Units.LraConstants.GEM_AB_TERM);
                    }

                    // i still equals TerminateImport_ErrorDetected here, because break skips the
                    // loop increment.
                    AdwGeneral.Units.AdwGeneral.g_ImpDataProg.bImportFilesSuccess[i] = false;
                    // For example, a failure at index 1 of 4 files sets the progress to
                    // round(2/4*100) = 50.
                    AdwGeneral.Units.AdwGeneral.g_ImpDataProg.iProgress = System.Convert.ToInt32(System.Math.Round((Double)
                                                                                          (TerminateImport_ErrorDetected + 1) / FilesCount * 100));
                }
            }

            if (this.m_ShowProgress)
            {
                AdwProgForm.btnClose.Enabled = true;
                AdwProgForm.pbImportData.Repaint();
                AdwProgForm.btnClose.Repaint();
                Borland.Vcl.Units.SysUtils.Sleep(1000);
                AdwProgForm.Hide();
                AdwProgForm.ShowModal();
            }


            Borland.Delphi.TObjectHelper.Free(AdwProgForm);
            // EndExternalDataProcess also runs with the custom decimal point set, and finally
            // restores the previous separator even if it throws.
            string localSepator = AdwGeneral.Units.AdwGeneral.SetCustomDecimalPoint();
            //now restore the local decimal point
            try
            {
                m_LoaderObj.EndExternalDataProcess(IverNo);
            }
            finally
            {
                AdwGeneral.Units.AdwGeneral.ReturnCustomDecimalPoint(localSepator);
            }

            // The loader is freed before the database it uses is disconnected and freed.
            m_LoaderObj.Free();
            m_Database.DisConnectFromeDataBase();
            m_Database.Free();
            Boolean result = m_ImportSuccess;
            return result;
        }

        /// <summary>
        /// Write-only. It must be set before an import call, because each import method reads it to
        /// choose between the form and g_ImpDataProg.
        /// </summary>
        [Browsable(false)]
        public bool ShowProgress
        {
            set
            {
                m_ShowProgress = value;
            }
        }

        /// <summary>
        /// Returns the result of the most recent import call, or false before any import.
        /// </summary>
        [Browsable(false)]
        public bool ImportSuccess
        {
            get
            {
                bool result = m_ImportSuccess;
                return result;
            }

        }

        public void Free()
        {
            // Hands this instance to TObjectHelper.Free.
            Borland.Delphi.TObjectHelper.Free(this);
        }

        public object FieldAddress(string AName)
        {
            // Delegates the field lookup by name to TObjectHelper with this instance.
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            // Delegates message dispatch to TObjectHelper with this instance; Message is passed by
            // reference.
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }


        /// <summary>
        /// Forces the static constructor of AdwEngine.Units.AdwEngine to run before this class is
        /// first used.
        /// </summary>
        static TMainDataImport()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::AdwEngine.Units.AdwEngine).TypeHandle);
        }
    }
}
