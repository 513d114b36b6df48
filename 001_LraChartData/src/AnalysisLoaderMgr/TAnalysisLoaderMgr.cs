/*
 * Loads one result into a session database and reports on it afterwards. A caller calls
 * InitializeLoad with the load and database settings, which clears the previous load's state, then
 * Load, then reads GetEndLoadInfo and GetDimentionData. DeleteResult is independent of these and
 * opens its own database from an XML request. For each valid data line, Load inserts an event row,
 * a host row and a meter row, and feeds the point to m_DimData; after the lines it writes the
 * Result row. Bad lines collect in m_Errors, and any exception becomes a fatal error, which makes
 * every later Load return at once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using dbtable;

namespace AnalysisLoaderMgr
{
    /// <summary>
    /// Loads a result into a session database. The result is its .lrr file ([Scenario]
    /// Start_time, End_time, Time_Zone, Name) and the offline data files beside it: offl_N.def
    /// (the measurement of each data point label: GraphType, GraphTitle, LineTitle_1 for the
    /// machine, DataPointLabel_1) and offline1.dat (one point a line: label, absolute time,
    /// value). The result gets the next Result ID; each point goes into Monitor_meter with its
    /// event (Event_map) and machine (Host), its time relative to the scenario start. Errors of
    /// single lines are counted and logged; a result that can't be read is a fatal error.
    /// </summary>
    public partial class TAnalysisLoaderMgr : IDisposable
    {
        /// <summary>
        /// The meaning of one data point label, read from an offl_*.def file.
        /// </summary>
        private struct TDataPoint
        {
            public string MonitorType;
            public string Name;
            public string Machine;
        }

        private LoaderCallbacksInfs.ILoaderCallbacks m_CallBacks;
        private LRTypes.LoadInfoRec m_LoadInfo;
        private LRTypes.DBConfigRec m_DBConfig;
        /// <summary>
        /// Once set, Load does nothing until Clear or InitializeLoad resets it.
        /// </summary>
        private bool m_FatalError;
        private string m_FatalMsg = "";
        private List<string> m_Errors = new List<string>();
        private string m_LogFile = "";
        private dimension.TLra_RCDimensionData m_DimData = new dimension.TLra_RCDimensionData();
        /// <summary>
        /// Greatest event id inserted by Load, or -1 when none; GetDimentionData passes it out as
        /// the last element of MachineName.
        /// </summary>
        private int m_EndEventID = -1;

        public void SetCallBacks(LoaderCallbacksInfs.ILoaderCallbacks CallBacks)
        {
            m_CallBacks = CallBacks;
        }

        public void InitializeLoad(LRTypes.LoadInfoRec LoadInfo, LRTypes.DBConfigRec DBConfig)
        {
            // Clear runs before the new settings are stored, so a fatal error or error list from
            // the previous load doesn't carry over.
            Clear();
            m_LoadInfo = LoadInfo;
            m_DBConfig = DBConfig;
        }

        public void ReportFatalError(string Msg)
        {
            m_FatalError = true;
            m_FatalMsg = Msg;
        }

        public void HasFatalError(ref bool FatalError, ref string Msg)
        {
            FatalError = m_FatalError;
            Msg = m_FatalMsg;
        }

        /// <summary>Forgets the last load.</summary>
        public void Clear()
        {
            m_FatalError = false;
            m_FatalMsg = "";
            m_Errors.Clear();
            m_LogFile = "";
            m_DimData = new dimension.TLra_RCDimensionData();
            m_EndEventID = -1;
        }

        /// <summary>Reads the data point definitions (offl_N.def) of a result directory.</summary>
        private static Dictionary<string, TDataPoint> ReadDefinitions(string Dir)
        {
            // If several files define the same label, the file enumerated last wins. A definition
            // with an empty label is dropped, and its data lines later fail as unknown labels.
            Dictionary<string, TDataPoint> defs = new Dictionary<string, TDataPoint>();
            foreach (string f in Directory.GetFiles(Dir, "offl_*.def"))
            {
                MyIniFiles.TMyMemIniFile ini = new MyIniFiles.TMyMemIniFile(f, false);
                try
                {
                    TDataPoint p = new TDataPoint();
                    p.MonitorType = ini.ReadString("Graph definition", "GraphType", "");
                    p.Name = ini.ReadString("Graph definition", "GraphTitle", "");
                    p.Machine = ini.ReadString("Graph definition", "LineTitle_1", "");
                    string label = ini.ReadString("Graph definition", "DataPointLabel_1", "");
                    if (label != "") defs[label] = p;
                }
                finally
                {
                    // Freed even when reading throws; the exception still reaches Load's catch.
                    ini.Free();
                }
            }
            return defs;
        }

        public void Load(string ResultFile, bool SummaryDataMode)
        {
            if (m_FatalError) return;
            database.TLra_DatabaseDataModule db = null;
            loader_6.TLra_DbLoader6 loader = null;
            try
            {
                MyIniFiles.TMyMemIniFile lrr = new MyIniFiles.TMyMemIniFile(ResultFile, false);
                int start, end;
                string scenario;
                try
                {
                    start = lrr.ReadInteger("Scenario", "Start_time", 0);
                    // A missing Start_time reads as 0 and a missing End_time as -1, which is below
                    // any non-negative start, so the end is then taken from the data.
                    end = lrr.ReadInteger("Scenario", "End_time", -1);
                    m_LoadInfo.ScenarioTimeZone = lrr.ReadInteger("Scenario", "Time_Zone", 0);
                    scenario = lrr.ReadString("Scenario", "Name", "");
                }
                finally
                {
                    lrr.Free();
                }
                // The full path is needed because the directory of a bare "x.lrr" would be empty;
                // it resolves to the current directory instead.
                string dir = Path.GetDirectoryName(Path.GetFullPath(ResultFile));
                Dictionary<string, TDataPoint> defs = ReadDefinitions(dir);
                db = new database.TLra_DatabaseDataModule(m_DBConfig);
                db.Saved = true;
                db.ConnectToDataBase(false, true);
                loader_metadata.TLra_AdoNet_LoaderMetadataDataModule lm = new loader_metadata.TLra_AdoNet_LoaderMetadataDataModule(db);
                int resultID = lm.GetMaxResultID() + 1;
                loader = new loader_6.TLra_DbLoader6(db, null);
                TLra_AdoNet_DbSecondaryTable events = (TLra_AdoNet_DbSecondaryTable)loader.GetTableByName("Event_map");
                TLra_AdoNet_DbSecondaryTable hosts = (TLra_AdoNet_DbSecondaryTable)loader.GetTableByName("Host");
                TLra_AdoNet_DbFactTable meter = (TLra_AdoNet_DbFactTable)loader.GetTableByName("Monitor_meter");
                events.Open();
                hosts.Open();
                meter.Open();
                // Meter instance ids continue after the greatest id present. With rows up to 41,
                // the first new row gets 42; on an empty table COALESCE gives -1, so numbering
                // starts at 0.
                int instance = Convert.ToInt32(db.ExecuteScalar("SELECT COALESCE(MAX([Event Instance ID]), -1) + 1 FROM Monitor_meter"));
                // last holds the latest absolute time seen and starts at the scenario start, so if
                // no line is valid, a missing end becomes the start.
                int last = start;
                string data = Path.Combine(dir, "offline1.dat");
                if (File.Exists(data))
                {
                    int lineNo = 0;
                    foreach (string line in File.ReadAllLines(data))
                    {
                        lineNo++;
                        if (line.Trim() == "") continue;
                        // The label holds no blank; the value is the rest of the line.
                        string[] f = line.Trim().Split(new char[] { ' ' }, 3);
                        TDataPoint p;
                        int time;
                        double value;
                        // A line fails if it has fewer than three parts, an unknown label, a
                        // non-integer time, or a value not parsable in the invariant culture (for
                        // example "12,5"). It is logged with its one-based line number and
                        // skipped.
                        if (f.Length < 3 || !defs.TryGetValue(f[0], out p) || !int.TryParse(f[1], out time)
                            || !double.TryParse(f[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        {
                            m_Errors.Add(data + "(" + lineNo + "): " + line);
                            continue;
                        }
                        // With Start_time 1000, a point at 1005 is stored at 5; a point before the
                        // start gets a negative time.
                        double rel = time - start;
                        // Every valid line inserts its own event row and host row, and the ids
                        // returned by InsertRecordCommaSafe link the meter row to them.
                        events.set_FieldValueAsString(1, p.MonitorType);
                        events.set_FieldValueAsString(2, p.Name);
                        events.set_FieldValueAsInteger(3, -1);
                        int eventID = events.InsertRecordCommaSafe(-1, false);
                        hosts.set_FieldValueAsString(1, p.Machine);
                        hosts.set_FieldValueAsString(2, LraConstants.Units.LraConstants.HOST_UNKNOWN);
                        hosts.set_FieldValueAsString(3, LraConstants.Units.LraConstants.HOST_UNKNOWN);
                        int hostID = hosts.InsertRecordCommaSafe(-2, false);
                        // instance++ gives each meter row of this load its own consecutive
                        // instance id.
                        meter.set_FieldValueAsInteger(0, instance++);
                        meter.set_FieldValueAsInteger(1, eventID);
                        meter.set_FieldValueAsDouble(2, rel);
                        meter.set_FieldValueAsDouble(3, value);
                        meter.set_FieldValueAsInteger(4, hostID);
                        meter.set_FieldValueAsInteger(5, -1);
                        meter.set_FieldValueAsInteger(6, resultID);
                        meter.set_FieldValueAsDouble(7, value);
                        meter.set_FieldValueAsDouble(8, value);
                        meter.set_FieldValueAsDouble(9, value * value);
                        meter.set_FieldValueAsDouble(10, 1);
                        meter.InsertRecord(true);
                        m_DimData.UpdateValueEx(p.Name, value, eventID, rel);
                        // The monitor type is overwritten on each line, so the last valid line's
                        // type is kept.
                        m_DimData.AddInfoRec.MonitorType = p.MonitorType;
                        // Machines collect as a distinct comma list. Both sides are wrapped in
                        // commas so "web1" doesn't match inside "web10"; adding web1, web10, web1
                        // gives "web1,web10".
                        if (m_DimData.AddInfoRec.MachineName == "") m_DimData.AddInfoRec.MachineName = p.Machine;
                        else if (("," + m_DimData.AddInfoRec.MachineName + ",").IndexOf("," + p.Machine + ",", StringComparison.Ordinal) < 0)
                            m_DimData.AddInfoRec.MachineName += "," + p.Machine;
                        m_EndEventID = Math.Max(m_EndEventID, eventID);
                        last = Math.Max(last, time);
                    }
                }
                loader.RealesAll();
                // An End_time that is missing (read as -1) or earlier than the start is replaced
                // by the latest data time.
                if (end < start) end = last;
                // The Result row is written after all meter rows and is named by the .lrr file
                // name alone, the same name DeleteResult looks up.
                using (System.Data.Common.DbCommand cmd = db.CreateCommand("INSERT INTO Result ([Result ID], [Result Name], [Scenario Name], [Result Start Time], [Result End Time]) VALUES (@ID, @Name, @Scenario, @Start, @End)"))
                {
                    cmd.Parameters.Add(db.CreateParameter("ID", resultID));
                    cmd.Parameters.Add(db.CreateParameter("Name", Path.GetFileName(ResultFile)));
                    cmd.Parameters.Add(db.CreateParameter("Scenario", scenario));
                    cmd.Parameters.Add(db.CreateParameter("Start", start));
                    cmd.Parameters.Add(db.CreateParameter("End", end));
                    cmd.ExecuteNonQuery();
                }
                m_LoadInfo.ScenarioStartTime.AbsoluteTime = start;
                m_LoadInfo.ScenarioStartTime.RelativeTime = 0;
                m_LoadInfo.ScenarioEndTime.AbsoluteTime = end;
                m_LoadInfo.ScenarioEndTime.RelativeTime = end - start;
                // Lines that could not be loaded don't fail the load: they are counted and logged.
                m_LoadInfo.EndLoadMode = LRTypes.TEndLoadMode.lmOK;
                // Writing the log inside the try means a failure to write it turns the load into a
                // fatal error.
                WriteLog();
            }
            catch (Exception e)
            {
                // Any exception, whether from reading files, opening the database or inserting,
                // marks the load as fatal.
                ReportFatalError(e.Message);
                m_LoadInfo.EndLoadMode = LRTypes.TEndLoadMode.lmFatalError;
            }
            finally
            {
                // The loader is freed before the database, and each only if it was created.
                if (loader != null) loader.Free();
                if (db != null) db.Free();
            }
        }

        /// <summary>The lines that could not be loaded, in the temp directory's AnalysisLoader.log.</summary>
        private void WriteLog()
        {
            // With no bad lines, no log is written and m_LogFile stays empty, and GetEndLoadInfo
            // reports it that way.
            if (m_Errors.Count == 0) return;
            m_LogFile = Path.Combine(Lra_Functions.Units.Lra_Functions.GetTempDir(), "AnalysisLoader.log");
            // WriteAllLines replaces any log left by an earlier load.
            File.WriteAllLines(m_LogFile, m_Errors.ToArray());
        }

        public void GetEndLoadInfo(ref int ErrorsCount, ref string LogFile, ref string FatalMsg,
            ref LRTypes.LoadInfoRec LoadInfo, ref LRTypes.DBConfigRec DBConfig)
        {
            ErrorsCount = m_Errors.Count;
            LogFile = m_LogFile;
            FatalMsg = m_FatalMsg;
            // The log name and fatal message are also copied into the returned LoadInfo, so
            // callers get them both ways.
            m_LoadInfo.ErrorsLogFileName = m_LogFile;
            m_LoadInfo.sFatalError = m_FatalMsg;
            LoadInfo = m_LoadInfo;
            DBConfig = m_DBConfig;
        }

        /// <summary>The events loaded, as arrays indexed by event id: whether each id's value
        /// range is unset, whether the id occurs, [name, least value, greatest value] of each id,
        /// the range of elapsed time, and [[machines, monitor type], last event id].</summary>
        public void GetDimentionData(ref int RCArrLimit, ref int IDArrLimit, ref object RCValues, ref object IDValues,
            ref int HighIDValue, ref object DimensionValues, ref object ContDimValues, ref int ValueCount, ref object MachineName)
        {
            dimension.TLra_RCDimensionData d = m_DimData;
            int n = d.ValueCount;
            RCArrLimit = d.RCArrLimit;
            IDArrLimit = d.IDArrLimit;
            object[] rc = new object[n], ids = new object[n];
            object[,] vals = new object[n, 3];
            for (int i = 0; i < n; i++)
            {
                rc[i] = d.FirstRCVal[i];
                ids[i] = d.IDValues[i];
                vals[i, 0] = d.DimensionValues[i].BaseDimensionValue;
                vals[i, 1] = d.DimensionValues[i].Value.min;
                vals[i, 2] = d.DimensionValues[i].Value.max;
            }
            RCValues = rc;
            IDValues = ids;
            HighIDValue = d.HighIDValue;
            DimensionValues = vals;
            ContDimValues = new object[] { d.ContDimValues.min, d.ContDimValues.max };
            ValueCount = n;
            // The monitor type goes as the loader's type code; offline data files carry none (0).
            MachineName = new object[] { new object[] { d.AddInfoRec.MachineName, 0 }, m_EndEventID };
        }

        /// <summary>Removes a result's rows from the session database the request names.</summary>
        public void DeleteResult(string ResultName, string RequestXml)
        {
            // Unlike Load, the database settings come from the XML request rather than from
            // InitializeLoad.
            database.TLra_DatabaseDataModule db = new database.TLra_DatabaseDataModule(RecsToXMLConv.Units.RecsToXMLConv.XMLToDBConfig(RequestXml));
            try
            {
                db.ConnectToDataBase(true, true);
                object id;
                using (System.Data.Common.DbCommand cmd = db.CreateCommand("SELECT [Result ID] FROM Result WHERE [Result Name] = @Name"))
                {
                    cmd.Parameters.Add(db.CreateParameter("Name", Path.GetFileName(ResultName)));
                    id = cmd.ExecuteScalar();
                }
                // If no Result row has this name, nothing is deleted. The lookup uses only the
                // file name part, matching how Load names results.
                if (id == null || id == DBNull.Value) return;
                // The Result row is deleted last, after the rows of the three measurement tables
                // that carry the same Result ID.
                foreach (string t in new string[] { "Event_meter", "Monitor_meter", "BreakDown_meter", "Result" })
                    using (System.Data.Common.DbCommand cmd = db.CreateCommand("DELETE FROM [" + t + "] WHERE [Result ID] = @ID"))
                    {
                        cmd.Parameters.Add(db.CreateParameter("ID", id));
                        cmd.ExecuteNonQuery();
                    }
            }
            finally
            {
                db.Free();
            }
        }

        public void Dispose()
        {
            // Only the load state is cleared; Load and DeleteResult free their databases
            // themselves.
            Clear();
        }

        public void Free()
        {
            Dispose();
        }
    }
}
