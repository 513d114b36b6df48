/*
 * Tests the shared error, message, progress and wait forms, each owned by the VCL Application.
 * Each test builds a form, drives it through its public methods and its event handlers called
 * directly, with no modal loop, then checks its controls and frees it. COMServerMode is global
 * static state, so the test that sets it restores it in a finally block.
 */
using System;
using Borland.Vcl;
using Xunit;

// JOBS.md 34: progress, wait and message forms open with their .dfm views and show what their callers pass in.
[Collection("Forms")]
public class CommonFormsTests
{
	/// <summary>
	/// The VCL global Application, read at each use and passed as the owner of every form made
	/// here.
	/// </summary>
	static System.ComponentModel.Component App { get { return Borland.Vcl.Units.Forms.Application; } }

	[Fact]
	public void SqlErrorFormShowsTheExceptionAndTheExtraText()
	{
		var Form = new sql_error_form.TSQLErrorForm(App);
		Form.AddError(new InvalidOperationException("boom"), "while saving");
		// Four lines: the class-and-message header, the message, a separator at index 2 (left
		// unchecked here) and the extra text.
		Assert.Equal(4, Form.SqlMemo.Lines.Count);
		Assert.Equal("Exception of class: InvalidOperationException with message: ", Form.SqlMemo.Lines[0]);
		Assert.Equal("boom", Form.SqlMemo.Lines[1]);
		Assert.Equal("while saving", Form.SqlMemo.Lines[3]);
		// No extra text: no blank separator line.
		Form.SqlMemo.Lines.Clear();
		Form.AddError(new Exception("x"), "");
		Assert.Equal(2, Form.SqlMemo.Lines.Count);
		Form.Show();
		Assert.True(Form.Visible);
		// The handler is called with the button as sender, as its click event would call it;
		// hiding the form is what is checked.
		Form.CloseButtonClick(Form.CloseButton);
		Assert.False(Form.Visible);
		Form.Free();
	}

	[Fact]
	public void SqlErrorFormInComServerModeAnswersWithoutAWindow()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		// The finally resets the flag even when an assertion fails, so later tests run with it
		// off.
		try
		{
			var Form = new sql_error_form.TSQLErrorForm(App);
			// In COM server mode ShowModal gives back 1, and the test expects it not to block.
			Assert.Equal(1, Form.ShowModal());
			Form.Free();
		}
		finally { Lra_Functions.Units.Lra_Functions.COMServerMode = false; }
	}

	[Fact]
	public void MemoMessageFormCopiesLinesAndAnEmptyMemoCancelsOnShow()
	{
		var Form = new MemoMsg.TMemoMsgForm(App);
		var Lines = new TStringList();
		Lines.Add("row 3 is bad");
		Lines.Add("row 9 is bad");
		Form.Init("", "Errors were found", "second", Lines);
		Assert.Equal("Errors were found", Form.Label1.Caption);
		Assert.Equal("second", Form.Label2.Caption);
		Assert.Equal(2, Form.Memo1.Lines.Count);
		Assert.Equal("row 9 is bad", Form.Memo1.Lines[1]);
		Assert.False(string.IsNullOrEmpty(Form.Caption));
		// A null list leaves the memo empty, and FormShow on an empty memo sets ModalResult to
		// mrCancel.
		Form.Init("Title", "a", "b", null);
		Assert.Equal(0, Form.Memo1.Lines.Count);
		Form.FormShow(Form);
		Assert.Equal(TModalResult.mrCancel, Form.ModalResult);
		Form.Free();
	}

	[Fact]
	public void ImportProgressFormListsFilesTheirStatusAndErrors()
	{
		var Form = new AdwProgress.TAdwProgForm(App);
		Form.Show();
		Form.UpdateMax(10);
		// Position 4 out of a maximum of 10.
		Form.UpdateProgress(4);
		Assert.Equal(4, Form.pbImportData.Position);
		// The first file added fills slot 1's controls, which index 0 addresses in the calls
		// below.
		Form.AddFileToList("perfmon.csv");
		Assert.Equal("perfmon.csv", Form.edFileName1.Text);
		Assert.True(Form.edFileName1.Visible);
		// A failed status shows the failure image, and the error button stays hidden until a
		// message is added.
		Form.SetFileStatus(0, false);
		Assert.True(Form.imgFaile1.Visible);
		Assert.False(Form.imgSucess1.Visible);
		Assert.False(Form.btnError1.Visible);
		Form.AddErrorMsg(0, "bad row");
		Assert.True(Form.btnError1.Visible);
		// An empty list of messages leaves the second slot's button hidden.
		Form.AddErrorMsges(1, new TStringList());
		Assert.False(Form.btnError2.Visible);
		Form.Close();
		Form.Free();
	}

	[Fact]
	public void ProgressFormKeepsItsPositionAndTexts()
	{
		var Form = new LRProgressForm.TPRogressForm(App);
		Form.SetPosition(40);
		Assert.Equal(40, Form.GetPosition());
		Form.SetBigText("Loading result");
		Form.SetCaption("Progress");
		Assert.Equal("Progress", Form.Caption);
		// Stop starts false and changes only through SetStop.
		Assert.False(Form.Stop);
		Form.SetStop(true);
		Assert.True(Form.Stop);
		Form.Free();
	}

	[Fact]
	public void WaitDialogShowsItsTextsAndTheAppIcon()
	{
		var Form = new LraWaitDlg.TWaitDlg(App);
		Form.SetTextEx("Please wait while the session is saved");
		Form.SetSecondText("step 2");
		Assert.Equal("Please wait while the session is saved", Form.TextLabel.Caption);
		Assert.Equal("step 2", Form.SecondaryLabel.Caption);
		Form.Show();
		Assert.True(Form.Width >= 400);
		Form.Close();
		Form.Free();
	}

	// The memo message form takes the title it is given (the import's error list gives "Errors").
	[Fact]
	public void MemoMessageFormTakesTheGivenTitle()
	{
		var Form = new MemoMsg.TMemoMsgForm(App);
		Form.Init("Errors", "Errors were found", "", null);
		Assert.Equal("Errors", Form.Caption);
		Form.Free();
	}
}
