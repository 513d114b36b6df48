/*
 * Collects the settings for a .doc report in a modal dialog: title, author, output path, an
 * optional bitmap logo, the sections to include and an ordered, checkable list of graphs. Graph
 * templates picked in a tree form are listed in clbGraphs, and a clone of each is appended to
 * FTemplatesArr, which FormDestroy frees. The execution-summary sub-dialog is created the first
 * time ExecSummaryDlg is read. ButtonOKClick checks the output path, logo and invalid scripts, and
 * sets ModalResult to mrNone to keep the dialog open when a check fails. InitWizard must run
 * before UpdateScriptList, which casts the stored wizard to refresh its scripts data.
 */
namespace ReportsDlg {
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	[Borland.Delphi.TUnitName("ReportsDlg")]
	public class TReportDlg : LraBaseForm.TAForm {
		public Borland.Vcl.TPageControl PageControl1 = null;
		public Borland.Vcl.TTabSheet TabSheet1 = null;
		public Borland.Vcl.TLabel lbTitel = null;
		public Borland.Vcl.TLabel lbLocation = null;
		public Borland.Vcl.TEdit edTitle = null;
		public Borland.Vcl.TGroupBox GroupBox1 = null;
		public Borland.Vcl.TLabel lbAuthorFirstName = null;
		public Borland.Vcl.TLabel lbAuthorSurName = null;
		public Borland.Vcl.TLabel lbJobTitle = null;
		public Borland.Vcl.TEdit edAuthorSurName = null;
		public Borland.Vcl.TEdit edAuthorFirstname = null;
		public Borland.Vcl.TGroupBox GroupBox2 = null;
		public Borland.Vcl.TCheckBox cbFirstPage = null;
		public Borland.Vcl.TCheckBox cbContTable = null;
		public Borland.Vcl.TCheckBox cbGraphDet = null;
		public Borland.Vcl.TCheckBox cbMsrDesc = null;
		public Borland.Vcl.TCheckBox cbCompanyLogo = null;
		public Borland.Vcl.TEdit edLocation = null;
		public Borland.Vcl.TButton btnBrowseLocation = null;
		public Borland.Vcl.TOpenDialog OpenFilesDlg = null;
		public Borland.Vcl.TTabSheet TabSheet2 = null;
		public Borland.Vcl.TLabel Label1 = null;
		public Borland.Vcl.TCheckBox cbExecSummary = null;
		public Borland.Vcl.TCheckBox cbScenConfig = null;
		public Borland.Vcl.TCheckBox cbUsersInf = null;
		public Borland.Vcl.TCheckBox cbTotalHits = null;
		public Borland.Vcl.TCheckBox cbServerPerf = null;
		public Borland.Vcl.TCheckBox cbNetPerf = null;
		public Borland.Vcl.TCheckBox cbVUserLoadScheme = null;
		public Borland.Vcl.TCheckBox cbAllTrx = null;
		public Borland.Vcl.TCheckBox cbTerms = null;
		public Borland.Vcl.TButton btnEditExecSummary = null;
		public Borland.Vcl.TTabSheet TabSheet3 = null;
		public Borland.Vcl.TLabel lbMain = null;
		public Borland.Vcl.TCheckListBox clbGraphs = null;
		public Borland.Vcl.TButton btnAdd = null;
		public Borland.Vcl.TButton btnDel = null;
		public Borland.Vcl.TBitBtn btnUp = null;
		public Borland.Vcl.TBitBtn btnDown = null;
		public Borland.Vcl.TGroupBox GroupBox3 = null;
		public Borland.Vcl.TCheckBox cbGraphNotes = null;
		public Borland.Vcl.TButton ButtonOK = null;
		public Borland.Vcl.TButton ButtonCancel = null;
		public Borland.Vcl.TButton ButtonHelp = null;
		public Borland.Vcl.TGroupBox GroupBox4 = null;
		public Borland.Vcl.TImage Image1 = null;
		public Borland.Vcl.TButton ButtonLogoBrowse = null;
		public Borland.Vcl.TEdit edJobTitle = null;
		public Borland.Vcl.TEdit edOrg = null;
		public Borland.Vcl.TLabel Label3 = null;
		public Borland.Vcl.TCheckBox cbGraphsDesc = null;
		public Borland.Vcl.TImage Image2 = null;
		public Borland.Vcl.TButton btnChkSel = null;
		public Borland.Vcl.TButton btnUnCkSel = null;
		public Borland.Vcl.TCheckBox cbBPDesc = null;
		public Borland.Vcl.TButton btnSelectScripts = null;
		public Borland.Vcl.TImage imgInvalidScriptsLocated = null;
		/// <summary>
		/// Built on demand while the pointer is over the disabled cbBPDesc, and freed and set back
		/// to null when the pointer leaves it or focus leaves GroupBox2, so null means no hint is
		/// up.
		/// </summary>
		internal Borland.Vcl.THintWindow m_HintWindow = null;
		/// <summary>
		/// Backing field for ExecSummaryDlg. It stays null until the property is first read, then
		/// the same instance is reused and released in FormDestroy.
		/// </summary>
		internal ExecSumDlg.TExecSummaryDlg FExecSummaryDlg = null;
		/// <summary>
		/// Logo bitmap path, set by ButtonLogoBrowseClick or the CompanyLogo setter. ButtonOKClick
		/// requires the file to exist when cbCompanyLogo is checked.
		/// </summary>
		internal string FCompanyLogo = null;
		/// <summary>
		/// Holds one clone per graph added in btnAddClick, in the order added. The array grows by
		/// copying into a new array one element longer.
		/// </summary>
		internal LraChart.TLra_ChartTemplate[] FTemplatesArr = null;
		internal PCLoggerFactory.TPCLoggerSingleton m_pLogger = null;
		/// <summary>
		/// Set by InitWizard. UpdateScriptList casts it to TRG_Wizard, so it must hold that type
		/// before scripts are updated.
		/// </summary>
		internal object m_Wizzard = null;
		public void cbBPDescClick(object Sender) {
			// Unchecking always hides the warning image. Checking shows it only when the result
			// manager reports at least one invalid script; with none, the image is left as it was.
			if (!cbBPDesc.Checked) {
				imgInvalidScriptsLocated.Visible = false;
			}
			else {
				Borland.Vcl.TList invalidScriptList = LraGlobals.Units.LraGlobals.GLra_ResultManager.GetInvalidScripts();
				if(invalidScriptList.Count > 0) {
					imgInvalidScriptsLocated.Visible = true;
				}
			}
		}
		
		public void btnSelectScriptsClick(object Sender) {
			// The finder fills the empty list passed to InitResult. The list reaches
			// UpdateScriptList only on OK, so Cancel leaves the scripts unchanged.
			FindScripts.TFrmFindScripts dlg = new FindScripts.TFrmFindScripts(this);
			System.Collections.ArrayList newScriptsPath = new System.Collections.ArrayList();
			dlg.InitResult(newScriptsPath);
			if(dlg.ShowModal() == (int)System.Windows.Forms.DialogResult.OK) {
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TFrmFindScripts.btnSelectScriptsClick is changing the scripts list", "", -1);
				this.UpdateScriptList(newScriptsPath);
			}
		}
		
		public void GroupBox2Exit(object Sender) {
			if (m_HintWindow != null) {
				m_HintWindow.Visible = false;
				// FreeAndNil takes an object by reference, so the field is copied to a local and
				// assigned back afterwards, which leaves m_HintWindow null.
				object HintWindow = m_HintWindow;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref HintWindow);
				m_HintWindow = HintWindow as Borland.Vcl.THintWindow;
			}
		}
		
		public void GroupBox2MouseMove(object Sender, Borland.Vcl.TShiftState Shift, int X, int Y) {
			// X and Y are in GroupBox2 client coordinates, the same space as the checkbox's Left
			// and Top, so its bounds can be tested directly.
			bool hidden = true;
			int y;
			int x;
			Point controlPoint = new Point(0, 0);
			System.Drawing.Rectangle controlTopLeft;
			Borland.Vcl.TRect HintRect = new Borland.Vcl.TRect();
			// Because hidden is true, this branch runs only while cbBPDesc is disabled.
			if (cbBPDesc.Enabled != hidden) {
				controlPoint = new Point(cbBPDesc.Left, cbBPDesc.Top);
				controlTopLeft = new System.Drawing.Rectangle(controlPoint, new System.Drawing.Size(cbBPDesc.Width, cbBPDesc.Height));
				if(controlTopLeft.Contains(X, Y)) {
					if (m_HintWindow != null
						) {
						
						// With a hint already up, only move and resize it so it follows the
						// cursor.
						this.SetWindowHintParameters();
					}
					else {
						// HintRect is still the freshly constructed rectangle here.
						// SetWindowHintParameters then sets the real size and position from the
						// measured text.
						this.m_HintWindow = new Borland.Vcl.THintWindow(Borland.Vcl.Units.Forms.Application);
						this.m_HintWindow.ActivateHint(Borland.Vcl.TRect.Create(Borland.Vcl.Units.Controls.Mouse.CursorPos.X, (Borland.Vcl.Units.Controls.Mouse.CursorPos.Y + (HintRect.Bottom - HintRect.Top)), 400, 40), RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgBpDisabledNoScriptsAvailable);
						this.SetWindowHintParameters();
						// The cursor is read again because it may have moved while the hint was
						// being built. If it is no longer over the checkbox, the new window is
						// freed at once.
						x = GroupBox2.ScreenToClient(Borland.Vcl.Units.Controls.Mouse.CursorPos).X;
						y = GroupBox2.ScreenToClient(Borland.Vcl.Units.Controls.Mouse.CursorPos).Y;
					
						if(controlTopLeft.Contains(x,y)) {
							m_HintWindow.Show();
							m_HintWindow.Visible = true;
						}
						else {
							object HintWindow = m_HintWindow;
							Borland.Vcl.Units.SysUtils.FreeAndNil(ref HintWindow);
							m_HintWindow = HintWindow as Borland.Vcl.THintWindow;
						}
					
					}
				}
				else if (m_HintWindow != null) {
					// The pointer left the checkbox, so the hint is hidden and freed. The next
					// entry creates a new one.
					m_HintWindow.Visible = false;
					object HintWindow = m_HintWindow;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref HintWindow);
					m_HintWindow = HintWindow as Borland.Vcl.THintWindow;
				}
			}
		}
		
		public void btnEditExecSummaryClick(object Sender) {
			// Reading ExecSummaryDlg creates the sub-dialog on first use. Later clicks show that
			// same instance again.
			ExecSummaryDlg.Caption = ReportsDlg.Units.ReportsDlg.SUMMARY_DLG_TITLE;
			ExecSummaryDlg.ShowModal();
		}
		
		public void FormDestroy(object Sender) {
			int i;
			if (FExecSummaryDlg != null) {
				FExecSummaryDlg.Release();
			}
			
			// When the array is null the bound is -1, so the loop does not run. Every clone is
			// freed before the array is dropped.
			int _wcount = (FTemplatesArr != null) ? FTemplatesArr.Length - 1 : -1;
			for (i = 0;(i <= _wcount); i += 1) {
				FTemplatesArr[i].Free();
			}
			FTemplatesArr = null;
		}
		
		public void btnBrowseLocationClick(object Sender) {
			// Execute returns true only when the user confirms a file. Cancel leaves edLocation
			// unchanged. The dialog starts in the folder of the current output path.
			bool execute = true;
			Borland.Vcl.TOpenDialog _with1 = OpenFilesDlg;
			_with1.DefaultExt = ".doc";
			_with1.FileName = "";
			_with1.Filter = "MSWord Documents (*.doc)|*.doc";
			_with1.InitialDir = Borland.Vcl.Units.SysUtils.ExtractFilePath(edLocation.Text);
			if (_with1.Execute() == execute) {
				edLocation.Text = OpenFilesDlg.FileName;
			}
		}
		
		public void btnAddClick(object Sender) {
			LraChart.TLra_ChartTemplate _template;
			LRTreeForm.TTreeForm myForm = new LRTreeForm.TTreeForm(this);
			try {
				myForm.SetSAMode(true);
				// The tree form reopens after each OK, so several graphs can be added in one go.
				// Any other result ends the loop, and finally frees the form.
				while (myForm.ShowModal() == (int)System.Windows.Forms.DialogResult.OK) {
					_template = myForm.GetSelectedTemplate();
					// A null selection adds nothing, but the form still reopens. Each template
					// adds a checked list item whose TRg_ItemRec carries its title and template
					// name, plus one clone in FTemplatesArr.
					if (_template != null) {
						LRView.TRg_ItemRec _item;
						LraChart.TLra_ChartTemplate _clone = new LraChart.TLra_ChartTemplate(_template);
						_item = new LRView.TRg_ItemRec();
						_item.Title = _template.ChartTitle;
						_item.Template = _template.GetTemplateName();
						clbGraphs.Items.AddObject(_template.ChartTitle, _item);
						
						clbGraphs.set_Checked(clbGraphs.Items.Count - 1, true);
						
						btnDel.Enabled = true;
						LraChart.TLra_ChartTemplate[] _arr = FTemplatesArr;
						// The array grows by one. For example, three entries become a new array of
						// four: the old three are copied and the clone goes to index 3. A null
						// array becomes length 1 with the clone at index 0.
						FTemplatesArr = new LraChart.TLra_ChartTemplate[(FTemplatesArr != null) ? FTemplatesArr.Length + 1 : 0 + 1];
						if ((_arr != null)) {
							System.Array.Copy(_arr, 0, FTemplatesArr, 0, _arr.Length);
						}
						
						FTemplatesArr[(FTemplatesArr != null) ? FTemplatesArr.Length - 1 : -1] = _clone;
						
					}
				}
			}
			finally {
				myForm.Free();
			}
		}
		
		public void btnDelClick(object Sender) {
			int i;
			// ItemIndex of -1 means nothing is focused, and nothing is deleted. Otherwise every
			// selected item is removed, since FormCreate turns on multi-select.
			if (clbGraphs.ItemIndex != -1) {
				int _wstop = 0;
				// Walking from the last index down means each deletion shifts only items already
				// visited.
				for (i = clbGraphs.Count - 1;(i >= _wstop); i--) {
					if (clbGraphs.get_Selected(i)) {
						clbGraphs.Items.Delete(i);
					}
				}
				if (clbGraphs.Items.Count > 0) {
					clbGraphs.SetFocus();
				}
				else {
					// With the list empty, Delete is disabled until btnAddClick adds a graph.
					btnDel.Enabled = false;
				}
			}
		}
		
		public void btnUpClick(object Sender) {
			int row = clbGraphs.ItemIndex;
			// Row 0 or -1 cannot move up. For example, row 2 swaps with row 1, and the selection
			// follows it to row 1.
			if (row > 0) {
				clbGraphs.Items.Move(row - 1, row);
				clbGraphs.set_Selected(row - 1, true);
			}
			clbGraphs.SetFocus();
		}
		
		public void btnDownClick(object Sender) {
			int row;
			if (clbGraphs.ItemIndex != -1) {
				row = clbGraphs.ItemIndex;
				// The last row cannot move down. Otherwise the item swaps with the one below, and
				// the selection follows it.
				if (row < clbGraphs.Items.Count - 1) {
					clbGraphs.Items.Move(row, row + 1);
					clbGraphs.set_Selected(row + 1, true);
				}
				clbGraphs.SetFocus();
			}
		}
		
		public void ButtonOKClick(object Sender) {
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TReportDlg.ButtonOKClick has entered.", "", -1);
			
			// The extension is normalised first, so every file check below uses the final .doc
			// path.
			edLocation.Text = AddDocExt(edLocation.Text);
			// A missing logo reports an error and blocks closing, but the remaining checks still
			// run.
			if (cbCompanyLogo.Checked && !Borland.Vcl.Units.SysUtils.FileExists(CompanyLogo)) {
				Lra_Functions.Units.Lra_Functions.MyMessageDlg(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgFileNotExists, Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, -1);
				ModalResult =Borland.Vcl.TModalResult.mrNone;
			}
			// The invalid-script warning runs only when cbBPDesc is checked.
			if (cbBPDesc.Checked) {
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TReportDlg.ButtonOKClick: cbBPDesc.Checked is true.", "", -1);
				Borland.Vcl.TList invalidScriptList = LraGlobals.Units.LraGlobals.GLra_ResultManager.GetInvalidScripts();
				if(invalidScriptList.Count > 0	) {
					
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TReportDlg.ButtonOKClick: there are some invalid scripts.", "", -1);
					
					int i;
					// Builds a header line followed by one script per line, with no break after
					// the last. For scripts "a" and "b" the text is header, CRLF, a, CRLF, b.
					string invalidScriptsStr = RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgInvalidScripts + "\r\n";
					int _wstop = invalidScriptList.Count - 1;
					for (i = 0;(i <= _wstop); i += 1) {
						if (i != (invalidScriptList.Count - 1)) {
							invalidScriptsStr = invalidScriptsStr + (invalidScriptList.get_Items(i) as string) + "\r\n";
						}
						else {
							invalidScriptsStr = invalidScriptsStr + (invalidScriptList.get_Items(i) as string);
						}
					}
					// Cancel keeps the dialog open and stops the checks. OK goes on despite the
					// invalid scripts.
					if(Lra_Functions.Units.Lra_Functions.MyMessageDlg(invalidScriptsStr, Borland.Vcl.TMsgDlgType.mtWarning, (Borland.Vcl.TMsgDlgButtons.mbOK | Borland.Vcl.TMsgDlgButtons.mbCancel), -1) == (int)System.Windows.Forms.DialogResult.Cancel) {
						ModalResult = Borland.Vcl.TModalResult.mrNone;
						return;
					}
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TReportDlg.ButtonOKClick: invalidScriptsStr is --> " + invalidScriptsStr, "", -1);
					
				}
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TReportDlg.ButtonOKClick: There are no invalid scripts.", "", -1);
			}
			if (Borland.Vcl.Units.SysUtils.FileExists(edLocation.Text)) {
				// An existing file is accepted on OK. Cancel keeps the dialog open so another path
				// can be chosen.
				if(Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Vcl.Units.SysUtils.Format(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgFileExists, new object[] { edLocation.Text }), Borland.Vcl.TMsgDlgType.mtWarning, (Borland.Vcl.TMsgDlgButtons.mbOK | Borland.Vcl.TMsgDlgButtons.mbCancel), -1) == (int)System.Windows.Forms.DialogResult.Cancel) {
					ModalResult = Borland.Vcl.TModalResult.mrNone;
				}
			}
			else {
				// A missing folder is created. Only when it does not exist and CreatePath fails is
				// the directory reported invalid.
				if ((!Borland.Vcl.Units.SysUtils.DirectoryExists(Borland.Vcl.Units.SysUtils.ExtractFilePath(edLocation.Text)) &&
					(!Lra_Functions.Units.Lra_Functions.CreatePath(Borland.Vcl.Units.SysUtils.ExtractFilePath(edLocation.Text))))) {
					Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Vcl.Units.SysUtils.Format(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgDirectoryNotValid, new object[] { Borland.Vcl.Units.SysUtils.ExtractFilePath(edLocation.Text) }), Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, -1);
					ModalResult = Borland.Vcl.TModalResult.mrNone;
					return;
				}
				// Touch must succeed on the full path, or the file name part is reported invalid
				// and the dialog stays open.
				if (!Lra_Functions.Units.Lra_Functions.Touch(edLocation.Text)) {
					Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Vcl.Units.SysUtils.Format(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgFileNameNotValid, new object[] { Borland.Vcl.Units.SysUtils.ExtractFileName(edLocation.Text) }), Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, -1);
					ModalResult = Borland.Vcl.TModalResult.mrNone;
					return;
				}
			}
			
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TReportDlg.ButtonOKClick has ended.", "", -1);
		}
		
		public void ButtonLogoBrowseClick(object Sender) {
			bool execute = true;
			
			// Reuses the output-file dialog with a .bmp filter. The chosen file is stored and
			// loaded into Image1 at once, so an unreadable bitmap fails here rather than at OK.
			Borland.Vcl.TOpenDialog _with1 = OpenFilesDlg;
			_with1.DefaultExt = ".bmp";
			_with1.FileName = "";
			_with1.Filter = "Windows Bmp (*.bmp)|*.bmp";
			_with1.InitialDir = Borland.Vcl.Units.SysUtils.ExtractFilePath(edLocation.Text);
			_with1.Options = (Borland.Vcl.TOpenOptions.ofOverwritePrompt | Borland.Vcl.TOpenOptions.ofHideReadOnly);
			if (_with1.Execute() == execute) {
				FCompanyLogo = OpenFilesDlg.FileName;
				Image1.Picture.LoadFromFile(FCompanyLogo);
				Image1.Visible = true;
			}
		}
		
		public void cbCompanyLogoClick(object Sender) {
			// Image1 shows the chosen logo. Image2 is shown in its place while the logo is off.
			ButtonLogoBrowse.Enabled = cbCompanyLogo.Checked;
			Image1.Visible = cbCompanyLogo.Checked;
			Image2.Visible = !cbCompanyLogo.Checked;
		}
		
		public void ButtonHelpClick(object Sender) {
			const int HELP_CONTEXT = 1;
			ushort dHelpContextId;
			
			// The id is narrowed to ushort. The ids from GetHelpContextId all fit.
			dHelpContextId = (ushort)GetHelpContextId();
			Borland.Vcl.Units.Forms.Application.HelpCommand(HELP_CONTEXT, dHelpContextId);
		}
		
		public void btnChkSelClick(object Sender) {
			int i;
			int _wstop = 0;
			// Only the check state of selected items changes. The selection itself is kept.
			for (i = clbGraphs.Count - 1;(i >= _wstop); i += -1) {
				if (clbGraphs.get_Selected(i)) {
					clbGraphs.set_Checked(i, true);
				}
			}
		}
		
		public void btnUnCkSelClick(object Sender) {
			int i;
			int _wstop = 0;
			for (i = clbGraphs.Count - 1;(i >= _wstop); i += -1) {
				if (clbGraphs.get_Selected(i)) {
					clbGraphs.set_Checked(i, false);
				}
			}
		}
		
		/// <summary>
		/// Multi-select lets delete, check and uncheck act on several graphs at once. The logger is
		/// obtained here, so handlers that log rely on FormCreate having run.
		/// </summary>
		public void FormCreate(object Sender) {
			
			Image2.Picture.Bitmap.TransparentColor = Borland.Vcl.Units.Graphics.clWhite;
			
			clbGraphs.MultiSelect = true;
			btnDel.Enabled = false;
			
			PageControl1.ActivePage = TabSheet1;
			HelpContext = 1177;
			imgInvalidScriptsLocated.Hint = RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgInvalidScriptsToolTip;
			
			m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
		}
		
		public void cbExecSummaryClick(object Sender) {
			btnEditExecSummary.Enabled = cbExecSummary.Checked;
		}
		
		public void PageControl1Change(object Sender) {
			HelpContext = GetHelpContextId();
		}
		
		internal void SetWindowHintParameters() {
			// Measures the hint text at width 450, then places the window just below the cursor,
			// offset by its own height, with 5 pixels added to the measured height.
			Borland.Vcl.TRect HintRect= m_HintWindow.CalcHintRect(450, RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgBpDisabledNoScriptsAvailable, null);
			m_HintWindow.Color = Borland.Vcl.Units.Forms.Application.HintColor;
			m_HintWindow.Left = Borland.Vcl.Units.Controls.Mouse.CursorPos.X;
			m_HintWindow.Height = (HintRect.Bottom - HintRect.Top) + 5;
			m_HintWindow.Top = Borland.Vcl.Units.Controls.Mouse.CursorPos.Y + m_HintWindow.Height;
			m_HintWindow.Width = HintRect.Right - HintRect.Left;
			m_HintWindow.Show();
			m_HintWindow.Visible = true;

		}
		
		/// <summary>
		/// Lazy creation with this form as owner. Every later call returns the same instance.
		/// </summary>
		internal ExecSumDlg.TExecSummaryDlg GetExecSummaryDlg() {
			ExecSumDlg.TExecSummaryDlg result;
			
			if (FExecSummaryDlg == null) {
				FExecSummaryDlg = new ExecSumDlg.TExecSummaryDlg(this);
			}
			result = FExecSummaryDlg;
			return result;
		}
		
		internal string GetCompanyLogo() {
			string result;
			
			result = FCompanyLogo;
			return result;
		}
		
		internal void SetCompanyLogo(string Value) {
			FCompanyLogo = Value;
		}
		
		/// <summary>
		/// Maps the active tab to a help id: tab 1 gives 1178, tab 2 gives 1179, and tab 0 or any
		/// other index gives 1177.
		/// </summary>
		internal int GetHelpContextId() {
			int result;
			switch (PageControl1.ActivePageIndex) {
				case 1:
					result = 1178;
					break;
				case 2:
					result = 1179;
					break;
				default:
					result = 1177;
					break;
			}
			return result;
		}
		
		internal string AddDocExt(string FileName) {
			string result;
			
			string S;
			
			S = FileName;
			
			// The comparison is an exact, case-sensitive string match. "r.txt" becomes
			// "r.txt.doc", and "r.DOC" becomes "r.DOC.doc".
			if (Borland.Vcl.Units.SysUtils.ExtractFileExt(S) != ".doc") {
				S = S + ".doc";
			}
			
			result = S;
			return result;
		}
		
		/// <summary>
		/// For each descriptor in result, the counter restarts at 0 and counts every entry of every
		/// list in ScriptsHashTable, in enumeration order. The entry whose running number equals
		/// the descriptor's ScriptId receives its ScriptPath. For example, with lists of 2 and 3
		/// entries, ScriptId 3 reaches the second entry of the second list enumerated. The wizard
		/// then refreshes its scripts data.
		/// </summary>
		internal void UpdateScriptList(System.Collections.ArrayList result) {
			int scriptIdIterator = 0;
			int i;
			Borland.Vcl.TList liScriptsDescriptorList;
			System.Collections.IEnumerator myEnumerator = result.GetEnumerator();
			
			while (myEnumerator.MoveNext()) {
				scriptIdIterator = 0;
				
				System.Collections.IDictionaryEnumerator myenum2 = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.ScriptsHashTable.GetEnumerator();
				myenum2.Reset();
				while (myenum2.MoveNext()) {
					liScriptsDescriptorList = myenum2.Value as Borland.Vcl.TList;
					// Values that are not TList are skipped and add nothing to the running count.
					if(liScriptsDescriptorList != null) {
						int _wstop = liScriptsDescriptorList.Count - 1;
						for (i = 0;(i <= _wstop); i += 1) {
							if (scriptIdIterator == (myEnumerator.Current as GeneralClasses.TScriptDescriptor).ScriptId) {
								(liScriptsDescriptorList.get_Items(i) as GeneralClasses.TScriptDescriptor).ScriptPath = (myEnumerator.Current as GeneralClasses.TScriptDescriptor).ScriptPath;
								scriptIdIterator++;
							}
							else {
								scriptIdIterator++;
							}
						}
					}
				}
			}
			(m_Wizzard as RG_Wizard.TRG_Wizard).UpdateScriptsDlgData();
		}
		
		public TReportDlg(Component AOwner) : base(AOwner) {
		}
		
		public void InitWizard(object wizard) {
			// Must be called before UpdateScriptList, which needs a TRG_Wizard here.
			m_Wizzard = wizard;
		}
		
		[Browsable(false)]
		public ExecSumDlg.TExecSummaryDlg ExecSummaryDlg {
			get {
				ExecSumDlg.TExecSummaryDlg result = GetExecSummaryDlg();
				return result;
			}
		}
		
		[Browsable(false)]
		public string CompanyLogo {
			get {
				string result = GetCompanyLogo();
				return result;
			}
			set {
				SetCompanyLogo(value);
			}
		}
	}
}
