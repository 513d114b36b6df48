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

	/// Acts on the next visible window of the program's form class T (a modal dialog) from the dialog's message loop.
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
}
