/*
 * Imports measurement data from delimited text files, or from spreadsheets converted to CSV, using
 * a layout read from one INI section. SetFileData must run first, because it sets the columns,
 * delimiter, skipped lines and ignored columns that every load uses. Load writes records to output
 * files and LoadToSession writes them to the database. When a master column is configured, both
 * hand off to their master variants, which key data points by master value plus header name
 * through m_MIndexMap instead of by column through m_DPDataMap. All four loaders share the same
 * helpers: preparing the source, converting line ends, skipping to the header, validating the
 * first row and parsing row times.
 */
using System;

namespace AdwEngine
{
	[Borland.Delphi.TUnitNameAttribute("AdwEngine")]
	public partial class TCustomeExtFile : TExternalTextFile
	{
		/// <summary>
		/// Used directly as zero-based indexes into each split row.
		/// </summary>
		protected internal int m_DateCol;
		protected internal int m_TimeCol;
		/// <summary>
		/// A value of -1 means no master column; any other value routes Load and LoadToSession to
		/// their master variants.
		/// </summary>
		protected internal int m_MasterCol;
		/// <summary>
		/// Stored with a leading dot and in upper case, so the INI value "csv" becomes ".CSV"; only
		/// ".XLS" triggers conversion.
		/// </summary>
		protected internal string m_FileExt;
		/// <summary>
		/// Zero-based columns that hold no measurements: the time and date columns, the master
		/// column when set, and each numeric IgnorCols entry minus one.
		/// </summary>
		protected internal LRTypes.NumbersListRec m_IngnorFlds;
		protected internal int m_IgnoreFirstLines;
		protected internal string m_FormtName;
		protected internal bool m_NeedConvert;
		/// <summary>
		/// In the plain layout, maps a column index to the data point index created for it from the
		/// header; entries for ignored columns are never assigned.
		/// </summary>
		protected internal AdwGeneral.ExtNumbersListRec m_DPDataMap;
		/// <summary>
		/// Replaced by "," when an XLS source is converted, because the converted file is
		/// comma-separated.
		/// </summary>
		protected internal string m_DelimiterStr;
		/// <summary>
		/// Created at the start of each master load and freed at its end, so data point lookup by
		/// name only spans one file.
		/// </summary>
		protected internal GeneralClasses.TStrHashTable m_MIndexMap;

		/// <summary>
		/// A linear scan of the ignored list; duplicate entries in the list have no effect on the
		/// result.
		/// </summary>
		protected internal bool ColIsMeasurement(int Index)
		{
			for (int ignored = 0; ignored < m_IngnorFlds.Count; ignored++)
			{
				if (m_IngnorFlds.Values[ignored] == Index)
				{
					return false;
				}
			}
			return true;
		}

		protected internal override void SetMachineName(string MachineName)
		{
			m_MachineName = Borland.Vcl.Units.SysUtils.LowerCase(MachineName);
		}

		protected internal override void SetTimeHandleData(int iTimeHandleData, int iTimeAttrib, int iScenStartTime, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int iScenEndTime)
		{
			base.SetTimeHandleData(iTimeHandleData, iTimeAttrib, iScenStartTime, iScenEndTime);
		}

		protected internal override string GetFileExt()
		{
			return m_FileExt;
		}

		private static string LoadResourceText(string Key)
		{
			// Keys arrive in the form "LraConstants:NAME" and are resolved against the
			// LraConstants unit's resources.
			return Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), Key);
		}

		private static void CheckIOResult()
		{
			// Each file helper calls this straight after its I/O step, so an I/O error is raised
			// at the call that caused it.
			Borland.Delphi.Units.System.CheckIOResult();
		}

		private static Borland.Delphi.Text OpenTextFile(string FileName)
		{
			Borland.Delphi.Text textFile = default;
			Borland.Delphi.Units.System.AssignFile(ref textFile, FileName);
			Borland.Delphi.Units.System.Reset(textFile);
			CheckIOResult();
			return textFile;
		}

		private static void CloseTextFile(Borland.Delphi.Text TextFile)
		{
			Borland.Delphi.Units.System.CloseFile(TextFile);
			CheckIOResult();
		}

		private static bool IsAtEnd(Borland.Delphi.Text TextFile)
		{
			// SeekEof skips blanks and line breaks, so trailing empty lines count as end of file
			// and never become rows.
			bool atEnd = TextFile.SeekEof();
			CheckIOResult();
			return atEnd;
		}

		private static string ReadTextLine(Borland.Delphi.Text TextFile)
		{
			string line = TextFile.ReadWideString();
			// ReadWideString stops at the line break, and ReadLn then moves past it so the next
			// read starts on the following line.
			TextFile.ReadLn();
			CheckIOResult();
			return line;
		}

		/// <summary>
		/// Skips m_IgnoreFirstLines lines and then returns the header line. If the file ends first,
		/// it returns the last line read, or null when nothing was read.
		/// </summary>
		private string ReadHeaderLine(Borland.Delphi.Text TextFile)
		{
			string line = null;
			for (int skipped = 0; skipped < m_IgnoreFirstLines; skipped++)
			{
				if (!IsAtEnd(TextFile))
				{
					line = ReadTextLine(TextFile);
				}
			}
			if (!IsAtEnd(TextFile))
			{
				line = ReadTextLine(TextFile);
			}
			return line;
		}

		/// <summary>
		/// Only when the configured extension is ".XLS", the source must carry that extension and
		/// is converted to a CSV file whose path replaces FileToLoad. IsConverted tells the caller
		/// to delete that temporary file after loading.
		/// </summary>
		private bool PrepareSourceFile(ref string FileToLoad, out bool IsConverted)
		{
			IsConverted = false;
			if (m_FileExt == ".XLS")
			{
				if (!CheckFileExtention(FileToLoad, ".XLS"))
				{
					m_Errors.Add(LoadResourceText("LraConstants:ELM_IN_COR_FMT"));
					return false;
				}
				IsConverted = true;
				FileToLoad = AdwGeneral.Units.AdwGeneral.ConvertToXLSToCSVFile(FileToLoad);
				m_DelimiterStr = ",";
			}
			return true;
		}

		private bool ConvertLineEnds(string FileToLoad)
		{
			// The error text ends with the Windows last-error message, so a failed conversion
			// reports the system cause.
			if (m_NeedConvert && !Lra_Functions.Units.Lra_Functions.Unix2Dos(FileToLoad))
			{
				m_Errors.Add(LoadResourceText("LraConstants:GEM_F_CONV_UNIX_TO_DOS") + LoadResourceText("LraConstants:GEM_INTERNAL") + Borland.Vcl.Units.SysUtils.SysErrorMessage((int) Borland.Vcl.Units.Windows.GetLastError()) + ")");
				return false;
			}
			return true;
		}

		private void EnsureMachineName()
		{
			if (string.IsNullOrEmpty(m_MachineName))
			{
				m_MachineName = LoadResourceText("LraConstants:NOT_AVAILABLE");
			}
		}

		/// <summary>
		/// Fills the slot at m_DPCount, then advances the count and lets CheckGrowMsrArray make
		/// room for the next slot. It returns the index of the slot just filled. A null DPName
		/// leaves the slot's name as it was.
		/// </summary>
		private int AddMeasurement(string MeName, string DPName)
		{
			m_DPMeasurements[m_DPCount].Machine = m_MachineName;
			m_DPMeasurements[m_DPCount].MeName = MeName;
			m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
			if (DPName != null)
			{
				m_DPMeasurements[m_DPCount].DPName = DPName;
			}
			int dataPointIndex = m_DPCount;
			m_DPCount++;
			CheckGrowMsrArray();
			return dataPointIndex;
		}

		/// <summary>
		/// Returns the existing data point for MeName, or creates one on first sight. This way, a
		/// master value and column pair seen on many rows maps to one data point.
		/// </summary>
		private int FindMasterDataPoint(string MeName, string DPName)
		{
			int dataPointIndex = m_MIndexMap.FindStringID(MeName);
			if (dataPointIndex < 0)
			{
				dataPointIndex = AddMeasurement(MeName, DPName);
				m_MIndexMap.Insert(MeName, dataPointIndex);
			}
			return dataPointIndex;
		}

		private string MasterMeasurementName(string MasterName, Borland.Vcl.TStringList Fields, Borland.Vcl.TStringList Header, int Col)
		{
			// For master header "Unit", row master value " A1 " and column header "Temp", the
			// result is "Unit A1 (Temp)".
			return MasterName + " " + Borland.Vcl.Units.SysUtils.Trim(Fields.get_Strings(m_MasterCol)) + " (" + Borland.Vcl.Units.SysUtils.Trim(Header.get_Strings(Col)) + ")";
		}

		/// <summary>
		/// Returns a resource key naming the error, or null if the row is valid. A measurement cell
		/// may be empty or numeric, with trimming applied first only when TrimValues is set. The
		/// emptiness test uses the untrimmed value.
		/// </summary>
		private string ValidateFirstRow(Borland.Vcl.TStringList Fields, bool TrimValues)
		{
			for (int col = 0; col < Fields.Count; col++)
			{
				string value = Fields.get_Strings(col);
				if (ColIsMeasurement(col) && !AdwGeneral.Units.AdwGeneral.IsAvalidNumberString(TrimValues ? Borland.Vcl.Units.SysUtils.Trim(value) : value) && !string.IsNullOrEmpty(value))
				{
					return "LraConstants:ELM_IN_COR_FMT";
				}
			}
			try
			{
				// The date and time must parse; the converted value is discarded here and only the
				// exception matters.
				AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(Fields.get_Strings(m_DateCol), Fields.get_Strings(m_TimeCol), m_TimeFormat);
			}
			catch (System.Exception)
			{
				return "LraConstants:ELM_IN_COR_TIME_FMT";
			}
			return null;
		}

		private bool TryReadRowTime(Borland.Vcl.TStringList Fields, string Line, out int RowTime)
		{
			try
			{
				// Adds m_TimeDiffFromFileTime to the parsed time. On failure the row is logged and
				// the caller skips it.
				RowTime = m_TimeDiffFromFileTime + AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(Fields.get_Strings(m_DateCol), Fields.get_Strings(m_TimeCol), m_TimeFormat);
				return true;
			}
			catch (System.Exception)
			{
				RowTime = 0;
				m_Errors.Add(LoadResourceText("LraConstants:ELM_FAIL_READ_TIME") + Line + LoadResourceText("LraConstants:ELM_LINE_IGN"));
				return false;
			}
		}

		private void AddImportError(string Line, System.Exception Error)
		{
			m_Errors.Add(LoadResourceText("LraConstants:ELM_FAIL_IMP") + Line + LoadResourceText("LraConstants:GEM_INTERNAL2") + Error.Message + ")");
		}

		/// <summary>
		/// The -1 time format means "not configured", in which case the caller's TimeFormat is
		/// used.
		/// </summary>
		public override bool Load(string FileToLoad, int TimeFormat, int GDPCount)
		{
			if (m_MasterCol != -1)
			{
				return LoadWithMaster(FileToLoad, TimeFormat, GDPCount);
			}
			m_DPDataMap.Count = 0;
			if (m_TimeFormat == -1)
			{
				m_TimeFormat = TimeFormat;
			}
			bool isConverted;
			if (!PrepareSourceFile(ref FileToLoad, out isConverted))
			{
				return false;
			}
			if (!Borland.Vcl.Units.SysUtils.FileExists(FileToLoad))
			{
				return false;
			}
			// The base load runs before line ends are converted. If it fails, the output file is
			// closed here because it may already be open.
			bool result = base.Load(FileToLoad, m_TimeFormat, GDPCount);
			if (!result)
			{
				CloseOutputFile();
				return false;
			}
			if (!ConvertLineEnds(FileToLoad))
			{
				return false;
			}
			Borland.Delphi.Text textFile = OpenTextFile(FileToLoad);
			string line = ReadHeaderLine(textFile);
			Borland.Vcl.TStringList fields = new Borland.Vcl.TStringList();
			Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(line, fields, m_DelimiterStr, false);
			EnsureMachineName();
			m_DPDataMap.Count = fields.Count;
			for (int col = 0; col < fields.Count; col++)
			{
				if (ColIsMeasurement(col))
				{
					// The number in the name is taken before AddMeasurement advances the count.
					// With m_DPCount 3 and GDPCount 10, slot 3 is named "offline_datapoint_13".
					m_DPDataMap.Values[col] = AddMeasurement(Borland.Vcl.Units.SysUtils.Trim(fields.get_Strings(col)), "offline_datapoint_" + Borland.Vcl.Units.SysUtils.IntToStr(m_DPCount + GDPCount));
				}
			}
			bool firstRow = true;
			while (!IsAtEnd(textFile))
			{
				line = ReadTextLine(textFile);
				fields.Clear();
				Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(line, fields, m_DelimiterStr, false);
				// Only the first data row is validated; a failure there aborts the whole load and
				// releases the reader, the output file and the list.
				if (firstRow)
				{
					string errorKey = ValidateFirstRow(fields, true);
					if (errorKey != null)
					{
						m_Errors.Add(LoadResourceText(errorKey));
						CloseOutputFile();
						CloseTextFile(textFile);
						fields.Free();
						return false;
					}
					firstRow = false;
				}
				int rowTime;
				if (!TryReadRowTime(fields, line, out rowTime))
				{
					continue;
				}
				try
				{
					for (int col = 0; col < fields.Count; col++)
					{
						if (ColIsMeasurement(col))
						{
							InsertOneRecordToFile(Borland.Vcl.Units.SysUtils.Trim(fields.get_Strings(col)), rowTime, m_DPDataMap.Values[col]);
						}
					}
				}
				catch (System.Exception error)
				{
					AddImportError(line, error);
				}
			}
			CloseTextFile(textFile);
			CloseOutputFile();
			fields.Free();
			// Runs after the output file is closed, once every data point from this file is known.
			WriteDataPointFiles(GDPCount);
			if (isConverted)
			{
				Lra_Functions.Units.Lra_Functions.SafeDeleteFile(FileToLoad);
			}
			return result;
		}

		/// <summary>
		/// Master layout: each measurement cell is filed under a data point named from the master
		/// column's header, the row's master value and the column header. Data points are created
		/// as new master values appear.
		/// </summary>
		public bool LoadWithMaster(string FileToLoad, int TimeFormat, int GDPCount)
		{
			m_DPDataMap.Count = 0;
			if (m_TimeFormat == -1)
			{
				m_TimeFormat = TimeFormat;
			}
			bool isConverted;
			if (!PrepareSourceFile(ref FileToLoad, out isConverted))
			{
				return false;
			}
			if (!Borland.Vcl.Units.SysUtils.FileExists(FileToLoad))
			{
				return false;
			}
			bool result = base.Load(FileToLoad, m_TimeFormat, GDPCount);
			if (!result)
			{
				CloseOutputFile();
				return false;
			}
			if (!ConvertLineEnds(FileToLoad))
			{
				return false;
			}
			Borland.Delphi.Text textFile = OpenTextFile(FileToLoad);
			string line = ReadHeaderLine(textFile);
			Borland.Vcl.TStringList fields = new Borland.Vcl.TStringList();
			Borland.Vcl.TStringList header = new Borland.Vcl.TStringList();
			Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(line, header, m_DelimiterStr, false);
			EnsureMachineName();
			string masterName = "";
			// If the master column lies beyond the header, the master part of each name stays
			// empty.
			if (header.Count > m_MasterCol)
			{
				masterName = Borland.Vcl.Units.SysUtils.Trim(header.get_Strings(m_MasterCol));
			}
			// A header with fewer than four fields is rejected as a format error before any row is
			// read.
			if (header.Count < 4)
			{
				m_Errors.Add(LoadResourceText("LraConstants:ELM_IN_COR_FMT"));
				CloseOutputFile();
				CloseTextFile(textFile);
				fields.Free();
				header.Free();
				return false;
			}
			m_MIndexMap = new GeneralClasses.TStrHashTable(256);
			bool firstRow = true;
			while (!IsAtEnd(textFile))
			{
				line = ReadTextLine(textFile);
				fields.Clear();
				Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(line, fields, m_DelimiterStr, false);
				if (firstRow)
				{
					string errorKey = ValidateFirstRow(fields, true);
					if (errorKey != null)
					{
						m_Errors.Add(LoadResourceText(errorKey));
						CloseOutputFile();
						CloseTextFile(textFile);
						fields.Free();
						header.Free();
						m_MIndexMap.Free();
						return false;
					}
					firstRow = false;
				}
				int rowTime;
				if (!TryReadRowTime(fields, line, out rowTime))
				{
					continue;
				}
				try
				{
					for (int col = 0; col < fields.Count; col++)
					{
						if (ColIsMeasurement(col))
						{
							string meName = MasterMeasurementName(masterName, fields, header, col);
							// The name number reflects m_DPCount when the pair is first met; for a
							// pair already known, the name is built but not used.
							int dataPointIndex = FindMasterDataPoint(meName, "offline_datapoint_" + Borland.Vcl.Units.SysUtils.IntToStr(m_DPCount + GDPCount));
							InsertOneRecordToFile(Borland.Vcl.Units.SysUtils.Trim(fields.get_Strings(col)), rowTime, dataPointIndex);
						}
					}
				}
				catch (System.Exception error)
				{
					AddImportError(line, error);
				}
			}
			CloseTextFile(textFile);
			CloseOutputFile();
			fields.Free();
			header.Free();
			WriteDataPointFiles(GDPCount);
			m_MIndexMap.Free();
			if (isConverted)
			{
				Lra_Functions.Units.Lra_Functions.SafeDeleteFile(FileToLoad);
			}
			return result;
		}

		/// <summary>
		/// Same flow as Load, but records go to the database, so no output file is opened, closed
		/// or written, and data points get no DPName.
		/// </summary>
		public override bool LoadToSession(string FileToLoad, int TimeFormat)
		{
			if (m_MasterCol != -1)
			{
				return LoadWithMasterToSession(FileToLoad, TimeFormat);
			}
			m_DPDataMap.Count = 0;
			if (m_TimeFormat == -1)
			{
				m_TimeFormat = TimeFormat;
			}
			bool isConverted;
			if (!PrepareSourceFile(ref FileToLoad, out isConverted))
			{
				return false;
			}
			if (!Borland.Vcl.Units.SysUtils.FileExists(FileToLoad))
			{
				return false;
			}
			bool result = base.LoadToSession(FileToLoad, m_TimeFormat);
			if (!result)
			{
				return false;
			}
			if (!ConvertLineEnds(FileToLoad))
			{
				return false;
			}
			Borland.Delphi.Text textFile = OpenTextFile(FileToLoad);
			Borland.Vcl.TStringList fields = new Borland.Vcl.TStringList();
			string line = ReadHeaderLine(textFile);
			Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(line, fields, m_DelimiterStr, false);
			EnsureMachineName();
			m_DPDataMap.Count = fields.Count;
			for (int col = 0; col < fields.Count; col++)
			{
				if (ColIsMeasurement(col))
				{
					m_DPDataMap.Values[col] = AddMeasurement(Borland.Vcl.Units.SysUtils.Trim(fields.get_Strings(col)), null);
				}
			}
			int rowsSinceRefresh = 0;
			bool firstRow = true;
			while (!IsAtEnd(textFile))
			{
				rowsSinceRefresh++;
				// Every 100th row, pending UI messages are processed so the application stays
				// responsive during long imports.
				if (rowsSinceRefresh == 100)
				{
					Borland.Vcl.Units.Forms.Application.ProcessMessages();
					rowsSinceRefresh = 0;
				}
				line = ReadTextLine(textFile);
				fields.Clear();
				// Rows here go through DelimitedStringToStringList_old while the header uses
				// CombDelimitedStringtoStringList, and the first row is checked without trimming.
				Lra_Functions.Units.Lra_Functions.DelimitedStringToStringList_old(line, fields, m_DelimiterStr, false);
				if (firstRow)
				{
					string errorKey = ValidateFirstRow(fields, false);
					if (errorKey != null)
					{
						m_Errors.Add(LoadResourceText(errorKey));
						CloseTextFile(textFile);
						fields.Free();
						return false;
					}
					firstRow = false;
				}
				int rowTime;
				if (!TryReadRowTime(fields, line, out rowTime))
				{
					continue;
				}
				try
				{
					for (int col = 0; col < fields.Count; col++)
					{
						if (ColIsMeasurement(col))
						{
							InsertOneRecordToDataBase(Borland.Vcl.Units.SysUtils.Trim(fields.get_Strings(col)), rowTime, m_DPDataMap.Values[col]);
						}
					}
				}
				catch (System.Exception error)
				{
					AddImportError(line, error);
				}
			}
			CloseTextFile(textFile);
			fields.Free();
			if (isConverted)
			{
				Lra_Functions.Units.Lra_Functions.SafeDeleteFile(FileToLoad);
			}
			return result;
		}

		/// <summary>
		/// Database counterpart of LoadWithMaster, with the same four-field header check and
		/// per-file name map. It passes null names and refreshes the UI every 100 rows.
		/// </summary>
		public bool LoadWithMasterToSession(string FileToLoad, int TimeFormat)
		{
			m_DPDataMap.Count = 0;
			if (m_TimeFormat == -1)
			{
				m_TimeFormat = TimeFormat;
			}
			bool isConverted;
			if (!PrepareSourceFile(ref FileToLoad, out isConverted))
			{
				return false;
			}
			if (!Borland.Vcl.Units.SysUtils.FileExists(FileToLoad))
			{
				return false;
			}
			bool result = base.LoadToSession(FileToLoad, m_TimeFormat);
			if (!result)
			{
				return false;
			}
			if (!ConvertLineEnds(FileToLoad))
			{
				return false;
			}
			Borland.Delphi.Text textFile = OpenTextFile(FileToLoad);
			string line = ReadHeaderLine(textFile);
			Borland.Vcl.TStringList fields = new Borland.Vcl.TStringList();
			Borland.Vcl.TStringList header = new Borland.Vcl.TStringList();
			Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(line, header, m_DelimiterStr, false);
			EnsureMachineName();
			string masterName = "";
			if (header.Count > m_MasterCol)
			{
				masterName = Borland.Vcl.Units.SysUtils.Trim(header.get_Strings(m_MasterCol));
			}
			if (header.Count < 4)
			{
				m_Errors.Add(LoadResourceText("LraConstants:ELM_IN_COR_FMT"));
				CloseTextFile(textFile);
				fields.Free();
				header.Free();
				return false;
			}
			m_MIndexMap = new GeneralClasses.TStrHashTable(256);
			int rowsSinceRefresh = 0;
			bool firstRow = true;
			while (!IsAtEnd(textFile))
			{
				rowsSinceRefresh++;
				if (rowsSinceRefresh == 100)
				{
					Borland.Vcl.Units.Forms.Application.ProcessMessages();
					rowsSinceRefresh = 0;
				}
				line = ReadTextLine(textFile);
				fields.Clear();
				Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(line, fields, m_DelimiterStr, false);
				if (firstRow)
				{
					string errorKey = ValidateFirstRow(fields, true);
					if (errorKey != null)
					{
						m_Errors.Add(LoadResourceText(errorKey));
						CloseTextFile(textFile);
						fields.Free();
						header.Free();
						m_MIndexMap.Free();
						return false;
					}
					firstRow = false;
				}
				int rowTime;
				if (!TryReadRowTime(fields, line, out rowTime))
				{
					continue;
				}
				try
				{
					for (int col = 0; col < fields.Count; col++)
					{
						if (ColIsMeasurement(col))
						{
							string meName = MasterMeasurementName(masterName, fields, header, col);
							int dataPointIndex = FindMasterDataPoint(meName, null);
							InsertOneRecordToDataBase(Borland.Vcl.Units.SysUtils.Trim(fields.get_Strings(col)), rowTime, dataPointIndex);
						}
					}
				}
				catch (System.Exception error)
				{
					AddImportError(line, error);
				}
			}
			CloseTextFile(textFile);
			fields.Free();
			header.Free();
			m_MIndexMap.Free();
			if (isConverted)
			{
				Lra_Functions.Units.Lra_Functions.SafeDeleteFile(FileToLoad);
			}
			return result;
		}

		/// <summary>
		/// Reads one INI section into the layout fields. It must run before any load, since every
		/// load relies on the columns, delimiter and ignored set it builds.
		/// </summary>
		public void SetFileData(MyIniFiles.TMyMemIniFile DefFile, string SectionName)
		{
			m_FormtName = SectionName;
			m_MachineName = DefFile.ReadString(SectionName, "MachineName", "");
			m_DateCol = DefFile.ReadInteger(SectionName, "Date_Col_Num", 0);
			m_TimeCol = DefFile.ReadInteger(SectionName, "Time_Col_Num", 1);
			m_MasterCol = DefFile.ReadInteger(SectionName, "Master_Col_Num", -1);
			m_FileExt = DefFile.ReadString(SectionName, "FileExt", "csv");
			m_FileExt = "." + Borland.Vcl.Units.SysUtils.UpperCase(m_FileExt);
			string ignoredColsText = DefFile.ReadString(SectionName, "IgnorCols", "");
			Borland.Vcl.TStringList ignoredCols = new Borland.Vcl.TStringList();
			Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(ignoredColsText, ignoredCols, false);
			// Resetting the count to 2 replaces any ignored set from an earlier call rather than
			// adding to it.
			m_IngnorFlds.Count = 2;
			m_IngnorFlds.Values[0] = m_TimeCol;
			m_IngnorFlds.Values[1] = m_DateCol;
			if (m_MasterCol != -1)
			{
				m_IngnorFlds.Count = 3;
				m_IngnorFlds.Values[2] = m_MasterCol;
			}
			for (int entry = 0; entry < ignoredCols.Count; entry++)
			{
				string colText = ignoredCols.get_Strings(entry);
				if (AdwGeneral.Units.AdwGeneral.IsAvalidNumberString(colText))
				{
					// IgnorCols entries are one-based, so "3" marks zero-based column 2; entries
					// that are not valid numbers are skipped.
					m_IngnorFlds.Values[m_IngnorFlds.Count] = Borland.Vcl.Units.SysUtils.StrToInt(colText) - 1;
					m_IngnorFlds.Count++;
				}
			}
			ignoredCols.Free();
			m_IgnoreFirstLines = DefFile.ReadInteger(SectionName, "IgnoreLineNum", 0);
			m_TimeFormat = DefFile.ReadInteger(SectionName, "DateFormat", 0);
			m_NeedConvert = DefFile.ReadBool(SectionName, "NeedConv", false);
			string fieldSep = DefFile.ReadString(SectionName, "FieldSep", "@,@");
			// The raw FieldSep setting is not used as is; GetCusromADISepString turns it into the
			// delimiter string used for splitting.
			m_DelimiterStr = Lra_Functions.Units.Lra_Functions.GetCusromADISepString(fieldSep);
		}

		[System.ComponentModel.Browsable(false)]
		public string FormtName
		{
			get
			{
				// The INI section name that SetFileData was last called with.
				return m_FormtName;
			}
		}

		public TCustomeExtFile(string OutPutLocation) : base(OutPutLocation)
		{
			// Both list records are initialized before any use, since SetFileData and the loaders
			// assign their Count and Values directly.
			m_IngnorFlds.__Initialize__();
			m_DPDataMap.__Initialize__();
		}

		static TCustomeExtFile()
		{
			// Forces the AdwEngine unit's class constructor to run first, so its initialization is
			// done before this type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AdwEngine.Units.AdwEngine).TypeHandle);
		}
	}
}
