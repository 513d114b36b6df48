/*
 * Turns tab-separated monitor log lines into data points, one for each distinct measurement name.
 * On each line the first column is the timestamp, the second is a status, the third and fourth are
 * a group and a monitor name, and later columns hold values. The monitor pair picks a row of
 * column titles in m_sTitleArr. That row comes from the built-in titles, from the ini-loaded
 * m_MonDataMap through LoadTitleMap, or from a comma-separated header in column 4. m_MIndexMap
 * gives each new name one slot in m_DPMeasurements, and every value is stored against that slot.
 * Load writes the values to output and data point files, while LoadToSession sends them to the
 * database.
 */
using System;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using LraConstants.Units;
using Lra_Functions.Units;
using GeneralClasses;
using AdwGeneral.Units;
using MyIniFiles;

namespace AdwEngine
{
    public partial class TSiteScopeLogFile
        : TExternalTextFile
    {
        /// <summary>
        /// Size of m_MonDataMap. The constructor allocates exactly this many records and fills one
        /// per ini section.
        /// </summary>
        private const int MAX_MONITORS = 60;
        /// <summary>
        /// Width of every m_sTitleArr row, and the number of Msr keys read from each ini section.
        /// </summary>
        private const int MAX_TITLE_COLS = 40;

        /// <summary>
        /// Maps a measurement name to its index in m_DPMeasurements, so a repeated name reuses its
        /// slot. It is created at the start of Load or LoadToSession and set back to null at the
        /// end.
        /// </summary>
        protected internal GeneralClasses.TStrHashTable m_MIndexMap = null;
        /// <summary>
        /// Group and monitor pairs with their measurement titles, read by the constructor from
        /// SiteScopeInfo.ini. Entries beyond the last section keep their initialized state.
        /// </summary>
        protected internal AdwGeneral.TSSMonDataRec[] m_MonDataMap = null;
        /// <summary>
        /// Column titles per monitor code, indexed by the column position in the split line. A
        /// title of BREAK ends the value scan for that line.
        /// </summary>
        protected internal string[][] m_sTitleArr = null;

        protected internal override void SetMachineName(string MachineName)
        {
            // Stored in lower case. Load and LoadToSession replace an empty name with
            // NOT_AVAILABLE.
            m_MachineName = SysUtils.LowerCase(MachineName);
        }

        protected internal override string GetFileExt()
        {
            string result;
            result = ".LOG";
            return result;
        }

        /// <summary>
        /// Fills row 5 of m_sTitleArr with the titles of the m_MonDataMap entry whose group and
        /// monitor match, ignoring case. Returns whether any entry matched.
        /// </summary>
        protected internal bool LoadTitleMap(string sGroup, string sMonName)
        {
            int k;
            int i;
            bool bFound;
            i = 0;
            bFound = false;
            // The body runs before the length test, so this needs a non-empty m_MonDataMap, which
            // the constructor always provides. The scan does not stop at a match, so a later
            // matching entry overwrites the titles of an earlier one.
            do
            {
                if ((SysUtils.UpperCase(sMonName) == SysUtils.UpperCase(m_MonDataMap[i].sMonitorName))
                    && (SysUtils.UpperCase(sGroup) == SysUtils.UpperCase(m_MonDataMap[i].sGroupName)))
                {
                    bFound = true;
                    // Columns 6 to 39 take sMesuerments[0] to [33]. An empty entry gets a numbered
                    // default; for example, k = 6 with an empty sMesuerments[0] gives "Measurement
                    // 1".
                    for (k = 6; k <= 39; k++)
                        if (m_MonDataMap[i].sMesuerments[k - 6] != "")
                            m_sTitleArr[5][k] = m_MonDataMap[i].sMesuerments[k - 6];
                        else
                            m_sTitleArr[5][k] = "Measurement " + SysUtils.IntToStr(k - 5);

                }
                i++;
            } while (i != m_MonDataMap.Length);
            // With no match, row 5 is reset to defaults, so titles from a monitor matched earlier
            // do not carry over.
            if (!bFound)
            {
                for (k = 6; k <= 39; k++)
                    m_sTitleArr[5][k] = "Measurement " + SysUtils.IntToStr(k - 5);
            }
            return bFound;
        }

        /// <summary>
        /// Parses the whole file into output records. It returns the result of the base Load, and
        /// skips or logs lines that cannot be read.
        /// </summary>
        public override bool Load(string FileToLoad, int TimeFormat, int GDPCount)
        {
            Borland.Delphi.Text IMFile = null;
            string SPerator;
            TStringList SL;
            int ind, idx;
            bool bLoad;
            string rstr, sTmp, MeName, MICP;
            TStringList Period;

            int DataStartIdx;
            int MonitorCode;
            int TimeBase;

            MonitorCode = (int)(AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNone);
            // The base class must succeed first. If it fails, only the output file is closed and
            // nothing is parsed.
            bLoad = base.Load(FileToLoad, TimeFormat, GDPCount);
            if (!bLoad)
                CloseOutputFile();
            else
            {

                m_MIndexMap = new TStrHashTable(256);
                TimeBase = 0;
                Borland.Delphi.Units.System.AssignFile(ref IMFile, FileToLoad);
                Borland.Delphi.Units.System.Reset(IMFile);
                SL = new TStringList();
                Period = new TStringList();
                SPerator = "\t";
                // Empty machine names are replaced once here, so every data point created below
                // gets a non-empty Machine.
                if (m_MachineName == "")
                    m_MachineName = LraConstants.Units.LraConstants.NOT_AVAILABLE;

                while (!IMFile.SeekEof())
                {
                    DataStartIdx = 6;
                    // One physical line per pass. It is split on tabs into SL, so SL[n] is column
                    // n.
                    rstr = IMFile.ReadWideString();
                    IMFile.ReadLn();

                    SL.Clear();
                    Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(rstr, SL, SPerator, false);

                    try
                    {
                        sTmp = SL[0];
                        Period.Clear();
                        // The first column is split on spaces as "<time> <date>"; a column without
                        // a space makes Period[1] throw, and the line is logged and skipped.
                        Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(sTmp, Period, " ", false);
                        // m_TimeDiffFromFileTime shifts every timestamp in the file by the same
                        // offset.
                        TimeBase = m_TimeDiffFromFileTime + AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(Period[1], Period[0], TimeFormat);
                    }
                    catch
                    {
                        m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_READ_TIME + rstr + LraConstants.Units.LraConstants.ELM_LINE_IGN);
                        continue;
                    }

                    try
                    {
                        // An ERROR line adds no values. It counts one occurrence against an error
                        // data point named after the monitor and message, then the loop moves to
                        // the next line.
                        if (SysUtils.UpperCase(SL[1]) == "ERROR")
                        {
                            try
                            {
                                sTmp = SL[3];
                                // Column 4 joins the name only when it has no colon and is not a
                                // number once colons are removed. For example, SL[3] "Mon" with
                                // SL[4] "timeout" gives "Mon - timeout", while "12:30" or "42"
                                // leaves "Mon".
                                if ((SysUtils.AnsiPos(":", SL[4]) == 0) && !AdwGeneral.Units.AdwGeneral.IsAvalidNumberString(Lra_Functions.Units.Lra_Functions.RemoveChar(SL[4], ':')))
                                    sTmp += " - " + SL[4];

                                // ConvertFromUtf32(34) is a double quote, which gives names such
                                // as Number of :"Mon - timeout" Errors (Grp).
                                MeName = "Number of :" + char.ConvertFromUtf32(34) + sTmp + char.ConvertFromUtf32(34) + " Errors (" + SL[2] + ")";
                                ind = m_MIndexMap.FindStringID(MeName);
                                // The first time a name is seen, it takes slot m_DPCount. DPName
                                // numbering continues after the GDPCount data points already
                                // present; for example, m_DPCount 3 with GDPCount 10 gives
                                // offline_datapoint_13.
                                if (ind < 0)
                                {
                                    m_DPMeasurements[m_DPCount].Machine = m_MachineName;
                                    m_DPMeasurements[m_DPCount].MeName = MeName;
                                    m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
                                    m_DPMeasurements[m_DPCount].DPName = "offline_datapoint_" + SysUtils.IntToStr(m_DPCount + GDPCount);
                                    ind = m_DPCount;
                                    m_DPCount++;
                                    CheckGrowMsrArray();
                                    m_MIndexMap.Insert(MeName, ind);
                                }
                                // Each error line counts as a value of 1 at its timestamp.
                                InsertOneRecordToFile("1", TimeBase, ind);
                            }
                            catch (Exception E)
                            {
                                // A line with too few columns throws on SL[3] or SL[4] and is
                                // logged here. The continue below skips it either way.
                                m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_IMP + rstr + LraConstants.Units.LraConstants.GEM_INTERNAL2 + E.Message + ")");
                            }
                            continue;
                        }

                        // Warning lines carry no values and are dropped without logging.
                        if (SysUtils.UpperCase(SL[1]) == "WARNING")
                            continue;

                        // MonitorCode serves below as the row index into m_sTitleArr. It is set on
                        // every line that gets this far.
                        MonitorCode = AdwGeneral.Units.AdwGeneral.GetSSMonitorCode(SL[2], SL[3]);

                        if (MonitorCode == (int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNone)
                        {
                            // An unknown monitor first tries the ini titles. If none match, the
                            // ssmtNone row is reset, and column 4 can supply titles as a comma
                            // list placed from column 6 on.
                            if (LoadTitleMap(SL[2], SL[3]))
                                MonitorCode = (int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtOTHER;
                            else
                            {
                                // The reset stops a header taken from an earlier line from leaking
                                // into this one.
                                for (idx = 0; idx <= MAX_TITLE_COLS - 1; idx++)
                                    m_sTitleArr[(int)(AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNone)][idx] = "Mesurment " + SysUtils.IntToStr(idx - 5);
                                if ((Lra_Functions.Units.Lra_Functions.CountCharsInString(SL[4], ',') > 0))
                                {
                                    Period.Clear();
                                    // A header with n items fills columns 6 to 5 + n, in order.
                                    // Columns past that keep the numbered defaults.
                                    Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(SL[4], Period, false);

                                    for (idx = 0; idx <= Period.Count - 1; idx++)
                                        m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNone][idx + 6] = AdwGeneral.Units.AdwGeneral.FixSSformat(Period[idx]);
                                }
                            }
                        }
                    }
                    catch (Exception E)
                    {
                        // A missing column among SL[1] to SL[4] lands here, and the line is
                        // skipped.
                        m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_IMP + rstr + LraConstants.Units.LraConstants.GEM_INTERNAL2 + E.Message + ")");
                        continue;
                    }

                    // Network lines carry their value from column 4, which matches the NETWORK
                    // titles set at columns 4 and 5 by the constructor.
                    if (MonitorCode == (int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNETWORK)
                        DataStartIdx = 4;

                    // Base name for every value on this line. Each value appends its column title
                    // in parentheses.
                    MeName = SL[2] + " - " + SL[3];
                    int tastpnt = SL.Count - 1;
                    for (idx = DataStartIdx; idx <= tastpnt; idx++)
                    {
                        try
                        {
                            // A BREAK title ends the line, so CPU lines read only column 6 and
                            // network lines only column 4.
                            if (m_sTitleArr[MonitorCode][idx] == "BREAK")
                                break;

                            MICP = MeName;
                            AdwGeneral.SiteScopeMsrRec LRec = new AdwGeneral.SiteScopeMsrRec();
                            LRec.AddInfo = "";
                            LRec.NumberStr = "";
                            LRec.bValid = false;
                            // The extractor's result replaces the record filled in above. Values
                            // it marks invalid are skipped without logging.
                            LRec = AdwGeneral.Units.AdwGeneral.ExtractDataFromSSString(SL[idx]);
                            if (!LRec.bValid)
                                continue;
                            // Gives names such as Grp - Mon (% Used). A new name gets a new slot
                            // just as error names do.
                            MICP += " (" + m_sTitleArr[MonitorCode][idx] + ")";
                            ind = m_MIndexMap.FindStringID(MICP);
                            if (ind < 0)
                            {
                                m_DPMeasurements[m_DPCount].Machine = m_MachineName;
                                m_DPMeasurements[m_DPCount].MeName = MICP;
                                m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
                                m_DPMeasurements[m_DPCount].DPName = "offline_datapoint_" + SysUtils.IntToStr(m_DPCount + GDPCount);
                                ind = m_DPCount;
                                m_DPCount++;
                                CheckGrowMsrArray();
                                m_MIndexMap.Insert(MICP, ind);
                            }
                            // Stores the extracted number at this line's timestamp under the slot
                            // found or created above.
                            InsertOneRecordToFile(LRec.NumberStr, TimeBase, ind);
                        }
                        catch
                        {
                            // A failure on one column is logged, and the scan goes on with the
                            // next column.
                            m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_IMP_VAL + SL[idx] + ".");
                        }
                    }
                }

                // The input and output files are closed before WriteDataPointFiles runs, which is
                // when m_DPCount holds every data point added by this load.
                Borland.Delphi.Units.System.CloseFile(IMFile);
                CloseOutputFile();
                ((TStrings)SL).Free();
                ((TStrings)Period).Free();
                WriteDataPointFiles(GDPCount);
                // The map is released and nulled, so each load builds its name lookup from
                // scratch.
                m_MIndexMap.Free();
                m_MIndexMap = null;
            }

            return bLoad;
        }

        /// <summary>
        /// Parses the same line format as Load but stores values through InsertOneRecordToDataBase.
        /// Error data points get no DPName here.
        /// </summary>
        public override bool LoadToSession(string FileToLoad, int TimeFormat)
        {
            Borland.Delphi.Text IMFile = null;
            string SPerator;
            TStringList SL;
            int ind, idx;
            bool bLoad;
            string rstr, sTmp, MeName, MICP;
            TStringList Period;

            int DataStartIdx;
            int MonitorCode;
            int ManyMsgsAdded;
            int TimeBase;

            MonitorCode = (int)(AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNone);
            // Unlike Load, nothing is closed when the base call fails.
            bLoad = base.LoadToSession(FileToLoad, TimeFormat);
            if (bLoad)
            {

                m_MIndexMap = new TStrHashTable(256);
                TimeBase = 0;
                Borland.Delphi.Units.System.AssignFile(ref IMFile, FileToLoad);
                Borland.Delphi.Units.System.Reset(IMFile);
                SL = new TStringList();
                Period = new TStringList();
                SPerator = "\t";
                if (m_MachineName == "")
                    m_MachineName = LraConstants.Units.LraConstants.NOT_AVAILABLE;
                ManyMsgsAdded = 0;


                while (!IMFile.SeekEof())
                {
                    // Every 100th line, the VCL message queue is processed so the application
                    // keeps responding during long imports.
                    if (++ManyMsgsAdded == 100)
                    {
                        Forms.Application.ProcessMessages();
                        ManyMsgsAdded = 0;
                    }
                    DataStartIdx = 6;
                    rstr = IMFile.ReadWideString();
                    IMFile.ReadLn();

                    SL.Clear();
                    Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(rstr, SL, SPerator, false);

                    try
                    {
                        sTmp = SL[0];
                        Period.Clear();
                        Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(sTmp, Period, " ", false);
                        // The same time and date split as in Load. A column without both parts
                        // logs the line and skips it.
                        TimeBase = m_TimeDiffFromFileTime + AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(Period[1], Period[0], TimeFormat);
                    }
                    catch
                    {
                        m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_READ_TIME + rstr + LraConstants.Units.LraConstants.ELM_LINE_IGN);
                        continue;
                    }

                    try
                    {
                        // Disabled and warning lines are both dropped before the ERROR check, with
                        // the status compared case-insensitively.
                        if ((Lra_Functions.Units.Lra_Functions.StrEqualUC(SL[1], "disabled")) || (Lra_Functions.Units.Lra_Functions.StrEqualUC(SL[1], "WARNING")))
                            continue;

                        if (SysUtils.UpperCase(SL[1]) == "ERROR")
                        {
                            try
                            {
                                sTmp = SL[3];
                                if ((SysUtils.AnsiPos(":", SL[4]) == 0) && !(AdwGeneral.Units.AdwGeneral.IsAvalidNumberString(Lra_Functions.Units.Lra_Functions.RemoveChar(SL[4], ':'))))
                                    sTmp = sTmp + " - " + SL[4];

                                MeName = "Number of :" + char.ConvertFromUtf32(34) + sTmp + char.ConvertFromUtf32(34) + " Errors (" + SL[2] + ")";
                                ind = m_MIndexMap.FindStringID(MeName);
                                // Slots are allocated as in Load, except that DPName is left
                                // unset.
                                if (ind < 0)
                                {
                                    m_DPMeasurements[m_DPCount].Machine = m_MachineName;
                                    m_DPMeasurements[m_DPCount].MeName = MeName;
                                    m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
                                    ind = m_DPCount;
                                    m_DPCount++;
                                    CheckGrowMsrArray();
                                    m_MIndexMap.Insert(MeName, ind);
                                }
                                // Each error line is written to the database as a value of 1.
                                InsertOneRecordToDataBase("1", TimeBase, ind);
                            }
                            catch (Exception E)
                            {
                                m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_IMP + rstr + LraConstants.Units.LraConstants.GEM_INTERNAL2 + E.Message + ")");
                            }
                            continue;
                        }

                        MonitorCode = AdwGeneral.Units.AdwGeneral.GetSSMonitorCode(SL[2], SL[3]);

                        if (MonitorCode == (int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNone)
                        {
                            if (LoadTitleMap(SL[2], SL[3]))
                                MonitorCode = (int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtOTHER;
                            else
                            {
                                for (idx = 0; idx <= MAX_TITLE_COLS - 1; idx++)
                                    m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNone][idx] = "Mesurment " + SysUtils.IntToStr(idx - 5);
                                if (Lra_Functions.Units.Lra_Functions.CountCharsInString(SL[4], ',') > 0)
                                {
                                    Period.Clear();
                                    Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(SL[4], Period, false);

                                    for (idx = 0; idx <= Period.Count - 1; idx++)
                                    {
                                        m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNone][idx + 6] = AdwGeneral.Units.AdwGeneral.FixSSformat(Period[idx]);
                                        // A title that starts with "K " has every "K " in it
                                        // replaced by "bytes ", so "K free" becomes "bytes free".
                                        if (Lra_Functions.Units.Lra_Functions.StrHead(m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNone][idx + 6], "K "))
                                            m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNone][idx + 6] = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNone][idx + 6], "K ", "bytes ");
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Unlike Load, this message leaves out the exception text.
                        m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_IMP + rstr + ".");
                        continue;
                    }

                    if (MonitorCode == (int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNETWORK)
                        DataStartIdx = 4;

                    MeName = SL[2] + " - " + SL[3];
                    int tastpnt = SL.Count - 1;
                    for (idx = DataStartIdx; idx <= tastpnt; idx++)
                    {
                        try
                        {
                            if (m_sTitleArr[MonitorCode][idx] == "BREAK")
                                break;

                            MICP = MeName;
                            AdwGeneral.SiteScopeMsrRec LRec = new AdwGeneral.SiteScopeMsrRec();
                            LRec.AddInfo = "";
                            LRec.NumberStr = "";
                            LRec.bValid = false;
                            LRec = AdwGeneral.Units.AdwGeneral.ExtractDataFromSSString(SL[idx]);
                            if (!LRec.bValid)
                                continue;
                            MICP += " (" + m_sTitleArr[MonitorCode][idx] + ")";
                            ind = m_MIndexMap.FindStringID(MICP);
                            if (ind < 0)
                            {
                                m_DPMeasurements[m_DPCount].Machine = m_MachineName;
                                m_DPMeasurements[m_DPCount].MeName = MICP;
                                m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
                                ind = m_DPCount;
                                m_DPCount++;
                                CheckGrowMsrArray();
                                m_MIndexMap.Insert(MICP, ind);
                            }
                            InsertOneRecordToDataBase(LRec.NumberStr, TimeBase, ind);
                        }
                        catch
                        {
                            m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_IMP_VAL + SL[idx] + ".");
                        }
                    }
                }

                // No output file or data point files are written here. Only the input file, the
                // two lists and the map are released.
                Borland.Delphi.Units.System.CloseFile(IMFile);
                ((TStrings)SL).Free();
                ((TStrings)Period).Free();
                m_MIndexMap.Free();
                m_MIndexMap = null;
            }

            return bLoad;
        }

        /// <summary>
        /// Builds the monitor table from SiteScopeInfo.ini in the dat directory when that file
        /// exists. Then it sets up default and built-in column titles, which both load methods
        /// read.
        /// </summary>
        public TSiteScopeLogFile(string OutPutLocation) : base(OutPutLocation)
        {
            AdwGeneral.TSSMonDataRec[] InitArr = new AdwGeneral.TSSMonDataRec[MAX_MONITORS];

            int i, j;
            TStringList TL;
            TMyMemIniFile SiteScopeIni;
            string FName;

            // Every record is initialized before any ini data is read into it.
            int LastJ = 0;
            do
            {
                InitArr[LastJ].__Initialize__();
                LastJ++;
            } while (LastJ < MAX_MONITORS);
            m_MonDataMap = InitArr;

            FName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "SiteScopeInfo.ini";
            if (SysUtils.FileExists(FName))
            {
                SiteScopeIni = new TMyMemIniFile(FName, false);
                TL = new TStringList();
                SiteScopeIni.ReadSections(TL);
                int endsting = TL.Count - 1;
                // Section j fills entry j, in the order ReadSections returns the sections. Each
                // entry gets GroupName, MonitorName and Msr0 to Msr39, with missing keys read as
                // empty strings.
                for (j = 0; j <= endsting; j++)
                {
                    m_MonDataMap[j].sGroupName = SiteScopeIni.ReadString(TL[j], "GroupName", "");
                    m_MonDataMap[j].sMonitorName = SiteScopeIni.ReadString(TL[j], "MonitorName", "");
                    for (i = 0; i <= MAX_TITLE_COLS - 1; i++)
                        m_MonDataMap[j].sMesuerments[i] = SiteScopeIni.ReadString(TL[j], "Msr" + SysUtils.IntToStr(i), "");
                }
                TL.Free();
                SiteScopeIni.Free();
            }

            // Rows 0 to 5, each MAX_TITLE_COLS wide, filled with numbered defaults. For example,
            // column 6 reads "Mesurment 1" and column 0 reads "Mesurment -5".
            System.Array.Resize(ref m_sTitleArr, 6);
            for (j = 0; j <= m_sTitleArr.Length - 1; j++)
            {
                System.Array.Resize(ref m_sTitleArr[j], MAX_TITLE_COLS);
                for (i = 0; i <= MAX_TITLE_COLS - 1; i++)
                    m_sTitleArr[j][i] = "Mesurment " + SysUtils.IntToStr(i - 5);
            }

            // Built-in titles for known monitor types override the defaults at the columns where
            // their values appear.
            m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtWEBSERVER][6] = "Bytes/sec received";
            m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtWEBSERVER][7] = "Bytes/sec sent";
            m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtWEBSERVER][8] = "Packet errors/sec";
            m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtWEBSERVER][9] = "Active connections";
            m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtCPU][6] = "% Used";
            // BREAK directly after a title makes the value scan stop there, so CPU lines use only
            // their first value column.
            m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtCPU][7] = "BREAK";
            m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtDISK][6] = "% Used";
            m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtDISK][7] = "MB free";
            m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtDISK][8] = "Pages/sec";
            m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNETWORK][4] = "Round trip time - sec";
            m_sTitleArr[(int)AdwGeneral.Units.AdwGeneral.SiteScopeMonitorTypes.ssmtNETWORK][5] = "BREAK";
        }
    }
}
