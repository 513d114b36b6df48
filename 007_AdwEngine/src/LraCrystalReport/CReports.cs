/*
 * Shows one of nine report definitions in a window through a COM report engine, after building any
 * temporary tables a report reads from the metadata database. The constructor fills two parallel
 * per-index arrays (titles and .rpt file names) and opens the engine. InitReports sets the report
 * and table directories and resets the error state. SetLogInfo and SetDBType choose how
 * PrintReport retargets each job's tables: logon info when the database type is 2, a file location
 * otherwise. PrintReport sets m_EmptyReport and m_empty_rep_reason on failure, and GetErrorText
 * turns them into a message and clears them, so GetErrorText belongs right after a false
 * PrintReport. The Show methods build tables such as VuserState, VuserSum or TransSummary, print,
 * report any error, and drop the table.
 */
using System;
using System.Collections.Generic;
using Interop.LraCrystalCom;

namespace LraCrystalReport
{
    public class CReports : IDisposable
    {
        /// <summary>
        /// Result of CoPEOpenEngine in the constructor; the engine failing to open is not thrown
        /// but returned later by InitReports.
        /// </summary>
        internal bool m_EngineOpened;
        internal string m_CurrentReportName;
        internal string m_CurrentDir;
        /// <summary>
        /// Indexed by report number 0..8, parallel to m_ReportFileNames: slot i holds the title
        /// that PrintReport uses for the window of file slot i.
        /// </summary>
        internal CReportNames m_ReportNames;
        internal CReportFileNames m_ReportFileNames;
        /// <summary>
        /// Set to AppDirPathName by InitReports; PrintReport joins it with a backslash and the
        /// report file name.
        /// </summary>
        internal string m_CurrentReportsDir;
        /// <summary>
        /// Table path derived by InitReports; ChangeTablesLocation builds each table's .mdb
        /// location from it.
        /// </summary>
        internal string m_CurrentTablesDir;
        /// <summary>
        /// Engine job handle; 0 means no job is open. PrintReport refuses to start while it is
        /// nonzero and sets it back to 0 on every path after it opened a job.
        /// </summary>
        internal short m_PrintJob;
        /// <summary>
        /// With m_empty_rep_reason this is the error state read by GetErrorText: true makes
        /// GetErrorText report the reason code instead of asking the engine.
        /// </summary>
        internal bool m_EmptyReport;
        internal IntPtr m_PrintEngineParentWindow;
        /// <summary>
        /// Reason codes as used here: 0 no data, 1 job cancelled, 2 clean, 3 table location error,
        /// 4 report output failed.
        /// </summary>
        internal short m_empty_rep_reason;
        /// <summary>
        /// Filled by SetLogInfo and copied onto every table of the job by ChangeLogInfo, so it must
        /// be set before printing when the database type is 2.
        /// </summary>
        internal CoPELogOnInfo m_LogInfo;
        /// <summary>
        /// Value 2 selects the "sql"-prefixed report files and ChangeLogInfo; any other value uses
        /// ChangeTablesLocation.
        /// </summary>
        internal int m_DBType;
        /// <summary>
        /// Exists only during CreateVuserStateTable, which creates and frees it;
        /// AppendToChacheTable writes into it.
        /// </summary>
        internal TextFileTable.TLra_TextFileTable m_CacheTable;
        internal LraCrystalClass m_CRDynamicCom;
        /// <summary>
        /// Makes Dispose close the engine only once.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Points every table of the open job at an .mdb file. It returns false when the job has no
        /// tables or any get or set fails; tables already changed before a failure keep their new
        /// location.
        /// </summary>
        internal bool ChangeTablesLocation()
        {
            // Reused across iterations; the get call fills it before only the location field is
            // replaced, so the other location fields are written back as read.
            CoPETableLocation tableLocation = default(CoPETableLocation);
            int tableCount = m_CRDynamicCom.CoPEGetNTables(m_PrintJob);
            if (tableCount <= 0)
            {
                return false;
            }

            // Computed once from the tables directory with AnsiStrRScan on the last backslash; it
            // is placed between the directory and ".mdb" for every table, so all tables get the
            // same file.
            string tableFileName = Workarounds.Units.Workarounds.AnsiStrRScan(m_CurrentTablesDir, '\\');
            for (int i = 0; i < tableCount; i++)
            {
                if (!m_CRDynamicCom.CoPEGetNthTableLocation(m_PrintJob, (short)i, ref tableLocation))
                {
                    return false;
                }
                string location;
                // An empty result means ".mdb" is not in the path, so the file name is appended;
                // otherwise the path already names the database file and is used unchanged.
                string mdbPart = Workarounds.Units.Workarounds.AnsiStrPos(m_CurrentTablesDir, ".mdb");
                if (string.IsNullOrEmpty(mdbPart))
                {
                    location = string.Concat(m_CurrentTablesDir, tableFileName, ".mdb");
                }
                else
                {
                    location = m_CurrentTablesDir;
                }
                tableLocation.location = location;
                if (!m_CRDynamicCom.CoPESetNthTableLocation(m_PrintJob, (short)i, ref tableLocation))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gives every table of the open job the server, database, user and password from m_LogInfo
        /// and renames its location to the new database. Any failed engine call stops the loop and
        /// returns false, as does a job with no tables.
        /// </summary>
        internal bool ChangeLogInfo()
        {
            CoPELogOnInfo logOnInfo = default(CoPELogOnInfo);
            CoPETableLocation tableLocation = default(CoPETableLocation);
            int tableCount = m_CRDynamicCom.CoPEGetNTables(m_PrintJob);
            if (tableCount <= 0)
            {
                return false;
            }

            for (int i = 0; i < tableCount; i++)
            {
                // The location is read before the logon info is changed, so the rename below
                // starts from the table's original location.
                if (!m_CRDynamicCom.CoPEGetNthTableLocation(m_PrintJob, (short)i, ref tableLocation))
                {
                    return false;
                }
                if (!m_CRDynamicCom.CoPEGetNthTableLogOnInfo(m_PrintJob, (short)i, ref logOnInfo))
                {
                    return false;
                }
                logOnInfo.ServerName = m_LogInfo.ServerName;
                logOnInfo.DatabaseName = m_LogInfo.DatabaseName;
                logOnInfo.UserID = m_LogInfo.UserID;
                logOnInfo.Password = m_LogInfo.Password;
                if (!m_CRDynamicCom.CoPESetNthTableLogOnInfo(m_PrintJob, (short)i, ref logOnInfo, true))
                {
                    return false;
                }
                // Keeps the part of the old location from ".dbo." on and prefixes the new database
                // name, e.g. "old.dbo.Event_meter" with DatabaseName "run7" becomes
                // "run7.dbo.Event_meter".
                string tablePart = Workarounds.Units.Workarounds.AnsiStrPos(tableLocation.location, ".dbo.");
                tableLocation.location = string.Concat(logOnInfo.DatabaseName, tablePart);
                if (!m_CRDynamicCom.CoPESetNthTableLocation(m_PrintJob, (short)i, ref tableLocation))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the printer configuration to the job in m_PrintJob; PrintReport calls it after
        /// the tables are retargeted and before output.
        /// </summary>
        internal void SetPrinterOrientation(short jobNum)
        {
            m_CRDynamicCom.CoPESetPrinterConfiguration(m_PrintJob);
        }

        /// <summary>
        /// Adds one row to m_CacheTable, which must already have its fields added. Field indexes
        /// 0..7 follow the column order of the VuserState table created in CreateVuserStateTable
        /// (VuserID, group, host, ready, running, duration, end status, result ID); Load is not
        /// stored. Post commits the row.
        /// </summary>
        internal void AppendToChacheTable(TVuserRec VuserRec)
        {
            m_CacheTable.Append();
            m_CacheTable.set_FieldsValues(0, VuserRec.VuserID);
            m_CacheTable.set_FieldsValues(1, VuserRec.GroupName);
            m_CacheTable.set_FieldsValues(2, VuserRec.HostName);
            m_CacheTable.set_FieldsValues(3, VuserRec.Ready);
            m_CacheTable.set_FieldsValues(4, VuserRec.Running);
            m_CacheTable.set_FieldsValues(5, VuserRec.Duration);
            m_CacheTable.set_FieldsValues(6, VuserRec.EndStatus);
            m_CacheTable.set_FieldsValues(7, VuserRec.ResultID);
            m_CacheTable.Post();
        }

        public CReports()
        {
            // The arrays are prepared before any slot is assigned below.
            m_ReportNames.__Initialize__();
            m_ReportFileNames.__Initialize__();
            m_CRDynamicCom = new LraCrystalClass();
            // Set before the engine is opened at the end of the constructor.
            m_CRDynamicCom.CoSetCRDVerMajor(8);

            // Slots are filled out of order; the slot number is the index later passed to
            // PrintReport (for example 0 by ShowScenarioExecutionReport, 5 by
            // ShowTransactionPerformanceSummaryReport). Titles come from resource strings, file
            // names are fixed.
            m_ReportNames.Reports[0] = LoadConstant("LraConstants:LRS_EXECUTION_REPORT");
            m_ReportFileNames.ReportFiles[0] = "newexecute.rpt";
            m_ReportNames.Reports[5] = LoadConstant("LraConstants:LRS_TRANSACTION_REPORT");
            m_ReportFileNames.ReportFiles[5] = "newtrans.rpt";
            m_ReportNames.Reports[6] = LoadConstant("LraConstants:LRS_TRANSACTION_BY_VUSER_REPORT");
            m_ReportFileNames.ReportFiles[6] = "newtrnsbvu.rpt";
            m_ReportNames.Reports[1] = LoadConstant("LraConstants:LRS_DETAILED_VUSER_REPORT");
            m_ReportFileNames.ReportFiles[1] = "newdetailvu.rpt";
            m_ReportNames.Reports[7] = LoadConstant("LraConstants:LRS_PERFORMANCE_U_LOAD_REPORT");
            m_ReportFileNames.ReportFiles[7] = "newperfload.rpt";
            m_ReportNames.Reports[8] = LoadConstant("LraConstants:LRS_FAILED_TRANSACTION_REPORT");
            m_ReportFileNames.ReportFiles[8] = "newfailedtr.rpt";
            m_ReportNames.Reports[2] = LoadConstant("LraConstants:LRS_FAILED_VUSER_REPORT");
            m_ReportFileNames.ReportFiles[2] = "newfailedvu.rpt";
            m_ReportNames.Reports[4] = LoadConstant("LraConstants:LRS_USER_DEFINED_REPORT");
            m_ReportFileNames.ReportFiles[4] = "newuser.rpt";
            m_ReportNames.Reports[3] = LoadConstant("LraConstants:LRS_RENDEZVOUS_REPORT");
            m_ReportFileNames.ReportFiles[3] = "newrendz.rpt";
            // Bounds ReportName_i; PrintReport checks the same range with its own literal 9.
            m_ReportNames.ReportsNum = 9;

            m_PrintEngineParentWindow = IntPtr.Zero;
            m_PrintJob = 0;
            // An engine that fails to open leaves the object usable but m_EngineOpened false.
            if (m_CRDynamicCom.CoPEOpenEngine())
            {
                m_EngineOpened = true;
            }
            else
            {
                m_EngineOpened = false;
            }
        }

        /// <summary>
        /// Reads a localized resource string by key from the LraConstants unit; used for report
        /// titles and error messages.
        /// </summary>
        private static string LoadConstant(string key)
        {
            return Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), key);
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }

        /// <summary>
        /// Closes the engine and drops the COM object; a second call does nothing. Any engine
        /// method called afterwards would dereference a null m_CRDynamicCom.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                m_CRDynamicCom.CoPECloseEngine();
                m_CRDynamicCom = null;
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Stores the directories for later printing and clears the error state to m_EmptyReport
        /// false with reason 2. A CurTblDir containing ".lra" is taken as a file path:
        /// "C:\res\r1\r1.lra" gives ExtractFilePath "C:\res\r1\" and then, without the trailing
        /// separator, "C:\res\r1". Any other value is used as the tables directory as is.
        /// </summary>
        public bool InitReports(string AppDirPathName, string CurTblDir)
        {
            bool result;
            string TableName;

            TableName = Workarounds.Units.Workarounds.AnsiStrPos(CurTblDir, ".lra");
            if (!string.IsNullOrEmpty(TableName))
            {
                TableName = Borland.Vcl.Units.SysUtils.ExtractFilePath(CurTblDir);
                if (!string.IsNullOrEmpty(TableName))
                {
                    TableName = TableName.Remove(TableName.Length - 1, 1);
                }
            }
            else
            {
                TableName = CurTblDir;
            }
            m_CurrentDir = AppDirPathName;
            m_CurrentReportsDir = m_CurrentDir;
            m_CurrentTablesDir = TableName;
            m_EmptyReport = false;
            m_empty_rep_reason = 2;
            // Returns whether the constructor opened the engine; directories are stored either
            // way.
            result = m_EngineOpened;

            return result;
        }

        /// <summary>
        /// Only copies the four fields; nothing reaches the engine until ChangeLogInfo runs during
        /// PrintReport.
        /// </summary>
        public void SetLogInfo(CoPELogOnInfo LogInfo)
        {
            m_LogInfo.ServerName = LogInfo.ServerName;
            m_LogInfo.DatabaseName = LogInfo.DatabaseName;
            m_LogInfo.UserID = LogInfo.UserID;
            m_LogInfo.Password = LogInfo.Password;
        }

        public void SetDBType(int DBType)
        {
            this.m_DBType = DBType;
        }

        public int NumOfReports()
        {
            return this.m_ReportNames.ReportsNum;
        }

        /// <summary>
        /// An index outside 0..ReportsNum-1 gives an empty string instead of throwing.
        /// </summary>
        public string ReportName_i(int i)
        {
            string result;
            if (i >= 0 && i < this.m_ReportNames.ReportsNum)
            {
                result = this.m_ReportNames.Reports[i];
            }
            else
            {
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Runs one report: open job, retarget tables, configure printer, output to window, start,
        /// read status, close. Each failure after the job opens sets m_EmptyReport and a reason,
        /// closes the job and returns false. An index outside 0..8 returns false without touching
        /// the error state, so GetErrorText then asks the engine for its error string.
        /// </summary>
        public bool PrintReport(int RptIndx)
        {
            string ReportFileName;
            string ReportTitle;
            short leftX;
            short topY;
            short rightX;
            short bottomY;
            bool b;
            CoPEJobInfo pJobInfo = default(CoPEJobInfo);
            CoPEJobStatus StatusRes;

            // Fixed right and bottom coordinates passed to CoPEOutputToWindow.
            rightX = 500;
            bottomY = 500;
            bool result;
            if (RptIndx >= 0 && RptIndx < 9)
            {
                // The window origin moves 10 per report index, e.g. index 6 opens at 60,60.
                leftX = (short)(RptIndx * 10);
                topY = (short)(RptIndx * 10);
                if (m_DBType == 2)
                {
                    // Database type 2 uses the variant of the file with a "sql" prefix, e.g. index
                    // 5 gives the reports directory plus "\sqlnewtrans.rpt".
                    this.m_CurrentReportName = this.m_CurrentReportsDir + "\\" + "sql" + this.m_ReportFileNames.ReportFiles[RptIndx];
                }
                else
                {
                    this.m_CurrentReportName = this.m_CurrentReportsDir + "\\" + this.m_ReportFileNames.ReportFiles[RptIndx];
                }
                ReportFileName = m_CurrentReportName;
                ReportTitle = m_ReportNames.Reports[RptIndx];
                // Checked after the name is built but before anything is opened, so a refused call
                // leaves the current job and the error state untouched.
                if (m_PrintJob != 0)
                {
                    throw new Exception("Wait for previous report to finish execute");
                }
                m_PrintJob = m_CRDynamicCom.CoPEOpenPrintJob(ReportFileName);
                // A failed open is reported as reason 0, the same code as an empty report.
                if (m_PrintJob <= 0)
                {
                    m_EmptyReport = true;
                    m_PrintJob = 0;
                    m_empty_rep_reason = 0; /* rs_no_data_for_report; */
                    result = false;
                }
                else
                {
                    if (m_DBType == 2)
                    {
                        if (this.ChangeLogInfo() == false)
                        {
                            // In these two location branches and the output failures that follow,
                            // m_EmptyReport is set, so GetErrorText reports the reason code.
                            m_EmptyReport = true;
                            m_empty_rep_reason = 3;  /* rs_Location_Error */
                            m_CRDynamicCom.CoPEClosePrintJob(m_PrintJob);
                            m_PrintJob = 0;
                            result = false;
                            return result;
                        }
                    }
                    else if (this.ChangeTablesLocation() == false)
                    {
                        m_EmptyReport = true;
                        m_empty_rep_reason = 3; /* rs_Location_Error */
                        m_CRDynamicCom.CoPEClosePrintJob(m_PrintJob);
                        m_PrintJob = 0;
                        result = false;
                        return result;
                    }

                    // Runs only after the table retargeting succeeded.
                    SetPrinterOrientation(m_PrintJob);
                    if (!m_CRDynamicCom.CoPEOutputToWindow(m_PrintJob, ReportTitle, leftX, topY, rightX, bottomY))
                    {
                        m_EmptyReport = true;
                        m_empty_rep_reason = 4; /* rs_Report_Failed */
                        m_CRDynamicCom.CoPEClosePrintJob(m_PrintJob);
                        m_PrintJob = 0;
                        result = false;
                    }
                    else
                    {
                        // Set on the job after window output is set up and before the job starts.
                        m_CRDynamicCom.CoSetWinOptionPrintSetupBtn(m_PrintJob, 1);
                        b = true;
                        if (!m_CRDynamicCom.CoPEStartPrintJob(m_PrintJob, b))
                        {
                            m_EmptyReport = true;
                            m_empty_rep_reason = 4; /* rs_Report_Failed */
                            m_CRDynamicCom.CoPEClosePrintJob(m_PrintJob);
                            m_PrintJob = 0;
                            result = false;
                        }
                        else
                        {
                            // Status is read right after the start call; a cancelled job or zero
                            // selected records both count as failure.
                            StatusRes = m_CRDynamicCom.CoPEGetJobStatus(m_PrintJob, ref pJobInfo);
                            if (StatusRes == CoPEJobStatus.PEJobCancelled)
                            {
                                m_EmptyReport = true;
                                // The report window is closed before the job for both the
                                // cancelled and the no-records cases.
                                m_CRDynamicCom.CoPECloseWindow(m_PrintJob);
                                m_empty_rep_reason = 1; /* rs_Job_Cancelled */
                                m_CRDynamicCom.CoPEClosePrintJob(m_PrintJob);
                                m_PrintJob = 0;
                                result = false;
                            }
                            else if (pJobInfo.NumRecordsSelected == 0)
                            {
                                m_EmptyReport = true;
                                m_CRDynamicCom.CoPECloseWindow(m_PrintJob);
                                // A reason already set to something other than clean is kept; only
                                // a clean state becomes 0, no data.
                                if (this.m_empty_rep_reason == 2)  /* rs_Clean */
                                {
                                    m_empty_rep_reason = 0;
                                }
                                m_CRDynamicCom.CoPEClosePrintJob(m_PrintJob);
                                m_PrintJob = 0;
                                result = false;
                            }
                            else
                            {
                                // Success also closes the job right away, so m_PrintJob is 0
                                // whenever PrintReport returns.
                                m_CRDynamicCom.CoPEClosePrintJob(m_PrintJob);
                                m_PrintJob = 0;
                                result = true;
                            }
                        }
                    }
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Gives the message for the last failure and closes the job. With m_EmptyReport set,
        /// reasons 0..4 map to resource messages and any other value gives null; the state is then
        /// reset to clean, so a second call goes to the engine branch. Otherwise the engine's error
        /// string for m_PrintJob is returned. After PrintReport has returned, m_PrintJob is 0, so 0
        /// is the job passed here.
        /// </summary>
        public string GetErrorText()
        {
            string result;
            string ReplyResultsStr = null;

            if (this.m_EmptyReport)
            {
                switch (this.m_empty_rep_reason)
                {
                    case 0:
                        ReplyResultsStr = LoadConstant("LraConstants:LRS_EMPTY_REPORT_MESSAGE");
                        break;
                    case 1:
                        ReplyResultsStr = LoadConstant("LraConstants:LRS_JOB_CANCELLED_MESSAGE");
                        break;
                    case 2:
                        ReplyResultsStr = LoadConstant("LraConstants:LRS_UNKNOWN_MESSAGE");
                        break;
                    case 3:
                        ReplyResultsStr = LoadConstant("LraConstants:LRS_Location_Error");
                        break;
                    case 4:
                        ReplyResultsStr = LoadConstant("LraConstants:LRS_Report_Failed");
                        break;
                }
                this.m_empty_rep_reason = 2; /* rs_Clean; */
                this.m_EmptyReport = false;
                this.m_CRDynamicCom.CoPEClosePrintJob(this.m_PrintJob);
                result = ReplyResultsStr;
            }
            else
            {
                string ErrorString = null;
                m_CRDynamicCom.CoPEGetErrorString(this.m_PrintJob, ref ErrorString);
                m_CRDynamicCom.CoPEClosePrintJob(m_PrintJob);

                result = ErrorString;
            }
            return result;
        }

        /// <summary>
        /// Asks the engine whether the job in m_PrintJob has finished.
        /// </summary>
        public bool CanCloseReport()
        {
            bool result;
            result = this.m_CRDynamicCom.CoPEIsPrintJobFinished(this.m_PrintJob);
            return result;
        }

        /// <summary>
        /// Cancels the current job and records it as cancelled, so GetErrorText then reports the
        /// cancelled message; m_PrintJob itself is not reset here.
        /// </summary>
        public void CloseReport()
        {
            this.m_CRDynamicCom.CoPECancelPrintJob(this.m_PrintJob);
            this.m_empty_rep_reason = 1;
            this.m_EmptyReport = true;
        }

        public bool NoDataInReport()
        {
            // True only when the reason is 0, the no data state; after InitReports it is 2.
            return this.m_empty_rep_reason == 0;
        }

        /// <summary>
        /// The same nonzero test PrintReport uses to refuse a second job.
        /// </summary>
        public bool IsPrintJobInProgres()
        {
            return this.m_PrintJob != 0;
        }

        /// <summary>
        /// Reads every passing transaction value sorted by name and then by value, so rows of one
        /// transaction are adjacent and in ascending order. Each run of equal names is collected
        /// into TResponseTimes and handed to Insert90PercentValueToDB when the name changes and
        /// once after the last row. E.g. rows A:1, A:3, B:2 give A with 1 and 3, written on
        /// reaching B, then B with 2, written after the loop.
        /// </summary>
        public void UpdateResponseTime90PercentInfo(metadata.TLra_MetadataDataModule MetadataDataModule)
        {
            string sql = "SELECT T2.[Event Name],T1.[Value] FROM Event_Meter AS T1,Event_Map AS T2 WHERE T1.[Event ID] = T2.[Event ID] AND T2.[Event Type] = 'Transaction' AND T1.[Status1]=1 ORDER BY T2.[Event Name],T1.[Value];";
            Analysis.ApiDL.DbReaderHelper reader = null;
            try
            {
                try
                {
                    // If the query throws, the SQL is shown in a modal error form and reader stays
                    // null, so the check below returns without writing anything.
                    reader = MetadataDataModule.DatabaseDataModule.ExecuteReaderHelper(sql);
                }
                catch (Exception)
                {
                    sql_error_form.TSQLErrorForm errorForm = new sql_error_form.TSQLErrorForm(Borland.Vcl.Units.Forms.Application);
                    errorForm.SqlMemo.Lines.Add(sql);
                    errorForm.ShowModal();
                    errorForm.Free();
                }

                // A null reader or an empty result both end here; otherwise the first row is
                // already read.
                if (!(reader?.Read() == true))
                {
                    return;
                }

                TResponseTimes responseTimes = new TResponseTimes();
                try
                {
                    // The first transaction is opened from the first row before the loop, and the
                    // do-while then processes that same row first.
                    responseTimes.NewTransaction(reader.AsString(0));
                    string currentTransaction = reader.AsString(0);
                    do
                    {
                        string transactionName = reader.AsString(0);
                        if (transactionName != currentTransaction)
                        {
                            responseTimes.Insert90PercentValueToDB(MetadataDataModule, responseTimes);
                            responseTimes.NewTransaction(transactionName);
                            currentTransaction = transactionName;
                        }
                        // The value column is read as a string and converted with StrToFloat.
                        responseTimes.AddValue(Borland.Vcl.Units.SysUtils.StrToFloat(reader.AsString(1)));
                    }
                    while (reader.Read());
                    responseTimes.Insert90PercentValueToDB(MetadataDataModule, responseTimes);
                }
                finally
                {
                    responseTimes.Free();
                }
            }
            finally
            {
                (reader as IDisposable)?.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds VuserState with one row per VuserID, group and result ID, holding the times the
        /// vuser first loaded, became ready and started running, its duration and end status. It
        /// returns false if the reader is null or any step throws; tables already dropped or
        /// created are not restored. The cursor is reset on every exit.
        /// </summary>
        public bool CreateVuserStateTable(metadata.TLra_MetadataDataModule MetadataModule)
        {
            TVuserRec vuserRec = default(TVuserRec);
            Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crHourGlass;
            try
            {
                try
                {
                    MetadataModule.RemoveTableFromDatabase("VuserState");
                    // SELECT TOP 1 INTO copies the column types of the joined tables; the DELETE
                    // below empties the table so only the schema remains.
                    MetadataModule.AddTableToDataBaseBySQL("SELECT TOP 1 T6.[VuserID], T7.[Group Name], T8.[Host Name], 0 as [Ready start time], 0 as [Running start time], 0 as [Duration time], T5.[Vuser End Status Name] as [End Status] , 0 as [Result ID] INTO VuserState FROM VuserID AS T6, VuserGroup AS T7, Host AS T8, VuserEndStatus AS T5;", "VuserState");
                    MetadataModule.DatabaseDataModule.ExecuteNonQuery("DELETE FROM VuserState;");
                    // The ORDER BY puts all events of one vuser, group and result next to each
                    // other and by end time, which the key grouping below relies on.
                    Analysis.ApiDL.DbReaderHelper reader = MetadataModule.DatabaseDataModule.ExecuteReaderHelper("SELECT T6.[VuserID], T7.[Group Name], T8.[Host Name], T1.[Result ID], T1.[Vuser Status ID], T1.[End Time], T5.[Vuser End Status Name] FROM Vuserevent_meter AS T1, VuserID AS T6, VuserGroup AS T7, Host AS T8, VuserEndStatus AS T5 WHERE  T1.[Vuser ID]=T6.[Vuser ID] and T1.[Group ID]=T7.[Group ID] and T1.[Host ID]=T8.[Host ID] and T1.[Vuser End Status ID] = T5.[Vuser End Status ID] and T1.[InOut Flag]=1 ORDER BY T6.[VuserID],T7.[Group Name],T1.[Result ID],T1.[End Time]");
                    try
                    {
                        if (reader == null)
                        {
                            return false;
                        }
                        m_CacheTable = new TextFileTable.TLra_TextFileTable(MetadataModule.DatabaseDataModule, "VuserState");
                        try
                        {
                            List<database.TAdoNet_ColumnInfo> columns = new List<database.TAdoNet_ColumnInfo>();
                            MetadataModule.DatabaseDataModule.GetTableColumns("VuserState", columns);
                            m_CacheTable.AddFields(columns);
                            string previousKey = "";
                            while (reader.Read())
                            {
                                // The host name is not part of the key; it is taken from the first
                                // row of each group.
                                string key = string.Concat(reader.AsString(0), "@", reader.AsString(1), "@", reader.AsString(3));
                                if (key != previousKey)
                                {
                                    // previousKey is empty only before the first row, so nothing
                                    // is appended until a record has been filled.
                                    if (!string.IsNullOrEmpty(previousKey))
                                    {
                                        AppendToChacheTable(vuserRec);
                                    }
                                    vuserRec.VuserID = reader.AsString(0);
                                    vuserRec.GroupName = reader.AsString(1);
                                    vuserRec.HostName = reader.AsString(2);
                                    vuserRec.Ready = 0;
                                    vuserRec.Running = 0;
                                    vuserRec.Duration = 0;
                                    // Stays "Pass" unless a status 4 row supplies the end status.
                                    vuserRec.EndStatus = "Pass";
                                    vuserRec.ResultID = reader.AsInteger(3);
                                    vuserRec.Load = 0;
                                    previousKey = key;
                                }

                                string status = reader.AsString(4);
                                // Statuses 0, 1 and 2 keep the first nonzero time seen, since 0
                                // marks the slot as unset; any other status besides 4 is ignored.
                                // E.g. status 0 at 10.7, 1 at 12, 2 at 15 and 4 at 100.9 give Load
                                // 10, Ready 12, Running 15 and Duration 100 - 10 = 90.
                                if (status == "0")
                                {
                                    if (vuserRec.Load == 0)
                                    {
                                        vuserRec.Load = (int)Math.Truncate(reader.AsDouble(5));
                                    }
                                }
                                else if (status == "1")
                                {
                                    if (vuserRec.Ready == 0)
                                    {
                                        vuserRec.Ready = (int)Math.Truncate(reader.AsDouble(5));
                                    }
                                }
                                else if (status == "2")
                                {
                                    if (vuserRec.Running == 0)
                                    {
                                        vuserRec.Running = (int)Math.Truncate(reader.AsDouble(5));
                                    }
                                }
                                else if (status == "4")
                                {
                                    vuserRec.Duration = (int)(Math.Truncate(reader.AsDouble(5)) - vuserRec.Load);
                                    vuserRec.EndStatus = reader.AsString(6);
                                }
                            }
                            // Writes the last record; with no rows nothing is appended.
                            if (!string.IsNullOrEmpty(previousKey))
                            {
                                AppendToChacheTable(vuserRec);
                            }
                            // Moves the cached rows into the VuserState table in the database
                            // before the cache is freed.
                            m_CacheTable.ExportToTable();
                        }
                        finally
                        {
                            m_CacheTable.Free();
                        }
                    }
                    finally
                    {
                        (reader as IDisposable)?.Dispose();
                    }
                    // Indexes are added after the rows are written.
                    MetadataModule.AddIndexForTable("index3", "VuserState", "([Result ID])");
                    MetadataModule.AddIndexForTable("index2", "VuserState", "([Group Name])");
                    MetadataModule.AddIndexForTable("index1", "VuserState", "([VuserID])");
                }
                catch (Exception)
                {
                    return false;
                }
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crDefault;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds VuserSum with one row per result, transaction, group and vuser. Minimum,
        /// average, maximum, sum of squares and pass count come from passing rows (Status1 = 1);
        /// Fail and Stop counts come from all rows. Returns false if any step throws, and the
        /// cursor is reset on every exit.
        /// </summary>
        public bool CreateVuserSumTable(metadata.TLra_MetadataDataModule MetadataModule)
        {
            Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crHourGlass;
            try
            {
                try
                {
                    MetadataModule.RemoveTableFromDatabase("VuserSumTmp");
                    MetadataModule.RemoveTableFromDatabase("VuserSumTmpFail");
                    MetadataModule.RemoveTableFromDatabase("VuserSum");
                    // The average is weighted by ACount, e.g. value 2 with count 3 and value 4
                    // with count 1 give (6 + 4) / 4 = 2.5.
                    MetadataModule.AddTableToDataBaseBySQL("SELECT T2.[Event Name] AS [TransactionName], T5.[Group Name] , T4.[VuserID] ,Min(T1.[Aminimum]) AS [Minimum], ( Sum(T1.[Value]*T1.[Acount]) / Sum(T1.[Acount]) ) AS [Average], Max(T1.[Amaximum]) AS [Maximum], Sum(T1.[AsumSq]) AS [SSqr], Sum([ACount]) AS [Pass], T1.[Result ID] AS [Result ID] INTO VuserSumTmp  FROM Event_meter AS T1, Event_Map AS T2,VuserGroup AS T5,VuserID AS T4 WHERE    T1.[Event ID]=T2.[Event ID] and  T2.[Event Type]='Transaction' and  T1.[Vuser ID]=T4.[Vuser ID] and  T1.[Group ID]=T5.[Group ID] and  T1.[Status1]=1 GROUP BY T1.[Result ID],T2.[Event Name],T5.[Group Name],T4.[VuserID];", "VuserSumTmp");
                    // Creates the fail table with the right columns through TOP 1 INTO; the DELETE
                    // leaves it empty for the INSERT below.
                    MetadataModule.AddTableToDataBaseBySQL("SELECT TOP 1 T2.[Event Name] AS [TransactionName] ,T5.[Group Name] ,T4.[VuserID] ,0 AS [Fail], 0 AS [Stop], T1.[Result ID] AS [Result ID] INTO VuserSumTmpFail FROM Event_meter AS T1, Event_Map AS T2,VuserGroup AS T5,VuserID AS T4;", "VuserSumTmpFail");
                    MetadataModule.DatabaseDataModule.ExecuteNonQuery("DELETE FROM VuserSumTmpFail;");
                    // 1 - ABS(SGN(x)) is 1 only when x is 0, so Fail sums ACount where Status1 = 0
                    // and Stop where Status1 = 2; a Status1 of 1 adds to neither.
                    string insertFailSql = "INSERT INTO VuserSumTmpFail SELECT T2.[Event Name] AS [TransactionName] ,T5.[Group Name] ,T4.[VuserID] ,Sum( (1 - ABS(SGN(T1.[Status1])))*[ACount] ) AS [Fail], Sum( (1 - ABS(SGN(T1.[Status1]-2)))*[ACount] ) AS [Stop], T1.[Result ID] AS [Result ID] FROM Event_meter AS T1, Event_Map AS T2,VuserGroup AS T5,VuserID AS T4 WHERE    T1.[Event ID]=T2.[Event ID] and  T2.[Event Type]='Transaction' and  T1.[Vuser ID]=T4.[Vuser ID] and  T1.[Group ID]=T5.[Group ID] GROUP BY T1.[Result ID],T2.[Event Name],T5.[Group Name],T4.[VuserID];";
                    if (MetadataModule.DatabaseDataModule.DBType == 2)
                    {
                        // Database type 2 spells the sign function SIGN, so the name is swapped
                        // before running.
                        insertFailSql = insertFailSql.Replace("SGN", "SIGN");
                    }
                    MetadataModule.DatabaseDataModule.ExecuteNonQuery(insertFailSql);
                    // Inner join on all four keys: a combination with no passing rows has no
                    // VuserSumTmp row and so does not appear in VuserSum.
                    MetadataModule.AddTableToDataBaseBySQL("SELECT  T1.[TransactionName], T1.[Group Name] , T1.[VuserID] ,T1.[Minimum], T1.[Average], T1.[Maximum], T1.[SSqr], T1.[Pass], T2.[Fail], T2.[Stop], T1.[Result ID] INTO VuserSum  FROM VuserSumTmp AS T1, VuserSumTmpFail AS T2 WHERE    T1.[TransactionName]=T2.[TransactionName] and  T1.[VuserID]=T2.[VuserID] and  T1.[Group Name]=T2.[Group Name] and  T1.[Result ID]=T2.[Result ID];", "VuserSum");
                    MetadataModule.RemoveTableFromDatabase("VuserSumTmp");
                    MetadataModule.RemoveTableFromDatabase("VuserSumTmpFail");
                    MetadataModule.AddIndexForTable("index3", "VuserSum", "([Result ID])");
                    MetadataModule.AddIndexForTable("index1", "VuserSum", "([Group Name])");
                    MetadataModule.AddIndexForTable("index2", "VuserSum", "([VuserID])");
                }
                catch (Exception)
                {
                    return false;
                }
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crDefault;
            }
            return true;
        }

        /// <summary>
        /// Prints report 0 from a freshly built VuserState table and drops the table whether or not
        /// printing succeeded; if the table cannot be built nothing is printed and no message is
        /// shown.
        /// </summary>
        public void ShowScenarioExecutionReport(metadata.TLra_MetadataDataModule MetadataModule)
        {
            if (CreateVuserStateTable(MetadataModule))
            {
                if (!PrintReport(0))
                {
                    Lra_Functions.Units.Lra_Functions.MyShowMessage(GetErrorText());
                }
                MetadataModule.RemoveTableFromDatabase("VuserState");
            }
        }

        /// <summary>
        /// Report 8 reads no table built here; a failure shows GetErrorText.
        /// </summary>
        public void ShowFailedTransactionReport()
        {
            if (!PrintReport(8))
            {
                Lra_Functions.Units.Lra_Functions.MyShowMessage(GetErrorText());
            }
        }

        /// <summary>
        /// Same pattern as ShowScenarioExecutionReport, using report 2.
        /// </summary>
        public void ShowFailedVusersReport(metadata.TLra_MetadataDataModule MetadataModule)
        {
            if (CreateVuserStateTable(MetadataModule))
            {
                if (!PrintReport(2))
                {
                    Lra_Functions.Units.Lra_Functions.MyShowMessage(GetErrorText());
                }
                MetadataModule.RemoveTableFromDatabase("VuserState");
            }
        }

        /// <summary>
        /// Prints report 4, whose file is newuser.rpt, without building any table.
        /// </summary>
        public void ShowDataPointReport()
        {
            if (!PrintReport(4))
            {
                Lra_Functions.Units.Lra_Functions.MyShowMessage(GetErrorText());
            }
        }

        /// <summary>
        /// Prints report 1, whose file is newdetailvu.rpt, without building any table.
        /// </summary>
        public void ShowDetailedTransactionReport()
        {
            if (!PrintReport(1))
            {
                Lra_Functions.Units.Lra_Functions.MyShowMessage(GetErrorText());
            }
        }

        /// <summary>
        /// Builds VuserSum for report 6 and drops it after printing; nothing is printed if the
        /// build fails.
        /// </summary>
        public void ShowTransactionPerformancebyVuserReport(metadata.TLra_MetadataDataModule MetadataModule)
        {
            if (CreateVuserSumTable(MetadataModule))
            {
                if (!PrintReport(6))
                {
                    Lra_Functions.Units.Lra_Functions.MyShowMessage(GetErrorText());
                }
                MetadataModule.RemoveTableFromDatabase("VuserSum");
            }
        }

        /// <summary>
        /// Builds TransSummary per transaction and result, prints report 5 and drops the table.
        /// There is no catch here, so a failure while building propagates after the cursor is reset
        /// and nothing is printed.
        /// </summary>
        public void ShowTransactionPerformanceSummaryReport(metadata.TLra_MetadataDataModule MetadataModule)
        {
            Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crHourGlass;
            try
            {
                MetadataModule.RemoveTableFromDatabase("TransSummary");
                // The [90% time] column starts as the maximum passing value;
                // UpdateResponseTime90PercentInfo runs once the table exists. Pass and Fail are
                // counted per event with Status1 1 and 0.
                MetadataModule.AddTableToDataBaseBySQL("SELECT T2.[Event Name] AS [TransactionName], Min([Value]) AS Minimum, Avg([Value]) AS Average, Max([Value]) AS Maximum, StDevP([Value]) AS STD, (select count(*) from Event_meter AS T3 where T3.[Event ID]=T2.[Event ID] and T3.Status1=1 group by T3.[Event ID],T2.[Event ID]) AS Pass, (select count(*) from Event_meter AS T3 where T3.[Event ID]=T2.[Event ID] and T3.Status1=0 group by T3.[Event ID],T2.[Event ID]) AS Fail, Max([Value]) as [90% time], T1.[Result ID] as [Result ID] INTO TransSummary FROM Event_meter AS T1, Event_Map AS T2 WHERE T1.[Event ID]=T2.[Event ID] and T2.[Event Type]='Transaction' and  T1.[Status1]=1 GROUP BY T1.[Event ID],T2.[Event ID],T2.[Event Name],T1.[Result ID];", "TransSummary");
                UpdateResponseTime90PercentInfo(MetadataModule);
                MetadataModule.AddIndexForTable("index1", "TransSummary", "([Result ID])");
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crDefault;
            }
            // Printing happens after the cursor is restored to the default.
            if (!PrintReport(5))
            {
                Lra_Functions.Units.Lra_Functions.MyShowMessage(GetErrorText());
            }
            MetadataModule.RemoveTableFromDatabase("TransSummary");
        }
    }
}
