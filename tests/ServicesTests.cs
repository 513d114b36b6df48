using System;
using System.IO;
using Borland.Vcl;
using LRTypes;
using Xunit;
using Imp = anaextimp_main.Units.anaextimp_main;

// JOBS.md 29 (SiteScope titles), 31 (grid to Excel), 24 (Crystal reports), 12 (metadata of the session database).
[Collection("Import")]
public class ServicesTests
{
	static string NewDir()
	{
		string Dir = Path.Combine(Path.GetTempPath(), "ServicesTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		return Dir;
	}

	// The titles dialog opens from the import wizard's advanced options (btnSiteScope), which save it on OK.
	[Fact]
	public void SiteScopeTitlesSavedByTheDialogNameTheImportedMeasurements()
	{
		string Ini = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "SiteScopeInfo.ini";
		var Adv = new ImpAdvOpDlg.TAdvImpOptions(Borland.Vcl.Units.Forms.Application);
		try
		{
			Adv.EnableAdvSS();
			using (DialogsTests.OnModal<AdwOptions.TAdwOptionsDlg>(Dlg =>
			{
				Dlg.edGroup.Text = "MyGroup";
				Dlg.edMon.Text = "MyMonitor";
				Dlg.gsSettings.set_Cells(1, 1, "Requests");
				Dlg.btnNextClick(Dlg.btnNext);
				Dlg.btnOk.Click();
			}))
				Adv.btnSiteScopeClick(Adv.btnSiteScope);
			var Settings = new TSrcImputSetRec();
			Adv.GetSettings(ref Settings);
			Assert.Contains("[MyGroup_AND_MyMonitor]", File.ReadAllText(Ini));

			string Dir = NewDir();
			File.WriteAllText(Path.Combine(Dir, "r.lrr"), "[Scenario]\r\nStart_time=1114164000\r\n");
			string Log = Path.Combine(Dir, "ss.log");
			File.WriteAllText(Log, "10:00:00 04/22/2005\tgood\tMyGroup\tMyMonitor\t5\t1\t5\r\n");
			var Info = new TSessionImportInfo { sOutputLocation = Path.Combine(Dir, "r.lrr") };
			var Files = new TExtFileData[] { new TExtFileData { FileLocation = Log, FileType = 6, MachineName = "host1", MonitorType = "SiteScope", iTimeAttribMode = 1 } };
			dimension.TLra_RCDimensionData Dim = null;
			Imp.CreateImportObject(false, IntPtr.Zero);
			Assert.True(Imp.ImportExternalData(ref Info, ref Files, true, ref Dim));
			Imp.FreeImportObject();
			string Defs = "";
			foreach (string F in Directory.GetFiles(Dir, "offl_*.def")) Defs += File.ReadAllText(F);
			Assert.Contains("MyGroup - MyMonitor (Requests)", Defs);
		}
		finally { Adv.Free(); File.Delete(Ini); }
	}

	[Fact]
	public void GridToExcelWritesASheetWithTheGridsCells()
	{
		var Form = new Borland.Vcl.TForm(Borland.Vcl.Units.Forms.Application);
		var Grid = new TStringGrid(Form);
		Grid.ColCount = 2;
		Grid.RowCount = 3;
		Grid.set_Cells(0, 0, "Transaction"); Grid.set_Cells(1, 0, "Average");
		Grid.set_Cells(0, 1, "login"); Grid.set_Cells(1, 1, "1.25");
		Grid.set_Cells(0, 2, "logout"); Grid.set_Cells(1, 2, "0.5");
		string File1 = Path.Combine(NewDir(), "grid.xls");
		new ValdeRio.TGalratra_GridToExcel(Grid, false).ExportExcel(File1, false);
		// A workbook (SpreadsheetML) that the spreadsheet reader opens, cell for cell.
		var Excel = new RCW_Excel9.ApplicationClass();
		var Sheet = (RCW_Excel9.WorksheetClass)Excel.Workbooks.Open(File1).Worksheets[1];
		Assert.Equal("Transaction", Sheet.Rows[0][0]);
		Assert.Equal("1.25", Sheet.Rows[1][1]);
		Assert.Equal("logout", Sheet.Rows[2][0]);
		Excel.Quit();
		Form.Free();
	}

	[Fact]
	public void CrystalReportRunsThroughThePrintEngineOnlyWhenItsReportFileExists()
	{
		string Dir = NewDir();
		var Reports = new LraCrystalReport.CReports();
		Reports.InitReports(Dir + Path.DirectorySeparatorChar, Path.Combine(Dir, "ws.lra"));
		Assert.False(Reports.PrintReport(8));
		Assert.False(string.IsNullOrEmpty(Reports.GetErrorText()));
		// The report files the program ships (dat\NewAna_Eng, where the main window points the reports).
		Reports = new LraCrystalReport.CReports();
		Reports.InitReports(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "NewAna_Eng", Path.Combine(Dir, "ws.lra"));
		Assert.True(Reports.PrintReport(8));
		Assert.True(File.Exists(Interop.LraCrystalCom.LraCrystalClass.LastOutputFile));
	}

	// JOBS.md 24: with EnableCR on, the main window's Crystal report menu builds the report's table from the session's
	// transactions (TransSummary, its subqueries grouped as Access allows), prints the report through the print
	// engine and drops the table again.
	[Fact]
	public void CrystalReportFromTheMainWindowBuildsItsTableAndPrints()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.WriteBool("General", "EnableCR", true);
		var Main = FlowTests.OpenSession();
		try
		{
			// As opening a session from the File menu does.
			Main.InitializeReports();
			Interop.LraCrystalCom.LraCrystalClass.LastOutputFile = "";
			Main.TransactionPerformanceSummary1Click(Main);
			string Out = Interop.LraCrystalCom.LraCrystalClass.LastOutputFile;
			Assert.EndsWith("LraCrystal_newtrans.txt", Out);
			Assert.False(Main.ResultManager.GetMetadataHandle().MetadataModule.CheckIfTableExist("TransSummary"));
		}
		finally
		{
			FlowTests.CloseMainWindow(Main);
			Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(true);
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}

	// JOBS.md 12: the raw data view keeps to its row limit (RawDataLimit of the general settings): over it, the user
	// either takes the first rows or, answering No, gets none.
	[Fact]
	public void RawDataOverItsRowLimitLoadsTheFirstRowsOnlyWhenTheUserAgrees()
	{
		Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.WriteInteger("General", "RawDataLimit", 4);
		metadata.TLra_MetadataDataModule Md;
		var Db = SessionDatabaseTests.NewSession(out Md);
		try
		{
			var Info = new metadata_info.TGalratra_MetadataInfo(Db);
			var Raw = new data.TLra_Data(Db);
			foreach (string N in new[] { "Event Name", "End Time", "Value" }) Raw.NamesMapObj.AddStringPair(N, N);
			var Mft = Info.GetMainFactTableInfoObj("Monitor_meter");
			Raw.InitGraphMetaDataInfoObj(Info, Mft, "Monitor");
			foreach (string N in new[] { "End Time", "Value", "Event Name" }) Raw.GraphMetaDataInfoObj.RawDataDimes.Add(N);
			Raw.RawDataDimension = Mft.GetDimensionObj("End Time");
			var View = new TelraVia.TLra_RawData(Raw);
			// Time 10..14 of CPU and Memory holds ten rows.
			using (DialogsTests.AnswerNextModal(F => F.DialogResult = System.Windows.Forms.DialogResult.Yes)) View.SetRawDataMinMax(10, 14);
			Assert.Equal(4, View.GetRawData()[0].Length - 1);
			using (DialogsTests.AnswerNextModal(F => F.DialogResult = System.Windows.Forms.DialogResult.No))
				Assert.Throws<TelraVia.ERawDataException>(() => View.SetRawDataMinMax(10, 14));
			Assert.Null(View.GetRawData());
		}
		finally
		{
			Db.Free();
			Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(true);
		}
	}

	// Without Excel automation (COM server mode) the grid goes out through the Jet driver: a grid whose first line is
	// no header row (the summary's and the flow's exports) keeps every row and its first column.
	[Fact]
	public void GridToExcelThroughTheDriverKeepsEveryRowAndTheFirstColumn()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Form = new Borland.Vcl.TForm(Borland.Vcl.Units.Forms.Application);
		try
		{
			var Grid = new TStringGrid(Form);
			Grid.ColCount = 2;
			Grid.RowCount = 3;
			Grid.set_Cells(0, 0, "Transaction"); Grid.set_Cells(1, 0, "Average");
			Grid.set_Cells(0, 1, "login"); Grid.set_Cells(1, 1, "1.25");
			Grid.set_Cells(0, 2, "logout"); Grid.set_Cells(1, 2, "0.5");
			string File1 = Path.Combine(NewDir(), "grid.xls");
			var ToExcel = new ValdeRio.TGalratra_GridToExcel(Grid, false);
			ToExcel.GridFirstLineIsColumnHeaders = false;
			ToExcel.ExportExcel(File1, false);
			var Excel = new RCW_Excel9.ApplicationClass();
			var Sheet = (RCW_Excel9.WorksheetClass)Excel.Workbooks.Open(File1).Worksheets[1];
			Assert.Equal("Transaction", Sheet.Rows[0][0]);
			Assert.Equal("logout", Sheet.Rows[2][0]);
			Assert.Equal("0.5", Sheet.Rows[2][1]);
			Excel.Quit();
		}
		finally
		{
			Form.Free();
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}

	// A raw data load that finds no rows leaves the shared data object's table and row cap as they were, for the
	// graphs that query it next.
	[Fact]
	public void RawDataLoadWithNoRowsRestoresTheTableAndRowCap()
	{
		metadata.TLra_MetadataDataModule Md;
		var Db = SessionDatabaseTests.NewSession(out Md);
		try
		{
			var Info = new metadata_info.TGalratra_MetadataInfo(Db);
			var Raw = new data.TLra_Data(Db);
			foreach (string N in new[] { "Event Name", "End Time", "Value" }) Raw.NamesMapObj.AddStringPair(N, N);
			var Mft = Info.GetMainFactTableInfoObj("Monitor_meter");
			Raw.InitGraphMetaDataInfoObj(Info, Mft, "Monitor");
			foreach (string N in new[] { "End Time", "Value", "Event Name" }) Raw.GraphMetaDataInfoObj.RawDataDimes.Add(N);
			Raw.RawDataDimension = Mft.GetDimensionObj("End Time");
			string Table = Raw.CurrentTable;
			var View = new TelraVia.TLra_RawData(Raw);
			Assert.Throws<TelraVia.ERawDataException>(() => View.SetRawDataMinMax(1000, 2000));
			Assert.Equal(-1, Raw.TopRecords);
			Assert.Equal(Table, Raw.CurrentTable);
		}
		finally
		{
			Db.Free();
		}
	}

	// A Crystal report that printed its rows does not count as a report without data.
	[Fact]
	public void CrystalReportThatPrintedHasData()
	{
		var Reports = new LraCrystalReport.CReports();
		Reports.InitReports(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "NewAna_Eng", Path.Combine(NewDir(), "ws.lra"));
		Assert.True(Reports.PrintReport(8));
		Assert.False(Reports.NoDataInReport());
	}
}
