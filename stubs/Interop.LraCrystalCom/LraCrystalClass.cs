// Stand-in for Interop.LraCrystalCom, the maker's COM wrapper of the Crystal Reports print engine (CRPE).
// Written from the callers (007 LraCrystalReport.CReports, 005 TMainForm.InitializeReports). It renders
// nothing: it keeps the print jobs and their table locations and logons, records every call in CallLog,
// and on StartPrintJob writes what the job was given to <temp>\LraCrystal_<report>.txt.
using System;
using System.Collections.Generic;
using System.IO;

namespace Interop.LraCrystalCom
{
    public struct CoPETableLocation
    {
        public string location;
    }

    public struct CoPELogOnInfo
    {
        public string ServerName;
        public string DatabaseName;
        public string UserID;
        public string Password;
    }

    public struct CoPEJobInfo
    {
        public int NumRecords;
        public int NumRecordsSelected;
        public int NumRecordsPrinted;
        public short DisplayPageN;
        public short LatestPageN;
        public short StartPageN;
        public bool PrintEnded;
    }

    public enum CoPEJobStatus
    {
        PEJobNotStarted = 1,
        PEJobInProgress = 2,
        PEJobCompleted = 3,
        PEJobFailed = 4,
        PEJobCancelled = 5,
        PEJobHalted = 6
    }

    public class LraCrystalClass
    {
        class TJob
        {
            public string ReportFile = "";
            public string Title = "";
            public CoPEJobStatus Status = CoPEJobStatus.PEJobNotStarted;
            public List<CoPETableLocation> Locations = new List<CoPETableLocation>();
            public List<CoPELogOnInfo> LogOns = new List<CoPELogOnInfo>();
        }

        /// <summary>Every call made on any engine object, in order ("CoPEOpenPrintJob newtrans.rpt" ...).</summary>
        public static readonly List<string> CallLog = new List<string>();
        /// <summary>The file written by the last started print job.</summary>
        public static string LastOutputFile = "";

        readonly Dictionary<short, TJob> FJobs = new Dictionary<short, TJob>();
        short FNextJob = 1;
        bool FEngineOpen;
        string FLastError = "";
        int FVerMajor;

        void Log(string S) { lock (CallLog) CallLog.Add(S); }

        TJob Job(short PrintJob)
        {
            TJob J;
            if (!FJobs.TryGetValue(PrintJob, out J)) { FLastError = "Invalid print job " + PrintJob; return null; }
            return J;
        }

        public void CoSetCRDVerMajor(int Ver) { FVerMajor = Ver; Log("CoSetCRDVerMajor " + Ver); }

        public bool CoPEOpenEngine() { FEngineOpen = true; Log("CoPEOpenEngine"); return true; }

        public void CoPECloseEngine() { FEngineOpen = false; FJobs.Clear(); Log("CoPECloseEngine"); }

        /// <summary>Opens a job for an existing report file; 0 when the engine is closed or the file is missing.</summary>
        public short CoPEOpenPrintJob(string ReportFilePath)
        {
            Log("CoPEOpenPrintJob " + ReportFilePath);
            // The engine takes Windows paths; '\\' separates folders there as '/' does.
            if (Path.DirectorySeparatorChar == '/' && ReportFilePath != null) ReportFilePath = ReportFilePath.Replace('\\', '/');
            // Only checks that the file exists; the report file itself is never read.
            if (!FEngineOpen || !File.Exists(ReportFilePath)) { FLastError = "Cannot open report file " + ReportFilePath; return 0; }
            TJob J = new TJob();
            J.ReportFile = ReportFilePath;
            // The table list is fixed at one table pointing at an .mdb beside the report, with an
            // empty logon, whatever the report holds; the real engine reads its tables from the
            // report.
            J.Locations.Add(new CoPETableLocation { location = Path.ChangeExtension(ReportFilePath, ".mdb") });
            J.LogOns.Add(new CoPELogOnInfo { ServerName = "", DatabaseName = "", UserID = "", Password = "" });
            short H = FNextJob++;
            FJobs[H] = J;
            return H;
        }

        public void CoPEClosePrintJob(short PrintJob) { Log("CoPEClosePrintJob " + PrintJob); FJobs.Remove(PrintJob); }

        public int CoPEGetNTables(short PrintJob) { TJob J = Job(PrintJob); return J == null ? -1 : J.Locations.Count; }

        public bool CoPEGetNthTableLocation(short PrintJob, short TableN, ref CoPETableLocation Location)
        {
            TJob J = Job(PrintJob);
            if (J == null || TableN < 0 || TableN >= J.Locations.Count) return false;
            Location = J.Locations[TableN];
            return true;
        }

        public bool CoPESetNthTableLocation(short PrintJob, short TableN, ref CoPETableLocation Location)
        {
            Log("CoPESetNthTableLocation " + TableN + " " + Location.location);
            TJob J = Job(PrintJob);
            if (J == null || TableN < 0 || TableN >= J.Locations.Count) return false;
            J.Locations[TableN] = Location;
            return true;
        }

        public bool CoPEGetNthTableLogOnInfo(short PrintJob, short TableN, ref CoPELogOnInfo LogOnInfo)
        {
            TJob J = Job(PrintJob);
            if (J == null || TableN < 0 || TableN >= J.LogOns.Count) return false;
            LogOnInfo = J.LogOns[TableN];
            return true;
        }

        public bool CoPESetNthTableLogOnInfo(short PrintJob, short TableN, ref CoPELogOnInfo LogOnInfo, bool PropagateAcrossTables)
        {
            Log("CoPESetNthTableLogOnInfo " + TableN + " " + LogOnInfo.ServerName + " " + LogOnInfo.DatabaseName);
            TJob J = Job(PrintJob);
            if (J == null || TableN < 0 || TableN >= J.LogOns.Count) return false;
            J.LogOns[TableN] = LogOnInfo;
            return true;
        }

        /// <summary>
        /// Only logged; no printer is set up.
        /// </summary>
        public void CoPESetPrinterConfiguration(short PrintJob) { Log("CoPESetPrinterConfiguration " + PrintJob); }

        public bool CoPEOutputToWindow(short PrintJob, string Title, short Left, short Top, short Width, short Height)
        {
            // No window opens: only the title is kept, and position and size are ignored.
            Log("CoPEOutputToWindow " + Title);
            TJob J = Job(PrintJob);
            if (J == null) return false;
            J.Title = Title;
            return true;
        }

        public void CoSetWinOptionPrintSetupBtn(short PrintJob, int Value) { Log("CoSetWinOptionPrintSetupBtn " + Value); }

        /// <summary>Writes the job's report, title, table locations and logons to a text file and completes it.</summary>
        public bool CoPEStartPrintJob(short PrintJob, bool WaitUntilDone)
        {
            Log("CoPEStartPrintJob " + PrintJob);
            TJob J = Job(PrintJob);
            if (J == null) return false;
            // Rather than rendering to a window or printer, the job's settings go to a text file
            // and the job completes at once, whatever WaitUntilDone says.
            List<string> Lines = new List<string>();
            Lines.Add("Report=" + J.ReportFile);
            Lines.Add("Title=" + J.Title);
            for (int i = 0; i < J.Locations.Count; i++)
                Lines.Add("Table" + i + "=" + J.Locations[i].location + ";" + J.LogOns[i].ServerName + ";" + J.LogOns[i].DatabaseName + ";" + J.LogOns[i].UserID);
            LastOutputFile = Path.Combine(Path.GetTempPath(), "LraCrystal_" + Path.GetFileNameWithoutExtension(J.ReportFile) + ".txt");
            File.WriteAllLines(LastOutputFile, Lines.ToArray());
            J.Status = CoPEJobStatus.PEJobCompleted;
            return true;
        }

        public CoPEJobStatus CoPEGetJobStatus(short PrintJob, ref CoPEJobInfo JobInfo)
        {
            TJob J = Job(PrintJob);
            if (J == null) return CoPEJobStatus.PEJobFailed;
            bool Done = J.Status == CoPEJobStatus.PEJobCompleted;
            // Record counts are 1 for a completed job and 0 otherwise, not the report's real
            // counts.
            JobInfo.NumRecords = Done ? 1 : 0;
            JobInfo.NumRecordsSelected = Done ? 1 : 0;
            JobInfo.NumRecordsPrinted = Done ? 1 : 0;
            JobInfo.PrintEnded = Done;
            return J.Status;
        }

        public void CoPECloseWindow(short PrintJob) { Log("CoPECloseWindow " + PrintJob); }

        public void CoPEGetErrorString(short PrintJob, ref string ErrorString) { ErrorString = FLastError; }

        public bool CoPEIsPrintJobFinished(short PrintJob)
        {
            TJob J;
            return !FJobs.TryGetValue(PrintJob, out J) || J.Status != CoPEJobStatus.PEJobInProgress;
        }

        public void CoPECancelPrintJob(short PrintJob)
        {
            Log("CoPECancelPrintJob " + PrintJob);
            TJob J;
            if (FJobs.TryGetValue(PrintJob, out J)) J.Status = CoPEJobStatus.PEJobCancelled;
        }
    }
}
