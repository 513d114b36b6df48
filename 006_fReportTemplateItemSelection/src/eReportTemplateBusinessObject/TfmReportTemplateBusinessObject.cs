/*
 * Edits a report template in a tabbed form with three pages: a details page with the title, the
 * description and a global end-time filter, a content page that lists report items and shows an
 * embedded editor for the chosen item, and a format page whose sections are switched from a list
 * box. GetData copies a template into the controls and embedded editors and keeps a reference to
 * it. SetData writes the controls back into that same object. FormCreate must run first, because
 * it builds the embedded header, footer, font and table editors that GetData and SetData use. Some
 * edits go into the template as they happen: adding, deleting and reordering items, the title, and
 * the default font name.
 */
using System;
using System.ComponentModel;
using RIForm;
using uRIFormCache;

namespace eReportTemplateBusinessObject
{
	/// <summary>
	/// Implements IRIFormManager and passes itself to each embedded item editor through
	/// SetFormManager, so those editors can call back into it.
	/// </summary>
	public class TfmReportTemplateBusinessObject : Borland.Vcl.TForm, RIForm.IRIFormManager
	{
		public cxPC.TcxPageControl pcPages;
		public cxPC.TcxTabSheet tshDetails;
		public cxPC.TcxTabSheet tshContent;
		public cxPC.TcxTabSheet tshFormat;
		public Borland.Vcl.TToolBar ToolBarReportItems;
		public Borland.Vcl.TPanel pnLeftList;
		public cxGroupBox.TcxGroupBox gbDescription;
		public Borland.Vcl.TListView lwReportItems;
		public cxMemo.TcxMemo memDescription;
		public Borland.Vcl.TImageList ImageList;
		public Borland.Vcl.TActionList ActionList;
		public Borland.Vcl.TAction anAdd;
		public Borland.Vcl.TAction anDelete;
		public Borland.Vcl.TAction anUp;
		public Borland.Vcl.TAction anDown;
		public Borland.Vcl.TToolButton tbAdd;
		public Borland.Vcl.TToolButton tbDelete;
		public Borland.Vcl.TToolButton tbMoveUp;
		public Borland.Vcl.TToolButton tbMoveDown;
		public cxSplitter.TcxSplitter spContentsSplitter;
		public Borland.Vcl.TPanel panFormatLeft;
		public cxListBox.TcxListBox boxFormatSections;
		public cxGroupBox.TcxGroupBox grFormatSectionDescr;
		public cxMemo.TcxMemo boxFormatDescription;
		public cxSplitter.TcxSplitter SplitterFormat;
		public cxPC.TcxPageControl boxFormatPages;
		public cxPC.TcxTabSheet tsGeneral;
		public cxPC.TcxTabSheet tsPageHeaderAndFooter;
		public cxPC.TcxTabSheet tsNormalFont;
		public cxPC.TcxTabSheet tsHeading1;
		public cxPC.TcxTabSheet tsHeading2;
		public cxPC.TcxTabSheet tsHeading3;
		public cxPC.TcxTabSheet tsTable;
		public cxGroupBox.TcxGroupBox grFormatGeneral;
		public Borland.Vcl.TOpenPictureDialog OpenPictureDialog;
		public cxGroupBox.TcxGroupBox gbPageHeader;
		public cxGroupBox.TcxGroupBox gbPageFooter;
		public Borland.Vcl.TPanel pnBottomSeparator;
		public Borland.Vcl.TPanel pnTopSeparator;
		public Borland.Vcl.TPanel pnRIEditForm;
		public Borland.Vcl.TPanel pnRight;
		public Borland.Vcl.TPanel pnCommonProperties;
		public Borland.Vcl.TPanel panDetailsTop;
		public cxTextEdit.TcxTextEdit edTitle;
		public cxGroupBox.TcxGroupBox grFormatAuthor;
		public Borland.Vcl.TLabel labFormatFirstName;
		public Borland.Vcl.TLabel labFormatSurname;
		public Borland.Vcl.TLabel labFormatJobTitle;
		public Borland.Vcl.TLabel labFormatOrg;
		public cxTextEdit.TcxTextEdit boxFormatAuthorFirstName;
		public cxTextEdit.TcxTextEdit boxFormatAuthorSurname;
		public cxTextEdit.TcxTextEdit boxFormatAuthorJobTitle;
		public cxTextEdit.TcxTextEdit boxFormatAuthorOrg;
		public Borland.Vcl.TPanel panDetailsCenter;
		public cxGroupBox.TcxGroupBox gbDescr;
		public cxMemo.TcxMemo memEditDescription;
		public Borland.Vcl.TPanel panDetailsBottom;
		public cxGroupBox.TcxGroupBox gbGlobalSettings;
		public Borland.Vcl.TLabel labScenarioTime;
		public Borland.Vcl.TLabel labScenarioTimePostfix;
		public cxSpinEdit.TcxSpinEdit edGranularity;
		public cxCheckBox.TcxCheckBox chbIncludeThinkTime;
		public cxButtonEdit.TcxButtonEdit edFilter;
		public Borland.Vcl.TLabel lbSec;
		public Borland.Vcl.TLabel labPrecision;
		public cxSpinEdit.TcxSpinEdit edPrecision;
		public Borland.Vcl.TLabel labPrecisionInfo;
		public cxCheckBox.TcxCheckBox boxFormatLogo;
		public Borland.Vcl.TButton btnFormatLogo;
		public cxImage.TcxImage boxFormatLogoImage;
		public cxCheckBox.TcxCheckBox boxFormatTableOfContents;
		public cxCheckBox.TcxCheckBox boxFormatCoverPage;
		public cxGroupBox.TcxGroupBox grTitle;
		public Borland.Vcl.TPanel Panel1;
		public Borland.Vcl.TPanel Panel2;
		public cxGroupBox.TcxGroupBox gbNormalFont;
		public Borland.Vcl.TPanel Panel3;
		public cxGroupBox.TcxGroupBox gbHeading1;
		public Borland.Vcl.TPanel Panel4;
		public cxGroupBox.TcxGroupBox gbHeading2;
		public Borland.Vcl.TPanel Panel5;
		public cxGroupBox.TcxGroupBox gbTable;
		public Borland.Vcl.TPanel Panel6;
		public Borland.Vcl.TLabel Label1;
		public cxDropDownEdit.TcxComboBox cbApplyToTableRow;
		public Borland.Vcl.TPanel pnTableFont;
		public Borland.Vcl.TLabel labGranularity;
		public cxCheckBox.TcxCheckBox boxInsertPagebreaksBetweenContentItems;

		/// <summary>
		/// The template being edited. It is null until GetData or TemplateObject sets it, and
		/// NeedToUpdateBusinessObject reports whether it is set.
		/// </summary>
		internal Analysis.Reporting.ReportTemplate FReportTemplate;
		/// <summary>
		/// Optional callbacks from GetData: the first is told each accepted new title, and the
		/// second returns true when a title is a duplicate.
		/// </summary>
		internal TOnChangeReportTitle FOnChangeReportTitle;
		internal TOnCheckReportTitle FOnCheckReportTitle;
		internal PageHeaderFooterForm.TFormPageHeaderFooter fPageHeader, fPageFooter;
		internal ReportTemplateFontPreviewForm.TFormReportTemplateFontPreview fFontNormal, fFontHeading1, fFontHeading2, fTableProperties;
		/// <summary>
		/// The item editor now shown in pnRIEditForm, or null. lwReportItemsSelectItem saves into
		/// it and hides it before showing the next one.
		/// </summary>
		internal RIForm.TRIEditForm fLastVisibleRIForm;
		internal TRIFormCache FRIFormCache;
		/// <summary>
		/// Global end-time filter bounds in seconds, kept between 0 and 3596400 by SetFilterText.
		/// Both being zero means no range is set.
		/// </summary>
		internal double FFilterFromValue, FFilterToValue;
		/// <summary>
		/// True only while lwReportItemsKeyDown dispatches a Ctrl+arrow move, which changes where
		/// anUpExecute and anDownExecute put the focus.
		/// </summary>
		internal bool FMoveByArrowKey;
		/// <summary>
		/// Set by SelectLogoImage and by closing the logo image popup; SelectLogoImage returns it.
		/// </summary>
		internal bool FLogoChanged;

		/// <summary>
		/// The table row style whose settings fTableProperties now shows. Its edits are written
		/// back before another row is loaded, and again in SetData.
		/// </summary>
		internal Analysis.Reporting.StyleTableRow FLastEditedTableRow;
		/// <summary>
		/// Largest logo file size in bytes that AcceptFileSize allows, read from the general
		/// settings in FormCreate.
		/// </summary>
		internal long FMaxReportImageSize;

		/// <summary>
		/// Message dialog button sets built as bit masks from the button ordinals, for the
		/// MessageDlg calls below.
		/// </summary>
		private static readonly Borland.Vcl.TMsgDlgButtons ButtonsOK = (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK);
		private static readonly Borland.Vcl.TMsgDlgButtons ButtonsYesNo = (Borland.Vcl.TMsgDlgButtons)((1 << (int)Borland.Vcl.TMsgDlgBtn.mbYes) | (1 << (int)Borland.Vcl.TMsgDlgBtn.mbNo));
		/// <summary>
		/// Compared by equality in lwReportItemsKeyDown, so the move keys act only for this exact
		/// shift state and not when other modifiers are also held.
		/// </summary>
		private static readonly Borland.Vcl.TShiftState ShiftCtrl = (Borland.Vcl.TShiftState)4;

		public TfmReportTemplateBusinessObject(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Order matters here: boxFormatLogoClick runs before the header and footer forms exist,
		/// which is why that method checks them for null.
		/// </summary>
		public void FormCreate(object Sender)
		{
			FReportTemplate = null;
			FMoveByArrowKey = false;
			boxFormatSections.ItemIndex = 0;
			// Called with a null sender to show the description of the first format section.
			boxFormatSectionsClick(null);
			// The tabs are hidden because boxFormatSections picks the page instead.
			boxFormatPages.HideTabs = true;
			boxFormatPages.ActivePageIndex = 0;
			boxFormatLogoClick(null);
			fPageHeader = CreatePageHeaderFooterForm(gbPageHeader);
			fPageFooter = CreatePageHeaderFooterForm(gbPageFooter);
			fFontNormal = CreateFontPreview(gbNormalFont);
			fFontNormal.AlignForNormalFont();
			fFontHeading1 = CreateFontPreview(gbHeading1);
			fFontHeading1.AlignForHeading();
			fFontHeading2 = CreateFontPreview(gbHeading2);
			fFontHeading2.AlignForHeading();
			fTableProperties = CreateFontPreview(pnTableFont);
			fTableProperties.AlignForTableRow();
			FLastEditedTableRow = null;
			FRIFormCache = new uRIFormCache.TRIFormCache();
			fLastVisibleRIForm = null;
			pcPages.ActivePage = tshDetails;
			(boxFormatLogoImage.Properties).OnClosePopup = 
				(s, a) => this.OnSelectLogoImage(s, a);

			// 1700000 is the fallback when the settings file has no MaxReportImageSizeInBytes
			// entry.
			FMaxReportImageSize = Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(false)
				.ReadInteger("General", "MaxReportImageSizeInBytes", 1700000);
		}

		/// <summary>
		/// Runs on every change of the title text. An empty title is refused with an error and the
		/// last accepted title is put back. Any other title goes into the template at once and is
		/// reported through FOnChangeReportTitle. Text equal to the template title is ignored, so
		/// putting the old title back stops here with no further work.
		/// </summary>
		public void edTitlePropertiesChange(object Sender)
		{
			if ((this.edTitle.Text != FReportTemplate.Title))
			{
				if (string.IsNullOrEmpty(this.edTitle.Text))
				{
					Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(Units.eReportTemplateBusinessObject), "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.edTitlePropertiesChange:MSG_VALIDATE_ERRMES_TITLE"), Borland.Vcl.TMsgDlgType.mtError, ButtonsOK, 0);

					this.edTitle.Text = (FReportTemplate.Title);
					this.edTitle.SetFocus();

				}
				else
				{
					FReportTemplate.Title = (this.edTitle.Text);
					if ((FOnChangeReportTitle != null))
					{
						FOnChangeReportTitle(FReportTemplate.Title);
					}
				}
			}
		}

		/// <summary>
		/// Index i of the section list selects page i of boxFormatPages and its description text,
		/// and only indexes 0 to 5 have texts. A negative index, as when nothing is selected, is
		/// set to 0 instead.
		/// </summary>
		public void boxFormatSectionsClick(object Sender)
		{
					int vIndex = this.boxFormatSections.ItemIndex;
			if ((vIndex < 0))
			{
				this.boxFormatSections.ItemIndex = 0;
			}
			else
			{
				// A page index the control rejects is logged rather than raised, and the
				// description switch still runs.
				try
				{
					this.boxFormatPages.ActivePageIndex = vIndex;
				}
				catch (Exception E)
				{
					LogUtils.TLog.Log(LogUtils.TLog.FMessageID, E);
				}

				switch (vIndex)
				{
				case 0:
					this.boxFormatDescription.Lines.Text = (Borland.Delphi.Units.System.LoadResString(typeof(Units.eReportTemplateBusinessObject), "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.boxFormatSectionsClick:DESCR_GENERAL"));
					break;
				case 1:
					this.boxFormatDescription.Lines.Text = (Borland.Delphi.Units.System.LoadResString(typeof(Units.eReportTemplateBusinessObject), "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.boxFormatSectionsClick:DESCR_PAGE_HEADER"));
					break;
				case 2:
					this.boxFormatDescription.Lines.Text = (Borland.Delphi.Units.System.LoadResString(typeof(Units.eReportTemplateBusinessObject), "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.boxFormatSectionsClick:DESCR_NORMAL_FONT"));
					break;
				case 3:
					this.boxFormatDescription.Lines.Text = (Borland.Delphi.Units.System.LoadResString(typeof(Units.eReportTemplateBusinessObject), "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.boxFormatSectionsClick:DESCR_HEAD1"));
					break;
				case 4:
					this.boxFormatDescription.Lines.Text = (Borland.Delphi.Units.System.LoadResString(typeof(Units.eReportTemplateBusinessObject), "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.boxFormatSectionsClick:DESCR_HEAD2"));
					break;
				case 5:
					this.boxFormatDescription.Lines.Text = (Borland.Delphi.Units.System.LoadResString(typeof(Units.eReportTemplateBusinessObject), "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.boxFormatSectionsClick:DESCR_TABLE"));
					break;
				// Any index past 5 clears the description and logs the index as wrong.
				default:
					this.boxFormatDescription.Lines.Text = ("");
					LogUtils.TLog.Log(LogUtils.TLog.FMessageID, "Wrong Report Template's Format Section index");
					break;

				}
			}
		}

		/// <summary>
		/// Sender is null when this is called from code (FormCreate, GetData). So only a user click
		/// that checks the box while no image is loaded opens the file dialog, and the box stays
		/// checked only if a file was loaded. OnClick is detached while Checked is set so the
		/// change does not run this handler again. After that, the logo button, the image and the
		/// header and footer editors all follow the box state.
		/// </summary>
		public void boxFormatLogoClick(object Sender)
		{
			if ((this.boxFormatLogo.Checked && Sender != null
				&& this.boxFormatLogoImage.Picture.Bitmap.Empty))
			{

				this.boxFormatLogo.OnClick = null;
				try
				{
					this.boxFormatLogo.Checked = this.SelectLogoImage();
				}
				finally
				{
					this.boxFormatLogo.OnClick = this.boxFormatLogoClick;
				}
			}

			this.btnFormatLogo.Enabled = this.boxFormatLogo.Checked;
			this.boxFormatLogoImage.Enabled = this.boxFormatLogo.Checked;
			// The null checks cover the call from FormCreate, which comes before these forms are
			// created.
			if ((fPageHeader != null))
			{
				fPageHeader.IsLogoAvailable = this.boxFormatLogo.Checked;
			}
			if ((fPageFooter != null))
			{
				fPageFooter.IsLogoAvailable = this.boxFormatLogo.Checked;
			}
		}

		/// <summary>
		/// Loads a new logo from a file; the checkbox is not changed here.
		/// </summary>
		public void btnFormatLogoClick(object Sender)
		{
			this.SelectLogoImage();
		}

		/// <summary>
		/// When focus leaves the title box, asks the owner whether the title is taken. If it is, an
		/// error is shown, "~" is appended (for example "Load" becomes "Load~") and focus goes back
		/// to the box. Exceptions from that step, such as when the box cannot take focus, are
		/// dropped.
		/// </summary>
		public void edTitleExit(object Sender)
		{
			if ((FOnCheckReportTitle != null))
			{
				if ((FOnCheckReportTitle(this.edTitle.Text)))
				{
					Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(Units.eReportTemplateBusinessObject), "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.edTitleExit:MSG_REPORT_TEMPLATE_TITLE_DUPLICATION"), Borland.Vcl.TMsgDlgType.mtError, ButtonsOK, 0);
					try
					{
						this.edTitle.Text = this.edTitle.Text + "~";
                        this.edTitle.SetFocus();
					}
					catch (Exception)
					{
					}
				}
			}
		}

		public void tsPageHeaderAndFooterResize(object Sender)
		{
			// Uses integer arithmetic. With a tab height of 400 and separators of 10 and 6 pixels,
			// the footer box gets 400 / 2 - 16 / 2 = 192 pixels.
			this.gbPageFooter.Height = this.tsPageHeaderAndFooter.Height / 2 - (this.pnTopSeparator.Height + this.pnBottomSeparator.Height) / 2;
		}

		/// <summary>
		/// The selection dialog fills its list from the template and, on OK, adds the chosen items
		/// straight into it. The list is then rebuilt and the last item is focused. A null instance
		/// skips all of this.
		/// </summary>
		public void anAddExecute(object Sender)
		{
			var vAddList = fReportTemplateItemSelection.TfmReportTemplateItemSelection.GetInstance(fReportTemplateItemSelection.TfmReportTemplateItemSelection.MetaClass.Instance);
			if ((vAddList != null))
			{
				vAddList.FillAvailableReportItems(FReportTemplate);
				if ((vAddList.ShowModal() == Borland.Vcl.Units.Controls.mrOk))
				{
					vAddList.AddSelectedItemsToTemplate(FReportTemplate);
					this.RefreshReportItemList();
					this.SelectLastestReportItem();
				}
			}
		}

		/// <summary>
		/// After a yes/no prompt that names the focused item, deletes it from the template and
		/// focuses the item before it. Deleting index 3 focuses index 2. Deleting index 0 gives -1,
		/// which becomes 0, the new first item. If the list is now empty, SetFocusedItem does
		/// nothing.
		/// </summary>
		public void anDeleteExecute(object Sender)
		{
			int vIndex;
			Borland.Vcl.TListItem vSelListItem = this.lwReportItems.ItemFocused;
			if ((vSelListItem != null))
			{
				if ((Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(Units.eReportTemplateBusinessObject), "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.anDeleteExecute:MSG_REPORT_ITEM_DELETE"), new object[] { vSelListItem.Caption }), Borland.Vcl.TMsgDlgType.mtConfirmation, ButtonsYesNo, 0) == Borland.Vcl.Units.Controls.mrYes))
				{
					vIndex = this.lwReportItems.ItemFocused.Index;
					FReportTemplate.DeleteReportItem(((Analysis.Reporting.ReportItems.ReportItem)(vSelListItem.Data)));
					this.RefreshReportItemList();
					vIndex--;
					if ((vIndex < this.lwReportItems.Items.Count))
					{
						if ((vIndex < 0))
						{
							vIndex = 0;
						}
						this.SetFocusedItem(vIndex);
					}
				}
			}
		}

		/// <summary>
		/// Moves the focused, selected item one place up in the template and rebuilds the list.
		/// After a toolbar move the focus follows the item to index - 1, but during a Ctrl+Up key
		/// move it is put back on the old index. The first item is not moved.
		/// </summary>
		public void anUpExecute(object Sender)
		{
			Borland.Vcl.TListItem vSelItem = this.lwReportItems.ItemFocused;
			if (vSelItem?.Selected == true)
			{
				if ((vSelItem.Index > 0))
				{
					int vIndex = vSelItem.Index;
					FReportTemplate.MoveItemUp(vSelItem.Index);
					this.RefreshReportItemList();
					if ((FMoveByArrowKey))
					{
						SetFocusedItem(vIndex);
					}
					else
					{
						SetFocusedItem(vIndex - 1);
					}
				}
			}
		}

		/// <summary>
		/// Mirror of anUpExecute: the last item is not moved, and focus goes to index + 1, or stays
		/// on the old index during a Ctrl+Down move.
		/// </summary>
		public void anDownExecute(object Sender)
		{
			Borland.Vcl.TListItem vSelItem = this.lwReportItems.ItemFocused;
			if ((vSelItem?.Selected == true))
			{
				if ((vSelItem.Index < this.lwReportItems.Items.Count - 1))
				{
					int vIndex = vSelItem.Index;
					FReportTemplate.MoveItemDown(vSelItem.Index);
					this.RefreshReportItemList();
					if ((FMoveByArrowKey))
					{
						SetFocusedItem(vIndex);
					}
					else
					{
						SetFocusedItem(vIndex + 1);
					}
				}
			}
		}

		/// <summary>
		/// Handles both deselect and select. Any shown item editor is first saved (on deselect
		/// only) and hidden. Then, when an item with data is selected, its description goes to the
		/// memo, and its editor is taken from FRIFormCache, loaded from the item, titled with the
		/// caption and shown. BeginUpdate and EndUpdate wrap all the memo changes.
		/// </summary>
		public void lwReportItemsSelectItem(object Sender, Borland.Vcl.TListItem Item, bool Selected)
		{
			this.memDescription.Lines.BeginUpdate();
			try
			{
				this.memDescription.Clear();
				if ((fLastVisibleRIForm != null))
				{
					try
					{
						if ((Selected == false && Item.Data != null))
						{
							// The form being hidden first writes its edits back to the item that
							// raised the event, but only on a deselect event, when that item is
							// the one being deselected, so the edits reach the right object before
							// a new form is shown.
							fLastVisibleRIForm.SaveToObj(Item.Data as Analysis.Reporting.ReportItems.ReportItem);
						}
					}
					finally
					{
						// Hiding in finally means that even a failed save leaves no stale editor
						// marked as visible.
						fLastVisibleRIForm.Hide();
						fLastVisibleRIForm = null;
					}
				}
				if ((Selected == false))
				{
					return;
				}
				if ((Item == null))
				{
					return;
				}
				if ((Item.Data == null))
				{
					return;
				}
				var vReportItem = Item.Data as Analysis.Reporting.ReportItems.ReportItem;
				this.memDescription.Lines.Text = (vReportItem.Description);
				// The cache returns the editor for this item, given this form and pnRIEditForm.
				fLastVisibleRIForm = FRIFormCache.GetFormForReportItem(vReportItem, this, this.pnRIEditForm);
				fLastVisibleRIForm.SetFormManager(this);
				fLastVisibleRIForm.LoadFromObj(vReportItem);
				fLastVisibleRIForm.SetTitle(Item.Caption);
				fLastVisibleRIForm.Show();
			}
			finally
			{
				this.memDescription.Lines.EndUpdate();
			}
		}

		/// <summary>
		/// Frees the item editor cache built in FormCreate.
		/// </summary>
		public void FormDestroy(object Sender)
		{
			FRIFormCache.Free();
		}

		/// <summary>
		/// Opens the range dialog for the end-time filter with limits 0 to 3596400. When no range
		/// is set (both bounds zero), the dialog starts at 0 to the longest run duration from
		/// GetDefaulScenarioTime; for example, runs of 600 and 900 seconds give 0 to 900. Otherwise
		/// it starts at the stored bounds. On OK, the edited time strings are parsed into seconds
		/// and passed through SetFilterText. The dialog is freed on every path.
		/// </summary>
		public void edFilterPropertiesButtonClick(object Sender, int AButtonIndex)
		{
			var vDialog = new RangeDlg.TRangeDialog(null);
			try
			{
				vDialog.SetMinMax((float)0, (float)3596400);
				if ((FFilterFromValue == FFilterToValue && FFilterToValue == 0))
				{
					double vStartTime = default(double), vEndTime = default(double);
					this.GetDefaulScenarioTime(ref vStartTime, ref vEndTime);
					vDialog.SetStartEnd((float)vStartTime, (float)vEndTime, true);
				}
				else
				{
					vDialog.SetStartEnd((float)FFilterFromValue, (float)FFilterToValue, true);
				}
				vDialog.GetTimeBasedData();
				if ((vDialog.ShowModal() == Borland.Vcl.Units.Controls.mrOk))
				{
					SetFilterText(LraTime.Units.LraTime.TimeStrToSeconds(vDialog.FromEdit.Text), LraTime.Units.LraTime.TimeStrToSeconds(vDialog.ToEdit.Text));
				}
			}
			finally
			{
				vDialog.Free();
			}
		}

		public void edFilterKeyDown(object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift)
		{
			// Key code 46, which the list handler below labels Del, resets the filter to 0 and 0,
			// so the whole-scenario text is shown.
			if ((Key == 46))
			{
				SetFilterText((double)0, (double)0);
			}
		}

		public void edFilterKeyPress(object Sender, ref char Key)
		{
			// Any character from 'A' (65) to 'z' (122), including the six symbols between 'Z' and
			// 'a', opens the range dialog.
			if ((Convert.ToInt32(Key) >= 65 && Convert.ToInt32(Key) <= 122))
			{
				this.edFilterPropertiesButtonClick(this.edFilter, 0);
			}
		}

		/// <summary>
		/// Acts only when no modifier keys are held: Ins adds items and Del deletes them through
		/// the actions.
		/// </summary>
		public void lwReportItemsKeyUp(object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift)
		{
			if ((Shift == default(Borland.Vcl.TShiftState)))
			{
				switch (Key)
				{
				case 45://45: 'Ins',
					this.anAdd.Execute();
					break;
				case 46://46: 'Del',
					this.anDelete.Execute();
					break;
				}
			}
		}

		/// <summary>
		/// Ctrl+Up and Ctrl+Down reorder items. FMoveByArrowKey is raised only for the dispatch and
		/// is reset in finally even if a move fails.
		/// </summary>
		public void lwReportItemsKeyDown(object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift)
		{
			if ((Shift == ShiftCtrl))
			{
				FMoveByArrowKey = true;
				try
				{
					switch (Key)
					{
					case 38://38: 'Up',						
							this.anUp.Execute();
						break;
					case 40://40: 'Down',						
							this.anDown.Execute();
						break;
					}
				}
				finally
				{
					FMoveByArrowKey = false;
				}
			}
		}

		/// <summary>
		/// Before switching, the row style being edited is written back from fTableProperties.
		/// Indexes 0 to 3 then pick the header, footer, odd and even row styles. The editor is
		/// reloaded only when the picked row is a different, non-null object, and the picked row
		/// becomes FLastEditedTableRow. Any other index leaves no row being edited, so SetData
		/// writes no row edits.
		/// </summary>
		public void cbApplyToPropertiesChange(object Sender)
		{
			if ((FLastEditedTableRow != null))
			{
				this.fTableProperties.GetStyleTableRow(FLastEditedTableRow);
			}
			switch (cbApplyToTableRow.ItemIndex)
			{
			case 0:
				{
					var vStyleTableRow = FReportTemplate.Format.Tables.HeaderRow;
					if ((!object.Equals(FLastEditedTableRow, vStyleTableRow) && vStyleTableRow != null))
					{
						fTableProperties.SetStyleTableRow(vStyleTableRow);
					}

					FLastEditedTableRow = vStyleTableRow;
				}
				break;
			case 1:
				{
					var vStyleTableRow = FReportTemplate.Format.Tables.FooterRow;
					if ((!object.Equals(FLastEditedTableRow, vStyleTableRow) && vStyleTableRow != null))
					{
						fTableProperties.SetStyleTableRow(vStyleTableRow);
					}

					FLastEditedTableRow = vStyleTableRow;
				}
				break;
			case 2:
				{
					var vStyleTableRow = FReportTemplate.Format.Tables.RowOddRow;
					if ((!object.Equals(FLastEditedTableRow, vStyleTableRow) && vStyleTableRow != null))
					{
						fTableProperties.SetStyleTableRow(vStyleTableRow);
					}

					FLastEditedTableRow = vStyleTableRow;
				}
				break;
			case 3:
				{
					var vStyleTableRow = FReportTemplate.Format.Tables.RowEvenRow;
					if ((!object.Equals(FLastEditedTableRow, vStyleTableRow) && vStyleTableRow != null))
					{
						fTableProperties.SetStyleTableRow(vStyleTableRow);
					}
					FLastEditedTableRow = vStyleTableRow;
				}
				break;
			default:
				FLastEditedTableRow = null;
				break;
			}
		}

		/// <summary>
		/// Keeps the picture dialog open when the file is empty or larger than FMaxReportImageSize.
		/// The message gives the limit in whole kilobytes, so the default of 1700000 bytes shows as
		/// 1660.
		/// </summary>
		public void OpenPictureDialogCanClose(object Sender, ref bool CanClose)
		{
			CanClose = AcceptFileSize(OpenPictureDialog.FileName);
			if (!CanClose)
			{
				string vMessage = Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(Units.eReportTemplateBusinessObject), "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.OpenPictureDialogCanClose:IMAGE_FILE_TOO_BIG"), new object[] { FMaxReportImageSize / 1024L });

				Borland.Vcl.Units.Dialogs.MessageDlg(vMessage, Borland.Vcl.TMsgDlgType.mtInformation, ButtonsOK, 0);
			}
		}

		/// <summary>
		/// Creates a form of the given type with this form as owner, makes it fill aParent and
		/// shows it. The type must be a TForm with a constructor that takes the owner, and a null
		/// argument raises an exception.
		/// </summary>
		internal Borland.Vcl.TForm CreateEmbeddedForm(Type aFormClass, Borland.Vcl.TWinControl aParent)
		{
			if (aFormClass == null)
			{
				throw new Exception("Parameter aFormClass cannot be empty");
			}
			if (aParent == null)
			{
				throw new Exception("Parameter aParent cannot be empty");
			}
			var vRes = Activator.CreateInstance(aFormClass, this) as Borland.Vcl.TForm;
			vRes.Parent = aParent;
			vRes.Align = Borland.Vcl.TAlign.alClient;
			vRes.Show();
			return vRes;
		}

		internal bool GetNeedToUpdateBusinessObject()
		{
			bool vRes = (FReportTemplate != null);
			return vRes;
		}

		/// <summary>
		/// Each preview's default-font callback goes to OnSetDefaultFontName, so choosing a default
		/// in one preview applies it to all of them.
		/// </summary>
		internal ReportTemplateFontPreviewForm.TFormReportTemplateFontPreview CreateFontPreview(Borland.Vcl.TWinControl aParent)
		{
			ReportTemplateFontPreviewForm.TFormReportTemplateFontPreview vRes = (ReportTemplateFontPreviewForm.TFormReportTemplateFontPreview)(CreateEmbeddedForm(typeof(ReportTemplateFontPreviewForm.TFormReportTemplateFontPreview), aParent));
			vRes.ToolBar.OnSetDefaultFontName = (e,p) => this.OnSetDefaultFontName(e, p);
			return vRes;
		}

		internal PageHeaderFooterForm.TFormPageHeaderFooter CreatePageHeaderFooterForm(Borland.Vcl.TWinControl aParent)
		{
			PageHeaderFooterForm.TFormPageHeaderFooter vRes = (PageHeaderFooterForm.TFormPageHeaderFooter)(CreateEmbeddedForm(typeof(PageHeaderFooterForm.TFormPageHeaderFooter), aParent));
			return vRes;
		}

		/// <summary>
		/// An empty ImageData string clears the picture. Otherwise the Image of the data object is
		/// loaded into the bitmap.
		/// </summary>
		internal void ReportDataToImage(cxImage.TcxImage aPicture, Analysis.Reporting.ReportImage aDataObj)
		{
			if (string.IsNullOrEmpty(aDataObj.ImageData))
			{
				aPicture.Clear();
			}
			else
			{
				aPicture.Picture.Bitmap.LoadFromBitmap(aDataObj.Image);
			}
		}

		/// <summary>
		/// Saves the bitmap to a memory stream and stores it as Base64 text; a stream with no
		/// memory gives an empty string. Tag is reset to 0, so SetData copies the logo again only
		/// after another file is chosen.
		/// </summary>
		internal void ImageToReportData(cxImage.TcxImage aPicture, Analysis.Reporting.ReportImage aDataObj)
		{
			Borland.Vcl.TMemoryStream vStream = new Borland.Vcl.TMemoryStream();
			try
			{
				aPicture.Picture.Bitmap.SaveToStream(vStream);
				if ((vStream.Memory == null))
				{
					aDataObj.ImageData = string.Empty;
				}
				else
				{
					aDataObj.ImageData = (Convert.ToBase64String(vStream.Memory));
				}
			}
			finally
			{
				vStream.Free();
			}
			aPicture.Tag = (sbyte)0;
		}

		/// <summary>
		/// Rebuilds the list from the template in item order; the loop bound works out to the item
		/// count. Each list item carries its report item as Data, which the select, delete, title
		/// and description handlers read back.
		/// </summary>
		internal void RefreshReportItemList()
		{
			this.lwReportItems.Items.Clear();
			for (int i = 0; i < this.FReportTemplate.GetReportItemsCount() - 1 - 0 + 1; i++)
			{
				this.lwReportItems.AddItem((FReportTemplate.GetReportItem(i).Title), FReportTemplate.GetReportItem(i));
			}
		}

		/// <summary>
		/// Indexes out of range are ignored, for example 0 on an empty list. Focus and selection
		/// are set together.
		/// </summary>
		internal void SetFocusedItem(int aIndex)
		{
			if (aIndex >= 0 && aIndex < this.lwReportItems.Items.Count)
			{
				this.lwReportItems.ItemFocused = this.lwReportItems.Items[aIndex];
				this.lwReportItems.ItemFocused.Selected = true;
			}
		}

		/// <summary>
		/// Loads the filter, think-time, precision and granularity controls from the template, and
		/// does nothing when no template is set. Only the first continuous end-time value is used.
		/// Each bound outside 0 to 3596400 is replaced by 0 on its own, so Min 100 and Max 5000000
		/// become 100 and 0, which SetFilterText then refuses because from is greater than to.
		/// </summary>
		internal void GetGlobalSettings()
		{
			if ((FReportTemplate != null))
			{
				var vEndTimeFilter = FReportTemplate.GlobalFilter.EndTimeFilter;
				double vFromValue, vToValue;
				if (vEndTimeFilter.IsActive && vEndTimeFilter.FilterValues.ContinuousValues.Count > 0)
				{
					vFromValue = vEndTimeFilter.FilterValues.ContinuousValues[0].Value.Min;
					vToValue = vEndTimeFilter.FilterValues.ContinuousValues[0].Value.Max;
					if ((vFromValue < 0f || vFromValue > 3596400f))
					{
						vFromValue = 0;
					}
					if ((vToValue < 0f || vToValue > 3596400f))
					{
						vToValue = 0;
					}
				}
				else
				{
					vFromValue = 0;
					vToValue = 0;
				}
				this.SetFilterText(vFromValue, vToValue);
				this.chbIncludeThinkTime.Checked = FReportTemplate.GlobalFilter.IncludeThinkTime;
				this.edPrecision.Value = (object)(FReportTemplate.NumberPrecision);
				this.edGranularity.Value = (object)(FReportTemplate.GlobalGranularity);
			}
		}

		/// <summary>
		/// Rebuilds the end-time filter from FFilterFromValue and FFilterToValue. A range is stored
		/// only when from is less than to and the range is narrower than the full span; 0 to
		/// 3596400, or equal bounds, leave the filter empty. The spin values for granularity and
		/// precision are converted to integers.
		/// </summary>
		internal void SetGlobalSettings()
		{
			FReportTemplate.GlobalFilter.EndTimeFilter.ClearValues();
			if ((FFilterFromValue < FFilterToValue))
			{
				if ((FFilterFromValue > 0f || FFilterToValue < 3596400f))
				{
					FReportTemplate.GlobalFilter.EndTimeFilter.AddContinuousValue(FFilterFromValue, FFilterToValue);
				}
			}
			FReportTemplate.GlobalFilter.IncludeThinkTime = this.chbIncludeThinkTime.Checked;
			FReportTemplate.GlobalGranularity = Convert.ToInt32(this.edGranularity.Value);
			FReportTemplate.NumberPrecision = Convert.ToInt32(this.edPrecision.Value);
		}

		/// <summary>
		/// Clamps both bounds, then refuses from greater than to with an error and resets both to
		/// zero; for example, -5 and 7200 become 0 to 7200. Distinct bounds show as a formatted
		/// time range, and both zero shows the whole-scenario text. Equal nonzero bounds, such as
		/// 60 and 60, are stored but leave the text as it was.
		/// </summary>
		internal void SetFilterText(double aFrom, double aTo)
		{
			CorrectFilterValue(ref aFrom);
			CorrectFilterValue(ref aTo);
			if ((aFrom > aTo))
			{
				Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(Units.eReportTemplateBusinessObject), "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.SetFilterText:MSG_FILTER_From_Greater_Than_To"), Borland.Vcl.TMsgDlgType.mtError, ButtonsOK, 0);
				FFilterFromValue = 0;
				FFilterToValue = 0;
			}
			else
			{
				FFilterFromValue = aFrom;
				FFilterToValue = aTo;
			}

			if ((FFilterFromValue != FFilterToValue))
			{
				this.edFilter.Text = (Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(Units.eReportTemplateBusinessObject), "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.SetFilterText:MSG_FILTER_VALUE_STRING"), new object[] { Lra_Functions.Units.Lra_Functions.GetHHHTimeString(FFilterFromValue), Lra_Functions.Units.Lra_Functions.GetHHHTimeString(FFilterToValue) }));
			}
			else if ((FFilterFromValue == 0))
			{
				this.edFilter.Text = (Borland.Delphi.Units.System.LoadResString(typeof(Units.eReportTemplateBusinessObject), "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.SetFilterText:MSG_FILTER_WHOLE_SCENARIO_TIME"));
			}
		}

		/// <summary>
		/// Applies one font name to all four preview toolbars, and directly to the font of each of
		/// the four table row styles in the template.
		/// </summary>
		internal void OnSetDefaultFontName(object aSender, string aFontName)
		{
			this.fFontNormal.ToolBar.FontName = aFontName;
			this.fFontHeading1.ToolBar.FontName = aFontName;
			this.fFontHeading2.ToolBar.FontName = aFontName; 
			this.fTableProperties.ToolBar.FontName = aFontName;
			FReportTemplate.Format.Tables.HeaderRow.Font.FontName = aFontName;
			FReportTemplate.Format.Tables.FooterRow.Font.FontName = aFontName;
			FReportTemplate.Format.Tables.RowOddRow.Font.FontName = aFontName;
			FReportTemplate.Format.Tables.RowEvenRow.Font.FontName = aFontName;
		}

		internal void SelectFirstReportItem()
		{
			if ((this.lwReportItems.Items.Count > 0))
			{
				SetFocusedItem(0);
			}
		}

		/// <summary>
		/// Focuses the last item, which anAddExecute uses after adding.
		/// </summary>
		internal void SelectLastestReportItem()
		{
			if ((this.lwReportItems.Items.Count > 0))
			{
				SetFocusedItem(this.lwReportItems.Items.Count - 1);
			}
		}

		/// <summary>
		/// Finds the longest run in the open session, taking LrLocalEndTime minus LrLocalStartTime
		/// for each run, and returns 0 to that many seconds. With no open session or no runs, it
		/// returns false and leaves both values at 0. vFirstRun makes the first run's duration the
		/// starting maximum, even if it is negative.
		/// </summary>
		internal bool GetDefaulScenarioTime(ref double aStartTime, ref double aEndTime)
		{
			aStartTime = 0;
			aEndTime = 0;
			bool vRes = false;

			if (uCommonAnalysisAPI.TCommonAnalysisAPI.Global(uCommonAnalysisAPI.TCommonAnalysisAPI.TClass.Instance).Api.Session.IsOpenedOrCreated)
			{
				System.TimeSpan vMax = new TimeSpan(0);
				System.TimeSpan vRunDuration;
				bool vFirstRun = true;
				foreach (Analysis.Api.Run vRun in uCommonAnalysisAPI.TCommonAnalysisAPI.Global(uCommonAnalysisAPI.TCommonAnalysisAPI.TClass.Instance).Api.Session.Runs)
				{
					vRunDuration = vRun.LrLocalEndTime - vRun.LrLocalStartTime;
					if (vFirstRun || vRunDuration > vMax)
					{
						vMax = vRunDuration;
						vFirstRun = false;
					}
				}
				if (!vFirstRun)
				{
					aStartTime = 0;
					aEndTime = vMax.TotalSeconds;
					vRes = true;
				}
			}
			return vRes;
		}

		/// <summary>
		/// Opens the picture dialog and loads the file only when one was picked and AcceptFileSize
		/// passes. On success the image Tag is set to 1, which tells SetData to copy the logo into
		/// the template. Returns false when cancelled or refused, and then the current image is
		/// left as it is.
		/// </summary>
		internal bool SelectLogoImage()
		{
			FLogoChanged = false;
			string vFileName;
			if ((SelectLogoFile(out vFileName) && AcceptFileSize(vFileName)))
			{
				this.boxFormatLogoImage.Picture.LoadFromFile(vFileName);
				FLogoChanged = true;
			}
			bool vRes = FLogoChanged;
			if ((vRes == true))
			{
				this.boxFormatLogoImage.Tag = (sbyte)1;
			}
			return vRes;
		}

		/// <summary>
		/// Marks the logo as changed only when the image popup was closed with Enter.
		/// </summary>
		internal void OnSelectLogoImage(cxControls.TcxControl Sender, cxEdit.TcxEditCloseUpReason AReason)
		{
			FLogoChanged = (AReason == cxEdit.TcxEditCloseUpReason.crEnter);
		}

		/// <summary>
		/// Returns the dialog result; aFileName is null when the dialog was cancelled.
		/// </summary>
		internal bool SelectLogoFile(out string aFileName)
		{
			bool vRes = this.OpenPictureDialog.Execute();
			if ((vRes))
			{
				aFileName = OpenPictureDialog.FileName;
			}
			else
			{
				aFileName = default(string);
			}
			return vRes;
		}

		/// <summary>
		/// A size of 0 is refused as well as any size above the limit. The limit is inclusive, so
		/// exactly FMaxReportImageSize bytes is accepted.
		/// </summary>
		internal bool AcceptFileSize(string aFileName)
		{
			long vSize = Lra_Functions.Units.Lra_Functions.MyGetFileSize(aFileName);
			bool vRes = vSize > 0 && vSize <= FMaxReportImageSize;
			return vRes;
		}

		/// <summary>
		/// The setter only stores the reference and loads no controls; GetData does both.
		/// </summary>
		[Browsable(false)]
		public Analysis.Reporting.ReportTemplate TemplateObject
		{
			get
			{
				Analysis.Reporting.ReportTemplate vRes = FReportTemplate;
				return vRes;
			}
			set
			{
				FReportTemplate = value;
			}
		}
		[Browsable(false)]
		public bool NeedToUpdateBusinessObject
		{
			get
			{
				bool vRes = GetNeedToUpdateBusinessObject();
				return vRes;
			}
		}
		/// <summary>
		/// Binds the form to aOutObject and the optional title callbacks, then loads every control
		/// and embedded editor from it; a null template raises EfmReportTemplateBusinessObject.
		/// Setting the row combo to 0 and calling its change handler shows the header row style.
		/// </summary>
		public void GetData(Analysis.Reporting.ReportTemplate aOutObject, TOnChangeReportTitle aOnChangeReportTitle= null, TOnCheckReportTitle aOnCheckReportTitle = null)
		{
			if ((aOutObject == null))
			{
				throw new EfmReportTemplateBusinessObject("Parameter cannot be empty.");
			}
			FReportTemplate = aOutObject;
			FOnChangeReportTitle = aOnChangeReportTitle;
			FOnCheckReportTitle = aOnCheckReportTitle;

			this.edTitle.Text = (FReportTemplate.Title);
			this.memEditDescription.Lines.Text = (FReportTemplate.Description);

			GetGlobalSettings();
			fPageHeader.LoadFromObj(FReportTemplate.Format.PageHeader, FReportTemplate.Format.Logo.IsActive);
			fPageFooter.LoadFromObj(FReportTemplate.Format.PageFooter, FReportTemplate.Format.Logo.IsActive);
			fFontNormal.SetStyleText(FReportTemplate.Format.NormalFont);
			fFontHeading1.SetStyleText(FReportTemplate.Format.Heading1);
			fFontHeading2.SetStyleText(FReportTemplate.Format.Heading2);
			this.cbApplyToTableRow.ItemIndex = 0;
			cbApplyToPropertiesChange(null);

			this.boxFormatAuthorFirstName.Text = (FReportTemplate.Format.Author.FirstName);
			this.boxFormatAuthorSurname.Text = (FReportTemplate.Format.Author.LastName);
			this.boxFormatAuthorJobTitle.Text = (FReportTemplate.Format.Author.JobTitle);
			this.boxFormatAuthorOrg.Text = (FReportTemplate.Format.Author.Organization);
			this.boxFormatTableOfContents.Checked = (FReportTemplate.Format.TableOfContent);

			// The click handler is detached while Checked is set, because the logo image is loaded
			// only after this step. A handler fired by the Checked change could find the image
			// empty and open the file dialog. boxFormatLogoClick is then called with a null sender
			// only to update the dependent controls.
			this.boxFormatLogo.OnClick = null;
			try
			{
				this.boxFormatLogo.Checked = (FReportTemplate.Format.Logo.IsActive);
				boxFormatLogoClick(null);
			}
			finally
			{
				this.boxFormatLogo.OnClick = this.boxFormatLogoClick;
			}

			ReportDataToImage(this.boxFormatLogoImage, FReportTemplate.Format.Logo.Image);
			this.boxFormatCoverPage.Checked = (FReportTemplate.Format.IncludeCoverPage);
			this.boxInsertPagebreaksBetweenContentItems.Checked = (FReportTemplate.Format.InsertPageBreaks);
			// Rebuilds the item list and focuses the first item.
			this.RefreshReportItemList();
			SelectFirstReportItem();
		}

		/// <summary>
		/// Writes the editor's state back into the template: details, global settings, format and
		/// the settings of the report item shown. The logo is copied only when a new one was chosen.
		/// </summary>
		public void SetData()
		{
			if (FReportTemplate == null)
			{
				return;
			}
			FReportTemplate.Title = this.edTitle.Text;
			FReportTemplate.Description = this.memEditDescription.Lines.Text;
			SetGlobalSettings();
			fPageHeader.SaveToObj(FReportTemplate.Format.PageHeader);
			fPageFooter.SaveToObj(FReportTemplate.Format.PageFooter);
			fFontNormal.GetStyleText(FReportTemplate.Format.NormalFont);
			fFontHeading1.GetStyleText(FReportTemplate.Format.Heading1);
			fFontHeading2.GetStyleText(FReportTemplate.Format.Heading2);
			// Only the row style now in the table editor is written here; the other rows were
			// saved when the combo switched away from them.
			if (FLastEditedTableRow != null)
			{
				fTableProperties.GetStyleTableRow(FLastEditedTableRow);
			}
			FReportTemplate.Format.Author.FirstName = this.boxFormatAuthorFirstName.Text;
			FReportTemplate.Format.Author.LastName = this.boxFormatAuthorSurname.Text;
			FReportTemplate.Format.Author.JobTitle = this.boxFormatAuthorJobTitle.Text;
			FReportTemplate.Format.Author.Organization = this.boxFormatAuthorOrg.Text;
			FReportTemplate.Format.TableOfContent = this.boxFormatTableOfContents.Checked;
			FReportTemplate.Format.Logo.IsActive = this.boxFormatLogo.Checked;
			// Tag 1 is set by SelectLogoImage when a new file is loaded.
			if (Convert.ToInt32(this.boxFormatLogoImage.Tag) == 1)
			{
				ImageToReportData(this.boxFormatLogoImage, FReportTemplate.Format.Logo.Image);
			}
			FReportTemplate.Format.IncludeCoverPage = this.boxFormatCoverPage.Checked;
			FReportTemplate.Format.InsertPageBreaks = this.boxInsertPagebreaksBetweenContentItems.Checked;
			// Saves the open item editor into the focused item; apart from this, its edits are
			// saved only when the list selection changes.
			if (fLastVisibleRIForm != null && this.lwReportItems.ItemFocused != null && this.lwReportItems.ItemFocused.Data != null)
			{
				fLastVisibleRIForm.SaveToObj(this.lwReportItems.ItemFocused.Data as Analysis.Reporting.ReportItems.ReportItem);
			}
		}
		/// <summary>
		/// Detaches the exit and change handlers of the title box, so later text changes are
		/// neither checked for duplicates nor written to the template.
		/// </summary>
		public void StopTitleChangeHandling()
		{
			this.edTitle.OnExit = null;
			this.edTitle.Properties.OnChange = null; 
		}

		/// <summary>
		/// Copies the selected report item's title into its list caption, writing only when the two
		/// differ.
		/// </summary>
		public void OnChangeRITitle()
		{
			if ((this.lwReportItems.Selected != null))
			{
				string vTitle = (this.lwReportItems.Selected.Data as Analysis.Reporting.ReportItems.ReportItem).Title;
				if ((!VCLHack.Units.VCLHack.IsStringsEqu(vTitle, this.lwReportItems.Selected.Caption)))
				{
					this.lwReportItems.Selected.Caption = (vTitle);
				}
			}
		}

		/// <summary>
		/// Copies the selected report item's description into the memo, writing only when the two
		/// differ.
		/// </summary>
		public void OnChangeRIDescription()
		{
			if ((this.lwReportItems.Selected != null))
			{
				string vDescription = (this.lwReportItems.Selected.Data as Analysis.Reporting.ReportItems.ReportItem).Description;
				if ((!VCLHack.Units.VCLHack.IsStringsEqu(vDescription, this.memDescription.Lines.Text)))
				{
					this.memDescription.Lines.Text = (vDescription);
				}
			}
		}

		/// <summary>
		/// Clamps to the range 0 to 3596400; for example, -5 becomes 0 and 4000000 becomes 3596400.
		/// </summary>
		private static void CorrectFilterValue(ref double aValue)
		{
			if ((aValue < 0f))
			{
				aValue = 0;
			}
			if ((aValue > 3596400f))
			{
				aValue = 3596400;
			}
		}
	}
}
