using System;
using System.IO;
using System.Linq;
using Borland.Vcl;
using Xunit;

// JOBS.md 7-16 (issue 9): 001's chart forms, legend, filter dialogs and trees.
[Collection("Import")]
public class ChartFormsTests
{
	static System.ComponentModel.Component App { get { return Borland.Vcl.Units.Forms.Application; } }

	/// The session of ChartDataTests (CPU t and Memory 100 - t at t = 0..59) and a graph template of its monitors.
	static LraResult.TLra_Result[] OpenSession()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		File.WriteAllLines(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "ChartFormsTest" + LraConstants.Units.LraConstants.GRAPH_EXTENSION, new[] {
			"[BasicInfo]", "Title=Monitors", "TemplateName=ChartFormsTest", "ChartGroup=Monitors",
			"[Graph Definitions]", "MainFactTableName=Monitor_meter", "DefaultDisplayType=dtLine", "NumSelectStrings=1", "BasicGroupBy=Event Name",
			"HasGranularity=1", "TimeBasedXAxis=1", "RawDataDimension=End Time",
			"[SelectString0]", "Dimension=Value", "AggregateFunction=Avg", "ResultSetAggregateFunction=Sum", "CountField=Acount",
			"[Granularity]", "Dimension=End Time", "Granularity=1", "TimeScale=2" });
		return new[] { ChartDataTests.NewResult() };
	}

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
		Assert.True(View.MainChart.get_Series(0).Count() > 0);
		var Legend = new Legend.TLegendForm(App);
		Legend.SetDocument(View.GetDocument());
		// Rows: the colour, scale, measurement, min, avg, max, median and deviation of each series (CPU 0..59,
		// Memory 41..100 at the template's granularity).
		string Rows = Legend.BuildRowsExport(true, ",");
		string[] Lines = Rows.Trim().Split('\n');
		Assert.Equal(3, Lines.Length);
		Assert.Equal(8, Lines[0].Split(',').Length);
		Assert.StartsWith("True,1,", Lines[1]);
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
}
