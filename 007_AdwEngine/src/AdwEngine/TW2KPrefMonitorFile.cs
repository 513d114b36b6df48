/*
 * Reads a Performance Monitor style CSV log: a header row of quoted counter paths, then rows
 * holding a quoted timestamp and one quoted value per counter. Both loaders call the base loader
 * first, turn each header path with at least two parts into an entry in m_DPMeasurements, and then
 * walk the data rows. For each row they convert the timestamp into a time offset and pass every
 * value on with index column minus one. Load writes values through InsertOneRecordToFile and ends
 * by closing the output and writing data point files. LoadToSession sends non-blank values through
 * InsertOneRecordToDataBase. Header or first-row problems abort with false; a bad timestamp or
 * failed insert on a row is logged to m_Errors and only that row is lost.
 */
using Borland.Delphi;
using Borland.Vcl.Units;
using DelphiSystem = Borland.Delphi.Units.System;

namespace AdwEngine
{
    [Borland.Delphi.TUnitNameAttribute("AdwEngine")]
    public partial class TW2KPrefMonitorFile : TExternalTextFile
    {
        /// <summary>
        /// Returns whatever the base loader returned unless a format problem is found, so a
        /// successful run ends with Result still true from that call. Every early exit closes the
        /// input, closes the output, frees both lists and returns false.
        /// </summary>
        public override bool Load(string FileToLoad, int TimeFormat, int GDPCount)
        {
            bool Result = false;
            int i = 0;
            Borland.Delphi.Text PerfmonForInCor = default(Borland.Delphi.Text);
            Borland.Vcl.TStringList VectorList = null;
            Borland.Vcl.TStringList MsrNameVector = null;
            int TheTimeDiff = 0;
            bool FirstTime = false;
            string sLine = string.Empty;
            string TestStr = string.Empty;
            string DateStr1 = string.Empty;
            // FirstTime makes the stricter checks run only on the first data row. Those checks
            // cover the value format and the timestamp format, and they abort the whole load
            // rather than skip the row.
            FirstTime = true;

            // If the base loader fails, the output is still closed before returning, and the input
            // file here is never opened.
            Result = base.Load(FileToLoad, TimeFormat, GDPCount);
            if (Result == false)
            {
                this.CloseOutputFile();
                return Result;
            }

            // Opens the log as a Delphi text file; CheckIOResult after each file operation turns
            // an I/O error into an exception that leaves this method.
            DelphiSystem.AssignFile(ref PerfmonForInCor, FileToLoad);
            DelphiSystem.Reset(PerfmonForInCor);
            DelphiSystem.CheckIOResult();
            VectorList = new Borland.Vcl.TStringList();
            MsrNameVector = new Borland.Vcl.TStringList();
            // The first line is the header. Each field is wrapped in double quotes and fields are
            // separated by ","; ReadLn moves past the line break so the next read starts on the
            // first data row.
            sLine = PerfmonForInCor.ReadWideString();
            PerfmonForInCor.ReadLn();
            DelphiSystem.CheckIOResult();
            // Find all monitored datas
            sLine = sLine.Substring(0, sLine.Length - 1);
            // After the last and first characters are dropped, the outer quotes are gone, so
            // splitting on the three-character "," sequence yields bare fields. For example,
            // "Time","\\srv\Memory\Avail" becomes Time and \\srv\Memory\Avail.
            sLine = sLine.Length > 1 ? sLine.Substring(1) : string.Empty;
            Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(sLine, VectorList, "\",\"", false);
            // Needs the timestamp column plus at least one counter column; anything less is
            // reported as a format error.
            if (VectorList.Count < 2)
            {
                m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
                this.CloseOutputFile();
                DelphiSystem.CloseFile(PerfmonForInCor);
                DelphiSystem.CheckIOResult();
                VectorList.Free();
                MsrNameVector.Free();
                Result = false;
                return Result;
            }

            // Starts at 1 because column 0 is the timestamp heading, not a counter.
            for (i = 1; i <= VectorList.Count - 1; i = i + 1)
            {
                MsrNameVector.Clear();
                TestStr = VectorList[i];
                // Drops the two leading backslashes of the path before splitting on backslash. For
                // example, \\srv\Memory\Avail gives srv, Memory and Avail, and the result is
                // Machine srv with MeName "Memory (Avail)"; any parts past the third are not used
                // here.
                TestStr = TestStr.Length > 2 ? TestStr.Substring(2) : string.Empty;
                Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(TestStr, MsrNameVector, @"\", false);
                // Paths with three or more parts are named "counter (instance)", two-part paths
                // (machine and counter) just "counter", so every value column keeps its
                // measurement by position.
                if (MsrNameVector.Count >= 2)
                {
                    m_DPMeasurements[m_DPCount].Machine = SysUtils.LowerCase(MsrNameVector[0]);
                    m_DPMeasurements[m_DPCount].MeName = MsrNameVector.Count > 2 ? MsrNameVector[1] +" (" + MsrNameVector[2] + ")" : MsrNameVector[1];
                    m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
                    // The data point name is numbered after the global count, so with m_DPCount 3
                    // and GDPCount 10 the name ends in 13. CheckGrowMsrArray is called after every
                    // increment, before the next index is written.
                    m_DPMeasurements[m_DPCount].DPName = "offline_datapoint_" + SysUtils.IntToStr(m_DPCount + GDPCount);
                    m_DPCount = m_DPCount + 1;
                    CheckGrowMsrArray();
                }
            }
            // The machine name of the whole file is taken from the last accepted counter; it stays
            // unchanged when no counter was accepted.
            if (m_DPCount > 0)
            {
                m_MachineName = m_DPMeasurements[m_DPCount - 1].Machine;
            }
            // Reads data rows until SeekEof reports only whitespace or end of file remains, so
            // trailing blank lines end the loop instead of being parsed.
            while (true)
            {
                bool AtEnd = PerfmonForInCor.SeekEof();
                DelphiSystem.CheckIOResult();
                if (AtEnd)
                    break;
                sLine = PerfmonForInCor.ReadWideString();
                PerfmonForInCor.ReadLn();
                DelphiSystem.CheckIOResult();
                VectorList.Clear();
                sLine = sLine.Substring(0, sLine.Length - 1);
                sLine = sLine.Length > 1 ? sLine.Substring(1) : string.Empty;
                Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(sLine, VectorList, "\",\"", false);
                if (FirstTime)
                {
                    // A first-row value that is neither a number nor blank means the file is not
                    // in the expected layout, and the load stops here.
                    if (!AdwGeneral.Units.AdwGeneral.IsAvalidNumberString(VectorList[1]) && SysUtils.Trim(VectorList[1]) != "")
                    {
                        m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
                        DelphiSystem.CloseFile(PerfmonForInCor);
                        DelphiSystem.CheckIOResult();
                        this.CloseOutputFile();
                        VectorList.Free();
                        MsrNameVector.Free();
                        Result = false;
                        return Result;
                    }
                    // Collecting PerfMon start time
                    try
                    {
                        // The last four characters of the timestamp are cut off, and the rest is
                        // split on spaces into a date piece and a time piece. A stamp of the form
                        // "<date> <time>.fff" loses ".fff". The converted value is thrown away
                        // here; the call only checks that the first row can be read.
                        DateStr1 = VectorList[0];
                        DateStr1 = DateStr1.Substring(0, DateStr1.Length - 4);
                        MsrNameVector.Clear();
                        Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(DateStr1, MsrNameVector, " ", false);
                        AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(MsrNameVector[0], MsrNameVector[1], TimeFormat);
                    }
                    catch (System.Exception)
                    {
                        m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_TIME_FMT);
                        DelphiSystem.CloseFile(PerfmonForInCor);
                        DelphiSystem.CheckIOResult();
                        this.CloseOutputFile();
                        VectorList.Free();
                        MsrNameVector.Free();
                        Result = false;
                        return Result;
                    }
                    // After this, rows are no longer checked for value format, and a time parse
                    // failure only skips the row.
                    FirstTime = false;
                }
                // Collecting PerfMon timestamp
                try
                {
                    DateStr1 = VectorList[0];
                    DateStr1 = DateStr1.Substring(0, DateStr1.Length - 4);
                    MsrNameVector.Clear();
                    Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(DateStr1, MsrNameVector, " ", false);
                    // The row time is the converted stamp plus m_TimeDiffFromFileTime. This same
                    // offset is passed with every value of the row.
                    TheTimeDiff = m_TimeDiffFromFileTime + AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(MsrNameVector[0], MsrNameVector[1], TimeFormat);
                }
                catch (System.Exception)
                {
                    m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_READ_TIME + sLine + LraConstants.Units.LraConstants.ELM_LINE_IGN);
                    // Logs the whole row text and moves on, so one bad timestamp drops only its
                    // own row.
                    continue;
                }
                try
                {
                    for (i = 1; i <= VectorList.Count - 1; i = i + 1)
                    {
                        // The value in column i goes to measurement i - 1 because column 0 is the
                        // timestamp; every header column after the timestamp with at least two
                        // path parts produced a measurement.
                        this.InsertOneRecordToFile(VectorList[i], TheTimeDiff, i - 1);
                    }
                }
                catch (System.Exception E)
                {
                    // An exception from any insert leaves the for loop, so the remaining columns
                    // of that row are not written. The error records the row text and the
                    // exception message, and reading continues with the next row.
                    m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_IMP + sLine + LraConstants.Units.LraConstants.GEM_INTERNAL2 + E.Message + ")");
                }
            }
            // The input is closed and the lists are freed before CloseOutputFile, and
            // WriteDataPointFiles runs last, after all rows have been written.
            DelphiSystem.CloseFile(PerfmonForInCor);
            DelphiSystem.CheckIOResult();
            VectorList.Free();
            MsrNameVector.Free();
            this.CloseOutputFile();
            this.WriteDataPointFiles(GDPCount);
            return Result;
        }

        /// <summary>
        /// Follows the same header and row parsing as Load but does not build data point names or
        /// touch the output file. It returns false only if the base call fails or the header or
        /// first row is rejected.
        /// </summary>
        public override bool LoadToSession(string FileToLoad, int TimeFormat)
        {
            bool Result = false;
            int i = 0, x = 0;
            Borland.Delphi.Text PerfmonForInCor = default(Borland.Delphi.Text);
            Borland.Vcl.TStringList VectorList = null;
            Borland.Vcl.TStringList MsrNameVector = null;
            int TheTimeDiff = 0;
            bool FirstTime = false;
            string sLine = string.Empty;
            string TestStr = string.Empty;
            string DateStr1 = string.Empty;
            FirstTime = true;
            // When the base call fails, the whole body is skipped and false is returned without
            // opening the log.
            Result = base.LoadToSession(FileToLoad, TimeFormat);
            if (Result)
            {
                DelphiSystem.AssignFile(ref PerfmonForInCor, FileToLoad);
                DelphiSystem.Reset(PerfmonForInCor);
                DelphiSystem.CheckIOResult();
                VectorList = new Borland.Vcl.TStringList();
                MsrNameVector = new Borland.Vcl.TStringList();
                sLine = PerfmonForInCor.ReadWideString();
                PerfmonForInCor.ReadLn();
                DelphiSystem.CheckIOResult();
                sLine = sLine.Substring(0, sLine.Length - 1);
                sLine = sLine.Length > 1 ? sLine.Substring(1) : string.Empty;
                Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(sLine, VectorList, "\",\"", false);
                // Unlike Load, this path sets Result to false and falls through to the final
                // return instead of returning at once.
                if (VectorList.Count < 2)
                {
                    this.m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
                    DelphiSystem.CloseFile(PerfmonForInCor);
                    DelphiSystem.CheckIOResult();
                    VectorList.Free();
                    MsrNameVector.Free();
                    Result = false;
                }
                else
                {
                    // The column count is taken once from the header split. VectorList is reused
                    // for each data row, and each row's own count drives the value loop.
                    int LastCounter = VectorList.Count - 1;
                    for (i = 1; i <= LastCounter; i = i + 1)
                    {
                        MsrNameVector.Clear();
                        TestStr = VectorList[i];
                        TestStr = TestStr.Length > 2 ? TestStr.Substring(2) : string.Empty;
                        Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(TestStr, MsrNameVector, @"\", false);
                        // Two-part paths are accepted here as in Load. Paths with more than three
                        // parts keep their extra segments joined by backslashes.
                        if (MsrNameVector.Count >= 2)
                        {
                            switch (MsrNameVector.Count)
                            {
                                case 2: // Machine and Counter
                                    m_DPMeasurements[m_DPCount].Machine = SysUtils.LowerCase(MsrNameVector[0]);
                                    m_DPMeasurements[m_DPCount].MeName = MsrNameVector[1];
                                    m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
                                    m_DPCount = m_DPCount + 1;
                                    break;
                                case 3: // Machine , Counter, and Instance
                                    m_DPMeasurements[m_DPCount].Machine = SysUtils.LowerCase(MsrNameVector[0]);
                                    m_DPMeasurements[m_DPCount].MeName = MsrNameVector[1] + " (" + MsrNameVector[2] + ")";
                                    m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
                                    m_DPCount = m_DPCount + 1;
                                    break;
                                default: // Machine Counter and more instance/object...
                                    m_DPMeasurements[m_DPCount].Machine = SysUtils.LowerCase(MsrNameVector[0]);
                                    m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
                                    m_DPMeasurements[m_DPCount].MeName = MsrNameVector[1];
                                    // Every segment after the counter is appended with a leading
                                    // backslash, so the four parts srv, A, B and C give MeName
                                    // A\B\C.
                                    for (int j = 2; j < MsrNameVector.Count; j++)
                                    {
                                        m_DPMeasurements[m_DPCount].MeName += "\\" + MsrNameVector[j];
                                    }
                                    m_DPCount = m_DPCount + 1;
                                    break;
                            }
                            CheckGrowMsrArray();
                        }
                    }
                    // As in Load, the file's machine name is that of the last accepted counter.
                    if (m_DPCount > 0)
                    {
                        m_MachineName = m_DPMeasurements[m_DPCount - 1].Machine;
                    }
                    x = 0;
                    while (true)
                    {
                        bool AtEnd = PerfmonForInCor.SeekEof();
                        DelphiSystem.CheckIOResult();
                        if (AtEnd)
                            break;
                        x = x + 1;
                        // Every 100th row lets the VCL application handle pending window messages,
                        // so the UI keeps responding during a long import; the counter then
                        // restarts at zero.
                        if (x == 100)
                        {
                            Forms.Application.ProcessMessages();
                            x = 0;
                        }
                        sLine = PerfmonForInCor.ReadWideString();
                        PerfmonForInCor.ReadLn();
                        DelphiSystem.CheckIOResult();
                        VectorList.Clear();
                        sLine = sLine.Substring(0, sLine.Length - 1);
                        sLine = sLine.Length > 1 ? sLine.Substring(1) : string.Empty;
                        Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(sLine, VectorList, "\",\"", false);
                        // Same first-row checks as Load. The early returns here do not call
                        // CloseOutputFile, which matches this method never using the output file.
                        if (FirstTime)
                        {
                            if (!AdwGeneral.Units.AdwGeneral.IsAvalidNumberString(VectorList[1]) && SysUtils.Trim(VectorList[1]) != "")
                            {
                                m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
                                DelphiSystem.CloseFile(PerfmonForInCor);
                                DelphiSystem.CheckIOResult();
                                VectorList.Free();
                                MsrNameVector.Free();
                                Result = false;
                                return Result;
                            }
                            // Collecting PerfMon start time
                            try
                            {
                                DateStr1 = VectorList[0];
                                // Only validates the first row's stamp; the converted value is
                                // discarded, and the stamp is parsed again below for the row
                                // itself.
                                DateStr1 = DateStr1.Substring(0, DateStr1.Length - 4);
                                MsrNameVector.Clear();
                                Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(DateStr1, MsrNameVector, " ", false);
                                AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(MsrNameVector[0], MsrNameVector[1], TimeFormat);
                            }
                            catch (System.Exception)
                            {
                                m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_TIME_FMT);
                                DelphiSystem.CloseFile(PerfmonForInCor);
                                DelphiSystem.CheckIOResult();
                                VectorList.Free();
                                MsrNameVector.Free();
                                Result = false;
                                return Result;
                            }
                            FirstTime = false;
                        }
                        // Collecting PerfMon timestamp
                        try
                        {
                            DateStr1 = VectorList[0];
                            DateStr1 = DateStr1.Substring(0, DateStr1.Length - 4);
                            MsrNameVector.Clear();
                            Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(DateStr1, MsrNameVector, " ", false);
                            // A stamp that fails to convert is logged together with the row, and
                            // the continue below skips that row entirely.
                            TheTimeDiff = m_TimeDiffFromFileTime + AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(MsrNameVector[0], MsrNameVector[1], TimeFormat);
                        }
                        catch (System.Exception)
                        {
                            m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_READ_TIME + sLine + LraConstants.Units.LraConstants.ELM_LINE_IGN);
                            continue;
                        }
                        try
                        {
                            // Values equal to an empty string or a single space are skipped, but
                            // the index i - 1 still advances, so later values keep their
                            // measurement positions.
                            int LastValue = VectorList.Count - 1;
                            for (i = 1; i <= LastValue; i = i + 1)
                            {
                                // Skip the empty value
                                if (VectorList[i] != "" && VectorList[i] != " ")
                                {
                                    this.InsertOneRecordToDataBase(VectorList[i], TheTimeDiff, i - 1);
                                }
                            }
                        }
                        catch (System.Exception E)
                        {
                            // As in Load, a failed insert stops the rest of that row only; the
                            // message holds the row text and the exception text.
                            m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_IMP +
                            sLine + LraConstants.Units.LraConstants.GEM_INTERNAL2 + E.Message + ")");
                        }
                    }
                    // Reached only when the header was accepted and every row was read; the input
                    // is closed and both lists are freed here.
                    DelphiSystem.CloseFile(PerfmonForInCor);
                    DelphiSystem.CheckIOResult();
                    VectorList.Free();
                    MsrNameVector.Free();
                }
            }
            // Result still holds the base call's value unless the header check set it to false.
            return Result;
        }

        /// <summary>
        /// Passes the output location straight to the base class; nothing else is set up here.
        /// </summary>
        public TW2KPrefMonitorFile(string OutPutLocation)
            : base(OutPutLocation)
        {
        }
    }
}
