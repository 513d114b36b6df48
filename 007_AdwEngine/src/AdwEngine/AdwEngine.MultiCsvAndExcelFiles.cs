/*
 * Imports tables of measurements from CSV and Excel files, where each row holds a date, a time, a
 * row name and numeric value columns, and turns each value column into datapoints.
 * TMultipalCSVFile parses the text itself. It checks the header and the first data row, then
 * builds a key for every cell from the header's location cell, the row name and the column header,
 * using m_MIndexMap to reuse one datapoint index across rows. Load writes values through
 * InsertOneRecordToFile and then WriteDataPointFiles, while LoadToSession sends them to
 * InsertOneRecordToDataBase. The two Excel classes require an .XLS extension, convert the workbook
 * to a CSV file, hand that file to their base class's loader and delete it afterwards.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using AdwGeneral.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using GeneralClasses;
using Lra_Functions.Units;
using LraConstants.Units;
using Enumerable = System.Linq.Enumerable;

namespace AdwEngine
{
	[TUnitName("AdwEngine")]
	public partial class TMultipalCSVFile : TExternalTextFile
	{
		/// <summary>
		/// Maps each datapoint key string to its index in m_DPMeasurements. It is created at the
		/// start of each load and freed and set to null when a load runs to its end.
		/// </summary>
		protected internal TStrHashTable m_MIndexMap;
		
		/// <summary>
		/// The lowercased name is copied into the Machine field of every datapoint that a later
		/// load creates.
		/// </summary>
		protected internal override void SetMachineName(string MachineName)
		{
			m_MachineName = SysUtils.LowerCase(MachineName);
		}
		
		/// <summary>
		/// Returns false when the base load fails, the header is malformed, or the first data row
		/// fails validation or its time does not parse. Bad times in later rows and failed cell
		/// inserts only add entries to m_Errors, and the method still returns true.
		/// </summary>
		public override bool Load(string FileToLoad, int TimeFormat, int GDPCount)
		{
			Text aFile = default(Text);
			TStringList aStringList;
			bool Result;
			string L;
			string LocationName;
			string AString;
			TStringList aLocationsList;
			var aBuffer = new char[4096];
			
			bool FirstRecord;
			
			int NowFileTime;
			int K;
			int i;
			
			FirstRecord = true;
			
            // The base load runs first and its result is passed through. On failure nothing here
            // has been opened yet, so only the output file is closed.
            Result = base.Load(FileToLoad, TimeFormat, GDPCount);
            if (!Result)
            {
                CloseOutputFile();
                return Result;
            }

            // Holds one entry per distinct key, for this file only.
            m_MIndexMap = new TStrHashTable(256); // (To check if the DP exists)
            NowFileTime = 0;

            // open the file for reading
            Borland.Delphi.Units.System.AssignFile(ref aFile, FileToLoad);
            // Reset opens the text file for reading from its start, so the first read returns the
            // header row.
            Borland.Delphi.Units.System.Reset(aFile);

            aStringList = new TStringList();
            aLocationsList = new TStringList();
            
            // Step 1:  looking at the first line to see if the required fields are present
            L = aFile.ReadWideString();
            // ReadWideString stops at the end of the line, so ReadLn is needed to move past the
            // line break before the next read.
            aFile.ReadLn();
            
            Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(L, aLocationsList, false); // check columns header
            // With fewer than four header cells there is no value column, because columns 0 to 2
            // are date, time and location. "Date,Time,Site A" alone is rejected here.
            if (aLocationsList.Count < 4)
            {
                m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
                CloseOutputFile();
                Borland.Delphi.Units.System.CloseFile(aFile);
                aStringList.Free();
                aLocationsList.Free();
                m_MIndexMap.Free();
                Result=false;
                return Result;
            }

            // The third header cell becomes the prefix of every datapoint key in this file, for
            // example "Site A".
            LocationName = aLocationsList[2].Trim();

            // Make sure the first two elements in this header are "date" and "time"
            if (SysUtils.UpperCase(aLocationsList[0].Trim()) != "DATE" || SysUtils.UpperCase(aLocationsList[1].Trim()) != "TIME")
            {
                m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
                CloseOutputFile();
                Borland.Delphi.Units.System.CloseFile(aFile);
                aStringList.Free();
                aLocationsList.Free();
                Result=false;
                return Result;
            }
            
            // the header is okay, we don't consider it in the rest of the process
            while (!(aFile.SeekEof()))
            {


                // Step 2: read the time and convert it to time stamp
                L = aFile.ReadWideString();
                aFile.ReadLn();
                aStringList.Clear();
                Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(L, aStringList, false); // read a line of csv
                // Only the first data row is checked for layout and time format. Later rows are
                // checked only through their time parse.
                if (FirstRecord)
                {
                    // skip the empty cells up to the row's name
                    i = 2;

                    // The bound Count - 2 keeps i + 1 inside the list for the number check below.
                    // With 5 cells, i can reach at most 3, so i + 1 is at most 4.
                    while (i < aStringList.Count - 2 && aStringList[i] == "")
                        i++;

                    // the row's name must not be a number, and the column after it must be one
                    if (aStringList.Count < 4 || AdwGeneral.Units.AdwGeneral.IsAvalidNumberString(aStringList[i])
                        || !AdwGeneral.Units.AdwGeneral.IsAvalidNumberString(aStringList[i + 1]))
                    {
                        m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
                        CloseOutputFile();
                        Borland.Delphi.Units.System.CloseFile(aFile);
                        aStringList.Free();
                        aLocationsList.Free();
                        m_MIndexMap.Free();
                        Result=false;
                        return Result;
                    }
                    
                    try
                    {
                        // The parsed value is discarded here. The call only proves the format, and
                        // a failure on the first row aborts the whole load.
                        AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(aStringList[0], aStringList[1], TimeFormat);
                    }
                    catch(Exception)
                    {
                        m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_TIME_FMT);
                        CloseOutputFile();
                        Borland.Delphi.Units.System.CloseFile(aFile);
                        aStringList.Free();
                        aLocationsList.Free();
                        m_MIndexMap.Free();
                        Result=false;
                        return Result;
                    }
                    
                    FirstRecord = false;
                }
                try
                {
                    // m_TimeDiffFromFileTime is added to every parsed timestamp, so all values in
                    // the file move by the same offset.
                    NowFileTime = m_TimeDiffFromFileTime + AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(aStringList[0], aStringList[1], TimeFormat);
                }
                catch(Exception)
                {
                    // A row whose time fails to parse is logged with its full text and skipped
                    // whole. No datapoint is created for it.
                    m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_READ_TIME + L + LraConstants.Units.LraConstants.ELM_LINE_IGN);
                    continue;
                }
                
                // Step 3: open datapoints
                for (i = 3; i <= System.Math.Min(aStringList.Count, aLocationsList.Count) - 1; i++)
                {
                    // The datapoint key is built from the header's third cell, the row name in
                    // column 2 and the header cell of column i, so the same row name under the
                    // same location header always maps to the same datapoint across rows. Cells of
                    // a data row beyond the header's columns are not read.
                    AString = LocationName + " " + SysUtils.Trim(aStringList[2]) + " (" + SysUtils.Trim(aLocationsList[i]) + ")";
                    K = m_MIndexMap.FindStringID(AString);
                    if (K < 0)
                    {
                        // A new datapoint is identified, append the new record to the end of the m_DPMeasurements array
                        m_DPMeasurements[m_DPCount].Machine = m_MachineName;
                        m_DPMeasurements[m_DPCount].MeName = AString;
                        m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
                        // Numbering starts at GDPCount. With GDPCount 10, the first new datapoint
                        // in this file is "offline_datapoint_10".
                        m_DPMeasurements[m_DPCount].DPName = "offline_datapoint_" + SysUtils.IntToStr(m_DPCount + GDPCount);
                        K = m_DPCount;
                        m_DPCount += 1;
                        // It is called right after the count grows, before the next new datapoint
                        // is written at m_DPCount.
                        CheckGrowMsrArray();

                        m_MIndexMap.Insert(AString, K); // save to the hash table to continue the process 
                    }
                    try
                    {
                        // A failing cell adds an error that includes the whole line, and the loop
                        // goes on with the next column.
                        InsertOneRecordToFile(aStringList[i], NowFileTime, K);
                    }
                    catch(Exception e)
                    {
                        m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_IMP + L + LraConstants.Units.LraConstants.GEM_INTERNAL2 + e.Message + ")");
                    }
                }
                ;
            }
            
            Borland.Delphi.Units.System.CloseFile(aFile);
            // The output file is closed before WriteDataPointFiles runs over the datapoints
            // collected above.
            CloseOutputFile();
            aStringList.Free();
            aLocationsList.Free();
            
            WriteDataPointFiles(GDPCount);


            m_MIndexMap.Free();
            // Setting the field to null keeps a later call from reaching the freed table.
            m_MIndexMap = null;
			return Result;
		}
		
		/// <summary>
		/// Follows the same parsing and validation as Load, but stores the values through
		/// InsertOneRecordToDataBase. It assigns no DPName, closes no output file and writes no
		/// datapoint files.
		/// </summary>
		public override bool LoadToSession(string FileToLoad, int TimeFormat)
		{
			Text aFile = default(Text);
            int i, K, Count, NowFileTime;
			bool Result;
			string L, LocationName, AString;
			TStringList aStringList, aHeaderStringList;
			var aBuffer = new char[4096];
			bool FirstRecord;
			
			FirstRecord = true;
			
            // If the base call fails, the method returns at once, before the file or any list is
            // opened.
            Result = base.LoadToSession(FileToLoad, TimeFormat);
            if (!(Result))
            {
                return Result;
            }

            m_MIndexMap = new TStrHashTable(256); // (To check if the DP exists)

            NowFileTime = 0;

            // open the file for reading
            Borland.Delphi.Units.System.AssignFile(ref aFile, FileToLoad);
            Borland.Delphi.Units.System.Reset(aFile);

            aStringList = new TStringList();
            aHeaderStringList = new TStringList();
            
            // Step 1:  looking at the first line to see if the required fields are present
            L = aFile.ReadWideString();
            aFile.ReadLn();
            
            Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(L, aHeaderStringList, false); // check columns header
            if (aHeaderStringList.Count < 4)
            {
                m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
                Borland.Delphi.Units.System.CloseFile(aFile);
                aStringList.Free();
                aHeaderStringList.Free();
                m_MIndexMap.Free();
                Result=false;
                return Result;
            }

            LocationName = aHeaderStringList[2].Trim();

            // Make sure the first two elements in this header are "date" and "time"
            if (SysUtils.UpperCase(aHeaderStringList[0].Trim()) != "DATE" || SysUtils.UpperCase(aHeaderStringList[1].Trim()) != "TIME")
            {
                m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
                Borland.Delphi.Units.System.CloseFile(aFile);
                aStringList.Free();
                aHeaderStringList.Free();
                Result=false;
                return Result;
            }

            Count = 0;

            // the header is okay, we don't consider it in the rest of the process
            while (!(aFile.SeekEof()))
            {
                Count += 1;
                // Every 100 rows, pending application messages are processed so the user interface
                // keeps responding during long imports.
                if (Count == 100)
                {
                    Forms.Application.ProcessMessages();
                    Count = 0;
                }
                
                // Step 2: read the time and convert it to time stamp
                L = aFile.ReadWideString();
                aFile.ReadLn();
                aStringList.Clear();
                // The header was split with CommaDelimitedStringtoStringList, but data rows here
                // use ParseCommaStringToStringList, so cell splitting can differ from Load.
                ParseCommaStringToStringList(L, ref aStringList); // read a line of csv
                if (FirstRecord)
                {
                    // skip the empty cells up to the row's name
                    i = 2;
                    
                    while (i < aStringList.Count - 2 && aStringList[i] == "")
                        i++;

                    // the row's name must not be a number, and the column after it must be one
                    if(aStringList.Count < 4 || AdwGeneral.Units.AdwGeneral.IsAvalidNumberString(aStringList[i])
                       || !AdwGeneral.Units.AdwGeneral.IsAvalidNumberString(aStringList[i + 1]))
                    {
                        m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
                        Borland.Delphi.Units.System.CloseFile(aFile);
                        aStringList.Free();
                        aHeaderStringList.Free();
                        m_MIndexMap.Free();
                        Result=false;
                        return Result;
                    }

                    try
                    {
                        AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(aStringList[0], aStringList[1], TimeFormat);
                    }
                    catch(Exception)
                    {
                        m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_TIME_FMT);
                        Borland.Delphi.Units.System.CloseFile(aFile);
                        aStringList.Free();
                        aHeaderStringList.Free();
                        m_MIndexMap.Free();
                        Result=false;
                        return Result;
                    }

                    FirstRecord = false;
                }
                try
                {
                    NowFileTime = m_TimeDiffFromFileTime + AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(aStringList[0], aStringList[1], TimeFormat);
                }
                catch(Exception)
                {
                    m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_READ_TIME + L + LraConstants.Units.LraConstants.ELM_LINE_IGN);

                    continue;
                }

                // Step 3: open datapoints
                for (i = 3; i <= System.Math.Min(aStringList.Count, aHeaderStringList.Count) - 1; i++)
                {
                    AString = LocationName + " " + SysUtils.Trim(aStringList[2]) + " (" + SysUtils.Trim(aHeaderStringList[i]) + ")";
                    K = m_MIndexMap.FindStringID(AString);
                    if (K < 0)
                    {
                        // A new datapoint is identified, append the new record to the end of the m_DPMeasurements array
                        m_DPMeasurements[m_DPCount].Machine = m_MachineName;
                        m_DPMeasurements[m_DPCount].MeName = AString;
                        m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
                        K = m_DPCount;
                        m_DPCount += 1;
                        CheckGrowMsrArray();

                        m_MIndexMap.Insert(AString, K); // save to the hash table to continue the process 
                    }
                    try
                    {
                        // Per-cell failures are logged and skipped, as in Load.
                        InsertOneRecordToDataBase(aStringList[i], NowFileTime, K);
                    }
                    catch(Exception e)
                    {
                        m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_IMP + L + LraConstants.Units.LraConstants.GEM_INTERNAL2 + e.Message + ")");
                    }
                }
            }

            Borland.Delphi.Units.System.CloseFile(aFile);

            aStringList.Free();
            aHeaderStringList.Free();

            m_MIndexMap.Free();
            m_MIndexMap = null;
			return Result;
		}
		
		public TMultipalCSVFile(string OutPutLocation):base(OutPutLocation)
		{
		}
	}
	
	
	[TUnitName("AdwEngine")]
	public partial class TConvExcelFile : TConvCSVFile
	{
		/// <summary>
		/// Accepts only files with an .XLS extension. The workbook is converted to a CSV file and
		/// loaded by the base CSV class.
		/// </summary>
		public override bool Load(string FileToLoad, int TimeFormat, int GDPCount)
		{
			bool Result;
			
			if (!CheckFileExtention(FileToLoad, ".XLS"))
			{
				Result = false;
				m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
			}
			else
			{
                // The returned path names the converted CSV file, and from here on it replaces the
                // workbook path.
                FileToLoad = AdwGeneral.Units.AdwGeneral.ConvertToXLSToCSVFile(FileToLoad);
                if (SysUtils.FileExists(FileToLoad))
                {
                    Result = base.Load(FileToLoad, TimeFormat, GDPCount);
                    // The converted file is deleted whatever the base load returned.
                    SysUtils.DeleteFile(FileToLoad);
                }
                else
                {
                    // When the converted file is missing, false is returned without adding an
                    // entry to m_Errors.
                    Result = false;
                }
			}
			return Result;
		}
		
		public override bool LoadToSession(string FileToLoad, int TimeFormat)
		{
			bool Result;
			
			if (!CheckFileExtention(FileToLoad, ".XLS"))
			{
				Result = false;
				m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
			}
			else
			{
                FileToLoad = AdwGeneral.Units.AdwGeneral.ConvertToXLSToCSVFile(FileToLoad);
				if (SysUtils.FileExists(FileToLoad))
				{
					Result = base.LoadToSession(FileToLoad, TimeFormat);
					// The temp csv file is unused in the process and can be deleted 
					SysUtils.DeleteFile(FileToLoad);
				}
				else
				{
					Result = false;
				}
			}
			return Result;
		}
		
		public TConvExcelFile(string OutPutLocation):base(OutPutLocation)
		{
		}
	}
	
	
	[TUnitName("AdwEngine")]
	public partial class TMultipalExcelFile : TMultipalCSVFile
	{
		/// <summary>
		/// Does the same as TConvExcelFile.Load, but the converted CSV goes to the multi-column
		/// parser of TMultipalCSVFile.
		/// </summary>
		public override bool Load(string FileToLoad, int TimeFormat, int GDPCount)
		{
			bool Result;
			if (!CheckFileExtention(FileToLoad, ".XLS"))
			{
				Result = false;
				m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
			}
			else
			{
                FileToLoad = AdwGeneral.Units.AdwGeneral.ConvertToXLSToCSVFile(FileToLoad);
                if (SysUtils.FileExists(FileToLoad))
                {
                    Result = base.Load(FileToLoad, TimeFormat, GDPCount);
                    SysUtils.DeleteFile(FileToLoad);
                }
                else
                {
                    Result = false;
                }
			}
			return Result;
		}
		
		/// <summary>
		/// Performs the .XLS check, the conversion and the deletion as Load does, then imports into
		/// the session through TMultipalCSVFile.LoadToSession.
		/// </summary>
		public override bool LoadToSession(string FileToLoad, int TimeFormat)
		{
			bool Result;
			if (!CheckFileExtention(FileToLoad, ".XLS"))
			{
				Result = false;
				m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
			}
			else
			{
                FileToLoad = AdwGeneral.Units.AdwGeneral.ConvertToXLSToCSVFile(FileToLoad);
                if (SysUtils.FileExists(FileToLoad))
                {
                    Result = base.LoadToSession(FileToLoad, TimeFormat);
                    // The converted file is removed after the import, whether or not it succeeded.
                    SysUtils.DeleteFile(FileToLoad);
                }
                else
                {
                    Result = false;
                }
			}
			return Result;
		}
		
		public TMultipalExcelFile(string OutPutLocation):base(OutPutLocation)
		{
		}
	}
}
