/*
 * Runs a modal dialog for managing report templates held in a ReportTemplateList: a list view
 * shows the templates, and an embedded business-object form edits the focused one. The actions
 * New, Duplicate, Import, Delete and Export change the list and then call RefreshData to rebuild
 * the rows. Before most actions, UpdateLastEdited writes any pending edits from the embedded form
 * back into its template, so those edits are not lost. The list is created in FormCreate but is
 * only filled when a caller runs GetData. The dialog closes with mrOk after saving, or with
 * mrRetry when a report should be generated from the focused template.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using static global::eRepTemplateManagerForm.Units.eRepTemplateManagerForm;

namespace eRepTemplateManagerForm
{
	[TUnitNameAttribute("eRepTemplateManagerForm")]
	public partial class TfRepTemplateManagerForm : TForm
	{
		#region Designer Components
		public TPanel panClient;
		public TActionList alActionList;
		public TImageList ilImageList;
		public TAction actImport;
		public TAction actNew;
		public TAction actDuplicate;
		public TAction actDelete;
		public TAction actExport;
		public TPanel panBottomBtn;
		public TButton btnOk;
		public TButton btnCancel;
		public TPanel panTemplates;
		public TToolBar tbrToolBar;
		public TToolButton tbtnNew;
		public TToolButton tdtnDelete;
		public TToolButton tbtnImport;
		public TToolButton tbtnExport;
		public TToolButton tbtnDuplicate;
		public TListView lwList;
		public TButton btnHelp;
		public cxGroupBox.TcxGroupBox grProperties;
		public cxSplitter.TcxSplitter splSplitter;
		public TButton btnGenerateReport;
		public TAction Action_GenerateReport;
		#endregion

		#region Private Fields
		/// <summary>
		/// Template collection built in FormCreate from the templates path and freed in
		/// FormDestroy; Save writes it out on OK and on report generation.
		/// </summary>
		internal Analysis.Reporting.ReportTemplateList FReportTemplateList;
		/// <summary>
		/// Embedded editor for the focused template, parented into grProperties; its
		/// NeedToUpdateBusinessObject flag drives UpdateLastEdited.
		/// </summary>
		internal eReportTemplateBusinessObject.TfmReportTemplateBusinessObject FBusinessObjectForm;
		/// <summary>
		/// Backing field for CanCreateReportInstance, which gates the generate-report action.
		/// </summary>
		internal bool FCanCreateReportInstance;
		#endregion

		#region Constructors
		public TfRepTemplateManagerForm(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}

		[TIdentifierAttribute("CreateNew")]
		public TfRepTemplateManagerForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 CreateMode)
			: base(AOwner, Dummy, CreateMode)
		{
		}
		#endregion

		#region Private methods
		public void FormCreate(System.Object Sender)
		{
			// The editor is owned by this form, docked inside the properties group box and made to
			// fill it.
			FBusinessObjectForm = new eReportTemplateBusinessObject.TfmReportTemplateBusinessObject(this);
			FBusinessObjectForm.Parent = grProperties;
			FBusinessObjectForm.Show();
			FBusinessObjectForm.Align = TAlign.alClient;
			// Only constructs the list; templates are read later by GetData through Load.
			FReportTemplateList = new Analysis.Reporting.ReportTemplateList(Lra_Functions.Units.Lra_Functions.GetReportTemplatesPath());
		}
	 
		public void FormDestroy(System.Object Sender)
		{
			Borland.Delphi.TObjectHelper.Free(FReportTemplateList);
			FBusinessObjectForm.Free();
		}
			
		public void btnOkClick(System.Object Sender)
		{
			// Pending edits are flushed into the template before saving, so the last changes reach
			// the file.
			UpdateLastEdited();
			FReportTemplateList.Save();
			this.ModalResult = TModalResult.mrOk;
		}

		public void lwListSelectItem(System.Object Sender, TListItem Item, System.Boolean Selected)
		{
			if (Selected)
			{
				ShowItem(Item);
			}
		}

		public void actImportExecute(System.Object Sender)
		{
			System.String Title;
			System.String baseTitle;
			TOpenDialog Dlg;
			bool accepted;
			bool repeatValue;
			Analysis.Reporting.ReportTemplate ResultTemplate;

			UpdateLastEdited();
			// Multi-select is enabled, so each chosen file is imported in turn; the counter
			// tallies successes for the summary message.
			Dlg = new TOpenDialog(null);
			try
			{
				Dlg.Filter = Borland.Vcl.Units.SysUtils.Format(DLG_MSG_REPORT_TEMPLATE_FILTER, new object[] { "XML", "XML" });
				Dlg.FilterIndex = 1;
				Dlg.Options = Dlg.Options | TOpenOptions.ofAllowMultiSelect;
				Dlg.Title = DLG_MSG_REPORT_TEMPLATE_IMPORT;
				if (Dlg.Execute())
				{
					int limit = Dlg.Files.Count - 1;
					int I = 0;
					int _count = 0;
					if (limit >= I)
					{
						limit++;
						do
						{
							ResultTemplate = new Analysis.Reporting.ReportTemplate();
							Analysis.Reporting.Saver.TemplateSaver.LoadFromFile(Dlg.Files[I], ResultTemplate);
							Title = ResultTemplate.Title;
							baseTitle = Title;
							//Current template numeration
							int n = 2;
							//Templates with the same Title are not allowed
							while (FReportTemplateList.HasItemWithTitle(Title))
							{
								// A title that is already taken gets a suffix. If "Sales" and
								// "Sales (2)" both exist, the suggestion becomes "Sales (3)".
								Title = baseTitle + Borland.Vcl.Units.SysUtils.Format(" (%d)", new object[] { n });
								n++;
							}

							do
							{
								// The user may edit the suggestion. A title that is still taken
								// shows a warning and asks again; Cancel skips this file.
								accepted = Borland.Vcl.Units.Dialogs.InputQuery(DLG_MSG_REPORT_TEMPLATE_IMPORT, DLG_MSG_NEW_NAME, ref Title);
								if (accepted)
								{
									repeatValue = FReportTemplateList.HasItemWithTitle(Title);
									if (repeatValue)
									{
										string text = Borland.Vcl.Units.SysUtils.Format(MSG_REPORT_TEMPLATE_IMPORT_ERR, new object[] { Title });
										Borland.Vcl.Units.Dialogs.MessageDlg(text, TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK, 0);
									}
								}
								else
								{
									repeatValue = false;
								}
							} while (accepted && repeatValue);

							if (accepted)
							{
								try
								{
									// An imported template keeps its content but gets a fresh
									// internal name from the list, so it cannot clash with
									// existing names.
									ResultTemplate.Name = FReportTemplateList.GenerateNewItemName();
									ResultTemplate.Title = Title;
									FReportTemplateList.AddTemplate(ResultTemplate);
									_count++;
								}
								catch (Exception E)
								{
									string text = Borland.Vcl.Units.SysUtils.Format(MSG_IMPORT_ERROR, new object[] { E.Message });
									Borland.Vcl.Units.Dialogs.MessageDlg(text, TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
								}
							}
							else
							{
								// A template for a file the user skipped is freed here, because it
								// was never handed to the list.
								Borland.Delphi.TObjectHelper.Free(ResultTemplate);
							}
							{ I++; }
						} 
						while (I != limit);
					}
					if (_count > 0)
					{
						string text = Borland.Vcl.Units.SysUtils.Format(MSG_WERE_IMPORTED, new object[] { _count });
						Borland.Vcl.Units.Dialogs.MessageDlg(text, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
					}
					else
					{
						Borland.Vcl.Units.Dialogs.MessageDlg(MSG_WERE_NOT_IMPORTED, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
					}
					// The rows are rebuilt only when something was added.
					if (_count > 0)
						RefreshData();
				}
			}
			finally
			{
				Dlg.Free();
			}
		}

		public void actDeleteExecute(System.Object Sender)
		{
			Analysis.Reporting.ReportTemplate equalResult = null;
			if (lwList.ItemFocused != null)
			{
				string text = Borland.Vcl.Units.SysUtils.Format(MSG_DELETE_REPORT_TEMPLATE, new object[] { lwList.ItemFocused.Caption });
				if (Borland.Vcl.Units.Dialogs.MessageDlg(text, TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) == (int)TModalResult.mrYes)
				{
					// The template is looked up by the Name of the focused row's data object, and
					// deletion goes ahead only if the list still holds it.
					FReportTemplateList.TryGetValue((lwList.ItemFocused.Data as Analysis.Reporting.ReportTemplate).Name, ref equalResult);
					if (equalResult != null)
					{
						FReportTemplateList.DeleteTemplate(equalResult);
						lwList.ItemFocused.Delete();
						RefreshData();
					}
				}
			}
		}

		public void actExportExecute(System.Object Sender)
		{
			Analysis.Reporting.ReportTemplate V = null;
			TSaveDialog SaveDlg;
			UpdateLastEdited();
			if (lwList.ItemFocused != null)
			{
				// Export works on the list's own instance of the focused template; nothing happens
				// if that template is no longer found.
				FReportTemplateList.TryGetValue((lwList.ItemFocused.Data as Analysis.Reporting.ReportTemplate).Name, ref V);
				if (V != null)
				{
					SaveDlg = new TSaveDialog(null);
					try
					{
						SaveDlg.Filter = Borland.Vcl.Units.SysUtils.Format(DLG_MSG_REPORT_TEMPLATE_FILTER, new object[] { "XML", "XML" });
						SaveDlg.FilterIndex = 1;
						SaveDlg.DefaultExt = "XML";
						// The suggested file name comes from the list's naming rule, and
						// DefaultExt adds the XML extension when the user leaves it out.
						SaveDlg.FileName = FReportTemplateList.MakeTemplateFileNameString(V);
						SaveDlg.Title = DLG_MSG_REPORT_TEMPLATE_EXPORT;
						if (SaveDlg.Execute())
						{
							Analysis.Reporting.Saver.TemplateSaver.SaveToFile(SaveDlg.FileName, V);
							Borland.Vcl.Units.Dialogs.MessageDlg(MSG_REPORT_TEMPLATE_EXPORTED, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
						}
					}
					finally
					{
						SaveDlg.Free();
					}
				}
			}
		}

		public void actNewExecute(System.Object Sender)
		{
			Analysis.Reporting.ReportTemplate ResultTemplate;

			UpdateLastEdited();
			// The free name checks both the list and the files on disk, and it becomes the title
			// as well.
			var S = GetFirstUnusedFileName();
			ResultTemplate = new Analysis.Reporting.ReportTemplate();
			try
			{
				ResultTemplate.Name = S;
				ResultTemplate.Title = S;
			}
			catch (Exception E)
			{
				LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Error, "Adding new Stimul Report Template error:");
				LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Error, E);

				Borland.Delphi.TObjectHelper.Free(ResultTemplate);
				throw;
			}

			FReportTemplateList.AddTemplate(ResultTemplate);
			RefreshData();
			// Selects the last row, expecting the newly added template to appear there after
			// RefreshData.
			Select(lwList.Items.Count - 1);
			try
			{
				// Moving focus to the title editor is only a convenience, so any error here is
				// ignored and the new template stays added.
				if (FBusinessObjectForm.edTitle.CanFocus())
					FBusinessObjectForm.edTitle.SetFocus();
			}
			catch (Exception)
			{ }
		}

		public void actDuplicateExecute(System.Object Sender)
		{
			Analysis.Reporting.ReportTemplate ResultTemplate;

			UpdateLastEdited();
			var SelectedItemTemplateObject = GetSelectedItemTemplateObject();
			if (SelectedItemTemplateObject != null)
			{
				var S = GetFirstUnusedFileName();
				ResultTemplate = new Analysis.Reporting.ReportTemplate();
				try
				{
					// Copies the focused template's content, then replaces Name and Title so the
					// copy is distinct from the source.
					ResultTemplate.Assign(SelectedItemTemplateObject);
					ResultTemplate.Name = S;
					ResultTemplate.Title = S;
				}
				catch (Exception E)
				{
					LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Error, "Duplicate Stimul Report Template error:");
					LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Error, E);

					Borland.Delphi.TObjectHelper.Free(ResultTemplate);
					throw;
				}

				FReportTemplateList.AddTemplate(ResultTemplate);
				RefreshData();
				Select(lwList.Items.Count - 1);
			}
		}

		public void Action_GenerateReportExecute(object Sender)
		{
			UpdateLastEdited();
			// Generation needs a focused template; the list is saved first and mrRetry tells the
			// caller to build a report after closing.
			if (GetCurrentReportTemplate() != null)
			{
				FReportTemplateList.Save();
				ModalResult = TModalResult.mrRetry;
			}
		}

		public void FormShow(object Sender)
		{
			// Shows the flag as it is at display time; RefreshData later also requires at least
			// one row.
			Action_GenerateReport.Enabled = CanCreateReportInstance;
		}

		public void lwListKeyUp(object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift)
		{
			// The key shortcuts apply only when no modifier key is held.
			if (Shift == TShiftState.Empty)
				switch (Key)
				{
					case 45://Insert
						actNew.Execute();
						break;

					case 46://Delete
						actDelete.Execute();
						break;
					default:
						break;
				}
		}

		public void btnHelpClick(System.Object Sender)
		{
			// Simulates pressing and then releasing one virtual key; flag 0x2 marks the release
			// event.
			Borland.Vcl.Units.Windows.keybd_event(0x70, 0, System.IntPtr.Zero, System.IntPtr.Zero);
			Borland.Vcl.Units.Windows.keybd_event(0x70, 0, new System.IntPtr(0x2), System.IntPtr.Zero);
		}
		#endregion

		#region Public Methods
		internal void RefreshData()
		{
			int focusedIndex;

			// Remembers the focused row's position so the same position can be focused again after
			// the list is cleared.
			if (lwList.ItemFocused != null)
				focusedIndex = lwList.ItemFocused.Index;
			else
				focusedIndex = -1;
			lwList.Items.BeginUpdate();
			try
			{
				lwList.Clear();

				int I = 0;
				int limit = FReportTemplateList.Count - 1;
				int i = I;
				if (limit >= i)
				{
					limit++;
					do
					{
						// Each row shows the template's Title and keeps the template object in
						// Data, which the other methods read back.
						lwList.AddItem(FReportTemplateList.GetByIndex(i).Title, FReportTemplateList.GetByIndex(i));
						{ i++; }
					} 
					while (i != limit);
				}

				// If the old position no longer exists, focus falls back to the first row; an
				// empty list clears the editor through Select(-1).
				if (focusedIndex >= 0 && focusedIndex < lwList.Items.Count)
				{
					Select(focusedIndex);
				}
				else if (lwList.Items.Count > 0)
				{
					Select(0);
				}
				else
				{
					Select(-1);
				}
			}
			finally
			{
				lwList.Items.EndUpdate();
			}
			// Generation is enabled only when the owner allows it and at least one template is
			// listed.
			Action_GenerateReport.Enabled = CanCreateReportInstance && lwList.Items.Count > 0;
		}

		internal void ShowItem(TListItem aItem)
		{
			// A null item hides the editor and clears the group caption.
			FBusinessObjectForm.Visible = aItem != null;
			SetWorkloadCaption("");
			if (aItem != null)
			{
				// Flushes the previous template's edits before the editor is bound to the new one;
				// without this, switching rows would drop them.
				UpdateLastEdited();
				SetWorkloadCaption(((Analysis.Reporting.ReportTemplate)aItem.Data).Title);
				// Binds the editor to the template and passes callbacks for live title changes and
				// for title checks.
				FBusinessObjectForm.GetData((Analysis.Reporting.ReportTemplate)aItem.Data, OnChangeReportTitle, OnCheckReportTitle);
			}
		}

		internal void Select([System.Runtime.InteropServices.In()] int aIndex)
		{
			// An out-of-range index, including -1, does not select a row; instead it shows nothing
			// in the editor.
			if ((aIndex >= 0) && (aIndex < lwList.Items.Count))
			{
				lwList.ItemFocused = lwList.Items[aIndex];
				// Selecting the row is what shows it in the editor, through lwListSelectItem when
				// that handler is attached to the list.
				lwList.ItemFocused.Selected = true;
			}
			else
			{
				ShowItem(null);
			}
		}

		internal TListItem GetListItemByDataObject(System.Object aObject)
		{
			for (int i = 0; i < lwList.Items.Count; i++)
			{
				// Linear search comparing each row's Data with object.Equals; returns null when no
				// row matches.
				if (object.Equals(lwList.Items[i].Data, aObject))
					return lwList.Items[i];
			}
			return null;
		}

		internal Analysis.Reporting.ReportTemplate GetSelectedItemTemplateObject()
		{
			Analysis.Reporting.ReportTemplate Result;
			if (lwList.ItemFocused != null)
				Result = (Analysis.Reporting.ReportTemplate)lwList.ItemFocused.Data;
			else
				Result = null;
			return Result;
		}

		internal void UpdateLastEdited()
		{
			// Does nothing unless the editor reports unsaved changes; otherwise it commits them
			// and updates the matching row's caption to the new title.
			if (FBusinessObjectForm.NeedToUpdateBusinessObject)
			{
				FBusinessObjectForm.SetData();
				TListItem li = GetListItemByDataObject(FBusinessObjectForm.TemplateObject);
				if (li != null)
					li.Caption = FBusinessObjectForm.TemplateObject.Title;
			}
		}

		internal string GetFirstUnusedFileName()
		{
			bool exitCondition;

			string reportTemplatePath = Lra_Functions.Units.Lra_Functions.GetReportTemplatesPath();
			int i = 0;
			Analysis.Reporting.ReportTemplate ReportTemplate = default;
			string resultString;
			// Counts up from 1 until a name is found that is neither in the list nor present as a
			// file. For example, with ReportTemplate1 in the list and ReportTemplate2.XML on disk,
			// the result is ReportTemplate3.
			do
			{
				i++;
				resultString = "ReportTemplate" + Borland.Vcl.Units.SysUtils.IntToStr(i);
				exitCondition = !FReportTemplateList.TryGetValue(resultString, ref ReportTemplate);
				if (exitCondition)
				{
					var path = System.IO.Path.Combine(reportTemplatePath, resultString + "." + "XML");
					exitCondition = !System.IO.File.Exists(path);
				}
			} 
			while (!exitCondition);

			return resultString;
		}

		internal void OnChangeReportTitle([System.Runtime.InteropServices.In()] System.String aNewTitle)
		{
			if (lwList.ItemFocused != null)
			{
				// The focused row and the group caption follow the title as it is edited.
				lwList.ItemFocused.Caption = aNewTitle;
				SetWorkloadCaption(aNewTitle);
			}
		}

		internal bool OnCheckReportTitle([System.Runtime.InteropServices.In()] System.String aTitle)
		{
			// Returns true for an empty title, or when another, non-focused row has the same
			// caption ignoring case. Returns false when no other row matches.
			bool Result = true;
			if (!string.IsNullOrEmpty(aTitle))
			{
				string uAtitle = Borland.Vcl.Units.SysUtils.UpperCase(aTitle);
				for (int i = 0; i < lwList.Items.Count; i++)
				{
					if (!lwList.Items[i].Focused)
					{
						string uLWTitle = Borland.Vcl.Units.SysUtils.UpperCase(lwList.Items[i].Caption);
						if (uAtitle == uLWTitle)
							return Result;
					}
				}
				Result = false;
			}
			return Result;
		}

		internal void SetWorkloadCaption([System.Runtime.InteropServices.In()] System.String aCaption)
		{
			if (string.IsNullOrEmpty(aCaption))
				grProperties.Caption = "";
			else
				grProperties.Caption = " " + aCaption + " ";
		}

		public void GetData()
		{
			try
			{
				// Loads the templates and fills the view. On failure the error is shown and then
				// rethrown to the caller.
				FReportTemplateList.Load();
				RefreshData();
			}
			catch (Exception E)
			{
				Borland.Vcl.Units.Dialogs.MessageDlg(E.Message, TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
				throw;
			}
		}

		public Analysis.Reporting.ReportTemplate GetCurrentReportTemplate()
		{
			// The current template is whichever row has focus, or null when none does.
			Analysis.Reporting.ReportTemplate Result = GetSelectedItemTemplateObject();
			return Result;
		}
		#endregion

		#region Properties
		[System.ComponentModel.Browsable(false)]
		public bool CanCreateReportInstance
		{
			get
			{
				bool Result = FCanCreateReportInstance;
				return Result;
			}

			set
			{
				FCanCreateReportInstance = value;
			}
		}
		#endregion
	}
}
