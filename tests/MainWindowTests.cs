using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Borland.Vcl;
using Xunit;
using WinForms = System.Windows.Forms;

/// <summary>
/// One start of the program through Main (a process holds one main window): with a session on the
/// command line; while the window is open its menus are walked and the no-session items clicked;
/// then it is closed. Modal windows that open meanwhile are closed and their view classes kept.
/// </summary>
public class MainWindowRun
{
	public readonly string Session = Path.Combine(Path.GetTempPath(), "MainWindowTests_" + Guid.NewGuid().ToString("N") + ".lra");
	public readonly string Layout = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "layout.xml";
	public readonly List<string> Shown = new List<string>(), Unbound = new List<string>();
	public string WorkSpace, Mru, SavedMru;
	public bool Locked, ClassicHidesAlerts, DefaultShowsAlerts, StartPage, NewReportEnabled;
	public Exception Failure;

	public MainWindowRun()
	{
		File.Delete(Layout);
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		Borland.Delphi.Units.System.CommandLine = new[] { "Analysis.exe", "-RESULTPATH", Session };
		var Closer = new WinForms.Timer { Interval = 300 };
		Closer.Tick += (s, e) =>
		{
			foreach (WinForms.Form F in WinForms.Application.OpenForms.Cast<WinForms.Form>().ToArray())
				if (F.Modal && F.Visible) { Shown.Add((F.Tag ?? F).GetType().Name); F.Close(); }
		};
		var Run = new WinForms.Timer { Interval = 1500 };
		Run.Tick += (s, e) =>
		{
			Run.Stop();
			try { WhileOpen(MainUnit.Units.MainUnit.MainForm); }
			catch (Exception E) { Failure = E; }
			finally { MainUnit.Units.MainUnit.MainForm.mnuFileExit.Click(); }
		};
		Closer.Start();
		Run.Start();
		try { MainUnit.Units.Program.Main(); }
		finally { Closer.Stop(); Run.Stop(); Borland.Delphi.Units.System.CommandLine = null; Lra_Functions.Units.Lra_Functions.COMServerMode = false; }
		string Key = LraConfigUtils.TConstUtil.Get_Registry_RecentFiles(LraConfigUtils.TConstUtil.TRegistryScope.User, Lra_Functions.Units.Lra_Functions.g_ProductRegName);
		SavedMru = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Key)?.GetValue("File0") as string;
	}

	void WhileOpen(MainUnit.TMainForm M)
	{
		WorkSpace = M.ResultManager.WorkSpacePath;
		Mru = M.MruFilesList[0];
		// The idle pass (HandleMenuEnabling) has disabled what needs a session.
		NewReportEnabled = M.mnuNewReport.Enabled;
		var Items = new List<TMenuItem>();
		Action<TMenuItem> Walk = null;
		Walk = I => { Items.Add(I); for (int i = 0; i < I.Count; i++) Walk(I[i]); };
		foreach (TMenu Menu in new TMenu[] { M.MainFormMenu, M.MainPopupMenu, M.BreakdownPopupMenu, M.SummaryModePopupMenu, M.GettingFullDataPopupMenu })
			for (int i = 0; i < Menu.Items.Count; i++) Walk(Menu.Items[i]);
		// mnuChart and mnuDummy only hold the items the graphs and the window list put there (the
		// window list items show the panes through the dock content form).
		foreach (TMenuItem I in Items.Where(I => I.Count == 0 && !I.IsLine() && I != M.mnuChart && I != M.mnuDummy))
		{
			Delegate H = I.Action != null ? (Delegate)I.Action.OnExecute : I.OnClick;
			if (H == null || H.Target != M && H.Target != M.DockContentImages) Unbound.Add(I.Name + "/" + I.Caption + "/" + (H == null ? "null" : H.Target.GetType().Name + "." + H.Method.Name));
		}
		for (int i = 0; i < M.MainTBar.ButtonCount; i++)
		{
			TToolButton B = M.MainTBar.get_Buttons(i);
			Delegate H = B.Action != null ? (Delegate)B.Action.OnExecute : B.OnClick;
			if (B.Style != TToolButtonStyle.tbsSeparator && (H == null || H.Target != M)) Unbound.Add(B.Name);
		}
		bool WasLocked = M.mnuLayoutLocked.Checked;
		M.mnuLayoutLocked.Click();
		Locked = M.mnuLayoutLocked.Checked != WasLocked;
		M.mnuLayoutLocked.Click();
		M.mnuRestoreClassicLayout.Click();
		ClassicHidesAlerts = M.DockContentImages.dcwAlertsView.IsHidden;
		M.mnuRestoreDefaultLayout.Click();
		DefaultShowsAlerts = !M.DockContentImages.dcwAlertsView.IsHidden;
		M.btnShowStartPage.Action.Execute();
		StartPage = M.DockContentImages.dcwStartPage != null;
		M.HelpAboutMenu.Click();
		M.ContentsAndIndex.Click();
		M.CopyGraphOnly.Click();
		M.Templates1.Click();
	}
}

// JOBS.md 1 and 33: the program starts through Main, the main window's menus reach their handlers,
// and closing it saves the layout and the recent files.
[Collection("Forms")]
public class MainWindowTests : IClassFixture<MainWindowRun>
{
	readonly MainWindowRun R;
	public MainWindowTests(MainWindowRun Run) { R = Run; }

	[Fact]
	public void MainTakesTheSessionFromTheCommandLineAndClosingSavesLayoutAndRecentFiles()
	{
		Assert.Null(R.Failure);
		// The session named does not exist: the user is told and nothing opens.
		Assert.Contains("MessageBoxForm", R.Shown);
		Assert.EndsWith(Path.GetFileName(R.Session), R.WorkSpace);
		Assert.Equal(R.WorkSpace, R.Mru);
		Assert.Equal(R.WorkSpace, R.SavedMru);
		Assert.Contains("PersistString=\"Legend\"", File.ReadAllText(R.Layout));
	}

	[Fact]
	public void EveryMenuItemRunsAHandlerOfTheFormAndTheNoSessionOnesReachTheirWork()
	{
		Assert.Null(R.Failure);
		Assert.Equal("", string.Join("; ", R.Unbound));
		Assert.False(R.NewReportEnabled);
		Assert.True(R.Locked);
		Assert.True(R.ClassicHidesAlerts);
		Assert.True(R.DefaultShowsAlerts);
		Assert.True(R.StartPage);
		Assert.Contains("TAboutForm", R.Shown);
		Assert.Contains("TTemplateOptionsDlg", R.Shown);
	}
}
