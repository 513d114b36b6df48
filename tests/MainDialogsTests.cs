using System;
using System.IO;
using System.Linq;
using Borland.Vcl;
using Xunit;

// Issue 10 (JOBS.md 5-7, 9, 14-16, 26, 33): the main window's dialogs besides options, import and reports, each
// created as the main window creates it and driven through its own handlers; modal ones answered from a timer.
[Collection("Forms")]
public class MainDialogsTests
{
	static System.ComponentModel.Component App { get { return Borland.Vcl.Units.Forms.Application; } }

	/// Acts on the visible window of the program's form class T (a modal dialog) from the dialog's message loop, one
	/// action a tick while the dialog is open (not yet closing), in order.
	static void OnModal<T>(params Action<T>[] Acts) where T : TCustomForm
	{
		var Left = new System.Collections.Generic.Queue<Action<T>>(Acts);
		var Tm = new System.Windows.Forms.Timer { Interval = 50 };
		Tm.Tick += (s, e) =>
		{
			foreach (System.Windows.Forms.Form F in System.Windows.Forms.Application.OpenForms)
				if (F.Tag is T && F.Visible && ((T)F.Tag).ModalResult == TModalResult.mrNone)
				{
					var Act = Left.Dequeue();
					if (Left.Count == 0) { Tm.Stop(); Tm.Dispose(); }
					Act((T)F.Tag);
					return;
				}
		};
		Tm.Start();
	}

	const string GraphTemplate = "[BasicInfo]\nTitle=Monitors\nTemplateName=MainDialogsTest\nChartGroup=Monitors\nEventName=*DimName=Monitor_meter;Value\n" +
		"[Graph Definitions]\nMainFactTableName=Monitor_meter\nDefaultDisplayType=dtLine\nNumSelectStrings=1\nBasicGroupBy=Event Name\n" +
		"HasGranularity=1\nTimeBasedXAxis=1\nRawDataDimension=End Time\n" +
		"[SelectString0]\nDimension=Value\nAggregateFunction=Avg\nResultSetAggregateFunction=Sum\nCountField=Acount\n" +
		"[Granularity]\nDimension=End Time\nGranularity=1\nTimeScale=2\n";

	/// The graph tree's one section, Monitors, with a graph template of the session's monitors (the dat folder's
	/// general settings name the sections and their graph files).
	static void WithGraphTemplate(Action A)
	{
		string Def = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MainDialogsTest" + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
		File.WriteAllText(Def, GraphTemplate.Replace("\n", "\r\n"));
		var G = Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile;
		G.WriteString("UIGroups", "GroupNames", "Monitors");
		G.WriteInteger("Monitors", "NumGraphs", 1);
		G.WriteString("Monitors", "Graph0", "MainDialogsTest");
		try { A(); }
		finally { File.Delete(Def); Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(true); }
	}

	/// The main window with a new session of an imported result (CPU 12.5 and 13.5), as -RESULTPATH opens it.
	static void WithSession(Action<MainUnit.TMainForm> A)
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string Dir;
		string Lrr = SessionTests.ImportedResult(out Dir);
		var Main = new MainUnit.TMainForm(null);
		MainUnit.Units.MainUnit.MainForm = Main;
		try
		{
			Assert.True(Main.CreatNewWorkSpace(Lrr.Replace('/', '\\'), true, true));
			A(Main);
		}
		finally
		{
			Main.Form.Dispose();
			MainUnit.Units.MainUnit.MainForm = null;
			MainUnitInf.Units.MainUnitInf.MainFormObj = null;
			uCommonAnalysisAPI.TCommonAnalysisAPI.Global(uCommonAnalysisAPI.TCommonAnalysisAPI.TClass.Instance).Detach();
		}
	}

	// JOBS.md 14: the summary report of a new session: the form builds its page from the summary data.
	[Fact]
	public void SummaryReportShowsTheSessionsSummary()
	{
		WithSession(Main =>
		{
			Assert.True(Main.CreateSummary(""));
			var Sum = (LraSummary.TLrSummaryForm)Main.get_TabViewList().get_Items(0);
			// The page shown: the scenario's duration; the summary's Copy puts its text on the clipboard.
			Assert.Equal(Sum.get_WorkSpaceLocation(), Sum.SummaryBrowser.LocationURL);
			Sum.Action_WebCopyExecute(null);
			Assert.Contains("59 seconds", System.Windows.Forms.Clipboard.GetText());
		});
	}

	// JOBS.md 7: Add Graph: the tree of graph templates that have data in the session; Open adds the graph's tab and
	// the dialog comes back for the next graph until it is closed.
	[Fact]
	public void AddGraphTreeOpensTheChosenGraph()
	{
		WithGraphTemplate(() => WithSession(Main =>
		{
			int Tabs = Main.get_TabViewList().Count;
			string Shown = null;
			OnModal<LRTreeForm.TTreeForm>(F =>
			{
				Shown = F.NodeTree.Items[0].Text + "/" + F.NodeTree.Items[0].getFirstChild().Text;
				F.NodeTree.Items[0].getFirstChild().Selected = true;
				F.btnOpen.Click();
			}, F => F.btnClose.Click());
			Main.ActionAddGraph.Execute();
			Assert.Equal("Monitors/Monitors", Shown);
			Assert.Equal(Tabs + 1, Main.get_TabViewList().Count);
			Assert.IsType<LraSingleChartFrm.TLra_SingleChartForm>(Main.get_TabViewList().get_Items(Tabs));
		}));
	}
}
