using System;
using System.IO;
using System.Globalization;
using System.Linq;
using Borland.Vcl;
using Xunit;
using Answers = ReportTemplateTests.Answers;

// JOBS.md 7-16: 001's chart forms, legend, filter dialogs and trees.
[Collection("Import")]
public class ChartFormsTests
{
	static System.ComponentModel.Component App { get { return Borland.Vcl.Units.Forms.Application; } }

	/// The session of ChartDataTests (CPU t and Memory 100 - t at t = 0..59) and a graph template of its monitors.
	static LraResult.TLra_Result[] OpenSession(string GroupBy = "Event Name", int RealStats = 0, params string[] Sql)
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		File.WriteAllLines(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "ChartFormsTest" + LraConstants.Units.LraConstants.GRAPH_EXTENSION, new[] {
			"[BasicInfo]", "Title=Monitors", "TemplateName=ChartFormsTest", "ChartGroup=Monitors",
			"[Graph Definitions]", "MainFactTableName=Monitor_meter", "DefaultDisplayType=dtLine", "NumSelectStrings=1", "BasicGroupBy=" + GroupBy,
			"HasGranularity=1", "TimeBasedXAxis=1", "RawDataDimension=End Time", "ProduceRealStatis=" + RealStats,
			"[SelectString0]", "Dimension=Value", "AggregateFunction=Avg", "ResultSetAggregateFunction=Sum", "CountField=Acount",
			"[Granularity]", "Dimension=End Time", "Granularity=1", "TimeScale=2" });
		return new[] { ChartDataTests.NewResult(null, Sql) };
	}

	/// The main window on a session, opened as -RESULTPATH opens an .lra: transactions trx (1 s before t = 400 s, 5 s
	/// after) and trx2 (2 s) and external monitors CPU (10 before t = 400 s, 20 after) and Memory (30), every 5 s for
	/// 600 s of a run started at 10:00:00 on 22 April 2005. Out of COM mode, as the program runs, so the legend pane
	/// follows the active graph. Sql adds the session's other rows.
	static void WithWindow(Action<MainUnit.TMainForm> A, params string[] Sql)
	{
		string Dir = Path.Combine(Path.GetTempPath(), "ChartFormsTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		string Ws = Path.Combine(Dir, "s.lra");
		var Db = new database.TLra_DatabaseDataModule(new LRTypes.DBConfigRec { DBType = 1, sDataBaseLocation = Ws });
		Db.CreateNewDataBase();
		Db.ExecuteNonQuery("INSERT INTO Result VALUES (0, 'res1.lrr', 'scen', 0, 600)");
		Db.ExecuteNonQuery("INSERT INTO Host VALUES (1, 'host1', 'u', 'u')");
		string[] Events = { "Transaction', 'trx", "Transaction', 'trx2", "External Monitor', 'CPU", "External Monitor', 'Memory" };
		for (int e = 0; e < 4; e++) Db.ExecuteNonQuery("INSERT INTO Event_map VALUES (" + (e + 1) + ", '" + Events[e] + "', -1)");
		const string Trx = "INSERT INTO Event_meter ([Event Instance ID],[Event ID],[End Time],[Value],[Status1],[Host ID],[Result ID],[Aminimum],[Amaximum],[AsumSq],[Acount]) VALUES ({0},{1},{2},{3},1,1,0,{3},{3},{4},1)";
		const string Mon = "INSERT INTO Monitor_meter VALUES ({0},{1},{2},{3},1,-1,0,{3},{3},{4},1)";
		for (int t = 0; t < 600; t += 5)
		{
			double[] V = { t < 400 ? 1 : 5, 2, t < 400 ? 10 : 20, 30 };
			for (int e = 0; e < 4; e++)
				Db.ExecuteNonQuery(string.Format(CultureInfo.InvariantCulture, e < 2 ? Trx : Mon, t * 4 + e, e + 1, t, V[e], V[e] * V[e]));
		}
		foreach (string Q in Sql) Db.ExecuteNonQuery(Q);
		new metadata_info.TGalratra_MetadataInfo(Db).SaveToFile(Ws);
		Db.Free();
		File.WriteAllText(Ws, "[Workspace]\r\nVerNo=20\r\nNumResults=1\r\nSessionStartTime=0\r\nSessionEndTime=600\r\nDBType=1\r\n[Result0]\r\nResultPath=" +
			Path.Combine(Dir, "res1.lrr").Replace('/', '\\') + "\r\nScenarioStartTime=1114164000\r\nScenarioEndTime=1114164600\r\n");
		Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		var Main = FlowTests.OpenWindow(Ws);
		try { A(Main); }
		finally { FlowTests.CloseMainWindow(Main); Lra_Functions.Units.Lra_Functions.COMServerMode = true; }
	}

	/// Graph > Add Graph's Open of a shipped graph template (TMainForm.CreateView); gives the graph's tab, after the
	/// window's idle pass.
	static LraSingleChartFrm.TLra_SingleChartForm AddGraph(MainUnit.TMainForm Main, string Template)
	{
		Main.CreateView(new LraChart.TLra_ChartTemplate(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + Template + LraConstants.Units.LraConstants.GRAPH_EXTENSION), Main.GetResultArrayForCreateView());
		Idle(Main);
		return (LraSingleChartFrm.TLra_SingleChartForm)((System.Windows.Forms.Control)Main.ActiveGraph).Tag;
	}

	/// A left click in the middle of the content's tab, on its pane's tab strip.
	static void PickTab(WeifenLuo.WinFormsUI.Docking.DockContent Content)
	{
		var Bf = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
		var Strip = Content.Pane.Controls.OfType<WeifenLuo.WinFormsUI.Docking.DockPaneStripBase>().Single();
		object Tab = ((System.Collections.IEnumerable)typeof(WeifenLuo.WinFormsUI.Docking.DockPaneStripBase).GetProperty("Tabs", Bf).GetValue(Strip)).Cast<object>().ElementAt(Content.Pane.DisplayingContents.IndexOf(Content));
		var R = (System.Drawing.Rectangle)typeof(WeifenLuo.WinFormsUI.Docking.DockPaneStripBase).GetMethod("GetTabBounds", Bf).Invoke(Strip, new[] { Tab });
		Strip.GetType().GetMethod("OnMouseDown", Bf).Invoke(Strip, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, R.X + R.Width / 2, R.Y + R.Height / 2, 0) });
	}

	/// Graph > Filter: the user picks the value cell of the Measurement row (the chart group's name of Event Name),
	/// opens its list, checks CPU only and presses OK.
	static void FilterToCpu(LraChartForm.TLra_ChartForm View)
	{
		OnModal<LrGraphsSetting.TGraphsSetting>(Dlg =>
		{
			var F = ((LraGraphSettings.TLra_GraphSettingsDlg)Dlg.PageControlGraphs.get_Pages(0).Tag).FilterGridForm;
			for (int Row = 1; Row < F.FilterGrid.RowCount; Row++)
				if (F.FilterGrid.get_Cells(0, Row) == "Measurement") F.FilterGrid.Row = Row;
			F.FilterGrid.Col = 2;
			F.BtnDrop.Click();
			for (int i = 0; i < F.DimValueChkLst.Items.Count; i++) F.DimValueChkLst.set_Checked(i, F.DimValueChkLst.Items.get_Strings(i) == "CPU");
			F.DimValueChkLstClickCheck(F.DimValueChkLst);
			Dlg.OKBtn.Click();
		});
		View.ActionFilterGroupBy.Execute();
	}

	/// The main window's legend pane.
	static Legend.TLegendForm Legend(MainUnit.TMainForm Main)
	{
		return Enumerable.Range(0, Main.m_NodeViewList.Count).Select(i => Main.m_NodeViewList.get_Items(i)).OfType<Legend.TLegendForm>().Single();
	}

	static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> Controls(System.Windows.Forms.Control C)
	{
		return C.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
	}

	static void Idle(MainUnit.TMainForm Main) { bool Done = true; Main.ApplicationIdleHandler(Main, ref Done); }

	/// The distinct values a graph's series shows, in order.
	static double[] Values(TeEngine.TChartSeries S) { return Enumerable.Range(0, S.Count()).Select(i => S.YValues.get_Value(i)).Distinct().ToArray(); }

	static LraChartForm.TLra_ChartForm OpenGraph(LraResult.TLra_Result[] Results)
	{
		var Factory = new LraChartViewFactory.TLra_ChartViewFactory();
		string Def = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "ChartFormsTest" + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
		var View = (LraChartForm.TLra_ChartForm)Factory.CreateChartView(new LraChart.TLra_ChartTemplate(Def), Results);
		// The main window shows the view in its tab (InserTab).
		View.Show();
		return View;
	}

	[Fact]
	public void GraphShowsItsSeriesAndTheLegendListsCopiesAndExportsThem()
	{
		var View = OpenGraph(OpenSession());
		Assert.IsType<LraSingleChartFrm.TLra_SingleChartForm>(View);
		Assert.Equal(2, View.MainChart.SeriesCount());
		Assert.Equal("CPU", View.MainChart.get_Series(0).Title);
		Assert.Equal("Memory", View.MainChart.get_Series(1).Title);
		Assert.Equal(60, View.MainChart.get_Series(0).Count());
		var Legend = new Legend.TLegendForm(App);
		Legend.SetDocument(View.GetDocument());
		// Rows: the colour, scale, measurement, min, avg, max, median and deviation of each series (CPU 0..59,
		// Memory 41..100 at the template's granularity).
		string Rows = Legend.BuildRowsExport(true, ",");
		string[] Lines = Rows.Trim().Split('\n');
		Assert.Equal(3, Lines.Length);
		Assert.Equal(8, Lines[0].Split(',').Length);
		Assert.StartsWith("True,1,CPU,", Lines[1]);
		Assert.Contains(",0,29.5,59,", Lines[1]);
		Assert.Contains(",100,", Lines[2]);
		Legend.CopyRowsToClipboard(true);
		Assert.Equal(Rows.Replace(",", "\t").Trim(), System.Windows.Forms.Clipboard.GetText());
		// Columns: the deviation column is unticked in the columns dialog.
		OnModal<LegendColumns.TLegendColumnsDlg>(Dlg =>
		{
			Dlg.ColumnsList.Items[Dlg.ColumnsList.Items.Count - 1].Checked = false;
			Dlg.ColumnsListClick(Dlg.ColumnsList);
			Dlg.ModalResult = TModalResult.mrOk;
		});
		// The main window's View menu opens the legend's columns dialog.
		Legend.ConfigureColumnsFromViewMenu();
		Assert.Equal(7, Legend.BuildRowsExport(true, ",").Split('\n')[0].Split(',').Length);
	}

	[Fact]
	public void GranularityDialogRegroupsTheGraph()
	{
		var View = OpenGraph(OpenSession());
		OnModal<LraGranularityFrm.TGranularityForm>(Dlg =>
		{
			Dlg.TimeCombo.ItemIndex = 0;
			Dlg.GranularityEdit.Text = "30";
			Dlg.BtnOk.Click();
		});
		View.ActionGranularity.Execute();
		// 60 seconds in buckets of 30: two points a series, CPU averaging 14.5 then 44.5.
		Assert.Equal(2, View.MainChart.get_Series(0).Count());
	}

	/// The chart's Display Options: the user picks the display type in its list and closes the dialog; gives the count
	/// of values the display values list offered for it.
	static int PickDisplayType(LraChartForm.TLra_ChartForm View, LRTypes.TDisplayType Type)
	{
		int Values = -1;
		OnModal<DisplayOptionsDlg.TDisplayOptionsForm>(Dlg =>
		{
			for (int i = 0; i < Dlg.DisplayTypeCombo.Items.Count; i++)
				if ((LRTypes.TDisplayType)Dlg.DisplayTypeCombo.Items.get_Objects(i) == Type) Dlg.DisplayTypeCombo.ItemIndex = i;
			Dlg.DisplayTypeComboChange(Dlg.DisplayTypeCombo);
			Values = Dlg.DisplayValuesFrm.displayValuesCheckList.Count;
			Dlg.btnClose.Click();
		});
		View.ActionGraphOptions.Execute();
		return Values;
	}

	[Fact]
	public void DisplayOptionsShowTheGraphAsAreas()
	{
		// The dialog refreshes the main window's views.
		var Main = new MainUnit.TMainForm(null);
		try
		{
			var View = OpenGraph(OpenSession());
			int Values = PickDisplayType(View, LRTypes.TDisplayType.dtArea);
			Assert.Equal(LRTypes.TDisplayType.dtArea, View.DisplayOptions.DisplayType);
			Assert.IsType<Series.TAreaSeries>(View.MainChart.get_Series(0));
			Assert.Equal(60, View.MainChart.get_Series(0).Count());
			// The areas show one value a point: the display values list offers that one.
			Assert.Equal(1, Values);
		}
		finally { Main.Form.Dispose(); MainUnitInf.Units.MainUnitInf.MainFormObj = null; }
	}

	[Fact]
	public void DisplayOptionsOfferThePieOfTheSixTotalsOfRealStatistics()
	{
		var Main = new MainUnit.TMainForm(null);
		try
		{
			// The template asks for real statistics: each value's min, max, count and sum of squares (and its describe
			// id); a pie shows one series: CPU's.
			var View = OpenGraph(OpenSession("Event Name", 1, "DELETE FROM Monitor_meter WHERE [Event ID] IN (SELECT [Event ID] FROM Event_map WHERE [Event Name] = 'Memory')"));
			int Values = PickDisplayType(View, LRTypes.TDisplayType.dtPie);
			// The pie offers the six totals: min, average, max, deviation, sum and count.
			Assert.Equal(6, Values);
			Assert.Equal(LRTypes.TDisplayType.dtPie, View.DisplayOptions.DisplayType);
		}
		finally { Main.Form.Dispose(); MainUnitInf.Units.MainUnitInf.MainFormObj = null; }
	}

	static int Notes(LraChartForm.TLra_ChartForm View, string Text)
	{
		int N = 0;
		for (int i = 0; i < View.MainChart.Tools.Count; i++)
			if (View.MainChart.Tools.get_Items(i) is TeeTools.TAnnotationTool && ((TeeTools.TAnnotationTool)View.MainChart.Tools.get_Items(i)).Text == Text) N++;
		return N;
	}

	[Fact]
	public void NoteIsAddedUndoneAndRedoneAndTheGraphAndItsDataAreCopied()
	{
		var View = OpenGraph(OpenSession());
		OnModal<TeeMyEditTools.TFormAnnEdit>(Dlg =>
		{
			((TeeAnnToolEdit.TAnnotationToolEdit)Dlg.Panel1.get_Controls(0)).MemoText.Text = "peak here";
			Dlg.btnDelete.Click();
		});
		View.AddNote1Click(null);
		Assert.Equal(1, Notes(View, "peak here"));
		View.mnuUnDoActionClick(View.mnuUnDoAction);
		Assert.Equal(0, Notes(View, "peak here"));
		View.mnuRedoClick(View.mnuReDoAction);
		Assert.Equal(1, Notes(View, "peak here"));
		// Copy graph (the chart's picture) and copy graph data (the main window's graph data view of the same document).
		View.CopyToClipBoard();
		Assert.True(System.Windows.Forms.Clipboard.ContainsImage());
		var Data = new GridViewFrm.TGridViewForm(App);
		Data.SetDocument(View.GetDocument());
		Data.labRetrieveGraphDataClick(Data.labRetrieveGraphData);
		Data.CopyToClipBoard();
		// A caption row, then one row a point: its time and the value of each series.
		string[] Rows = System.Windows.Forms.Clipboard.GetText().TrimEnd('\r', '\n').Split('\n');
		Assert.Equal(View.MainChart.get_Series(0).Count() + 1, Rows.Length);
		Assert.Equal(3, Rows[1].Split('\t').Length);
	}

	[Fact]
	public void FilterDialogKeepsOnlyTheCheckedMeasurement()
	{
		var View = OpenGraph(OpenSession());
		Assert.Equal(2, View.MainChart.SeriesCount());
		FilterToCpu(View);
		Assert.Equal(1, View.MainChart.SeriesCount());
		Assert.True(View.ActionClearFilter.Enabled);
	}

	[Fact]
	public void GroupByDialogGroupsTheSeriesByTheAddedDimension()
	{
		var View = OpenGraph(OpenSession());
		int Offered = -1;
		OnModal<LrGraphsSetting.TGraphsSetting>(Dlg =>
		{
			// The user moves the one dimension offered, Measurement, into the group-by list.
			var G = (LraGraphSettings.TLra_GraphSettingsDlg)Dlg.PageControlGraphs.get_Pages(0).Tag;
			G.DimensionListBox.ItemIndex = 0;
			G.DimensionListBoxClick(G.DimensionListBox);
			G.btnAdd.Click();
			Offered = G.DimensionListBox.Items.Count;
			Dlg.OKBtn.Click();
		});
		View.ActionFilterGroupBy.Execute();
		Assert.Equal(0, Offered);
		// Each series is named by its values of the template's group-by and the added one.
		Assert.Equal(2, View.MainChart.SeriesCount());
		Assert.Equal("CPU:CPU", View.MainChart.get_Series(0).Title);
		Assert.Equal("Memory:Memory", View.MainChart.get_Series(1).Title);
	}

	// JOBS.md 10: a right click on Memory's line of the monitors graph (grouped by Event Name, as its shipped template
	// is), then the graph menu's Drill Down and OK in its dialog: the graph keeps Memory alone, 30 at each point.
	[Fact]
	public void DrillDownKeepsTheClickedMeasurement()
	{
		WithWindow(Main =>
		{
			var View = AddGraph(Main, "ExternalMonitor");
			// The graph's own menu, merged into the main menu, names its items.
			var Menu = Main.Form.MainMenuStrip.Items.OfType<System.Windows.Forms.ToolStripMenuItem>().Single(I => I.Text == "Graph");
			var Item = Menu.DropDownItems.OfType<System.Windows.Forms.ToolStripMenuItem>().Single(I => I.Text == "Drill Down");
			// Each item once, each with a caption.
			var Items = Menu.DropDownItems.OfType<System.Windows.Forms.ToolStripMenuItem>();
			Assert.DoesNotContain(Items, I => I.Text == "");
			Assert.Equal(Items.Where(I => I.Available).Select(I => I.Text).Distinct(), Items.Where(I => I.Available).Select(I => I.Text));
			string Chosen = null;
			OnModal<Lra_DrillDownOptions.TDrillDownOption>(Dlg =>
			{
				Chosen = Dlg.GetSelectedMeasurement().Title;
				Dlg.OKButton.Click();
			});
			View.ChartSeriesClicked = new LraChartForm.TIndexToChartSeries { SeriesIndex = 1, ValueIndex = 5 };
			Item.PerformClick();
			Assert.Equal("Memory", Chosen);
			Assert.Equal(1, View.MainChart.SeriesCount());
			Assert.StartsWith("Memory", View.MainChart.get_Series(0).Title);
			Assert.Equal(new[] { 30.0 }, Values(View.MainChart.get_Series(0)));
			Assert.True(View.ActionClearFilter.Enabled);
		});
	}

	/// The graph toolbar's Overlay of the monitors graph View, the overlay dialog answered by Pick and OK; gives the
	/// new tab's view.
	static LraOverlayForm.TLra_OverlayChartForm Overlay(MainUnit.TMainForm Main, LraSingleChartFrm.TLra_SingleChartForm View, Action<OverlayDialog.TOverlayDlg> Pick)
	{
		Assert.True(View.btnMerge.Enabled);
		using (new Answers(Answers.On<OverlayDialog.TOverlayDlg>(D => { Pick(D); D.BitBtn3.Click(); })))
			View.btnMerge.Click();
		return Assert.IsType<LraOverlayForm.TLra_OverlayChartForm>(((System.Windows.Forms.Control)Main.ActiveGraph).Tag);
	}

	/// Each series of the chart: its title, its distinct values, its vertical axis.
	static string Shown(TeEngine.TCustomAxisPanel Chart)
	{
		return string.Join("; ", Enumerable.Range(0, Chart.SeriesCount()).Select(i => Chart.get_Series(i)).Select(S => S.Title + " " + string.Join(",", Values(S)) + " " + S.VertAxis));
	}

	// JOBS.md 8: the graph toolbar's Overlay of the monitors graph with the transactions graph open beside it, OK in the
	// overlay dialog: a new tab shows the series of both with the session's values.
	[Fact]
	public void OverlayButtonOverlaysTheGraphWithAnotherOne()
	{
		WithWindow(Main =>
		{
			AddGraph(Main, "ResponseTime");
			var First = (WeifenLuo.WinFormsUI.Docking.DockContent)Main.ActiveGraph;
			var View = AddGraph(Main, "ExternalMonitor");
			var Second = (WeifenLuo.WinFormsUI.Docking.DockContent)Main.ActiveGraph;
			// A click on the first graph's tab makes it the active graph; then the second's tab, this one's.
			PickTab(First);
			Assert.Same(First, Main.ActiveGraph);
			PickTab(Second);
			Assert.Same(Second, Main.ActiveGraph);
			var Ov = Overlay(Main, View, D => { });
			// The monitors' series, then the transactions', each at its 120 points.
			Assert.Equal("CPU 10,20 aLeftAxis; Memory 30 aLeftAxis; trx 1,5 aRightAxis; trx2 2 aRightAxis", Shown(Ov.MainChart));
			Assert.All(Enumerable.Range(0, 4), i => Assert.Equal(120, Ov.MainChart.get_Series(i).Count()));
		});
	}

	// JOBS.md 8: Tile in the overlay dialog: one chart above the other, the monitors' series on the left axis in the
	// lower half, the transactions' on the right axis in the upper half, each with its values.
	[Fact]
	public void OverlayDialogTilesTheTwoGraphs()
	{
		WithWindow(Main =>
		{
			AddGraph(Main, "ResponseTime");
			var Ov = Overlay(Main, AddGraph(Main, "ExternalMonitor"), D => D.RadioTile.Checked = true);
			Assert.Equal("CPU 10,20 aLeftAxis; Memory 30 aLeftAxis; trx 1,5 aRightAxis; trx2 2 aRightAxis", Shown(Ov.MainChart));
			Assert.Equal("50-100 0-50", Ov.MainChart.LeftAxis.StartPosition + "-" + Ov.MainChart.LeftAxis.EndPosition + " " + Ov.MainChart.RightAxis.StartPosition + "-" + Ov.MainChart.RightAxis.EndPosition);
		});
	}

	// JOBS.md 7: Graph > Duplicate Graph makes the copy the active graph, so Graph > Rename Graph renames the copy.
	[Fact]
	public void DuplicateGraphMakesTheCopyTheGraphThatIsRenamed()
	{
		WithWindow(Main =>
		{
			AddGraph(Main, "ExternalMonitor");
			var Original = Main.ActiveGraph;
			Main.mnuDuplicateGraph.Click();
			Idle(Main);
			Assert.NotSame(Original, Main.ActiveGraph);
			Main.RenameGraph.Click();
			MainDialogsTests.TypeNodeName(Main, "Renamed");
			Assert.Equal("Renamed|External Monitor", Main.ActiveGraph.TabText + "|" + Original.TabText);
		});
	}

	// JOBS.md 9: Display Options of a graph of the main window: Bar shows the monitors as bars of their values across
	// the run, and absolute time then puts the bars at the run's clock time (10:00:00 on 22 April 2005 for the first).
	[Fact]
	public void DisplayOptionsShowBarsAtAbsoluteTime()
	{
		WithWindow(Main =>
		{
			var View = AddGraph(Main, "ExternalMonitor");
			PickDisplayType(View, LRTypes.TDisplayType.dtBar);
			Assert.IsType<Series.TBarSeries>(View.MainChart.get_Series(0));
			Assert.Equal(new[] { 10.0, 20.0 }, Values(View.MainChart.get_Series(0)));
			OnModal<DisplayOptionsDlg.TDisplayOptionsForm>(Dlg =>
			{
				// The user clicks the time group's second choice.
				((System.Windows.Forms.RadioButton)Dlg.Form.Controls.Find("TimeRadioGroup", true)[0].Controls[1]).PerformClick();
				Dlg.btnClose.Click();
			});
			View.ActionGraphOptions.Execute();
			double Start = new DateTime(2005, 4, 22, 10, 0, 0).ToOADate() + TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalDays;
			Assert.Equal(Start, View.MainChart.get_Series(0).XValues.get_Value(0), 6);
			// The time axis spans the run's ten minutes, and a bar's width besides.
			double Min = 0, Max = 0;
			View.MainChart.BottomAxis.CalcMinMax(ref Min, ref Max);
			Assert.InRange(Min, Start - 10 / 86400.0, Start);
			Assert.InRange(Max, Start + 590 / 86400.0, Start + 610 / 86400.0);
		});
	}

	// JOBS.md 11: the legend pane of a graph: its rows copied, filtering the graph to CPU refreshes it, and Export To CSV
	// writes its rows to the file chosen.
	[Fact]
	public void LegendCopiesRefreshesAndExportsTheGraphsRows()
	{
		WithWindow(Main =>
		{
			var View = AddGraph(Main, "ExternalMonitor");
			var L = Legend(Main);
			// The rows as the legend shows them: CPU and Memory (CPU 10 to 20, 14 on average).
			Assert.True(L.ActionCopyAllRows.Enabled);
			L.ActionCopyAllRows.Execute();
			string[] Rows = System.Windows.Forms.Clipboard.GetText().Split('\n');
			Assert.Equal(3, Rows.Length);
			Assert.Contains("\tCPU\t10\t", Rows[1]);
			// Filtering the graph to CPU refreshes the legend (the legend pane repaints while the graph refreshes).
			Exception Painted = null;
			System.Threading.ThreadExceptionEventHandler H = (o, e) => Painted = Painted ?? e.Exception;
			System.Windows.Forms.Application.ThreadException += H;
			try
			{
				FilterToCpu(View);
			}
			finally { System.Windows.Forms.Application.ThreadException -= H; }
			Assert.Null(Painted);
			Assert.Equal(1, L.GetRecordCount());
			// Export To CSV, the file named in the save dialog (then opened with the program the system has for it, if any).
			string Csv = Path.Combine(Path.GetTempPath(), "ChartFormsTests_" + Guid.NewGuid().ToString("N") + ".csv");
			using (new Answers(Answers.File(Csv), Answers.Click("OK")))
				L.btnExportToCsv.Click();
			string[] Lines = File.ReadAllLines(Csv);
			Assert.Contains("CPU", Lines[1]);
		});
	}

	// JOBS.md 11: a click on a legend row lets Copy Selected Rows copy it; the row stays in the graph's legend when
	// another graph is picked, and this one again.
	[Fact]
	public void LegendRowClickedIsCopiedAndKeptAcrossGraphs()
	{
		WithWindow(Main =>
		{
			var View = AddGraph(Main, "ExternalMonitor");
			var First = (WeifenLuo.WinFormsUI.Docking.DockContent)Main.ActiveGraph;
			AddGraph(Main, "ResponseTime");
			var Second = (WeifenLuo.WinFormsUI.Docking.DockContent)Main.ActiveGraph;
			PickTab(First);
			var L = Legend(Main);
			var G = Controls(L.Grid.WinControl).OfType<System.Windows.Forms.DataGridView>().Single();
			G.CurrentCell = G.Rows[1].Cells[2];
			Assert.True(L.ActionCopySelectedRows.Enabled);
			// Its tool button lies in the legend's tool bar, which grows to the rows its buttons wrap onto.
			Assert.True(L.ToolBar.WinControl.ClientRectangle.Contains(L.btnCopySelectedRows.WinControl.Bounds));
			L.btnCopySelectedRows.Click();
			Assert.Contains("\tMemory\t", System.Windows.Forms.Clipboard.GetText());
			Assert.DoesNotContain("CPU", System.Windows.Forms.Clipboard.GetText());
			// The graph keeps both rows of its legend (which the reports show) while the other graph is picked.
			PickTab(Second);
			Assert.Equal(2, View.GetDocument().GetChartDataObject().SeriesInfoArray[0].LegendMatrix.GetRowCount());
			PickTab(First);
			Assert.Equal(2, L.GetRecordCount());
		});
	}

	[Fact]
	public void BreakdownViewOpensOverItsGraphs()
	{
		var Results = OpenSession();
		string Def = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "ChartFormsTest_BD" + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
		File.WriteAllLines(Def, new[] { "[BasicInfo]", "Title=Breakdown", "TemplateName=ChartFormsTest_BD", "ChartGroup=Monitors", "ChartType=ctBreakdown",
			"TemplateGraphs=ChartFormsTest,ChartFormsTest" });
		// A breakdown graph of the main monitors graph and one graph broken down under it.
		var View = new LraChartViewFactory.TLra_ChartViewFactory().CreateChartView(new LraChart.TLra_ChartTemplate(Def), Results);
		View.Show();
		var F = Assert.IsType<LraBreakdownForm.TLra_BreakdownForm>(View);
		// The main chart shows the main graph's series.
		Assert.Equal(2, F.MainChart.SeriesCount());
		Assert.Equal("CPU", F.MainChart.get_Series(0).Title);
		Assert.Equal(60, F.MainChart.get_Series(1).Count());
	}

	// JOBS.md 10: trx's web page p1 downloads logo.gif (0.5 s) and style.css (0.25 s) every 5 s.
	[Fact]
	public void WebPageBreakdownOfATransactionOpensItsComponentsAndAddsOneAsATab()
	{
		const string Bd = "INSERT INTO BreakDown_meter ([Event Instance ID],[Event ID],[End Time],[Value],[First Buffer],[Receive],[Size],[Tree Path ID],[Host ID],[Result ID]) VALUES ";
		var Sql = new System.Collections.Generic.List<string> { "INSERT INTO Breakdown_map VALUES (10, 'Page', 'p1 (main URL)', 'http://h/p1')",
			"INSERT INTO Breakdown_map VALUES (11, 'Image', 'logo.gif', 'http://h/logo.gif')", "INSERT INTO Breakdown_map VALUES (12, 'Text', 'style.css', 'http://h/style.css')",
			"INSERT INTO MsrsTreePath VALUES (1, 0, 0, 1)", "INSERT INTO MsrsTreePath VALUES (2, 1, 1, 10)",
			"INSERT INTO MsrsTreePath VALUES (3, 2, 1, 11)", "INSERT INTO MsrsTreePath VALUES (4, 2, 1, 12)" };
		for (int t = 0; t < 600; t += 5) { Sql.Add(Bd + "(" + (t * 2) + ", 11, " + t + ", 0.5, 0.3, 0.2, 2, 3, 1, 0)"); Sql.Add(Bd + "(" + (t * 2 + 1) + ", 12, " + t + ", 0.25, 0.15, 0.1, 1, 4, 1, 0)"); }
		WithWindow(Main =>
		{
			// Average Transaction Response Time opens the transaction breakdown tree beside it: trx has a web page.
			var View = AddGraph(Main, "ResponseTime");
			var Tree = (TTreeView)typeof(MainUnit.TMainForm).GetField("BreakdownUITree", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Main);
			Assert.Equal("trx", Tree.Items[0].get_Item(0).Text);
			Assert.True(((LraChartData.TBreakdownComponent)Tree.Items[0].get_Item(0).Data).TrxWithPages);
			// The graph's menu on trx's line offers its web page breakdown, which opens the breakdown graph.
			View.ChartSeriesClicked = new LraChartForm.TIndexToChartSeries { SeriesIndex = 0, ValueIndex = 0 };
			View.ChartPopupMenuPopup(View);
			Assert.True(View.ActionWebPagesBreakdown.Visible);
			View.ActionWebPagesBreakdown.Execute();
			Idle(Main);
			var Bf = Assert.IsType<LraBreakdownForm.TLra_BreakdownForm>(((System.Windows.Forms.Control)Main.ActiveGraph).Tag);
			Func<Chart.TChart, string> Shown = C => string.Join("; ", Enumerable.Range(0, C.SeriesCount()).Select(i => C.get_Series(i)).Select(S => S.Title + " " + string.Join(",", Values(S).Select(v => v.ToString(CultureInfo.InvariantCulture)))));
			Assert.Equal("logo.gif 0.5; style.css 0.25", Shown(Bf.MainChart));
			// The bar view below: a row a component (name, a segment a download-time part, their total, size) over a legend of the parts, and on the second radio lines.
			Func<string> Rows = () => string.Join("; ", Bf.ScrollBox1.WinControl.Controls.Cast<System.Windows.Forms.Control>().GroupBy(L => L.Top).OrderBy(R => R.Key).Select(R => string.Join("|", R.OrderBy(L => L.Left).Select(L => L.Text).Where(T => T != ""))));
			Assert.Equal("logo.gif|0.5|2; style.css|0.25|1", Rows());
			Assert.Equal("DNS Resolution,Connection,SSL Handshaking,FTP Authentication,First Buffer,Receive,Client,Error", string.Join(",", Bf.TChartPanel.WinControl.Controls.Cast<System.Windows.Forms.Control>().Where(L => L.Top > Bf.ScrollBox1.Top + Bf.ScrollBox1.Height && L.Text != "").OrderBy(L => L.Left).Select(L => L.Text)));
			// Back from the radio that lists the components in the legend pane (each component's download-time parts over time), the rows stand where they stood.
			Bf.Radio4.Checked = true;
			Assert.Equal("logo.gif; style.css", Rows());
			Bf.Radio1.Checked = true;
			Assert.Equal("20,20 logo.gif|0.5|2; style.css|0.25|1", Bf.ScrollBox1.Left + "," + Bf.ScrollBox1.Top + " " + Rows());
			Bf.Radio2.Checked = true;
			Assert.Equal("TLineSeries logo.gif 0.5; style.css 0.25", Bf.m_SecChart.get_Series(0).GetType().Name + " " + Shown(Bf.m_SecChart));
			// Add As Tab: the graph below as a tab of its own, of the page's components.
			int Tabs = Main.get_TabViewList().Count;
			Bf.AddAsTabBtn.Click();
			Assert.Equal(Tabs + 1, Main.get_TabViewList().Count);
			var Tab = Assert.IsType<LraSingleChartFrm.TLra_SingleChartForm>(Main.get_TabViewList().get_Items(Tabs));
			Assert.Same(Tab, ((System.Windows.Forms.Control)Main.ActiveGraph).Tag);
			Assert.Equal("BreakdownLineResponseTime", ((LraChart.TLra_ChartTemplate)Tab.GetChartDocument()).GetTemplateName());
			Assert.Equal(2, Tab.MainChart.SeriesCount());
		}, Sql.ToArray());
	}

	/// An Event_meter row at a tree path, with its count, minimum, maximum and sum of squares: the measurements-tree tests' rows.
	const string TreePathRow = "INSERT INTO Event_meter ([Event ID],[End Time],[Value],[Tree Path ID],[Host ID],[Result ID],[Acount],[Aminimum],[Amaximum],[AsumSq]) VALUES ";

	// JOBS.md 15: trx calls the J2EE method Cart.add and trx2 the SARM area Cart, each measured 3 s every 5 s.
	[Fact]
	public void DiagnosticsGraphsOfTheAddGraphTreeShowTheTransactionsAndTheirTaskPane()
	{
		var Sql = new System.Collections.Generic.List<string> { "INSERT INTO J2EE_Methods VALUES (300, 'EJB', 'Cart', 'add')", "INSERT INTO SARM_Areas VALUES (400, 'Cart')",
			"INSERT INTO MsrsTreePath VALUES (1, 0, 0, 1)", "INSERT INTO MsrsTreePath VALUES (2, 1, 2, 300)",
			"INSERT INTO MsrsTreePath VALUES (3, 0, 0, 2)", "INSERT INTO MsrsTreePath VALUES (4, 3, 4, 400)" };
		for (int t = 0; t < 600; t += 5) { Sql.Add(TreePathRow + "(1, " + t + ", 3, 2, 1, 0, 1, 3, 3, 9)"); Sql.Add(TreePathRow + "(2, " + t + ", 3, 4, 1, 0, 1, 3, 3, 9)"); }
		// The transactions' own rows are at their own paths.
		Sql.Add("UPDATE Event_meter SET [Tree Path ID] = 2 * [Event ID] - 1 WHERE [Tree Path ID] IS NULL AND [Event ID] < 3");
		WithWindow(Main =>
		{
			int Tabs = Main.get_TabViewList().Count;
			string Shown = null;
			// Graph > Add Graph: the Diagnostics group lists both graphs; Open adds each, then Close.
			Func<LRTreeForm.TTreeForm, TTreeNode> Group = F => Enumerable.Range(0, F.NodeTree.Items.Count).Select(i => F.NodeTree.Items[i]).Single(N => N.Text == "Diagnostics");
			MainDialogsTests.OnModal<LRTreeForm.TTreeForm>(F =>
			{
				var G = Group(F);
				Shown = G.getFirstChild().Text + ", " + G.getFirstChild().getNextSibling().Text;
				G.getFirstChild().Selected = true;
				F.btnOpen.Click();
			}, F => { Group(F).getFirstChild().getNextSibling().Selected = true; F.btnOpen.Click(); }, F => F.btnClose.Click());
			Main.ActionAddGraph.Execute();
			Assert.Equal("J2EE Diagnostics, SARM Diagnostics", Shown);
			Assert.Equal(Tabs + 2, Main.get_TabViewList().Count);
			for (int i = Tabs; i < Tabs + 2; i++)
			{
				var View = Assert.IsType<LraDynamicForm.TLra_DynamicForm>(Main.get_TabViewList().get_Items(i));
				// The main view: the transactions' averages, with and without the diagnosed calls.
				var Lines = Enumerable.Range(0, View.MainChart.SeriesCount()).Select(k => View.MainChart.get_Series(k));
				Assert.Equal("trx 2,4; trx2 2.5", string.Join("; ", Lines.Select(S => S.Title + " " + string.Join(",", Values(S).Select(v => v.ToString(CultureInfo.InvariantCulture))))));
				// The task pane shows the current settings and offers one breakdown a transaction.
				var P = (TaskPane.TTaskPaneForm)View.PanelTaskPane.get_Controls(0);
				Assert.True(P.pnlFilterGroupView.Visible && P.lblCrntSettingView.Visible);
				Assert.Equal(2, P.cbBreakdown.Properties.Items.Count);
			}
			// Average Transaction Response Time: a right click on trx's point offers its measurements tree, which opens on trx over its J2EE class Cart.
			var Tree = ShowMeasurementsTree(Main).OnlineMsrsTree.ImpTreeListWrapper1.GetTreeList();
			Assert.Equal("trx > Cart", Tree.Nodes[0].GetValue(0) + " > " + Tree.Nodes[0].Nodes[0].GetValue(0));
		}, Sql.ToArray());
	}

	/// Average Transaction Response Time, a right click on its first series and Diagnostics > Show Measurements Tree, as a
	/// user opens the tree (TLra_ChartForm.MsrsTreeShowExecute): the tree form it opened.
	static MsrsTreeForm.TMsrsTreeFrm ShowMeasurementsTree(MainUnit.TMainForm Main)
	{
		var Rt = AddGraph(Main, "ResponseTime");
		Rt.ChartClickSeries(Rt.MainChart, Rt.MainChart.get_Series(0), 10, TMouseButton.mbRight, new TShiftState(), 0, 0);
		Rt.ChartPopupMenuPopup(Rt);
		var Item = Enumerable.Range(0, Rt.ChartPopupMenu.Items.Count).Select(i => Rt.ChartPopupMenu.Items[i]).Where(M => M.Count > 0).SelectMany(M => Enumerable.Range(0, M.Count).Select(i => M[i])).Single(M => M.Caption == "Show Measurements Tree");
		Assert.True(Item.Visible && Item.Parent.Visible);
		Item.Click();
		return System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Select(F => F.Tag).OfType<MsrsTreeForm.TMsrsTreeFrm>().Last();
	}

	// trx calls the J2EE method Cart.add; after its measurements tree was opened and closed, File > Close
	// ("No" to saving) closes the session.
	[Fact]
	public void FileCloseClosesTheSessionAfterAMeasurementsTreeWasOpened()
	{
		var Sql = new System.Collections.Generic.List<string> { "UPDATE Event_meter SET [Tree Path ID] = 1 WHERE [Event ID] = 1",
			"INSERT INTO J2EE_Methods VALUES (300, 'EJB', 'Cart', 'add')", "INSERT INTO MsrsTreePath VALUES (1, 0, 0, 1)", "INSERT INTO MsrsTreePath VALUES (2, 1, 2, 300)" };
		for (int t = 0; t < 600; t += 10) Sql.Add(TreePathRow + "(1, " + t + ", 3, 2, 1, 0, 1, 3, 3, 9)");
		WithWindow(Main =>
		{
			ShowMeasurementsTree(Main).BtnClose.Click();
			using (new Answers(Answers.Click("No"))) Main.mnuFileClose.Click();
			Assert.Equal(0, Main.ResultManager.GetResultCount());
		}, Sql.ToArray());
	}

	// trx calls the server request /cart (4 s), which calls the J2EE method Cart.add (3 s), twice each at 10 s, in the clicked point's time.
	[Fact]
	public void MeasurementsTreeOfAServerRequestShowsItsRequestAndMethodPanels()
	{
		var Sql = new System.Collections.Generic.List<string> { "UPDATE Event_meter SET [Tree Path ID] = 1 WHERE [Event ID] = 1",
			"INSERT INTO J2EE_Methods VALUES (301, 'Server Request', '/cart', 'GET')", "INSERT INTO J2EE_Methods VALUES (300, 'EJB', 'Cart', 'add')",
			"INSERT INTO MsrsTreePath VALUES (1, 0, 0, 1)", "INSERT INTO MsrsTreePath VALUES (8, 1, 2, 301)", "INSERT INTO MsrsTreePath VALUES (5, 8, 2, 300)" };
		for (int i = 0; i < 2; i++) { Sql.Add(TreePathRow + "(1, 10, 4, 8, 1, 0, 1, 4, 4, 16)"); Sql.Add(TreePathRow + "(1, 10, 3, 5, 1, 0, 1, 3, 3, 9)"); }
		WithWindow(Main =>
		{
			var Form = ShowMeasurementsTree(Main);
			var Tree = Form.OnlineMsrsTree.ImpTreeListWrapper1.GetTreeList();
			var P = (MsrsTreeItemPropsJ2EE_SR.TFrameMsrsTreeItemPropsJ2EE_SR)Form.FrameMsrsTreeItemProps.FrameShowing;
			// The user clicks /cart: the request panel; then Cart under it: the method panel with its row's names.
			Tree.FocusedNode = Tree.Nodes[0].Nodes[0];
			Form.OnlineMsrsTree.dxTreeListClick(Tree, EventArgs.Empty);
			Assert.True(P.PanelRequestProps.Visible);
			Assert.Equal(new[] { "/cart", "2" }, new[] { P.EdtReqName.Text, P.EdtReqCount.Text });
			Tree.FocusedNode = Tree.Nodes[0].Nodes[0].Nodes[0];
			Form.OnlineMsrsTree.dxTreeListClick(Tree, EventArgs.Empty);
			Assert.True(P.PanelMethodProps.Visible);
			Assert.Equal(new[] { "add", "Cart", "EJB" }, new[] { P.edtMethodName.Text, P.edtClassName.Text, P.EdtLayerName.Text });
			Form.BtnClose.Click();
		}, Sql.ToArray());
	}

	[Fact]
	public void TaskPaneRunsItsRules()
	{
		var Results = OpenSession();
		string Def = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "ChartFormsTest_Dyn" + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
		File.WriteAllLines(Def, new[] { "[BasicInfo]", "Title=Dynamic", "TemplateName=ChartFormsTest_Dyn", "ChartGroup=Monitors", "ChartType=ctDynamic",
			"TemplateGraphs=ChartFormsTest,ChartFormsTest" });
		// A dynamic graph's view holds the task pane, which it feeds as the pane's data supplier.
		var View = (LraDynamicForm.TLra_DynamicForm)new LraChartViewFactory.TLra_ChartViewFactory().CreateChartView(new LraChart.TLra_ChartTemplate(Def), Results);
		View.Show();
		var P = (TaskPane.TTaskPaneForm)View.PanelTaskPane.get_Controls(0);
		// The built-in rules: the first step's text, one breakdown choice a series of the main view, the view panel shown.
		Assert.Equal("LraConstants:SAP_TASKPANE_NEXT_AV_STEP1", P.lblNextAvStep.Caption);
		Assert.Equal(2, P.cbBreakdown.Properties.Items.Count);
		Assert.True(P.pnlFilterGroupView.Visible);
		Assert.False(P.pnlFilterGroupEdit.Visible);
		// Edit swaps the view panel for the edit panel; Cancel swaps them back.
		Assert.True(P.meTimeToView.WinControl.Visible);
		P.btFilterOKView.Click();
		Assert.True(P.pnlFilterGroupEdit.Visible);
		Assert.False(P.pnlFilterGroupView.Visible);
		// The view's controls go with their panel, and the edit opens on its first choice, the filter.
		Assert.False(P.meTimeToView.WinControl.Visible);
		Assert.True(P.rbFilterByEdit.Checked);
		P.btFilterCancelEdit.Click();
		Assert.True(P.pnlFilterGroupView.Visible);
		Assert.False(P.pnlFilterGroupEdit.Visible);
	}

	/// A graph of one measurement: the template's graph, filtered to it.
	static LraChart.TLra_Chart Graph(LraChartViewFactory.TLra_ChartViewFactory Factory, LraResult.TLra_Result[] Results, string Measurement)
	{
		string Def = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "ChartFormsTest" + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
		var C = Factory.ChartFactory.CreateChart(new LraChart.TLra_ChartTemplate(Def), Results);
		C.GetChartDataObject().AddDiscreteFilter("Measurement", Measurement, true, false);
		C.Refresh();
		return C;
	}

	[Fact]
	public void OverlayAndCorrelateViewsOpenFromTwoGraphs()
	{
		var Results = OpenSession();
		var Factory = new LraChartViewFactory.TLra_ChartViewFactory();
		// TMainForm.OverlayGraphs: the active graph and the one chosen in the overlay dialog make a new view.
		var Ov = Factory.CreateChartView(LRTypes.TLra_ChartType.lrc_OVERLAY, new[] { Graph(Factory, Results, "CPU"), Graph(Factory, Results, "Memory") }, "ov");
		Assert.IsType<LraOverlayForm.TLra_OverlayChartForm>(Ov);
		Ov.Show();
		var OvChart = ((LraChartForm.TLra_ChartForm)Ov).MainChart;
		Assert.Equal(2, OvChart.SeriesCount());
		Assert.Equal(60, OvChart.get_Series(1).Count());
		// Correlate: Memory's values against CPU's at the same times, one line where Memory = 100 - CPU.
		var Co = (LraChartForm.TLra_ChartForm)Factory.CreateChartView(LRTypes.TLra_ChartType.lrc_CORRELATE, new[] { Graph(Factory, Results, "CPU"), Graph(Factory, Results, "Memory") }, "co");
		Co.Show();
		Assert.Equal(1, Co.MainChart.SeriesCount());
		var S = Co.MainChart.get_Series(0);
		Assert.Equal(60, S.Count());
		for (int i = 0; i < S.Count(); i++) Assert.Equal(100 - S.XValues.get_Value(i), S.YValues.get_Value(i), 6);
	}

	/// The measurement tree form of a J2EE graph's point (TLra_ChartForm.MsrsTreeShowExecute): ChartDataTests' J2EE
	/// session, where T1 calls Cart.add, measured 2 s and 4 s (with Sarm, T1 calls the SARM area Cart).
	static MsrsTreeForm.TMsrsTreeFrm J2EETree(string EventType = "Transaction", bool Sarm = false)
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string Row = "INSERT INTO Event_meter ([Event ID], [End Time], [Value], [Tree Path ID], [Result ID], [Acount], [Aminimum], [Amaximum], [AsumSq]) VALUES ";
		var Res = ChartDataTests.NewResult(null, "INSERT INTO Event_map VALUES (100, '" + EventType + "', 'T1', -1)",
			Sarm ? "INSERT INTO SARM_Areas VALUES (300, 'Cart')" : "INSERT INTO J2EE_Methods VALUES (300, 'EJB', 'Cart', 'add')",
			"INSERT INTO MsrsTreePath VALUES (1, 0, 0, 100)", "INSERT INTO MsrsTreePath VALUES (2, 1, " + (Sarm ? 4 : 2) + ", 300)",
			Row + "(100, 5, 2, 2, 1, 1, 2, 2, 4)", Row + "(100, 7, 4, 2, 1, 1, 4, 4, 16)");
		string Def = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MsrsTree" + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
		var Cd = new LraChartData.TLra_SingleChartData(Res, Def, true);
		Cd.Refresh();
		var S = Cd.UpdateSeriesInfo(Cd.BaseDisplayOptions).GetSeries(0);
		var Tp = new MsrInfo.TTreeProps { ForX = 0, Gran = 60, OriginFilter = Cd.GetFilterObject(), CallType = MsrInfo.TTreeCallType.CTOnlineWin, RootMethodID = -1, MsrType = Sarm ? MsrInfo.TMsrType.MSRT_SARM : MsrInfo.TMsrType.MSRT_J2EE };
		Cd.GetDimensionValueList(S, 0, Tp.OriginMsrDimVals, true, false);
		var Cds = new LraChartData.TLra_ChartData[] { new LraChartData.TLra_SingleChartData(Cd) };
		var Cfg = Sarm ? (MsrInfo.IMsrInfosCfg)SARMMsrInfo.Units.SARMMsrInfo.CreateSARMMsrInfosCfg(Tp, Cds) : J2EEMsrInfo.Units.J2EEMsrInfo.CreateJ2EEMsrInfosCfg(Tp, Cds);
		var Form = new MsrsTreeForm.TMsrsTreeFrm(App);
		Form.OnlineMsrsTree.Init();
		Form.OnlineMsrsTree.MsrInfosCfg = Cfg;
		Form.Show();
		return Form;
	}

	[Fact]
	public void MeasurementTreeFormShowsTheJ2EEConfigOfAGraphPoint()
	{
		var Form = J2EETree();
		// The tree: the transaction T1 (no figures of its own) over its method's class Cart, with Cart's columns (average 3 s of 2 calls, 2 s to 4 s).
		var Tree = Form.OnlineMsrsTree.ImpTreeListWrapper1.GetTreeList();
		Assert.Equal(1, Tree.Nodes.Count);
		Assert.Equal(new object[] { "T1", null }, new[] { Tree.Nodes[0].GetValue(0), Tree.Nodes[0].GetValue(2) });
		var Cart = Tree.Nodes[0].Nodes[0];
		Assert.Equal("Cart", Cart.GetValue(0));
		Assert.Equal(3.0.ToString("0.000"), Cart.GetValue(1)); // the second column: the average
		Assert.Equal(new[] { "2", 2.0.ToString("0.000"), 4.0.ToString("0.000") }, new[] { Cart.GetValue(2), Cart.GetValue(3), Cart.GetValue(4) });
		// The property pages show the J2EE frame for the config's kind.
		Assert.IsType<MsrsTreeItemPropsJ2EE.TFrameMsrsTreeItemPropsJ2EE>(Form.FrameMsrsTreeItemProps.FrameShowing);
		// The window fits a 1024x740 screen, the tree above the pages, which are as tall as the frame.
		Assert.True(Form.Width <= 1024 && Form.Height <= 740);
		Assert.True(Form.OnlineMsrsTree.Height > 100 && Form.OnlineMsrsTree.Top + Form.OnlineMsrsTree.Height <= Form.PagesProps.Top);
		// The tool bar's Expand All opens the tree; Expand Only Red folds it up again, as no measurement is flagged red.
		Form.ExpandAll.Click();
		Assert.True(Tree.Nodes[0].Expanded);
		Form.ExpandOnlyRed.Click();
		Assert.False(Tree.Nodes[0].Expanded);
	}

	[Fact]
	public void MeasurementPropertyFramesShowTheChosenNode()
	{
		var Form = J2EETree("J2EE Transaction");
		// The tree's own properties: a values tree of a transaction's calls.
		Assert.Equal("MsrsTreeProps:VALS_TREE_TRANS_CALL", Form.Caption);
		// The user clicks the transaction: the J2EE frame shows its panel and name.
		var Tree = Form.OnlineMsrsTree.ImpTreeListWrapper1.GetTreeList();
		var J = (MsrsTreeItemPropsJ2EE.TFrameMsrsTreeItemPropsJ2EE)Form.FrameMsrsTreeItemProps.FrameShowing;
		Tree.FocusedNode = Tree.Nodes[0];
		Form.OnlineMsrsTree.dxTreeListClick(Tree, EventArgs.Empty);
		Assert.True(J.PanelTransProps.Visible);
		Assert.Equal("T1", J.edtTrxName.Text);
		// Then its method Cart.add: the method panel with its row's method, class and layer names.
		Tree.FocusedNode = Tree.Nodes[0].Nodes[0];
		Form.OnlineMsrsTree.dxTreeListClick(Tree, EventArgs.Empty);
		Assert.True(J.PanelMethodProps.Visible);
		Assert.Equal(new[] { "add", "Cart", "EJB", "" }, new[] { J.edtMethodName.Text, J.edtClassName.Text, J.EdtLayerName.Text, J.edtPackageName.Text });
	}

	[Fact]
	public void SarmPropertyFrameShowsTheMethodPanelOfAnArea()
	{
		var Form = J2EETree("SARM Transaction", true);
		var Tree = Form.OnlineMsrsTree.ImpTreeListWrapper1.GetTreeList();
		var P = (MsrsTreeItemPropsSARM.TFrameMsrsTreeItemPropsSARM)Form.FrameMsrsTreeItemProps.FrameShowing;
		// The user clicks T1's SARM area Cart: the SARM frame shows its method panel with the area's name.
		Tree.FocusedNode = Tree.Nodes[0].Nodes[0];
		Form.OnlineMsrsTree.dxTreeListClick(Tree, EventArgs.Empty);
		Assert.True(P.PanelMethodProps.Visible);
		Assert.Equal("Cart", P.edtAreaName.Text);
	}

	/// Acts on the next modal form of class T once it shows.
	static void OnModal<T>(Action<T> Act) where T : TCustomForm
	{
		var Tm = new System.Windows.Forms.Timer { Interval = 50 };
		Tm.Tick += (s, e) =>
		{
			foreach (System.Windows.Forms.Form F in System.Windows.Forms.Application.OpenForms)
				if (F.Tag is T && F.Visible) { Tm.Stop(); Tm.Dispose(); Act((T)F.Tag); return; }
		};
		Tm.Start();
	}

	// JOBS.md 8: in a tiled overlay the user drags the divider between the two panes, where the upper pane ends and the
	// lower one starts, up to a third of the plot's height: both panes follow it.
	[Fact]
	public void OverlayDividerIsDraggedBetweenTheTwoPanes()
	{
		WithWindow(Main =>
		{
			AddGraph(Main, "ResponseTime");
			var Ov = Overlay(Main, AddGraph(Main, "ExternalMonitor"), D => D.RadioTile.Checked = true);
			var C = Controls((System.Windows.Forms.Control)Main.ActiveGraph).Single(c => c.Tag == Ov.MainChart);
			using (var B = new System.Drawing.Bitmap(C.Width, C.Height)) C.DrawToBitmap(B, C.ClientRectangle);
			int X = C.Width / 2, Divider = Ov.MainChart.LeftAxis.IStartPos, To = Ov.MainChart.ChartRect.Top + (int)Math.Round(Ov.MainChart.ChartHeight * 0.3);
			Action<string, int> Mouse = (Kind, Y) => typeof(System.Windows.Forms.Control).GetMethod(Kind, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(C, new object[] { new System.Windows.Forms.MouseEventArgs(Kind == "OnMouseMove" ? System.Windows.Forms.MouseButtons.None : System.Windows.Forms.MouseButtons.Left, 1, X, Y, 0) });
			Mouse("OnMouseMove", Divider);
			Mouse("OnMouseDown", Divider);
			Mouse("OnMouseMove", To);
			Mouse("OnMouseUp", To);
			Assert.Equal("30-100 0-30", Ov.MainChart.LeftAxis.StartPosition + "-" + Ov.MainChart.LeftAxis.EndPosition + " " + Ov.MainChart.RightAxis.StartPosition + "-" + Ov.MainChart.RightAxis.EndPosition);
		});
	}

	// Set Granularity: minutes with a value beyond the limits is refused and the dialog stays open; Cancel then leaves
	// the graph as it was, so after filtering to CPU it still shows a point a second.
	[Fact]
	public void GranularityRefusedThenCancelledLeavesTheGraphsGranularity()
	{
		var View = OpenGraph(OpenSession());
		OnModal<LraGranularityFrm.TGranularityForm>(Dlg =>
		{
			Dlg.TimeCombo.ItemIndex = 1;
			Dlg.GranularityEdit.Text = "100000";
			Dlg.BtnOk.Click();
			Dlg.BtnCancel.Click();
		});
		View.ActionGranularity.Execute();
		FilterToCpu(View);
		Assert.Equal(60, View.MainChart.get_Series(0).Count());
	}

	[Fact]
	public void RelatedDimensionDialogClosesOnOkAndKeepsANarrowedRangeInTheDimensionsUnits()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		// T1's range as the dimension holds it, shown in the grid divided by 10000: 1.2345 to 9.8765.
		var Dim = new dimension.TLra_RelatedContinuousDimension("Range", "RangeTable", (metadata.TLra_MetadataDataModule)null);
		var V = new LRTypes.TRelatedContinuousDimensionValue { BaseDimensionValue = "T1" };
		V.Value.min = 12345;
		V.Value.max = 98765;
		Dim.AddDimensionValue(V);
		var Dlg = new RelatedDimGridForm.TRelatedDimForm(null);
		Dlg.SetGridData(Dim, null);
		// The range left as shown closes the dialog with OK and filters nothing.
		Dlg.BtnOK.Click();
		Assert.Equal(Borland.Vcl.TModalResult.mrOk, Dlg.ModalResult);
		Assert.Equal(0, Dlg.GetFilteredDimension().DimensionValuesCount);
		// A start moved up to 2.0000 is kept as the dimension's 20000.
		Dlg.ModalResult = Borland.Vcl.TModalResult.mrNone;
		Dlg.DimensionGrid.set_Cells(1, 1, "2.0000");
		Dlg.BtnOK.Click();
		Assert.Equal(Borland.Vcl.TModalResult.mrOk, Dlg.ModalResult);
		var F = new LRTypes.TRelatedContinuousDimensionValue();
		Assert.True(Dlg.GetFilteredDimension().GetDimensionValue(0, ref F));
		Assert.Equal(20000, F.Value.min);
		Dlg.Free();
	}

	[Fact]
	public void VuserRangeUpToTheLargestNumberIsCheckedAtOnce()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		// The filter grid's sequential dialog on Vusers 1 and 2: the range 5 to the largest number names none of them.
		var Dlg = new SeqDimDlg.TSequentialDimDlg(App);
		Dlg.VUsersArr = new[] { false, true, true };
		Dlg.rbRange.Checked = true;
		Dlg.edFrom.Text = "5";
		Dlg.edTo.Text = "2147483647";
		Dlg.ModalResult = TModalResult.mrOk;
		// OK answers at once (no walk over every number up to the largest) and keeps the dialog open.
		Assert.True(System.Threading.Tasks.Task.Run(() => Dlg.btnOkClick(Dlg.btnOk)).Wait(10000));
		Assert.Equal(TModalResult.mrNone, Dlg.ModalResult);
	}

	[Fact]
	public void NotesEditorOfAGraphWithAnArrowAndNoNoteOffersNoDelete()
	{
		// A graph with an arrow drawn on it and no note: Edit Notes lists no note, so there is none to delete.
		var View = OpenGraph(OpenSession());
		View.MainChart.Tools.Add(new TeeTools.TDrawLineTool(null));
		bool DeleteOffered = true;
		OnModal<TeeMyEditTools.TFormAnnEdit>(Dlg => { DeleteOffered = Dlg.btnDelete.Enabled; Dlg.btnClose.Click(); });
		View.pmnuNotesEditClick(View.pmnuNotesEdit);
		Assert.False(DeleteOffered);
	}

	[Fact]
	public void ImageOfABarGraphIsExportedFromItsDynamicAndBreakdownViews()
	{
		// The monitors graph shown as bars, under a dynamic and a breakdown view: each view's image (as the Word report asks for it).
		var Results = OpenSession();
		string Dat = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), Ext = LraConstants.Units.LraConstants.GRAPH_EXTENSION;
		File.WriteAllText(Dat + "ChartFormsTest" + Ext, File.ReadAllText(Dat + "ChartFormsTest" + Ext).Replace("dtLine", "dtBar"));
		foreach (string Type in new[] { "Dynamic", "Breakdown" })
		{
			File.WriteAllLines(Dat + "ChartFormsTest_Img" + Ext, new[] { "[BasicInfo]", "Title=Img", "TemplateName=ChartFormsTest_Img", "ChartGroup=Monitors",
				"ChartType=ct" + Type, "TemplateGraphs=ChartFormsTest,ChartFormsTest" });
			var View = (LraChartForm.TLra_ChartForm)new LraChartViewFactory.TLra_ChartViewFactory().CreateChartView(new LraChart.TLra_ChartTemplate(Dat + "ChartFormsTest_Img" + Ext), Results);
			View.Show();
			Assert.IsType<Series.TBarSeries>(View.MainChart.get_Series(0));
			Assert.NotNull(View.GetImgAsJPEG(-1, -1).img);
		}
	}

	[Fact]
	public void NotesClearedInTheNotesPaneAreClearedFromTheirGraph()
	{
		// The Notes pane shows the active graph's notes; all its lines deleted, a move to another graph and back shows none.
		WithWindow(Main =>
		{
			AddGraph(Main, "ResponseTime");
			var First = (WeifenLuo.WinFormsUI.Docking.DockContent)Main.ActiveGraph;
			AddGraph(Main, "ExternalMonitor");
			var Second = (WeifenLuo.WinFormsUI.Docking.DockContent)Main.ActiveGraph;
			var Notes = (UserNotes.TNotesForm)Main.NotesView;
			PickTab(First);
			Notes.NotesMemo.Text = "slow after 400 s";
			PickTab(Second);
			PickTab(First);
			Assert.Equal("slow after 400 s", Notes.NotesMemo.Text.Trim());
			Notes.NotesMemo.Text = "";
			PickTab(Second);
			PickTab(First);
			Assert.Equal("", Notes.NotesMemo.Text.Trim());
		});
	}
}
