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

	// JOBS.md 6: run-time settings: the session's scripts by group (as a LoadRunner result's tables hold them), the
	// selected script's name and path, its result, and the result's schedule in the schedule dialog.
	[Fact]
	public void RunTimeSettingsShowTheSessionsScriptsAndTheSchedule()
	{
		WithSession(Main =>
		{
			var Db = (database.TLra_AdoNet_DatabaseDataModule)Main.ResultManager.GetDatabaseHandle();
			Db.ExecuteNonQuery("INSERT INTO VuserEvent_meter ([Result ID], [Group ID], [Script ID]) SELECT [Result ID], 1, 1 FROM Result");
			Db.ExecuteNonQuery("INSERT INTO VuserGroup VALUES (1, 'g1')");
			Db.ExecuteNonQuery("INSERT INTO Script VALUES (1, 'login')");
			Db.ExecuteNonQuery("INSERT INTO RTSInfo SELECT 1, [Result ID], 1, 'login.usr', 'GUI', 'C:\\scripts\\login' FROM Result");
			string Tree = null, Script = null, Group = null, ResName = null, Schedule = null;
			OnModal<ScenarioForm.TTScenarioForm>(F =>
			{
				Tree = F.treeScripts.Items.Count + " " + F.treeScripts.Selected.Text;
				Script = F.lblScript.Caption + " " + F.edtScriptPath.Text;
				Group = F.lblGroup.Caption;
				ResName = F.lbValResName.Caption;
				Assert.True(F.btnSch.Enabled);
				OnModal<ScenarioSchDlg.TScenSchDlg>(D => { Schedule = D.groupManual.Visible + " " + D.groupGoalOriented.Visible; D.btnOk.Click(); });
				F.btnSch.Click();
				F.btnClose.Click();
			});
			Main.actViewRTSExecute(null);
			// One result (its node hidden), the group with its one script (the script's node hidden).
			Assert.Equal("1 " + LraConstants.Units.LraConstants.RTS_GROUP + "g1", Tree);
			Assert.Equal("login C:\\scripts\\login", Script);
			Assert.Equal("g1", Group);
			Assert.Equal("res.lrr", ResName);
			Assert.Equal("True False", Schedule);
		});
	}

	// JOBS.md 5: cross with result: the dialog lists the session's results, a second result is added (as the Add
	// button adds the one picked) and OK rebuilds the session with both.
	[Fact]
	public void CrossWithResultAddsTheCheckedResultsToTheSession()
	{
		WithSession(Main =>
		{
			string Dir2;
			string Lrr2 = SessionTests.ImportedResult(out Dir2, "res2", "20", "30").Replace('/', '\\');
			string Listed = null;
			OnModal<LRCrossForm.TCrossForm>(F =>
			{
				Listed = F.CheckListBox1.Items.Count + " " + F.CheckListBox1.get_Checked(0);
				F.m_ResultsData[F.CheckListBox1.Items.Count] = new LRTypes.TResultDataRec { sLocalPathe = Lrr2, iTestID = -1, iRunID = -1 };
				F.AddToResultCheckList();
				F.OkBtn.Click();
			});
			Main.AddResult1Click(null);
			Assert.Equal("1 True", Listed);
			Assert.Equal(2, Main.ResultManager.GetResultCount());
			Assert.Equal("res2.lrr", Path.GetFileName(Main.ResultManager.GetResult(1).ResultName.Replace('\\', '/')));
		});
	}
}
