using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Analysis.Reporting;
using Xunit;

// JOBS.md 25: report templates - template manager, new report, template editor and item editors, report creator and
// the report tab, session-state report and graph images.
[Collection("Forms")]
public class ReportTemplateTests
{
	/// Answers the modal windows a handler opens (message boxes, InputQuery, file dialogs), in order, from a timer
	/// that runs in the dialog's own message loop.
	internal sealed class Answers : IDisposable
	{
		readonly Queue<Action<Form>> FQueue = new Queue<Action<Form>>();
		readonly System.Windows.Forms.Timer FTimer = new System.Windows.Forms.Timer { Interval = 30 };
		Form FLast, FSeen;
		int FTicks;
		public Answers(params Action<Form>[] A)
		{
			foreach (var a in A) FQueue.Enqueue(a);
			FTimer.Tick += (s, e) =>
			{
				// The topmost modal window; one that stays open after its answer (a refused file) is answered again
				// once another window was answered.
				Form F = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
				// A window is answered on its third tick: Mono's file dialog deadlocks when it closes while its
				// thumbnail thread still waits for the window.
				if (F != FSeen) { FSeen = F; FTicks = 0; }
				if (++FTicks < 3) return;
				if (F != null && F != FLast && FQueue.Count > 0)
				{
					FLast = F;
					// Run after the tick, so a window the answer opens is answered by a later tick.
					var A = FQueue.Dequeue();
					F.BeginInvoke(new Action(() => A(F)));
				}
				else if (F != null && F != FLast && FQueue.Count == 0)
				{
					// A window with no answer left is closed, so the test fails on what it says instead of hanging.
					FLast = F;
					Unexpected.Add(string.Join(" ", All(F).Select(c => c.Text).Where(t => t != "")) + " " + F.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(F));
					F.BeginInvoke(new Action(() => F.Close()));
				}
			};
			FTimer.Start();
		}
		public int Left { get { return FQueue.Count; } }
		public readonly List<string> Unexpected = new List<string>();
		public void Dispose() { FTimer.Stop(); FTimer.Dispose(); Assert.Empty(Unexpected); }
		static IEnumerable<Control> All(Control C) { foreach (Control c in C.Controls) { yield return c; foreach (var d in All(c)) yield return d; } }
		/// Clicks the button of the given text (a message box's "Yes", "OK", ...).
		public static Action<Form> Click(string Text) { return F => All(F).OfType<Button>().First(b => b.Text.Replace("&", "") == Text).PerformClick(); }
		/// Types into the first text box (InputQuery) and presses OK.
		public static Action<Form> Type(string Value) { return F => { All(F).OfType<TextBox>().First().Text = Value; Click("OK")(F); }; }
		/// Acts on the program's own form (the VCL form behind the window).
		public static Action<Form> On<T>(Action<T> A) where T : class { return F => A((T)F.Tag); }
		/// Enters a file name in a file dialog and presses its Open / Save button.
		public static Action<Form> File(string Name)
		{
			Action<Form> Answer = null;
			Answer = F =>
			{
				var Dlg = (FileDialog)F.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.FlattenHierarchy).GetValue(F);
				var T = typeof(FileDialog);
				var Bf = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
				// Mono's dialog stops its thumbnail thread on close under a lock that the thread holds while it waits for
				// the window (a folder with images): the answer waits for the lock and keeps it through the click.
				object View = T.GetField("mwfFileView", Bf).GetValue(Dlg), Creator = View.GetType().GetField("thumbCreator", Bf).GetValue(View);
				object Lock = Creator?.GetType().GetField("lockobject", Bf).GetValue(Creator) ?? new object();
				if (!System.Threading.Monitor.TryEnter(Lock)) { F.BeginInvoke(new Action(() => Answer(F))); return; }
				try
				{
					((ComboBox)T.GetField("fileNameComboBox", Bf).GetValue(Dlg)).Text = Name;
					((Button)T.GetField("openSaveButton", Bf).GetValue(Dlg)).PerformClick();
				}
				finally { System.Threading.Monitor.Exit(Lock); }
			};
			return Answer;
		}
	}

	/// Runs A with the report templates folder emptied (its files set aside and put back afterwards).
	static void WithTemplatesFolder(Action<string> A)
	{
		string Dir = Lra_Functions.Units.Lra_Functions.GetReportTemplatesPath();
		string Aside = Path.Combine(Path.GetTempPath(), "ReportTemplateTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		Directory.Move(Dir, Aside);
		Directory.CreateDirectory(Dir);
		try { A(Dir); }
		finally { Directory.Delete(Dir, true); Directory.Move(Aside, Dir); }
	}

	static string[] Captions(Borland.Vcl.TListView L) { return Enumerable.Range(0, L.Items.Count).Select(i => L.Items[i].Caption).ToArray(); }
	/// The user's click on a row of a list view.
	static void Pick(Borland.Vcl.TListView L, int i) { L.ItemFocused = L.Items[i]; L.Items[i].Selected = true; }
	/// The component of type T that Owner owns (an embedded form).
	static T Owned<T>(Borland.Vcl.TComponent Owner) where T : class
	{
		for (int i = 0; i < Owner.ComponentCount; i++) if (Owner.get_Components(i) is T) return (T)(object)Owner.get_Components(i);
		return null;
	}

	static string NewDir()
	{
		string Dir = Path.Combine(Path.GetTempPath(), "ReportTemplateTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		return Dir;
	}

	[Fact]
	public void TemplateManagerAddsDuplicatesDeletesImportsAndExportsTemplatesOneFileEach()
	{
		WithTemplatesFolder(Dir =>
		{
			var Form = new eRepTemplateManagerForm.TfRepTemplateManagerForm(null);
			Form.GetData();
			Assert.Equal(0, Form.lwList.Items.Count);
			Form.actNewExecute(null);
			Form.actNewExecute(null);
			Assert.Equal(new[] { "ReportTemplate1", "ReportTemplate2" }, Captions(Form.lwList));
			var Bo = Owned<eReportTemplateBusinessObject.TfmReportTemplateBusinessObject>(Form);
			Bo.edTitle.Text = "Load";
			Bo.memEditDescription.Lines.Text = "nightly";
			Form.actDuplicateExecute(null);
			Assert.Equal("ReportTemplate3", Form.GetCurrentReportTemplate().Title);
			Assert.Equal("nightly", Form.GetCurrentReportTemplate().Description.Trim());
			Assert.Equal("Load", Form.lwList.Items[1].Caption);
			// Export the template titled "Load", then import it twice: the title clash proposes "Load (2)".
			Pick(Form.lwList, 1);
			string Exported = Path.Combine(NewDir(), "exp.xml");
			using (var A = new Answers(Answers.File(Exported), Answers.Click("OK")))
				Form.actExportExecute(null);
			Assert.True(File.Exists(Exported));
			using (var A = new Answers(Answers.File(Exported), Answers.Click("OK"), Answers.Click("OK")))
			{
				Form.actImportExecute(null);
				Assert.Equal(0, A.Left);
			}
			Assert.Equal("Load (2)", Form.lwList.Items[3].Caption);
			// Delete ReportTemplate1 (confirmed), then OK saves one XML file per template.
			Pick(Form.lwList, 0);
			using (var A = new Answers(Answers.Click("Yes")))
				Form.actDeleteExecute(null);
			Assert.Equal(3, Form.lwList.Items.Count);
			Form.btnOkClick(null);
			Assert.Equal(Borland.Vcl.TModalResult.mrOk, Form.ModalResult);
			Assert.Equal(new[] { "ReportTemplate2.XML", "ReportTemplate3.XML", "ReportTemplate4.XML" }, Directory.GetFiles(Dir).Select(f => Path.GetFileName(f)).OrderBy(s => s).ToArray());
			var List = new ReportTemplateList(Dir);
			List.Load();
			Assert.Equal(new[] { "Load", "ReportTemplate3", "Load (2)" }, Enumerable.Range(0, List.Count).Select(i => List.GetByIndex(i).Title).ToArray());
			Form.Free();
		});
	}

	static void SaveTemplate(string Dir, string Name, string Title)
	{
		var T = new ReportTemplate { Name = Name, Title = Title };
		Analysis.Reporting.Saver.TemplateSaver.SaveToFile(Path.Combine(Dir, Name + ".XML"), T);
	}

	[Fact]
	public void NewReportPicksATemplateSavesItsEditsAsANewTemplateAndGeneratesWithThem()
	{
		WithTemplatesFolder(Dir =>
		{
			SaveTemplate(Dir, "ReportTemplate1", "Basic");
			SaveTemplate(Dir, "ReportTemplate2", "Detailed");
			var Form = new eNewReportForm.TfrmNewReport(null);
			var Bo = Owned<eReportTemplateBusinessObject.TfmReportTemplateBusinessObject>(Form);
			Assert.Equal(2, Form.boxTemplateList.Properties.Items.Count);
			Assert.Equal("Basic", Bo.edTitle.Text);
			Form.boxTemplateList.ItemIndex = 1;
			Assert.Equal("Detailed", Bo.edTitle.Text);
			Assert.True(Form.btnGenerate.Enabled);
			// Save as template under a title already taken: " 2" is proposed, then accepted.
			Bo.edTitle.Text = "Basic";
			Bo.edPrecision.Value = 4;
			using (var A = new Answers(Answers.Click("OK")))
			{
				Form.btnSaveAsTemplateClick(null);
				Assert.Equal(0, A.Left);
			}
			Assert.Equal(Borland.Vcl.TModalResult.mrCancel, Form.ModalResult);
			var List = new ReportTemplateList(Dir);
			List.Load();
			Assert.Equal(3, List.Count);
			Assert.Equal("Basic 2", List.GetByIndex(2).Title);
			Assert.Equal(4, List.GetByIndex(2).NumberPrecision);
			Assert.Equal(2, List.GetByIndex(1).NumberPrecision);
			// Generate pushes the editor's values into the picked template.
			Form.boxTemplateList.ItemIndex = 0;
			Bo.edGranularity.Value = 30;
			Form.btnGenerateClick(null);
			Assert.Equal(Borland.Vcl.TModalResult.mrOk, Form.ModalResult);
			Assert.Equal("Basic", Form.GetCurrentReportTemplate().Title);
			Assert.Equal(30, Form.GetCurrentReportTemplate().GlobalGranularity);
			Form.Free();
		});
	}

	/// The editor form shown in the template editor's item panel.
	static RIForm.TRIEditForm ShownEditor(eReportTemplateBusinessObject.TfmReportTemplateBusinessObject Bo)
	{
		for (int i = 0; i < Bo.pnRIEditForm.ControlCount; i++)
			if (Bo.pnRIEditForm.get_Controls(i).Visible) return Bo.pnRIEditForm.get_Controls(i) as RIForm.TRIEditForm;
		return null;
	}

	/// Ticks the given rows of the item selection (focus a row, press Space) and presses OK.
	static Action<Form> TickAndOk(params int[] Rows)
	{
		return Answers.On<fReportTemplateItemSelection.TfmReportTemplateItemSelection>(S =>
		{
			foreach (int r in Rows)
			{
				S.GridView.Controller.FocusedRecordIndex = r;
				ushort Key = 32;
				S.GridViewKeyUp(S.GridView, ref Key, default(Borland.Vcl.TShiftState));
			}
			S.ModalResult = Borland.Vcl.TModalResult.mrOk;
		});
	}

	[Fact]
	public void TemplateEditorAddsItemsThroughTheSelectionMovesAndRemovesThemAndOpensEachItemsEditor()
	{
		var Form = new eRepTemplateManagerForm.TfRepTemplateManagerForm(null);
		var Bo = Owned<eReportTemplateBusinessObject.TfmReportTemplateBusinessObject>(Form);
		var T = new ReportTemplate { Name = "ReportTemplate1", Title = "T" };
		Form.Show();
		Bo.GetData(T);
		Bo.pcPages.ActivePage = Bo.tshContent;
		// Every kind the selection offers is ticked: each gets its editor through the factory and the cache.
		int Kinds = ReportItemFactory.GetInstance().Count - 1;
		using (var A = new Answers(TickAndOk(Enumerable.Range(0, Kinds).ToArray())))
			Bo.anAddExecute(null);
		Assert.Equal(Kinds, T.Items.Count);
		Assert.Equal(Kinds, Bo.lwReportItems.Items.Count);
		Assert.NotNull(Bo.lwReportItems.ItemFocused);
		Assert.Equal(Kinds - 1, Bo.lwReportItems.ItemFocused.Index);
		var Editors = new List<Type>();
		for (int i = 0; i < Kinds; i++)
		{
			Pick(Bo.lwReportItems, i);
			Editors.Add(ShownEditor(Bo).GetType());
		}
		Assert.Equal(typeof(RIUserSectionForm.TRIFormUserSection), Editors[0]);
		Assert.Equal(typeof(RIWorstTransactionsForm.TFormRIWorstTransactions), Editors[6]);
		Assert.Equal(typeof(RIGraphForm.TFormRIGraph), Editors[14]);
		Assert.Equal(typeof(RIEmptyForm.TFormRIEmpty), Editors[17]);
		// An edit in the item's editor reaches the item when another item is picked.
		Pick(Bo.lwReportItems, 6);
		((RIWorstTransactionsForm.TFormRIWorstTransactions)ShownEditor(Bo)).boxCount.Value = 12;
		Pick(Bo.lwReportItems, 5);
		Assert.Equal(12, ((Analysis.Reporting.ReportItems.RIWorstTransactions)T.Items[6]).NumTransactions);
		// A second add offers only the kinds a template may hold more than once.
		using (var A = new Answers(TickAndOk(0)))
		{
			Bo.anAddExecute(null);
			var S = fReportTemplateItemSelection.TfmReportTemplateItemSelection.GetInstance(fReportTemplateItemSelection.TfmReportTemplateItemSelection.MetaClass.Instance);
			Assert.Equal(3, S.GridView.DataController.RecordCount);
		}
		Assert.Equal(Kinds + 1, T.Items.Count);
		Assert.IsType<Analysis.Reporting.ReportItems.RITransactions>(T.Items[Kinds]);
		// Move up, down, delete (confirmed): focus follows the item.
		Pick(Bo.lwReportItems, 1);
		Bo.anUpExecute(null);
		Assert.Equal("General Details", Captions(Bo.lwReportItems)[0]);
		Assert.Equal(0, Bo.lwReportItems.ItemFocused.Index);
		Bo.anDownExecute(null);
		Bo.anDownExecute(null);
		Assert.Equal("General Details", Captions(Bo.lwReportItems)[2]);
		Assert.IsType<Analysis.Reporting.ReportItems.RIGeneralDetails>(T.Items[2]);
		using (var A = new Answers(Answers.Click("Yes")))
			Bo.anDeleteExecute(null);
		Assert.Equal(Kinds, T.Items.Count);
		Assert.DoesNotContain(T.Items, i => i is Analysis.Reporting.ReportItems.RIGeneralDetails);
		Assert.Equal(1, Bo.lwReportItems.ItemFocused.Index);
		Form.Free();
	}

	[Fact]
	public void TemplateEditorDetailsKeepTheTimeFilterInsideTheScenarioLimitAndFormatIsWrittenBack()
	{
		var Form = new eRepTemplateManagerForm.TfRepTemplateManagerForm(null);
		var Bo = Owned<eReportTemplateBusinessObject.TfmReportTemplateBusinessObject>(Form);
		var T = new ReportTemplate { Name = "ReportTemplate1", Title = "T" };
		var Ranges = T.GlobalFilter.EndTimeFilter.FilterValues.ContinuousValues;
		// A stored bound beyond 999 hours is dropped on load: 600..open is an inverted range, refused as the whole time.
		T.GlobalFilter.EndTimeFilter.AddContinuousValue(600, 4000000);
		using (var A = new Answers(Answers.Click("OK")))
		{
			Bo.GetData(T);
			Assert.Equal(0, A.Left);
		}
		Bo.SetData();
		Assert.Empty(Ranges);
		// The range dialog's 00:10:00 .. 01:40:00 becomes 600 .. 6000 s.
		using (var A = new Answers(Answers.On<RangeDlg.TRangeDialog>(D => { D.FromEdit.Text = "000:10:00"; D.ToEdit.Text = "001:40:00"; D.btnOkClick(null); })))
			Bo.edFilterPropertiesButtonClick(Bo.edFilter, 0);
		Bo.chbIncludeThinkTime.Checked = true;
		Bo.boxFormatTableOfContents.Checked = false;
		Bo.boxFormatAuthorSurname.Text = "Smith";
		Bo.SetData();
		Assert.Equal(600, Ranges[0].Value.Min, 3);
		Assert.Equal(6000, Ranges[0].Value.Max, 3);
		Assert.True(T.GlobalFilter.IncludeThinkTime);
		Assert.False(T.Format.TableOfContent);
		Assert.Equal("Smith", T.Format.Author.LastName);
		// The whole 0 .. 999 h span, and Del in the filter box, store no range.
		using (var A = new Answers(Answers.On<RangeDlg.TRangeDialog>(D => { D.FromEdit.Text = "000:00:00"; D.ToEdit.Text = "999:00:00"; D.btnOkClick(null); })))
			Bo.edFilterPropertiesButtonClick(Bo.edFilter, 0);
		Bo.SetData();
		Assert.Empty(Ranges);
		T.GlobalFilter.EndTimeFilter.AddContinuousValue(60, 120);
		Bo.GetData(T);
		ushort Del = 46;
		Bo.edFilterKeyDown(Bo.edFilter, ref Del, default(Borland.Vcl.TShiftState));
		Bo.SetData();
		Assert.Empty(Ranges);
		Form.Free();
	}

	/// A session database holding transactions "login" (passed 1, 2, 3 s, one failed) and "buy" (passed 5 s), ending at
	/// 10 .. 50 s, attached to the analysis API as the main window attaches an opened session.
	static database.TLra_DatabaseDataModule AttachedSession()
	{
		metadata.TLra_MetadataDataModule Md;
		var Db = SessionDatabaseTests.NewSession(out Md);
		Db.ExecuteNonQuery("INSERT INTO Event_map VALUES (101, 'Transaction', 'login', -1)");
		Db.ExecuteNonQuery("INSERT INTO Event_map VALUES (102, 'Transaction', 'buy', -1)");
		int n = 0;
		foreach (var R in new[] { new[] { 101, 10, 1, 1 }, new[] { 101, 20, 3, 1 }, new[] { 101, 30, 2, 1 }, new[] { 101, 40, 9, 0 }, new[] { 102, 50, 5, 1 } })
			Db.ExecuteNonQuery(string.Format("INSERT INTO Event_meter ([Event Instance ID], [Event ID], [End Time], [Value], [Status1], [Think Time]) VALUES ({0}, {1}, {2}, {3}, {4}, 0)", ++n, R[0], R[1], R[2], R[3]));
		uCommonAnalysisAPI.TCommonAnalysisAPI.Global(uCommonAnalysisAPI.TCommonAnalysisAPI.TClass.Instance).Attach(1, 0, 60, Db.Connection);
		return Db;
	}

	static string[][] Tables(Stimulsoft.Report.StiReport R)
	{
		return R.Pages.SelectMany(p => p.Components).OfType<Stimulsoft.Report.Components.StiTable>().SelectMany(t => t.Rows).ToArray();
	}

	[Fact]
	public void ReportCreatorBuildsTheReportFromTheSessionAndTheReportTabSavesAndLoadsIt()
	{
		AttachedSession();
		try
		{
			var T = new ReportTemplate { Name = "ReportTemplate7", Title = "Nightly" };
			T.Format.IncludeCoverPage = false;
			T.Format.TableOfContent = false;
			T.NumberPrecision = 1;
			var Tx = (Analysis.Reporting.ReportItems.RITransactions)ReportItemFactory.GetInstance().FindByType(typeof(Analysis.Reporting.ReportItems.RITransactions)).CreateInstance(T);
			ReportItemFactory.GetInstance().FindByType(typeof(Analysis.Reporting.ReportItems.RIWorstTransactions)).CreateInstance(T);
			var Mgr = new LraResult.TLra_ResultMgr(true);
			var Report = ReportCreator.TReportCreator.CreateNewStimulReport(ReportCreator.TReportCreator.MetaTReportCreator.Instance, T, new List<LRView.TLra_TabView>(), Mgr, false);
			Assert.True(Report.IsRendered);
			var Rows = Tables(Report);
			// Transactions table: header, then buy and login (sorted by name) with min / avg / max of the passed ones.
			Assert.Equal(new[] { "buy", "5.0", "5.0", "5.0" }, Rows[1].Take(4).ToArray());
			Assert.Equal(new[] { "login", "1.0", "2.0", "3.0" }, Rows[2].Take(4).ToArray());
			Assert.Equal(new[] { "3", "1", "0" }, Rows[2].Skip(8).ToArray());
			// Worst transactions: highest average first.
			Assert.Equal("buy", Rows[3][0]);
			// The report tab: generate from the template, save into the session's Reports folder, load it back.
			var View = new LraReportViewFormObject.TLra_ReportView(null);
			View.AssignTemplateInstance(T);
			View.GenerateReport(ReportCreator.TReportCreator.CreateTemplateDataSource(ReportCreator.TReportCreator.MetaTReportCreator.Instance, new List<LRView.TLra_TabView>(), Mgr));
			View.TabCaption = "Nightly run";
			string Ses = NewDir();
			View.SaveToSession(Ses);
			View.SaveToSession(Ses);
			Assert.True(File.Exists(Path.Combine(Ses, "Reports", "Report1.XML")));
			Assert.True(File.Exists(Path.Combine(Ses, "Reports", "Report2.ini")));
			var Loaded = LraReportViewFormObject.TLra_ReportView.LoadFromFile(LraReportViewFormObject.TLra_ReportView.MetaTLra_ReportView.Instance, Path.Combine(Ses, "Reports", "Report2.XML"), null);
			Assert.NotNull(Loaded);
			Assert.Equal("Nightly run", Loaded.TabCaption);
			Assert.Equal("ReportTemplate7", Loaded.GetTabTemplateName());
			Loaded.ShowLoadedReport();
			View.Free();
			Loaded.Free();
		}
		finally { uCommonAnalysisAPI.TCommonAnalysisAPI.Global(uCommonAnalysisAPI.TCommonAnalysisAPI.TClass.Instance).Detach(); }
	}

	// A title is unique in the manager (case aside): a clash is marked with "~"; an empty title is refused.
	[Fact]
	public void TemplateTitlesStayUniqueAndNonEmptyInTheManager()
	{
		WithTemplatesFolder(Dir =>
		{
			SaveTemplate(Dir, "ReportTemplate1", "Basic");
			SaveTemplate(Dir, "ReportTemplate2", "Detailed");
			var Form = new eRepTemplateManagerForm.TfRepTemplateManagerForm(null);
			var Bo = Owned<eReportTemplateBusinessObject.TfmReportTemplateBusinessObject>(Form);
			Form.GetData();
			Pick(Form.lwList, 1);
			Bo.edTitle.Text = "Daily";
			Assert.Equal("Daily", Form.lwList.Items[1].Caption);
			Bo.edTitle.Text = "BASIC";
			using (var A = new Answers(Answers.Click("OK")))
			{
				Bo.edTitleExit(Bo.edTitle);
				Assert.Equal(0, A.Left);
			}
			Assert.Equal("BASIC~", Form.GetCurrentReportTemplate().Title);
			using (var A = new Answers(Answers.Click("OK")))
			{
				Bo.edTitle.Text = "";
				Assert.Equal(0, A.Left);
			}
			Assert.Equal("BASIC~", Bo.edTitle.Text);
			Assert.Equal("BASIC~", Form.GetCurrentReportTemplate().Title);
			Form.Free();
		});
	}

	// A report is loaded only from its template (.xml) beside a saved document; a template that can't be read gives no tab.
	[Fact]
	public void ReportTabLoadRefusesOtherFilesAMissingDocumentAndABrokenTemplate()
	{
		string Dir = NewDir();
		var Meta = LraReportViewFormObject.TLra_ReportView.MetaTLra_ReportView.Instance;
		string Xml = Path.Combine(Dir, "Reports", "Report1.XML");
		LraReportViewFormObject.TLra_ReportView.SaveToSession(null, Dir, new Stimulsoft.Report.StiReport(), new ReportTemplate { Title = "x" });
		Assert.Throws<LraReportViewFormObject.ELra_ReportView>(() => LraReportViewFormObject.TLra_ReportView.LoadFromFile(Meta, Path.ChangeExtension(Xml, ".mdz"), null));
		Assert.Throws<LraReportViewFormObject.ELra_ReportView>(() => LraReportViewFormObject.TLra_ReportView.LoadFromFile(Meta, Path.Combine(Dir, "Reports", "Report2.XML"), null));
		Assert.Throws<LraReportViewFormObject.ELra_ReportView>(() => LraReportViewFormObject.TLra_ReportView.SaveToSession(null, Path.Combine(Dir, "none"), null, new ReportTemplate()));
		Assert.NotNull(LraReportViewFormObject.TLra_ReportView.LoadFromFile(Meta, Xml, null));
		File.WriteAllText(Xml, "<NotATemplate/>");
		Assert.Null(LraReportViewFormObject.TLra_ReportView.LoadFromFile(Meta, Xml, null));
	}

	static T Child<T>(Borland.Vcl.TWinControl Parent) where T : class
	{
		for (int i = 0; i < Parent.ControlCount; i++) if (Parent.get_Controls(i) is T) return (T)(object)Parent.get_Controls(i);
		return null;
	}

	// The transactions item's editor: title, columns (chosen and ordered), filter and percentile reach the report.
	[Fact]
	public void TransactionsEditorSettingsShapeTheGeneratedTable()
	{
		AttachedSession();
		var Form = new eRepTemplateManagerForm.TfRepTemplateManagerForm(null);
		try
		{
			var Bo = Owned<eReportTemplateBusinessObject.TfmReportTemplateBusinessObject>(Form);
			var T = new ReportTemplate { Name = "ReportTemplate1", Title = "T" };
			T.Format.IncludeCoverPage = false;
			T.Format.TableOfContent = false;
			ReportItemFactory.GetInstance().FindByType(typeof(Analysis.Reporting.ReportItems.RITransactions)).CreateInstance(T);
			ReportItemFactory.GetInstance().FindByType(typeof(Analysis.Reporting.ReportItems.RITerminology)).CreateInstance(T);
			Form.Show();
			Bo.GetData(T);
			Bo.pcPages.ActivePage = Bo.tshContent;
			var E = (RITransactionsForm.TRIFormTransactions)ShownEditor(Bo);
			E.edTitle.Text = "Logins";
			Assert.Equal("Logins", Bo.lwReportItems.Items[0].Caption);
			var Cols = Child<eReportSelectedItemsForm.TfmReportSelectedItemsForm>(E.panTop);
			Cols.btnRemoveAllClick(null);
			foreach (string C in new[] { "Transaction", "Percentile 1", "Average" })
			{
				Cols.lbxAvailable.ItemIndex = Cols.lbxAvailable.Items.IndexOf(C);
				Cols.btnAddSelectedClick(null);
			}
			Cols.lbxSelected.ItemIndex = 2;
			Cols.btnMoveUpClick(null);
			var Flt = Child<ReportItemFilterForm.TRIFilterForm>(E.tsFilter);
			Flt.cbDimension.Text = "Event Name";
			Flt.memValues.Lines.Text = "login";
			E.edPercentile1.Value = 10;
			Pick(Bo.lwReportItems, 1);
			var Report = ReportCreator.TReportCreator.CreateNewStimulReport(ReportCreator.TReportCreator.MetaTReportCreator.Instance, T, new LraResult.TLra_ResultMgr(true), false);
			Assert.Equal("Logins", Report.Pages[0].Components.OfType<Stimulsoft.Report.Components.StiText>().First().Text);
			var Rows = Tables(Report);
			Assert.Equal(new[] { "Transaction", "Average", "Percentile 1" }, Rows[0]);
			// Percentile 10 of the passed 1, 2, 3 s is 1 s; "buy" is filtered out.
			Assert.Equal(new[] { "login", "2.00", "1.00" }, Rows[1]);
			Assert.Equal(2, Rows.Length);
		}
		finally
		{
			Form.Free();
			uCommonAnalysisAPI.TCommonAnalysisAPI.Global(uCommonAnalysisAPI.TCommonAnalysisAPI.TClass.Instance).Detach();
		}
	}

	const string GraphTemplate =
		"[BasicInfo]\nTitle=Monitors\nTemplateName=ReportTemplateTests_Graph\nChartGroup=Monitors\n" +
		"[Graph Definitions]\nMainFactTableName=Monitor_meter\nDefaultDisplayType=dtLine\nNumSelectStrings=1\nBasicGroupBy=Event Name\n" +
		"HasGranularity=1\nTimeBasedXAxis=1\nRawDataDimension=End Time\n" +
		"[SelectString0]\nDimension=Value\nAggregateFunction=Avg\nResultSetAggregateFunction=Sum\nCountField=Acount\n" +
		"[Granularity]\nDimension=End Time\nGranularity=1\nTimeScale=2\n";

	// The graphs of a report: an item's graph drawn from a graph template of the dat folder (the report item names it
	// X, the program keeps it as X.def and as the chart factory's X + graph extension), and the graphs open in the
	// session, in a report made from the main window's New Report.
	[Fact]
	public void ReportGraphsComeFromGraphTemplatesAndTheSessionsOpenGraphs()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string Dat = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath();
		string[] Files = { Dat + "ReportTemplateTests_Graph.def", Dat + "ReportTemplateTests_Graph" + LraConstants.Units.LraConstants.GRAPH_EXTENSION };
		foreach (string F in Files) File.WriteAllText(F, GraphTemplate.Replace("\n", "\r\n"));
		try
		{
			WithTemplatesFolder(Dir =>
			{
				string ResDir;
				string Lrr = SessionTests.ImportedResult(out ResDir);
				var Main = new MainUnit.TMainForm(null);
				try
				{
					Assert.True(Main.CreatNewWorkSpace(Lrr.Replace('/', '\\'), false));
					Main.CreateView(new LraChart.TLra_ChartTemplate(Files[0]), Main.GetResultArrayForCreateView());
					var Graphs = new List<LRView.TLra_TabView>();
					Main.GetSessionGraphs(Graphs);
					Assert.Single(Graphs);
					// A graph image of the asked size, and the open graph as a report graph (title, details, legend).
					var Src = new ReportGraphDataSource.TReportGraphDataSource(Graphs) { GraphName = "ReportTemplateTests_Graph", Granularity = 5 };
					var Img = Src.DrawGraph(400, 300);
					Assert.Equal(400, Img.ImageWidth);
					Assert.Equal(300, Img.ImageHeight);
					Assert.NotEmpty(Convert.FromBase64String(Img.ImageData));
					Assert.Null(new ReportGraphDataSource.TReportGraphDataSource(Graphs) { GraphName = "NoSuchGraph" }.DrawGraph(400, 300));
					var State = SessionStateRepGen.TSessionStateReportGenerator.Generate((ReportTemplate)null, Graphs);
					var Fake = Assert.IsType<Analysis.Reporting.ReportItems.RIFakeGraph>(Assert.Single(State.Items));
					Assert.Equal("Monitors", Fake.Title);
					// The legend: a header row, then CPU with its minimum, average and maximum of 12.5 and 13.5.
					Assert.Equal(new[] { "CPU", "12.5", "13", "13.5" }, Fake.DataObject.Legend.Items[1].Fields.Skip(2).Take(4).ToArray());
					Assert.NotEqual("", Fake.DataObject.Picture.ImageData);
					// New Report from the main window: a template with a graph item and the session's graphs.
					var T = new ReportTemplate { Name = "ReportTemplate1", Title = "Graphs" };
					var G = (Analysis.Reporting.ReportItems.RIGraph)ReportItemFactory.GetInstance().FindByType(typeof(Analysis.Reporting.ReportItems.RIGraph)).CreateInstance(T);
					G.GraphName = "ReportTemplateTests_Graph";
					G.GraphTitle = "CPU load";
					ReportItemFactory.GetInstance().FindByType(typeof(Analysis.Reporting.ReportItems.RISessionGraphs)).CreateInstance(T);
					ReportItemFactory.GetInstance().FindByType(typeof(Analysis.Reporting.ReportItems.RIGeneralDetails)).CreateInstance(T);
					ReportItemFactory.GetInstance().FindByType(typeof(Analysis.Reporting.ReportItems.RIWorkloadCharacteristics)).CreateInstance(T);
					ReportItemFactory.GetInstance().FindByType(typeof(Analysis.Reporting.ReportItems.RISlaStatusPerTimeRange)).CreateInstance(T);
					Analysis.Reporting.Saver.TemplateSaver.SaveToFile(Path.Combine(Dir, "ReportTemplate1.XML"), T);
					int Tabs = Main.get_TabViewList().Count;
					using (var A = new Answers(Answers.On<eNewReportForm.TfrmNewReport>(F => F.btnGenerateClick(null))))
						Main.Action_NewReportExecute(null);
					var View = (LraReportViewFormObject.TLra_ReportView)Main.get_TabViewList().get_Items(Tabs);
					Assert.StartsWith("Graphs - ", View.TabCaption);
					// The report tab in front let the legend go: the open graph still gives its legend to a session-state report.
					Fake = Assert.IsType<Analysis.Reporting.ReportItems.RIFakeGraph>(Assert.Single(SessionStateRepGen.TSessionStateReportGenerator.Generate((ReportTemplate)null, Graphs).Items));
					Assert.Equal("CPU", Fake.DataObject.Legend.Items[1].Fields.Skip(2).First());
					string Ses = NewDir();
					View.SaveToSession(Ses);
					var Saved = new Stimulsoft.Report.StiReport();
					Saved.LoadPackedDocument(Path.Combine(Ses, "Reports", "Report1.mdz"));
					var Parts = Saved.RenderedPages.SelectMany(p => p.Components).ToList();
					var Texts = Parts.OfType<Stimulsoft.Report.Components.StiText>().Select(t => t.Text).ToList();
					Assert.Contains("CPU load", Texts);
					Assert.Contains("Monitors", Texts);
					Assert.Contains("SLA Status per Time Range", Texts);
					// General details of the session: the result's one minute (10:00:00 .. 10:01:00).
					var Rows = Parts.OfType<Stimulsoft.Report.Components.StiTable>().SelectMany(t => t.Rows).ToList();
					Assert.Contains(Rows, r => r.SequenceEqual(new[] { "Duration", "00:01:00" }));
					Assert.Equal(2, Parts.OfType<Stimulsoft.Report.Components.StiImage>().Count());
					// The template manager's Generate Report, offered while the session has a result, adds another report tab.
					bool Offered = false;
					using (var A = new Answers(Answers.On<eRepTemplateManagerForm.TfRepTemplateManagerForm>(F => { Offered = F.Action_GenerateReport.Enabled; F.Action_GenerateReportExecute(null); })))
						Main.Action_ReportTemplatesExecute(null);
					Assert.True(Offered);
					Assert.IsType<LraReportViewFormObject.TLra_ReportView>(Main.get_TabViewList().get_Items(Tabs + 1));
				}
				// The main window is let go as its window (its VCL destroy belongs to the main window's own jobs).
				finally
				{
					Main.Form.Dispose();
					MainUnitInf.Units.MainUnitInf.MainFormObj = null;
					uCommonAnalysisAPI.TCommonAnalysisAPI.Global(uCommonAnalysisAPI.TCommonAnalysisAPI.TClass.Instance).Detach();
				}
			});
		}
		finally
		{
			foreach (string F in Files) File.Delete(F);
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}

	// The format pages: header text with macros put in through the toolbar, heading font, and the table rows' style.
	[Fact]
	public void TemplateFormatEditorsShapeThePagesHeaderHeadingsAndTables()
	{
		var Form = new eRepTemplateManagerForm.TfRepTemplateManagerForm(null);
		try
		{
			var Bo = Owned<eReportTemplateBusinessObject.TfmReportTemplateBusinessObject>(Form);
			var T = new ReportTemplate { Name = "ReportTemplate1", Title = "Nightly" };
			T.Format.IncludeCoverPage = false;
			T.Format.TableOfContent = false;
			T.Format.InsertPageBreaks = true;
			ReportItemFactory.GetInstance().FindByType(typeof(Analysis.Reporting.ReportItems.RIWorstTransactions)).CreateInstance(T);
			ReportItemFactory.GetInstance().FindByType(typeof(Analysis.Reporting.ReportItems.RITerminology)).CreateInstance(T);
			Form.Show();
			Bo.GetData(T);
			Bo.pcPages.ActivePage = Bo.tshFormat;
			Bo.boxFormatSections.ItemIndex = 1;
			Bo.boxFormatSectionsClick(Bo.boxFormatSections);
			var Header = Child<PageHeaderFooterForm.TFormPageHeaderFooter>(Bo.gbPageHeader);
			var Bar = Child<ReportTemplateToolBarForm.TFormReportTemplateToolBar>(Header.pnToolbar);
			Header.mmLeftColumn.SetFocus();
			Bar.mnuReportTitleClick(null);
			Header.mmLeftColumn.SelText = " page ";
			Bar.mnuPageNumberClick(null);
			Header.mmLeftColumn.SelText = " of ";
			Bar.mnuTotalPageCountClick(null);
			Bar.cbFontSize.ItemIndex = Bar.cbFontSize.Properties.Items.IndexOf("14");
			Bo.boxFormatSections.ItemIndex = 3;
			Bo.boxFormatSectionsClick(Bo.boxFormatSections);
			var H1 = Child<ReportTemplateFontPreviewForm.TFormReportTemplateFontPreview>(Bo.gbHeading1);
			H1.ToolBar.cbFontSize.ItemIndex = H1.ToolBar.cbFontSize.Properties.Items.IndexOf("20");
			Bo.SetData();
			Assert.Equal(14, T.Format.PageHeader.Style.Font.Size);
			var Report = ReportCreator.TReportCreator.CreateNewStimulReport(ReportCreator.TReportCreator.MetaTReportCreator.Instance, T, new LraResult.TLra_ResultMgr(true), false);
			var Headers = Report.Pages.Select(p => p.Components.OfType<Stimulsoft.Report.Components.StiText>().First(c => c.Name == "PageHeader")).ToList();
			Assert.Equal(new[] { "Nightly page 1 of 2", "Nightly page 2 of 2" }, Headers.Select(h => h.Text.Trim()).ToArray());
			Assert.Equal(14, Headers[0].FontSize);
			Assert.Equal(20, Report.Pages[1].Components.OfType<Stimulsoft.Report.Components.StiText>().First(c => c.Name == "Heading1").FontSize);
		}
		finally { Form.Free(); }
	}

	// A file that is no template, or names an item kind the program doesn't know, is refused with a message.
	[Fact]
	public void TemplateManagerRefusesFilesThatAreNoTemplates()
	{
		WithTemplatesFolder(Dir =>
		{
			string Other = Path.Combine(NewDir(), "other.xml");
			File.WriteAllText(Other, "<report><title/></report>");
			var Form = new eRepTemplateManagerForm.TfRepTemplateManagerForm(null);
			Form.GetData();
			using (var A = new Answers(Answers.File(Other)))
				Assert.Throws<Exception>(() => Form.actImportExecute(null));
			Assert.Equal(0, Form.lwList.Items.Count);
			Form.Free();
			File.WriteAllText(Path.Combine(Dir, "ReportTemplate1.XML"), "<ReportTemplate Name=\"ReportTemplate1\" Title=\"x\"><Items><Item Class=\"RINoSuchItem\" /></Items></ReportTemplate>");
			Form = new eRepTemplateManagerForm.TfRepTemplateManagerForm(null);
			using (var A = new Answers(Answers.Click("OK")))
			{
				var E = Assert.Throws<Exception>(() => Form.GetData());
				Assert.Contains("RINoSuchItem", E.Message);
				Assert.Equal(0, A.Left);
			}
			Form.Free();
		});
	}

	// A user section's text is kept as RTF: its editor shows the text, keeps the formatting, and the report prints it.
	[Fact]
	public void UserSectionEditorKeepsItsTextAsRtfAndTheReportPrintsIt()
	{
		var Form = new eRepTemplateManagerForm.TfRepTemplateManagerForm(null);
		try
		{
			var Bo = Owned<eReportTemplateBusinessObject.TfmReportTemplateBusinessObject>(Form);
			var T = new ReportTemplate { Name = "ReportTemplate1", Title = "T" };
			T.Format.IncludeCoverPage = false;
			T.Format.TableOfContent = false;
			var U = (Analysis.Reporting.ReportItems.RIUserSection)ReportItemFactory.GetInstance().FindByType(typeof(Analysis.Reporting.ReportItems.RIPlaceholderSection)).CreateInstance(T);
			U.DataObject.Content = "{\\rtf1\\ansi{\\fonttbl{\\f0 Arial;}}\\f0 Load was \\b fine\\b0 .\\par}";
			ReportItemFactory.GetInstance().FindByType(typeof(Analysis.Reporting.ReportItems.RITerminology)).CreateInstance(T);
			Form.Show();
			Bo.GetData(T);
			Bo.pcPages.ActivePage = Bo.tshContent;
			var E = (RIUserSectionForm.TRIFormUserSection)ShownEditor(Bo);
			var Rtf = Child<eReportRTFTextForm.TfmRTFTextForm>(E.pnClient);
			Assert.Equal("Load was fine.", Rtf.reText.Text.Trim());
			E.edTitle.Text = "Notes";
			Assert.Equal("Notes", Bo.lwReportItems.Items[0].Caption);
			Rtf.reText.Text = "Load was fine, twice.";
			Pick(Bo.lwReportItems, 1);
			Assert.StartsWith("{\\rtf", U.DataObject.Content);
			var Report = ReportCreator.TReportCreator.CreateNewStimulReport(ReportCreator.TReportCreator.MetaTReportCreator.Instance, T, new LraResult.TLra_ResultMgr(true), false);
			var Texts = Report.Pages[0].Components.OfType<Stimulsoft.Report.Components.StiText>().Select(t => t.Text).ToList();
			Assert.Equal("Notes", Texts[0]);
			Assert.Equal("Load was fine, twice.", Texts[1]);
		}
		finally { Form.Free(); }
	}

	// The logo: picked through the picture dialog (an empty file is refused), kept in the template, on the cover page.
	[Fact]
	public void LogoPickedForTheTemplateIsKeptAndPrintedOnTheCoverPage()
	{
		string Dir = NewDir(), Png = Path.Combine(Dir, "logo.bmp"), Empty = Path.Combine(Dir, "empty.bmp");
		using (var B = new System.Drawing.Bitmap(40, 20)) B.Save(Png, System.Drawing.Imaging.ImageFormat.Bmp);
		File.WriteAllBytes(Empty, new byte[0]);
		var Form = new eRepTemplateManagerForm.TfRepTemplateManagerForm(null);
		try
		{
			var Bo = Owned<eReportTemplateBusinessObject.TfmReportTemplateBusinessObject>(Form);
			var T = new ReportTemplate { Name = "ReportTemplate1", Title = "T" };
			Form.Show();
			Bo.GetData(T);
			Bo.pcPages.ActivePage = Bo.tshFormat;
			// Ticking the logo box asks for the picture.
			using (var A = new Answers(Answers.File(Empty), Answers.Click("OK"), Answers.File(Png)))
			{
				Bo.boxFormatLogo.Checked = true;
				Assert.Equal(0, A.Left);
			}
			Assert.True(Bo.boxFormatLogo.Checked);
			Bo.SetData();
			Assert.True(T.Format.Logo.IsActive);
			Assert.Equal(40, T.Format.Logo.Image.Image.Width);
			var Report = ReportCreator.TReportCreator.CreateNewStimulReport(ReportCreator.TReportCreator.MetaTReportCreator.Instance, T, new LraResult.TLra_ResultMgr(true), false);
			var Logo = Report.Pages[0].Components.OfType<Stimulsoft.Report.Components.StiImage>().Single();
			Assert.Equal(Convert.FromBase64String(T.Format.Logo.Image.ImageData), Logo.Data);
			Assert.Equal(40, Logo.Width);
			Assert.Equal(20, Logo.Height);
		}
		finally { Form.Free(); }
	}

	// A report graph asked with one side only (800 by 0) is drawn at the chart's own size, as with no size at all.
	[Fact]
	public void ReportGraphWithOneSideOnlyTakesTheChartsSize()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string Def = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "ReportTemplateTests_Graph.def";
		File.WriteAllText(Def, GraphTemplate.Replace("\n", "\r\n"));
		string ResDir;
		var Main = new MainUnit.TMainForm(null);
		try
		{
			Assert.True(Main.CreatNewWorkSpace(SessionTests.ImportedResult(out ResDir).Replace('/', '\\'), false));
			var Src = new ReportGraphDataSource.TReportGraphDataSource(new List<LRView.TLra_TabView>()) { GraphName = "ReportTemplateTests_Graph" };
			var Own = Src.DrawGraph(0, 0);
			var Img = Src.DrawGraph(800, 0);
			Assert.Equal(Own.ImageWidth, Img.ImageWidth);
			Assert.Equal(Own.ImageHeight, Img.ImageHeight);
		}
		finally
		{
			Main.Form.Dispose();
			MainUnitInf.Units.MainUnitInf.MainFormObj = null;
			uCommonAnalysisAPI.TCommonAnalysisAPI.Global(uCommonAnalysisAPI.TCommonAnalysisAPI.TClass.Instance).Detach();
			File.Delete(Def);
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}
}
