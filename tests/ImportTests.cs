/*
 * Runs external monitor files through the import object and checks what it writes into a scratch
 * result directory or a new session database. Each import makes its own temporary directory
 * holding a stub r.lrr, writes the input file there, then calls CreateImportObject and
 * ImportExternalData. Each test then checks the output and finishes with FreeImportObject. The
 * result-directory tests read back offline1.dat and the offl_*.def files, while the session test
 * counts Monitor_meter rows by event name. The import object is reached only through static calls,
 * so these tests share one xUnit collection, which keeps them from running in parallel with each
 * other.
 */
using System;
using System.IO;
using Borland.Vcl;
using LRTypes;
using Xunit;
using Imp = anaextimp_main.Units.anaextimp_main;

// JOBS.md 29: external monitor data imported through anaextimp_main into a result directory, one parser a file type.
[Collection("Import")]
public class ImportTests
{
	/// <summary>
	/// Builds a directory unique to this call, named from a Guid in "N" form (32 hex digits, no
	/// dashes), so runs never see each other's output.
	/// </summary>
	static string NewDir()
	{
		string Dir = Path.Combine(Path.GetTempPath(), "ImportTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		// The stub result file gives the import a scenario start time; the session test uses the
		// same value as iStartTime.
		File.WriteAllText(Path.Combine(Dir, "r.lrr"), "[Scenario]\r\nStart_time=1114164000\r\n");
		return Dir;
	}

	/// Imports one file of the given type into a new result directory; returns the directory.
	static string Import(short FileType, string Name, string Text, out bool Ok, string CustFormat = "")
	{
		string Dir = NewDir();
		string File1 = Path.Combine(Dir, Name);
		// Test texts are written with bare \n and turned into CRLF files, so a text that already
		// held \r\n would end up with \r\r\n.
		File.WriteAllText(File1, Text.Replace("\n", "\r\n"));
		var Info = new TSessionImportInfo { sOutputLocation = Path.Combine(Dir, "r.lrr") };
		// FileType picks the parser (these tests use 0 to 8); CustFormatName names a MyFormats.ini
		// section and matters only for type 8.
		var Files = new TExtFileData[] { new TExtFileData { FileLocation = File1, FileType = FileType, CustFormatName = CustFormat,
			MachineName = "host1", MonitorType = "External Monitor", DateFormat = 0, iTimeAttribMode = 1 } };
		dimension.TLra_RCDimensionData Dim = null;
		Imp.CreateImportObject(false, IntPtr.Zero);
		// With true, the output goes into files beside r.lrr; the session test passes false and
		// reads the session database instead.
		Ok = Imp.ImportExternalData(ref Info, ref Files, true, ref Dim);
		return Dir;
	}

	/// <summary>
	/// Joins every offl_*.def file, so the assertions don't depend on how many definition files a
	/// parser writes or what they are called; with none, the result is "".
	/// </summary>
	static string Defs(string Dir)
	{
		string All = "";
		foreach (string F in Directory.GetFiles(Dir, "offl_*.def")) All += File.ReadAllText(F) + "\n";
		return All;
	}

	[Fact]
	public void CsvFileBecomesOfflineDataPointsInTheResultDirectory()
	{
		bool Ok;
		// A type 2 file with Date and Time columns followed by two measurement columns; both rows
		// should reach offline1.dat.
		string Dir = Import(2, "mon.csv", "Date,Time,CPU,Memory\n04/22/2005,10:00:00,12.5,1024\n04/22/2005,10:00:05,13.5,1000\n", out Ok);
		Assert.True(Ok);
		Assert.Equal(100, Imp.GetImpProgress());
		string Dat = File.ReadAllText(Path.Combine(Dir, "offline1.dat"));
		Assert.Contains("12.5", Dat);
		Assert.Contains("1000", Dat);
		string D = Defs(Dir);
		Assert.Contains("CPU", D);
		Assert.Contains("Memory", D);
		Assert.Contains("External Monitor", D);
		TStringList Errors = new TStringList();
		// False means file index 0 has no errors on record.
		Assert.False(Imp.GetFileErrors(0, ref Errors));
		Imp.FreeImportObject();
	}

	// The import object is kept between imports (the main window's wrapper never frees it): a second import writes
	// into its own result directory, not into the first one's.
	[Fact]
	public void SecondImportOfTheSameObjectWritesIntoItsOwnDirectory()
	{
		bool Ok;
		// The first import's object is not freed before the second CreateImportObject, which is
		// the reuse being tested.
		string First = Import(2, "a.csv", "Date,Time,CPU\n04/22/2005,10:00:00,1\n", out Ok);
		string Second = NewDir();
		File.WriteAllText(Path.Combine(Second, "b.csv"), "Date,Time,CPU\r\n04/22/2005,10:00:00,2\r\n");
		var Info = new TSessionImportInfo { sOutputLocation = Path.Combine(Second, "r.lrr") };
		var Files = new TExtFileData[] { new TExtFileData { FileLocation = Path.Combine(Second, "b.csv"), FileType = 2, MachineName = "host1", MonitorType = "External Monitor", iTimeAttribMode = 1 } };
		dimension.TLra_RCDimensionData Dim = null;
		Imp.CreateImportObject(false, IntPtr.Zero);
		Assert.True(Imp.ImportExternalData(ref Info, ref Files, true, ref Dim));
		Imp.FreeImportObject();
		Assert.True(File.Exists(Path.Combine(Second, "offline1.dat")));
		// The second file's CPU value 2 must not leak into the first directory's data.
		Assert.DoesNotContain(" 2", File.ReadAllText(Path.Combine(First, "offline1.dat")));
	}

	[Fact]
	public void BadFirstRowIsReportedThroughGetFileErrors()
	{
		bool Ok;
		// "abc" in the numeric CPU column makes the first data row bad; Ok is not checked, only
		// the error list for file 0.
		Import(2, "bad.csv", "Date,Time,CPU\n04/22/2005,10:00:00,abc\n", out Ok);
		TStringList Errors = new TStringList();
		Assert.True(Imp.GetFileErrors(0, ref Errors));
		Assert.True(Errors.Count > 0);
		Imp.FreeImportObject();
	}

	/// <summary>
	/// Each case gives a parser number, a file name with its extension, the file text and the
	/// measurement names expected in the definitions, joined by '|' when there are several.
	/// </summary>
	[Theory]
	[InlineData((short)0, "nt.csv", "Reported on \\\\HOST1\nDate: 4/22/2005\nTime: 10:00:00 AM\nData: Current Activity\nInterval: 5 seconds\n\n,,% Processor Time,Available Bytes,\n,,Processor,Memory,\n,,0,---,\n,,_Total,---,\n,,\\\\HOST1,\\\\HOST1,\n04/22/2005,10:00:00,12.5,1024,\n", "% Processor Time (_Total)")]
	[InlineData((short)1, "pdh.csv", "\"(PDH-CSV 4.0) (Pacific Daylight Time)(480)\",\"\\\\HOST2\\Uptime\",\"\\\\HOST2\\Processor(_Total)\\% Processor Time\"\n\"04/22/2005 10:00:01.123\",\"77\",\"12.5\"\n", "Uptime|Processor(_Total) (% Processor Time)")]
	[InlineData((short)3, "plain.xls", "<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet ss:Name=\"Sheet1\"><Table><Row><Cell><Data ss:Type=\"String\">Date</Data></Cell><Cell><Data ss:Type=\"String\">Time</Data></Cell><Cell><Data ss:Type=\"String\">Queue Length</Data></Cell></Row><Row><Cell><Data ss:Type=\"String\">04/22/2005</Data></Cell><Cell><Data ss:Type=\"String\">10:00:00</Data></Cell><Cell><Data ss:Type=\"Number\">7</Data></Cell></Row></Table></Worksheet></Workbook>", "Queue Length")]
	[InlineData((short)4, "master.csv", "Date,Time,Server,Hits,Errors\n04/22/2005,10:00:00,web1,100,2\n", "Server web1 (Hits)")]
	[InlineData((short)5, "master.xls", "<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet ss:Name=\"Sheet1\"><Table><Row><Cell><Data ss:Type=\"String\">Date</Data></Cell><Cell><Data ss:Type=\"String\">Time</Data></Cell><Cell><Data ss:Type=\"String\">Server</Data></Cell><Cell><Data ss:Type=\"String\">Hits</Data></Cell><Cell><Data ss:Type=\"String\">Errors</Data></Cell></Row><Row><Cell><Data ss:Type=\"String\">04/22/2005</Data></Cell><Cell><Data ss:Type=\"String\">10:00:00</Data></Cell><Cell><Data ss:Type=\"String\">web1</Data></Cell><Cell><Data ss:Type=\"String\">100</Data></Cell><Cell><Data ss:Type=\"String\">2</Data></Cell></Row></Table></Worksheet></Workbook>", "Server web1 (Hits)")]
	[InlineData((short)6, "sitescope.log", "10:00:00 04/22/2005\tgood\tGroup1\tCPU Utilization\t12%\t1\t12\n", "Group1 - CPU Utilization")]
	[InlineData((short)7, "ov.bsp", "Performance agent data export of host3\nId;Date;Time;GBL_CPU_TOTAL_UTIL;\n-;-;-;%;\n\n1;04/22/2005;10:00:00;12.5;\n", "GBL_CPU_TOTAL_UTIL")]
	public void EachParserNamesItsMeasurements(short FileType, string Name, string Text, string Expected)
	{
		bool Ok;
		string Dir = Import(FileType, Name, Text, out Ok);
		Assert.True(Ok);
		// A two-part counter path (machine and counter) is a measurement too.
		foreach (string E in Expected.Split('|')) Assert.Contains(E, Defs(Dir));
		Imp.FreeImportObject();
	}

	[Fact]
	public void CustomFormatFromMyFormatsIni()
	{
		// The format file lives in the dat directory, where the importer looks up custom formats
		// by section name.
		string Ini = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MyFormats.ini";
		// The input carries one line before its header, which matches IgnoreLineNum=1.
		File.WriteAllText(Ini, "[TestFmt]\r\nDate_Col_Num=0\r\nTime_Col_Num=1\r\nMaster_Col_Num=-1\r\nFileExt=txt\r\nIgnoreLineNum=1\r\nDateFormat=0\r\nFieldSep=@,@\r\n");
		try
		{
			bool Ok;
			// Type 8 with CustFormat "TestFmt", which is the section name written to the ini just
			// above.
			string Dir = Import(8, "custom.txt", "My custom export\nDate,Time,Hits,Errors\n04/22/2005,10:00:00,100,2\n", out Ok, "TestFmt");
			Assert.True(Ok);
			string D = Defs(Dir);
			Assert.Contains("Hits", D);
			Assert.Contains("Errors", D);
			Imp.FreeImportObject();
		}
		finally { File.Delete(Ini); }
	}

	/// A SpreadsheetML workbook of one sheet holding the given comma-separated rows as text cells.
	static string Workbook(string Csv)
	{
		// Each non-empty line becomes one Row; blank lines are dropped by RemoveEmptyEntries.
		string Rows = "";
		foreach (string R in Csv.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
			Rows += "<Row><Cell><Data ss:Type=\"String\">" + R.Replace(",", "</Data></Cell><Cell><Data ss:Type=\"String\">") + "</Data></Cell></Row>";
		return "<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet ss:Name=\"Sheet1\"><Table>" + Rows + "</Table></Worksheet></Workbook>";
	}

	// Into a session (TMainDataImport.ImportFilesToSessionEx), each parser's LoadToSession.
	[Theory]
	[InlineData((short)0, "nt.csv", "Reported on \\\\HOST1\nDate: 4/22/2005\nTime: 10:00:00 AM\nData: Current Activity\nInterval: 5 seconds\n\n,,% Processor Time,\n,,Processor,\n,,0,\n,,_Total,\n,,\\\\HOST1,\n\n04/22/2005,10:00:00,12.5,\n04/22/2005,10:00:05,13.5,\n", "% Processor Time")]
	[InlineData((short)1, "pdh.csv", "\"(PDH-CSV 4.0) (Pacific Daylight Time)(480)\",\"\\\\HOST2\\Uptime\"\n\"04/22/2005 10:00:00.123\",\"12.5\"\n\"04/22/2005 10:00:05.123\",\"13.5\"\n", "Uptime")]
	[InlineData((short)2, "mon.csv", "Date,Time,CPU\n04/22/2005,10:00:00,12.5\n04/22/2005,10:00:05,13.5\n", "CPU")]
	[InlineData((short)3, "plain.xls", "Date,Time,CPU\n04/22/2005,10:00:00,12.5\n04/22/2005,10:00:05,13.5\n", "CPU")]
	[InlineData((short)4, "master.csv", "Date,Time,Server,CPU\n04/22/2005,10:00:00,web1,12.5\n04/22/2005,10:00:05,web1,13.5\n", "Server web1 (CPU)")]
	[InlineData((short)5, "master.xls", "Date,Time,Server,CPU\n04/22/2005,10:00:00,web1,12.5\n04/22/2005,10:00:05,web1,13.5\n", "Server web1 (CPU)")]
	[InlineData((short)6, "ss.log", "10:00:00 04/22/2005\tgood\tGroup1\tCPU Utilization\t12%\t1\t12.5\n10:00:05 04/22/2005\tgood\tGroup1\tCPU Utilization\t13%\t1\t13.5\n", "Group1 - CPU Utilization")]
	[InlineData((short)7, "ov.bsp", "Performance agent data export of host3\nId;Date;Time;GBL_CPU_TOTAL_UTIL;\n-;-;-;%;\n\n1;04/22/2005;10:00:00;12.5;\n2;04/22/2005;10:00:05;13.5;\n", "GBL_CPU_TOTAL_UTIL")]
	public void FileImportedIntoASessionBecomesMonitorRows(short FileType, string Name, string Text, string Event)
	{
		// Unlike NewDir, no r.lrr is written here, because the output is a session database rather
		// than a result directory.
		string Dir = Path.Combine(Path.GetTempPath(), "ImportTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		var Rec = new DBConfigRec { DBType = 1, sDataBaseLocation = Path.Combine(Dir, "s.mdb") };
		var Db = new database.TLra_DatabaseDataModule(Rec);
		// Creates an empty database file and drops the connection, then reconnects only after the
		// import to query what it wrote.
		Db.CreateNewDataBase();
		Db.DisConnectFromeDataBase();
		string File1 = Path.Combine(Dir, Name);
		// .xls inputs are turned into SpreadsheetML through Workbook, while the other types just
		// get CRLF line ends.
		File.WriteAllText(File1, Name.EndsWith(".xls") ? Workbook(Text) : Text.Replace("\n", "\r\n"));
		// The window runs 60 seconds from the same start value used in NewDir, so both samples, 5
		// seconds apart, fall inside it.
		var Info = new TSessionImportInfo { iVersion = 10, sOutputLocation = Path.Combine(Dir, "s.lra"), iStartTime = 1114164000, iEndTime = 1114164060, DataCollectionCfgRec = Rec };
		var Files = new TExtFileData[] { new TExtFileData { FileLocation = File1, FileType = FileType, MachineName = "host1", MonitorType = "External Monitor", iTimeAttribMode = 1 } };
		dimension.TLra_RCDimensionData Dim = null;
		Imp.CreateImportObject(false, IntPtr.Zero);
		Assert.True(Imp.ImportExternalData(ref Info, ref Files, false, ref Dim));
		Imp.FreeImportObject();
		Db.ConnectToDataBase(true, true);
		// Every case holds two samples of one measurement, so the join to Event_map on the name
		// prefix must find exactly 2 rows.
		Assert.Equal(2L, Convert.ToInt64(Db.ExecuteScalar("SELECT count(*) FROM Monitor_meter T1, Event_map T2 WHERE T1.[Event ID] = T2.[Event ID] AND T2.[Event Name] LIKE '" + Event + "%'")));
		// The second sample is 13.5 in every case, so it is the largest value.
		Assert.Equal(13.5, Convert.ToDouble(Db.ExecuteScalar("SELECT max(T1.[Value]) FROM Monitor_meter T1")));
		Db.Free();
	}

	// A master-column CSV whose data rows end in a comma (one cell more than the header) still imports.
	[Fact]
	public void MasterCsvWithATrailingCommaOnItsRowsImports()
	{
		bool Ok;
		// Each data row has six cells against five header names because of the trailing comma.
		string Dir = Import(4, "master.csv", "Date,Time,Server,Hits,Errors\n04/22/2005,10:00:00,web1,100,2,\n04/22/2005,10:00:05,web1,90,1,\n", out Ok);
		Assert.True(Ok);
		// The last real column, Errors, must still come out named under its server value.
		Assert.Contains("Server web1 (Errors)", Defs(Dir));
		Imp.FreeImportObject();
	}
}
