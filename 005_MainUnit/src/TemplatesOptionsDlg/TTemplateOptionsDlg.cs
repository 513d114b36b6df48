/*
 * Manages analysis templates. Each template is a folder holding a .tem INI file and per-graph
 * files, registered by name and parent path in the AvailableTemplates section of the main INI.
 * GetData must run first: it stores the callback that fills new templates, loads the report
 * templates and fills the list, where each row's Data holds a TTemplateListItem. Option handlers
 * copy control values into the focused item unless FStopOnChangeHandling is set while the code
 * fills the controls itself. Add, duplicate and delete change folders and INI entries at once;
 * Save and Apply validate, normalize names, then rewrite the INI list and every .tem file.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using DelphiSystem = Borland.Delphi.Units.System;

namespace TemplatesOptionsDlg {
    /// <summary>
    /// Shown as a modal form; after it closes, the caller reads ResultType to learn whether Save
    /// and close, Apply to session or Cancel ended it.
    /// </summary>
    [TUnitNameAttribute("TemplatesOptionsDlg")]
    public class TTemplateOptionsDlg : LraBaseForm.TAForm {
        /// <summary>
        /// Both browse buttons share this dialog, so each handler resets DefaultExt, FileName,
        /// Filter, InitialDir, Title and Options before Execute; no setting carries over from the
        /// other button.
        /// </summary>
        public TSaveDialog SaveDialog;
        public TOpenDialog OpenDialog;
        public cxPC.TcxPageControl Pages;
        public cxPC.TcxTabSheet tsGraphs;
        public cxPC.TcxTabSheet tsOptions;
        public TPanel pnTemplatesList;
        public TImageList ilTemplatesBar;
        public TPanel pnApplyCancel;
        public TButton btnCancel;
        public TButton btnSaveAndClose;
        public TButton btnApplyToSession;
        public TButton btnHelp;
        public cxButtons.TcxButton btnBrowseHtml;
        public cxButtons.TcxButton btnBrowseSave;
        public cxGroupBox.TcxGroupBox gbRichReports;
        public cxGrid.TcxGrid Grid;
        /// <summary>
        /// Rows come from the focused template's RichReportGridDataSource, which ShowItem plugs in
        /// as the custom data source; a left click toggles a row's export flag in
        /// GridViewCellClick.
        /// </summary>
        public cxGridTableView.TcxGridTableView GridView;
        public cxGridTableView.TcxGridColumn cxGridColumn2;
        public cxGridTableView.TcxGridColumn cxGridColumn3;
        public cxGridTableView.TcxGridColumn cxGridColumn4;
        public cxGridLevel.TcxGridLevel GridLevel;
        public TPanel pnGridBottom;
        public cxMemo.TcxMemo memTemplateDescr;
        public TPanel pnGridTop;
        public cxCheckBox.TcxCheckBox chbGenerateRichReports;
        public cxCheckBox.TcxCheckBox chbAutoSave;
        public cxTextEdit.TcxTextEdit edSaveFile;
        public cxTextEdit.TcxTextEdit edHtmlFile;
        public cxCheckBox.TcxCheckBox chbAutoGranu;
        public cxCheckBox.TcxCheckBox chbAutoHtml;
        public cxCheckBox.TcxCheckBox chbAutoClose;
        public cxCheckBox.TcxCheckBox chbOpenHtmlReport;
        public cxCheckBox.TcxCheckBox chbAutoAnalyze;
        public TToolBar ToolBar2;
        public TToolButton ToolButton6;
        public TToolButton ToolButton7;
        public TPanel pnGraphsDescription;
        public cxGroupBox.TcxGroupBox gbDescription;
        /// <summary>
        /// Each row's caption is a graph title and its Data holds that graph's description string,
        /// which lwGraphListSelectItem copies into memGraphDescription.
        /// </summary>
        public TListView lwGraphList;
        public cxSplitter.TcxSplitter Splitter;
        public TImageList ilListsIcons;
        public TImageList ilGraphsBar;
        public TActionList alTemplatesList;
        public TActionList alGraphsBar;
        public TAction anAddFromFile;
        public TAction anNew;
        public TAction anDuplicate;
        public TAction anDelete;
        public TAction anSetAsDefault;
        public cxGridTableView.TcxGridColumn cxGridColumn5;
        public cxGridTableView.TcxGridColumn cxGridColumn1;
        public cxGridTableView.TcxGridColumn cxGridColumn6;
        public cxGroupBox.TcxGroupBox gbSessionTemplates;
        public cxGroupBox.TcxGroupBox gbPages;
        public TToolBar tbTamplateList;
        public TToolButton ToolButton1;
        public TToolButton ToolButton2;
        public TToolButton ToolButton3;
        public TToolButton ToolButton4;
        public TToolButton ToolButton5;
        /// <summary>
        /// Each row's Data holds the TTemplateListItem it shows, and this form frees it. Row order
        /// is the order SaveData writes as Template0, Template1 and so on, and image index 4 marks
        /// the default template row.
        /// </summary>
        public TListView lwTemplatesList;
        public cxMemo.TcxMemo memGraphDescription;
        public cxGroupBox.TcxGroupBox gbRichTemplateDescr;
        /// <summary>
        /// Set while code fills controls or adds rows, so change and select handlers return at once
        /// instead of writing control values back into the focused item.
        /// </summary>
        internal bool FStopOnChangeHandling;
        /// <summary>
        /// The single saved copy of FStopOnChangeHandling used by PushStopOnChange and
        /// PopStopOnChange; it holds one level, so each push must be popped before the next push.
        /// </summary>
        internal bool FStopOnChangeHandlingStack;
        /// <summary>
        /// Created on first use by GetMainIniFile and freed in FormDestroy; anDeleteExecute and
        /// SaveData call UpdateFile on it after their changes.
        /// </summary>
        internal MyIniFiles.TMyMemIniFile FMainIniFile;
        /// <summary>
        /// Callback passed to GetData; anNewExecute hands it the new template's .tem file to fill
        /// and throws ETemplateOptionsDlg if it was never set.
        /// </summary>
        internal TSaveDataToNewTemplateIni FSaveDataToNewTemplateIni;
        /// <summary>
        /// Records which button closed the dialog; GetData and a failed save reset it to rtNone,
        /// and callers read it through ResultType.
        /// </summary>
        internal TResultType FResultType;
        /// <summary>
        /// Report templates found under dat\Reporting beside the application; null when that folder
        /// could not be created, a case GetData and GridViewCellClick check for.
        /// </summary>
        internal Analysis.Reporting.ReportTemplateList FReportTemplateList;
        /// <summary>
        /// Copies the box into the focused template, but only for user clicks; while ShowItem sets
        /// the box the flag is on and the value is not echoed back.
        /// </summary>
        public void chbAutoAnalyzeClick(object Sender) {
            TTemplateListItem templateListItem;
            if (!FStopOnChangeHandling) {
                templateListItem = TemplateListItemSelected;
                if (templateListItem != null) {
                    templateListItem.AutoAnalyze = chbAutoAnalyze.Checked;
                }
            }
        }
        /// <summary>
        /// Same pattern as the other option boxes: the flag goes to the focused template only when
        /// the change came from the user.
        /// </summary>
        public void chbAutoGranuClick(object Sender) {
            TTemplateListItem templateListItem;
            if (!FStopOnChangeHandling) {
                templateListItem = TemplateListItemSelected;
                if (templateListItem != null) {
                    templateListItem.AutoGranu = chbAutoGranu.Checked;
                }
            }
        }
        /// <summary>
        /// After storing the flag, AutoHTMLEnableChanged enables or greys the path box, browse
        /// button and open-report box to match, under its own suppression so those updates do not
        /// reach the item.
        /// </summary>
        public void chbAutoHtmlClick(object Sender) {
            TTemplateListItem templateListItem;
            if (!FStopOnChangeHandling) {
                templateListItem = TemplateListItemSelected;
                if (templateListItem != null) {
                    templateListItem.AutoHtml = chbAutoHtml.Checked;
                    AutoHTMLEnableChanged(templateListItem.AutoHtml);
                }
            }
        }
        /// <summary>
        /// Frees the main INI and the report template list, both created by this form.
        /// </summary>
        public void FormDestroy(object Sender) {
            FMainIniFile.Free();
            TObjectHelper.Free(FReportTemplateList);
        }
        /// <summary>
        /// Lets the user pick the HTML report path for the focused template, starting in the temp
        /// folder with Report as the suggested name.
        /// </summary>
        public void btnBrowseHtmlClick(object Sender) {
            TSaveDialog lSaveDialog;
            TTemplateListItem lTemplateListItem = TemplateListItemSelected;
            if (TemplateListItemSelected != null) {
                lSaveDialog = SaveDialog;
                lSaveDialog.DefaultExt = "html";
                lSaveDialog.FileName = "Report";
                lSaveDialog.Filter = SysUtils.Format(DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.btnBrowseHtmlClick:MSG_HTML_FormatStr"), new object[] { DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TEMPLATE_DLG_HTML_FILTER_ENTRY") });
                lSaveDialog.InitialDir = Lra_Functions.Units.Lra_Functions.GetTempDir();
                lSaveDialog.Title = DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SELECT_REPORT_FILENAME_AND_PATH_STR");
                lSaveDialog.Options = TOpenOptions.ofOverwritePrompt |
                    TOpenOptions.ofHideReadOnly;
                if (lSaveDialog.Execute()) {
                    // The item is updated directly because the edit box is then filled with
                    // handling suppressed, so edHtmlFileChange will not copy the path.
                    lTemplateListItem.HtmlName = SaveDialog.FileName;
                    FStopOnChangeHandling = true;
                    try {
                        edHtmlFile.Enabled = true;
                        edHtmlFile.Text = SaveDialog.FileName;
                    }
                    finally {
                        FStopOnChangeHandling = false;
                    }
                }
            }
        }
        /// <summary>
        /// Turning auto-save off also turns auto-close off. AutoSaveEnableChanged ticks
        /// chbAutoClose only when the stored AutoClose and the new AutoSave are both true, and the
        /// item then takes that box value. Example: AutoClose true, the user unticks save, the box
        /// becomes unticked and AutoClose is stored false; ticking save again leaves AutoClose
        /// false.
        /// </summary>
        public void chbAutoSaveClick(object Sender) {
            TTemplateListItem templateListItem;
            if (!FStopOnChangeHandling) {
                templateListItem = TemplateListItemSelected;
                if (templateListItem != null) {
                    templateListItem.AutoSave = chbAutoSave.Checked;
                    AutoSaveEnableChanged(templateListItem.AutoClose, templateListItem.AutoSave);
                    templateListItem.AutoClose = chbAutoClose.Checked;
                }
            }
        }
        /// <summary>
        /// Picks the session file for auto-save, suggesting Session1 with the lra extension in the
        /// temp folder.
        /// </summary>
        public void btnBrowseSaveClick(object Sender) {
            TSaveDialog saveDialog;
            TTemplateListItem lTemplateListItem;
            lTemplateListItem = TemplateListItemSelected;
            if (lTemplateListItem != null) {
                saveDialog = SaveDialog;
                saveDialog.DefaultExt = "lra";
                saveDialog.FileName = "Session1";
                saveDialog.InitialDir = Lra_Functions.Units.Lra_Functions.GetTempDir();
                saveDialog.Filter = SysUtils.Format(DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.btnBrowseSaveClick:MSG_Save_FormatStr"), new object[] { DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ANALYSIS_SESSIONS_FILES_BROWSE") });
                saveDialog.Title = DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SELECT_SESSION_FILENAME_AND_PATH_STR");
                saveDialog.Options = TOpenOptions.ofOverwritePrompt |
                    TOpenOptions.ofHideReadOnly;
                if (saveDialog.Execute()) {
                    FStopOnChangeHandling = true;
                    try {
                        edSaveFile.Enabled = true;
                        // Path.ChangeExtension with an empty extension drops the extension but
                        // keeps the dot, so TrimEnd removes it: C:\Temp\Session1.lra becomes
                        // C:\Temp\Session1. and then C:\Temp\Session1.
                        edSaveFile.Text = System.IO.Path.ChangeExtension(SaveDialog.FileName, System.String.Empty).TrimEnd('.');
                        // Stored from the box directly, because edSaveFileChange is suppressed
                        // during this block.
                        lTemplateListItem.SaveName = edSaveFile.Text;
                    }
                    finally {
                        FStopOnChangeHandling = false;
                    }
                }
            }
        }
        /// <summary>
        /// Typing in the path box updates the focused item on every change; fills by ShowItem and
        /// the browse handler are skipped by the flag.
        /// </summary>
        public void edHtmlFileChange(object Sender) {
            TTemplateListItem templateListItem;
            if (!FStopOnChangeHandling) {
                templateListItem = TemplateListItemSelected;
                if (templateListItem != null) {
                    templateListItem.HtmlName = edHtmlFile.Text;
                }
            }
        }
        /// <summary>
        /// Keeps the focused item's session name in step with the box for user edits only.
        /// </summary>
        public void edSaveFileChange(object Sender) {
            TTemplateListItem templateListItem;
            if (!FStopOnChangeHandling) {
                templateListItem = TemplateListItemSelected;
                if (templateListItem != null) {
                    templateListItem.SaveName = edSaveFile.Text;
                }
            }
        }
        /// <summary>
        /// Validates, normalizes names, then writes. Setting ModalResult to mrNone keeps the modal
        /// form open so the user can correct a failed check or see a save error.
        /// </summary>
        public void btnApplyToSessionClick(object Sender) {
            string lStatus;
            if (ValidateForm()) {
                CorrectNames();
                // SaveData returns an empty string on success, otherwise the error text to show.
                lStatus = SaveData();
                if (lStatus != SysUtils.EmptyStr) {
                    Dialogs.ShowMessage(lStatus);
                    ModalResult = TModalResult.mrNone;
                    FResultType = TResultType.rtNone;
                }
                else {
                    // mrOk closes the dialog, and rtApplyToSession tells the caller which of the
                    // two confirming buttons was used.
                    ModalResult = TModalResult.mrOk;
                    FResultType = TResultType.rtApplyToSession;
                }
            }
            else {
                ModalResult = TModalResult.mrNone;
            }
        }
        /// <summary>
        /// Opens help context 581, the same context SetHelpContext gives the controls during
        /// GetData.
        /// </summary>
        public void btnHelpClick(object Sender) {
            Forms.Application.HelpContext(581);
        }
        /// <summary>
        /// Stores the auto-close tick on the focused template when the user changes it.
        /// </summary>
        public void chbAutoCloseClick(object Sender) {
            TTemplateListItem templateListItem;
            if (!FStopOnChangeHandling) {
                templateListItem = TemplateListItemSelected;
                if (templateListItem != null) {
                    templateListItem.AutoClose = chbAutoClose.Checked;
                }
            }
        }
        /// <summary>
        /// Stores the open-report tick on the focused template when the user changes it.
        /// </summary>
        public void chbOpenHtmlReportClick(object Sender) {
            TTemplateListItem templateListItem;
            if (!FStopOnChangeHandling) {
                templateListItem = TemplateListItemSelected;
                if (templateListItem != null) {
                    templateListItem.OpenHtml = chbOpenHtmlReport.Checked;
                }
            }
        }
        /// <summary>
        /// Makes sure dat\Reporting exists under the application path and builds the report
        /// template list from it. A failure to create the folder is reported but is not fatal:
        /// FReportTemplateList stays null. The options tab is shown first.
        /// </summary>
        public void FormCreate(object Sender) {
            string lDirPath;
            Exception E;
            FMainIniFile = null;
            // With the application in C:\App this is C:\App\dat\Reporting.
            lDirPath = System.IO.Path.Combine(Lra_Functions.Units.Lra_Functions.GetApplicationPath(), "dat\\Reporting");
            if (!FileCtrl.DirectoryExists(lDirPath)) {
                try {
                    System.IO.Directory.CreateDirectory(lDirPath);
                }
                catch (Exception e1) {
                    E = e1;
                    Dialogs.MessageDlg(SysUtils.Format(DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.FormCreate:MSG_Failed_To_Create_Directory"), new object[] { lDirPath, E.Message }), TMsgDlgType.mtError, TMsgDlgButtons.mbOK,
                        0);
                }
            }
            // Checked again after the create attempt, so the list is built only when the folder
            // really exists.
            if (FileCtrl.DirectoryExists(lDirPath)) {
                FReportTemplateList = new Analysis.Reporting.ReportTemplateList(lDirPath);
            }
            else {
                FReportTemplateList = null;
                Dialogs.MessageDlg(SysUtils.Format(DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.FormCreate:MSG_Template_Path_Not_Exist"), new object[] { lDirPath }), TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK, 0);
            }
            Pages.ActivePage = tsOptions;
        }
        /// <summary>
        /// Imports an existing template folder chosen through its .tem file. The name is made
        /// unique against the registered names, the folder and .tem file are renamed to match,
        /// chart paths are rewritten, the item is loaded and appended, and a new AvailableTemplates
        /// entry is added.
        /// </summary>
        public void anAddFromFileExecute(object Sender) {
            int lInd;
            bool lIsUnique;
            int lNumOfTemplates;
            TOpenDialog lDlg;
            string lPath, lTempParentPath, lNewTemplateName, lTemplName, lAddGraphName;
            Exception E;
            Exception lMspExc;
            lDlg = new TOpenDialog(null);
            try {
                lDlg.Filter = "Analysis template (*.tem)|*.tem";
                lDlg.FilterIndex = 1;
                // Returns on cancel, or when the extension is not exactly .tem; the comparison is
                // case-sensitive, so FOO.TEM is ignored.
                if (!lDlg.Execute() || SysUtils.ExtractFileExt(lDlg.FileName) != ".tem")
                    return;
                // A template has its own folder, so the .tem file's folder is the template folder
                // and that folder's parent is the path that gets registered. Example:
                // C:\T\Foo\Foo.tem gives lPath C:\T\Foo and lTempParentPath C:\T.
                lPath = System.IO.Path.GetDirectoryName(lDlg.FileName);
                lTempParentPath = System.IO.Path.GetDirectoryName(lPath);
                // The parent must be writable, because the template folder may be renamed and
                // graph files inside it rewritten.
                if (!CanUseDirectory(lTempParentPath))
                    return;
                lNewTemplateName = GetFileNameWOutExt(lDlg.FileName);
                // Keeps the .tem file's own base name so that a name change can be detected later
                // and the file renamed.
                lAddGraphName = lNewTemplateName;
                lNumOfTemplates = GetMainIniFile().ReadInteger("AvailableTemplates", "NumOfTemplates", 0);
                // Repeats until the name differs from every registered TemplateN_Name. On each
                // clash the user is asked whether to rename and then for a new name; a No or a
                // cancelled prompt ends the import with nothing changed.
                do {
                    lIsUnique = true;
                    // Stops scanning at the first entry with the same name; the comparison is
                    // case-sensitive.
                    for (lInd = 0; lInd < lNumOfTemplates && lIsUnique; lInd++) {
                        lIsUnique = lNewTemplateName != GetMainIniFile().ReadString("AvailableTemplates", "Template" + SysUtils.IntToStr(lInd) + "_Name", "");
                    }
                    if (!lIsUnique) {
                        if (Dialogs.MessageDlg(SysUtils.Format(DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.anAddFromFileExecute:MSG_Change_TemplateName"), new object[] { lNewTemplateName }), TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) == Controls.mrNo ||
                            !AskUserToInputName(DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.anAddFromFileExecute:MSG_InputQuery_Add_From_File"), DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:MSG_InputQuery_TemplateName"), ref lNewTemplateName)) {
                            return;
                        }
                    }
                } while (!lIsUnique);
            }
            finally {
                lDlg.Free();
            }
            lTemplName = System.IO.Path.Combine(lTempParentPath, lNewTemplateName);
            // When the final name differs from the folder name, the folder is renamed to match.
            // Example: importing C:\T\Foo as Bar moves C:\T\Foo to C:\T\Bar.
            if (System.IO.Path.GetFileName(lPath) != lNewTemplateName) {
                try {
                    // Making the parent the working directory first ensures that the folder being
                    // moved is not the process's current directory.
                    System.IO.Directory.SetCurrentDirectory(lTempParentPath);
                    System.IO.Directory.Move(lPath, lTemplName);
                }
                catch (Exception e3) {
                    E = e3;
                    Dialogs.MessageDlg(SysUtils.Format(DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.anAddFromFileExecute:MSG_Failed_To_Rename_Dir"), new object[] { lPath, E.Message }), TMsgDlgType.mtError, TMsgDlgButtons.mbOK,
                        0);
                    return;
                }
            }
            // After a name change, the .tem file inside the renamed folder still has its old name
            // and is renamed too: C:\T\Bar\Foo.tem becomes C:\T\Bar\Bar.tem, the file
            // AddDataFromTemFile looks for.
            if (lAddGraphName != lNewTemplateName) {
                lAddGraphName = GetTemplateIniFileName(lTemplName, lAddGraphName);
                try {
                    System.IO.File.Move(lAddGraphName, GetTemplateIniFileName(lTemplName, lNewTemplateName));
                }
                catch (Exception e4) {
                    lMspExc = e4;
                    ErrorFailedToRenameFile(lAddGraphName, lMspExc.Message);
                    return;
                }
            }
            // Graph files store full paths to their .cfg files, so these are rewritten to point
            // into the template's current folder before the template is loaded.
            CorrectPathsToCfgInDef(lTemplName, lNewTemplateName);
            AddDataFromTemFile(lTempParentPath, lNewTemplateName);
            // The new entry goes in at index NumOfTemplates, and the count is then raised by one;
            // nothing here calls UpdateFile.
            GetMainIniFile().WriteString("AvailableTemplates", "Template" + SysUtils.IntToStr(lNumOfTemplates) + "_Name", lNewTemplateName);
            GetMainIniFile().WriteString("AvailableTemplates", "Template" + SysUtils.IntToStr(lNumOfTemplates) + "_Path", lTempParentPath);
            GetMainIniFile().WriteInteger("AvailableTemplates", "NumOfTemplates", lNumOfTemplates + 1);
            // Selects the last row, the one AddDataFromTemFile has just appended.
            SelectItem(lwTemplatesList.Items.Count - 1);
        }
        /// <summary>
        /// Creates a new template folder in the standard templates folder, lets the callback fill
        /// its .tem file, reads its graphs and appends a row for it. The main INI's template
        /// entries for it are written later by SaveData.
        /// </summary>
        public void anNewExecute(object Sender) {
            bool lIsValid;
            TTemplateListItem lAddItem;
            MyIniFiles.TMyMemIniFile lTemplateFile;
            string lTemplateName, lNewTemplatePath, lAddGraphPath;
            // Falls back to an empty path when the templates folder can't be created or written;
            // ValidateNewTemplate then rejects every name with the empty-path message, so only
            // Cancel leaves the loop.
            string aInitialDirectory = Lra_Functions.Units.Lra_Functions.GetAnalysisTemplatesPath();
            if (!CanUseDirectory(aInitialDirectory)) {
                aInitialDirectory = SysUtils.EmptyStr;
            }
            // Suggests the first DEFAULT_NAME plus number that is not yet in use.
            lTemplateName = GetNextTemplateName(aInitialDirectory);
            lIsValid = false;
            do {
                // Each attempt starts again from the suggested name rather than from the rejected
                // entry.
                lAddGraphPath = lTemplateName;
                if (AskUserToInputName(DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.anNewExecute:MSG_InputQuery_Add_New"), DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:MSG_InputQuery_TemplateName"), ref lAddGraphPath)) {
                    // On success the name has lost any extension and the folder has gained a
                    // trailing backslash; both are changed through ref.
                    lIsValid = ValidateNewTemplate(ref lAddGraphPath, ref aInitialDirectory);
                }
                else {
                    return;
                }
            } while (!lIsValid);
            // When flow documents are open, the user must first confirm a warning; with none open
            // the code goes straight on. Cancel on the warning leaves nothing created.
            if (MainUnit.Units.MainUnit.MainForm.GetFlowForms().Count == 0 || Dialogs.MessageDlg(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FLOW_DOCUMENTS_WILL_NOT_BE_SAVED_WARNING"), TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbOK | TMsgDlgButtons.mbCancel, 0) == Controls.mrOk) {
                lNewTemplatePath = System.IO.Path.Combine(aInitialDirectory, lAddGraphPath);
                if (!FileCtrl.DirectoryExists(lNewTemplatePath)) {
                    System.IO.Directory.CreateDirectory(lNewTemplatePath);
                }
                // The item starts with default option values; its graphs come from the .tem file
                // written next.
                lAddItem = GetNewListItem(lAddGraphPath, aInitialDirectory);
                try {
                    if (FSaveDataToNewTemplateIni != null) {
                        // The .tem path is the template folder plus the name with .tem, for
                        // example C:\T\New1\New1.tem.
                        lTemplateFile = new MyIniFiles.TMyMemIniFile(GetTemplateIniFileName(lNewTemplatePath, lAddGraphPath), false);
                        try {
                            // The callback fills the new .tem file; AddGraphs then reads graph
                            // titles and descriptions back from the graph files that file lists.
                            FSaveDataToNewTemplateIni(lTemplateFile);
                            AddGraphs(lTemplateFile, lAddItem);
                        }
                        finally {
                            lTemplateFile.Free();
                        }
                    }
                    else {
                        throw new ETemplateOptionsDlg("TemplateOptionsDlg: FSaveDataToNewTemplateIni is not set.");
                    }
                    // Remembers the new template's folder under InitialSearchDirectory in the main
                    // INI.
                    GetMainIniFile().WriteString("AvailableTemplates", "InitialSearchDirectory", lNewTemplatePath);
                    // The row is added with handling suppressed, so the add does not run ShowItem
                    // partway through; image index -1 means the row is not marked as default.
                    lwTemplatesList.Items.BeginUpdate();
                    try {
                        FStopOnChangeHandling = true;
                        lwTemplatesList.AddItem(lAddItem.UiName, lAddItem);
                        lwTemplatesList.Items[lwTemplatesList.Items.Count - 1].ImageIndex = -1;
                    }
                    finally {
                        FStopOnChangeHandling = false;
                        lwTemplatesList.Items.EndUpdate();
                    }
                    // Selecting the new row fires lwTemplatesListSelectItem, which shows the
                    // item's options.
                    SelectItem(lwTemplatesList.Items.Count - 1);
                }
                catch {
                    // On any failure the item is freed and the exception is passed on.
                    lAddItem.Free();
                    throw;
                }
            }
        }
        /// <summary>
        /// Stores the rich-report tick on the focused template when the user changes it.
        /// </summary>
        public void chbGenerateRichReportsClick(object Sender) {
            TTemplateListItem templateListItem;
            if (!FStopOnChangeHandling) {
                templateListItem = TemplateListItemSelected;
                if (templateListItem != null) {
                    templateListItem.AutoGenerateRichReports = chbGenerateRichReports.Checked;
                }
            }
        }
        /// <summary>
        /// Same sequence as Apply to session; only the result type reported after a successful save
        /// differs.
        /// </summary>
        public void btnSaveAndCloseClick(object Sender) {
            string lStatus;
            if (ValidateForm()) {
                CorrectNames();
                lStatus = SaveData();
                if (lStatus != SysUtils.EmptyStr) {
                    Dialogs.ShowMessage(lStatus);
                    ModalResult = TModalResult.mrNone;
                    FResultType = TResultType.rtNone;
                }
                else {
                    ModalResult = TModalResult.mrOk;
                    FResultType = TResultType.rtSaveAndClose;
                }
            }
            else {
                ModalResult = TModalResult.mrNone;
            }
        }
        /// <summary>
        /// Closes without saving option changes; folder changes made by add, duplicate or delete
        /// have already happened on disk.
        /// </summary>
        public void btnCancelClick(object Sender) {
            ModalResult = TModalResult.mrCancel;
            FResultType = TResultType.rtCancel;
        }
        /// <summary>
        /// Only the selection of a real row, not its deselection, refreshes the option controls,
        /// and only outside suppressed updates.
        /// </summary>
        public void lwTemplatesListSelectItem(object Sender, TListItem Item,
            bool Selected) {
            if (Item != null && !FStopOnChangeHandling) {
                if (Selected)
                    ShowItem();
            }
        }
        /// <summary>
        /// Marks the focused row as default in the list only; the index reaches the main INI when
        /// SaveData calls SaveDefaultTemplate.
        /// </summary>
        public void anSetAsDefaultExecute(object Sender) {
            if (lwTemplatesList.ItemFocused != null)
                SetDefaultTemplate(lwTemplatesList.ItemFocused.Index);
        }
        /// <summary>
        /// Shows the description string stored in the row's Data when a graph row is selected.
        /// </summary>
        public void lwGraphListSelectItem(object Sender, TListItem Item, bool Selected) {
            if (Item != null && !FStopOnChangeHandling) {
                if (Selected && Item.Data != null)
                    memGraphDescription.Lines.Text = Item.Data as string;
            }
        }
        /// <summary>
        /// After confirmation, removes the focused template: its AvailableTemplates entry, its
        /// folder on disk and its row. The default index is then adjusted and the main INI written
        /// to disk. The default template itself is refused.
        /// </summary>
        public void anDeleteExecute(object Sender) {
            int lInd;
            int lTmpDef;
            int lOldTplInd;
            string lCurDir;
            string lFullTemplPath;
            Exception E;
            int lNTemplates;
            int lIndSel;
            TTemplateListItem lListItem;
            if (Dialogs.MessageDlg(DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.anDeleteExecute:MSG_Sure_To_Delete"), TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo,
                0) == Controls.mrNo)
                return;
            lListItem = TemplateListItemSelected;
            if (lListItem != null) {
                // The default row cannot be deleted; it must lose the default mark first.
                if (lwTemplatesList.ItemFocused.Index == DefaultTemplate) {
                    Dialogs.MessageDlg(DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.anDeleteExecute:MSG_Cannot_Delete_Default"), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK,
                        0);
                }
                else {
                    // The entry is matched on both name and path, since templates in different
                    // folders can share a name.
                    lNTemplates = lwTemplatesList.Items.Count;
                    lOldTplInd = -1;
                    for (lInd = 0; lInd < lNTemplates && lOldTplInd == -1; lInd++) {
                        if (GetMainIniFile().ReadString("AvailableTemplates", "Template" + SysUtils.IntToStr(lInd) + "_Name", "") == lListItem.TemplateName && GetMainIniFile().ReadString("AvailableTemplates", "Template" + SysUtils.IntToStr(lInd) + "_Path", "") == lListItem.TemplatePath)
                            lOldTplInd = lInd;
                    }
                    if (lOldTplInd > -1) {
                        // Entries after the match move down by one. Example: with four templates
                        // and a match at 1, entries 2 and 3 move to 1 and 2, the Template3 keys
                        // are deleted and NumOfTemplates becomes 3.
                        for (lInd = lOldTplInd; lInd < lNTemplates - 1; lInd++) {
                            GetMainIniFile().WriteString("AvailableTemplates", "Template" + SysUtils.IntToStr(lInd) + "_Name", GetMainIniFile().ReadString("AvailableTemplates", "Template" + SysUtils.IntToStr(lInd + 1) + "_Name", ""));
                            GetMainIniFile().WriteString("AvailableTemplates", "Template" + SysUtils.IntToStr(lInd) + "_Path", GetMainIniFile().ReadString("AvailableTemplates", "Template" + SysUtils.IntToStr(lInd + 1) + "_Path", ""));
                        }
                    }
                    // Runs whether or not a matching entry was found, so the stored count drops by
                    // one here.
                    if (lNTemplates > 0) {
                        GetMainIniFile().DeleteKey("AvailableTemplates", "Template" + SysUtils.IntToStr(lNTemplates - 1) + "_Name");
                        GetMainIniFile().DeleteKey("AvailableTemplates", "Template" + SysUtils.IntToStr(lNTemplates - 1) + "_Path");
                        GetMainIniFile().WriteInteger("AvailableTemplates", "NumOfTemplates", lNTemplates - 1);
                    }
                    // The recursive delete needs the template folder not to be the current
                    // directory, so in that case the working directory moves to its parent; the
                    // old directory is restored afterwards if it still exists.
                    lCurDir = SysUtils.GetCurrentDir();
                    lFullTemplPath = System.IO.Path.Combine(lListItem.TemplatePath, lListItem.TemplateName);
                    if (lCurDir == lFullTemplPath) {
                        SysUtils.SetCurrentDir(lListItem.TemplatePath);
                    }
                    try {
                        try {
                            // A delete error is shown, but the entry and the row are still
                            // removed.
                            System.IO.Directory.Delete(lFullTemplPath, true);
                        }
                        catch (Exception e1) {
                            E = e1;
                            Dialogs.MessageDlg(E.Message, TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
                        }
                    }
                    finally {
                        if (System.IO.Directory.Exists(lCurDir))
                            SysUtils.SetCurrentDir(lCurDir);
                    }
                    // The default and focused indexes are read before the row goes, because both
                    // shift afterwards.
                    lTmpDef = DefaultTemplate;
                    lIndSel = lwTemplatesList.ItemFocused.Index;
                    ((TTemplateListItem)lwTemplatesList.ItemFocused.Data).Free();
                    lwTemplatesList.DeleteSelected();
                    // Keeps the selection at the same position, or moves it to the new last row
                    // when the deleted row was last: deleting index 2 of 3 selects index 1.
                    SelectItem(global::System.Math.Min(lIndSel, lwTemplatesList.Items.Count - 1));
                    // A default that came after the deleted entry moves up by one. Example:
                    // default 3, deleted entry 1, so the default becomes 2 in the list and in
                    // DeafaultTemplate.
                    if (lOldTplInd > -1 && lTmpDef >= 0 && (lTmpDef > lOldTplInd)) {
                        SetDefaultTemplate(lTmpDef - 1);
                        GetMainIniFile().WriteInteger("AvailableTemplates", "DeafaultTemplate", lTmpDef - 1);
                    }
                    // The main INI is written to disk here, to match the folder already removed.
                    GetMainIniFile().UpdateFile();
                }
            }
        }
        /// <summary>
        /// A left click toggles the clicked cell's export flag in the focused template's grid data
        /// and shows the description of the report template at that record index. AHandled stops
        /// the grid's own click handling.
        /// </summary>
        public void GridViewCellClick(cxGridCustomTableView.TcxCustomGridTableView Sender, cxGridCustomTableView.TcxGridTableDataCellViewInfo ACellViewInfo, TMouseButton AButton, TShiftState AShift, ref bool AHandled) {
            int lRecInd;
            if (AButton == TMouseButton.mbLeft) {
                lRecInd = ACellViewInfo.GridRecord.RecordIndex;
                TemplateListItemSelected.RichReportGridDataSource.InvertExportValue(GridView, lRecInd, ACellViewInfo.Item.ID, true);
                if (FReportTemplateList != null) {
                    memTemplateDescr.Lines.Text = FReportTemplateList.GetByIndex(lRecInd).Description;
                }
                AHandled = true;
            }
        }
        /// <summary>
        /// Copies the focused template's files into a new folder in the standard templates folder
        /// under a new name, renames the copied .tem file, rewrites chart paths, loads the copy and
        /// appends its AvailableTemplates entry.
        /// </summary>
        public void anDuplicateExecute(object Sender) {
            bool lIsValid;
            int lNumOfTemplates;
            string lTemplateName;
            string lFrom, lCfgFullFileName, lCfgNewFullFileName;
            string lSourceTemplatePath;
            Exception lMspExc;
            TTemplateListItem lListItem;
            lListItem = TemplateListItemSelected;
            if (lListItem != null) {
                // The copy goes into the standard templates folder, whatever folder the source
                // lives in.
                lSourceTemplatePath = Lra_Functions.Units.Lra_Functions.GetAnalysisTemplatesPath();
                if (!CanUseDirectory(lSourceTemplatePath)) {
                    lSourceTemplatePath = SysUtils.EmptyStr;
                }
                lIsValid = false;
                lTemplateName = lListItem.TemplateName;
                do {
                    if (AskUserToInputName(DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.anDuplicateExecute:MSG_InputQuery_Duplicate"), DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:MSG_InputQuery_TemplateName"), ref lTemplateName)) {
                        // The new name must differ from the source's, ignoring case; the same name
                        // is refused here before ValidateNewTemplate runs.
                        if (VCLHack.Units.VCLHack.IsStringsEqu(lTemplateName.ToUpper(), lListItem.TemplateName.ToUpper())) {
                            Lra_Functions.Units.Lra_Functions.MyShowMessage(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TEMPLATE_ALREADY_EXISTS"));
                        }
                        else {
                            lIsValid = ValidateNewTemplate(ref lTemplateName, ref lSourceTemplatePath);
                        }
                    }
                    else {
                        return;
                    }
                } while (!lIsValid);
                // Makes the target templates folder the working directory before copying.
                System.IO.Directory.SetCurrentDirectory(lSourceTemplatePath);
                lFrom = System.IO.Path.Combine(lListItem.TemplatePath, lListItem.TemplateName);
                lCfgNewFullFileName = System.IO.Path.Combine(lSourceTemplatePath, lTemplateName);
                // Copies the source folder's files into the new folder, for example C:\T\A\*.*
                // into C:\Templates\B; nothing more happens if the copy fails.
                if (DoCopyDirectory(lFrom, lCfgNewFullFileName)) {
                    // The copied .tem still has the source name and is renamed:
                    // C:\Templates\B\A.tem becomes C:\Templates\B\B.tem.
                    lCfgFullFileName = GetTemplateIniFileName(lCfgNewFullFileName, lListItem.TemplateName);
                    try {
                        System.IO.File.Move(lCfgFullFileName, GetTemplateIniFileName(lCfgNewFullFileName, lTemplateName));
                    }
                    catch (Exception e) {
                        lMspExc = e;
                        ErrorFailedToRenameFile(lCfgFullFileName, lMspExc.Message);
                        return;
                    }
                    // Chart paths in the copied graph files are rewritten to the .cfg files in the
                    // new folder.
                    CorrectPathsToCfgInDef(lCfgNewFullFileName, lTemplateName);
                    AddDataFromTemFile(lSourceTemplatePath, lTemplateName);
                    // Appended to the main INI list in the same way as an import: a new entry at
                    // index NumOfTemplates, then the count raised.
                    lNumOfTemplates = GetMainIniFile().ReadInteger("AvailableTemplates", "NumOfTemplates", 0);
                    GetMainIniFile().WriteString("AvailableTemplates", "Template" + SysUtils.IntToStr(lNumOfTemplates) + "_Name", lTemplateName);
                    GetMainIniFile().WriteString("AvailableTemplates", "Template" + SysUtils.IntToStr(lNumOfTemplates) + "_Path", lSourceTemplatePath);
                    GetMainIniFile().WriteInteger("AvailableTemplates", "NumOfTemplates", lNumOfTemplates + 1);
                    SelectItem(lwTemplatesList.Items.Count - 1);
                }
            }
        }
        /// <summary>
        /// Keys act only when a template is focused: F2 starts caption editing, and Delete runs the
        /// same action as the toolbar.
        /// </summary>
        public void lwTemplatesListKeyDown(object Sender, ref ushort Key,
            TShiftState Shift) {
            if (TemplateListItemSelected != null) {
                if (Key == 113) // F2
                    lwTemplatesList.ItemFocused.EditCaption();
                else if (Key == 46) // Delete
                    anDelete.Execute();
            }
        }
        /// <summary>
        /// Runs after an in-place rename. If the new text matches an existing UI name, the old
        /// caption is put back through S; otherwise the text becomes the item's UiName. The folder
        /// and TemplateName are not changed.
        /// </summary>
        public void lwTemplatesListEdited(object Sender, TListItem Item,
            ref string S) {
            if (UINameExists(S)) {
                Dialogs.MessageDlg(SysUtils.Format(DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.lwTemplatesListEdited:MSG_Wrong_Template_Name"), new object[] { S }), TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
                S = Item.Caption;
            }
            else {
                ((TTemplateListItem)Item.Data).UiName = S;
            }
        }
        /// <summary>
        /// Opens the main initialiser INI on first use and reuses it afterwards. A missing file
        /// throws ETemplateOptionsDlg, so each method that reads or writes the template list
        /// depends on that file existing.
        /// </summary>
        internal MyIniFiles.TMyMemIniFile GetMainIniFile() {
            MyIniFiles.TMyMemIniFile result;
            string lPath;
            if (FMainIniFile == null) {
                lPath = LraConfigUtils.TConstUtil.Get_Ini_FileName(LraConfigUtils.TConstUtil.eFileType.ftInitialiser);
                if (SysUtils.FileExists(lPath)) {
                    FMainIniFile = new MyIniFiles.TMyMemIniFile(lPath, false);
                }
                else {
                    throw new ETemplateOptionsDlg("Wrong INI-file name.");
                }
            }
            result = FMainIniFile;
            return result;
        }
        /// <summary>
        /// Loads the template stored at aTemplateDir\aTemplateName\aTemplateName.tem and appends it
        /// as a new row; if the file is missing, nothing is added and no error is raised.
        /// </summary>
        internal void AddDataFromTemFile(string aTemplateDir, string aTemplateName) {
            TTemplateListItem lNewItem;
            MyIniFiles.TMyMemIniFile lTemplateIni;
            string lIniName;
            int lInd;
            int lAmount;
            // With C:\T and Foo this is C:\T\Foo\Foo.tem.
            lIniName = GetTemplateIniFileName(SysUtils.IncludeTrailingBackslash(aTemplateDir) + aTemplateName, aTemplateName);
            if (SysUtils.FileExists(lIniName)) {
                lNewItem = GetNewListItem(aTemplateName, aTemplateDir);
                try {
                    lAmount = 0;
                    // Rows that already use this TemplateName give the new row a numbered UI name:
                    // with two such rows, the new one is shown as Foo(3).
                    for (lInd = 0; lInd <= lwTemplatesList.Items.Count - 1; lInd++) {
                        if (this[lInd].TemplateName == aTemplateName)
                            lAmount++;
                    }
                    if (lAmount == 0)
                        lNewItem.UiName = aTemplateName;
                    else
                        lNewItem.UiName = aTemplateName + "(" + SysUtils.IntToStr(lAmount + 1) + ")";
                    lTemplateIni = new MyIniFiles.TMyMemIniFile(lIniName, false);
                    try {
                        // Option values come from the .tem file, and graph titles come from the
                        // graph files it lists.
                        lNewItem.LoadFromIni(lTemplateIni);
                        AddGraphs(lTemplateIni, lNewItem);
                    }
                    finally {
                        lTemplateIni.Free();
                    }
                    // The row is added under suppression, so the select handler does not fire
                    // during the add.
                    lwTemplatesList.Items.BeginUpdate();
                    try {
                        FStopOnChangeHandling = true;
                        lwTemplatesList.AddItem(lNewItem.UiName, lNewItem);
                        lwTemplatesList.Items[lwTemplatesList.Items.Count - 1].ImageIndex = -1;
                    }
                    finally {
                        FStopOnChangeHandling = false;
                        lwTemplatesList.Items.EndUpdate();
                    }
                }
                catch {
                    // The item is freed on failure before the exception continues.
                    lNewItem.Free();
                    throw;
                }
            }
        }
        /// <summary>
        /// Enables or greys all template option controls together. ShowItem enables them for a
        /// focused template and disables them when none is focused; disabling also clears the group
        /// caption that names the template.
        /// </summary>
        internal void EnableAll(bool aEnable) {
            PushStopOnChange();
            try {
                chbAutoGranu.Enabled = aEnable;
                chbAutoHtml.Enabled = aEnable;
                chbOpenHtmlReport.Enabled = aEnable;
                chbAutoAnalyze.Enabled = aEnable;
                edHtmlFile.Enabled = aEnable;
                chbAutoSave.Enabled = aEnable;
                edSaveFile.Enabled = aEnable;
                btnBrowseHtml.Enabled = aEnable;
                btnBrowseSave.Enabled = aEnable;
                chbGenerateRichReports.Enabled = aEnable;
                if (!aEnable) {
                    gbPages.Caption = "";
                }
            }
            finally {
                PopStopOnChange();
            }
        }
        /// <summary>
        /// Gives the form, its option controls, both file dialogs and its buttons one help context;
        /// GetData passes 581, the context btnHelpClick opens.
        /// </summary>
        internal void SetHelpContext(int HContext) {
            PushStopOnChange();
            try {
                HelpContext = HContext;
                chbAutoGranu.HelpContext = HContext;
                chbAutoHtml.HelpContext = HContext;
                chbOpenHtmlReport.HelpContext = HContext;
                chbAutoAnalyze.HelpContext = HContext;
                btnBrowseHtml.HelpContext = HContext;
                SaveDialog.HelpContext = HContext;
                chbAutoSave.HelpContext = HContext;
                edSaveFile.HelpContext = HContext;
                btnBrowseSave.HelpContext = HContext;
                edHtmlFile.HelpContext = HContext;
                btnCancel.HelpContext = HContext;
                btnSaveAndClose.HelpContext = HContext;
                btnApplyToSession.HelpContext = HContext;
                OpenDialog.HelpContext = HContext;
                btnHelp.HelpContext = HContext;
                chbAutoClose.HelpContext = HContext;
            }
            finally {
                PopStopOnChange();
            }
        }
        /// <summary>
        /// Checks each template in list order and stops at the first one whose auto-HTML or
        /// auto-save path is empty. That row is selected and the message names the missing setting.
        /// Returns true only when no template fails.
        /// </summary>
        internal bool ValidateForm() {
            TTemplateListItem templateListItem;
            int i, ind = -1;
            bool result;
            string mess = SysUtils.EmptyStr;
            for (i = 0; i <= TemplateListCount - 1; i++) {
                templateListItem = this[i];
                // The HTML path is checked before the save path, so a template with both empty
                // reports the HTML one.
                if (templateListItem.AutoHtml) {
                    mess = ValidateFileName(templateListItem.HtmlName);
                    if (!string.IsNullOrEmpty(mess)) {
                        mess =
                            DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.ValidateForm:Automatic_HTML")
                                + mess;
                        ind = i;
                        break;
                    }
                }
                if (templateListItem.AutoSave) {
                    mess = ValidateFileName(templateListItem.SaveName);
                    if (!string.IsNullOrEmpty(mess)) {
                        mess =
                            DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.ValidateForm:Automatic_Save")
                                + mess;
                        ind = i;
                        break;
                    }
                }
            }
            // ind stays -1 when no template failed.
            result = ind == -1;
            if (!result) {
                // Setting ItemIndex selects the row of the template that failed.
                lwTemplatesList.ItemIndex = ind;
                Dialogs.MessageDlg(mess,
                    TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
            }
            return result;
        }
        /// <summary>
        /// Checks only for emptiness: the result is the EMPTY_FIELD message for an empty string and
        /// an empty string for anything else.
        /// </summary>
        internal string ValidateFileName(string StrFile) {
            string result;
            if (string.IsNullOrEmpty(StrFile))
                result =
                    DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:EMPTY_FIELD");
            else
                result = "";
            return result;
        }
        /// <summary>
        /// Range-checked access to a row's item; a bad index throws ETemplateOptionsDlg rather than
        /// returning null.
        /// </summary>
        internal TTemplateListItem GetTemplateListItem(int aIndex) {
            TTemplateListItem result;
            if (aIndex >= 0 && aIndex < lwTemplatesList.Items.Count) {
                result = (TTemplateListItem)lwTemplatesList.Items[aIndex].Data;
            }
            else {
                throw new ETemplateOptionsDlg(SysUtils.Format(
                    "TTemplateOptionsDlg.GeTTemplateListItem: index %d is out of bounds",
                        new object[] { aIndex }));
            }
            return result;
        }
        /// <summary>
        /// Moves the default mark, image index 4, to aIndex by first clearing every row's image.
        /// Nothing happens for an empty list or when aIndex is already the default; an index
        /// outside the list clears the mark from all rows, so -1 means no default.
        /// </summary>
        internal void SetDefaultTemplate(int aIndex) {
            int i;
            int lTemplateCount = lwTemplatesList.Items.Count;
            int lOldIndex = DefaultTemplate;
            if (lTemplateCount > 0 && aIndex != lOldIndex) {
                lwTemplatesList.Items.BeginUpdate();
                try {
                    PushStopOnChange();
                    for (i = 0; i <= lTemplateCount - 1; i++) {
                        lwTemplatesList.Items[i].ImageIndex = -1;
                    }
                    if (aIndex >= 0 && aIndex < lTemplateCount) {
                        lwTemplatesList.Items[aIndex].ImageIndex = 4;
                    }
                }
                finally {
                    PopStopOnChange();
                    lwTemplatesList.Items.EndUpdate();
                }
            }
        }
        /// <summary>
        /// Rebuilds the rows from the main INI, one per TemplateN entry whose .tem file still
        /// exists, then restores the default mark and the selection.
        /// </summary>
        internal void FillTemplatesList() {
            ClearTemplateList();
            int lInd;
            int lIndTmp;
            int lCount = GetMainIniFile().ReadInteger("AvailableTemplates", "NumOfTemplates", 0);
            for (lInd = 0; lInd <= lCount - 1; lInd++) {
                string lTemplateName = GetMainIniFile().ReadString("AvailableTemplates", "Template" + SysUtils.IntToStr(lInd) + "_Name", "");
                string lTemplatePath = GetMainIniFile().ReadString("AvailableTemplates", "Template" + SysUtils.IntToStr(lInd) + "_Path", "");
                AddDataFromTemFile(lTemplatePath, lTemplateName);
            }
            lIndTmp = GetMainIniFile().ReadInteger("AvailableTemplates", "DeafaultTemplate", -1);
            // Entries whose file was missing leave no row, so later positions shift and the stored
            // default index no longer fits; it is dropped. Example: 5 entries with one missing
            // give 4 rows and no default mark.
            if (lCount != lwTemplatesList.Items.Count) {
                lCount = lwTemplatesList.Items.Count;
                lIndTmp = -1;
            }
            // A valid default is marked and selected; otherwise the last row is selected, if there
            // is one.
            if (lIndTmp >= 0 && lIndTmp < lCount) {
                SetDefaultTemplate(lIndTmp);
                SelectItem(lIndTmp);
            }
            else if (lwTemplatesList.Items.Count > 0) {
                SelectItem(lwTemplatesList.Items.Count - 1);
            }
        }
        /// <summary>
        /// Creates the folder if needed and reports whether it can be written; any exception in
        /// either step counts as unusable instead of escaping.
        /// </summary>
        internal bool CanUseDirectory(string aDirectory) {
            bool result;
            try {
                if (!FileCtrl.DirectoryExists(aDirectory)) {
                    System.IO.Directory.CreateDirectory(aDirectory);
                }
                result = Lra_Functions.Units.Lra_Functions.GotWritePermissionForDirectrory(aDirectory);
            }
            catch {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Counts up from 1 until DEFAULT_NAME plus the number is neither a registered template
        /// name nor an existing file or folder in aDir. The name is appended straight to aDir, so
        /// aDir needs its trailing separator for the check to look inside it. Returns null when
        /// aDir is empty.
        /// </summary>
        internal string GetNextTemplateName(string aDir) {
            int lNumOfTemplate;
            string result = default;
            bool tmp;
            int i;
            int lOutInd = 1;
            if (!string.IsNullOrEmpty(aDir)) {
                lNumOfTemplate = GetMainIniFile().ReadInteger("AvailableTemplates", "NumOfTemplates", 0);
                do {
                    tmp = true;
                    for (i = 0; i <= lNumOfTemplate - 1; i++) {
                        if (GetMainIniFile().ReadString("AvailableTemplates", "Template" + SysUtils.IntToStr(i) + "_Name", "") == DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:DEFAULT_NAME") + SysUtils.IntToStr(lOutInd)) {
                            tmp = false;
                            break;
                        }
                    }
                    if (tmp && !string.IsNullOrEmpty(aDir)) {
                        tmp = !((FileCtrl.DirectoryExists(aDir + DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:DEFAULT_NAME") + SysUtils.IntToStr(lOutInd)) || SysUtils.FileExists(aDir + DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:DEFAULT_NAME") + SysUtils.IntToStr(lOutInd))));
                    }
                    if (!tmp)
                        lOutInd++;
                } while (!tmp);
                // If the names numbered 1 and 2 are taken, the result is DEFAULT_NAME followed by
                // 3.
                result = DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:DEFAULT_NAME") + SysUtils.IntToStr(lOutInd);
            }
            return result;
        }
        /// <summary>
        /// Checks in order: a non-empty name after the extension is stripped, a valid file name, a
        /// non-empty path, a writable path and no existing template of that name. The first failure
        /// is shown and false returned. Both arguments are normalized through ref, and the path
        /// gains a trailing backslash.
        /// </summary>
        internal bool ValidateNewTemplate(ref string aTemplateName, ref string aTemplatePath) {
            bool result;
            string mess = "";
            // Cuts at the first dot: Report.v2 becomes Report, and a name that starts with a dot
            // becomes empty and fails the next check.
            aTemplateName = GetFileNameWOutExt(aTemplateName);
            if (!string.IsNullOrEmpty(aTemplateName)) {
                // An empty result from CheckIfFileNameIsValid means the name is acceptable.
                if (string.IsNullOrEmpty(Lra_Functions.Units.Lra_Functions.CheckIfFileNameIsValid(aTemplateName))) {
                    if (!string.IsNullOrEmpty(aTemplatePath)) {
                        aTemplatePath = SysUtils.IncludeTrailingBackslash(aTemplatePath);
                        if (CanUseDirectory(aTemplatePath)) {
                            if (DoesTemplateAlreadyExists(aTemplateName, aTemplatePath)) {
                                mess = DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TEMPLATE_ALREADY_EXISTS");
                            }
                        }
                        else {
                            mess = DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_WRITE_PERMISSION") + ": " + aTemplatePath;
                        }
                    }
                    else {
                        mess = DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:EMPTY_PATH");
                    }
                }
                else {
                    mess = DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TEMPLATE_NAME_INVALID");
                }
            }
            else {
                mess = DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:EMPTY_NAME");
            }
            result = string.IsNullOrEmpty(mess);
            if (!result)
                Lra_Functions.Units.Lra_Functions.MyShowMessage(mess);
            return result;
        }
        /// <summary>
        /// A name counts as taken when a registered entry in any folder has exactly that name, or
        /// when aPath+aName\aName.tem exists on disk. It reads FMainIniFile directly, so
        /// GetMainIniFile must have created it already, as FillTemplatesList does during GetData.
        /// aPath must end with a backslash.
        /// </summary>
        internal bool DoesTemplateAlreadyExists(string aName, string aPath) {
            bool result = false;
            int lInd;
            int lCount;
            string lTemplate;
            lCount = FMainIniFile.ReadInteger("AvailableTemplates", "NumOfTemplates", 0);
            for (lInd = 0; lInd <= lCount - 1; lInd++) {
                lTemplate = FMainIniFile.ReadString("AvailableTemplates", "Template" + SysUtils.IntToStr(lInd) + "_Name", "");
                result = lTemplate == aName;
                if (result)
                    break;
            }
            if (!result) {
                result = SysUtils.FileExists(GetTemplateIniFileName(aPath + aName, aName));
            }
            return result;
        }
        /// <summary>
        /// Builds an item with default options: auto granularity and open HTML on; HTML output,
        /// auto-save, auto-analyze and auto-close off; report and session names under RESULT_DIR.
        /// The grid data is first set up against FReportTemplateList; on any failure the item is
        /// freed and the exception passed on.
        /// </summary>
        internal TTemplateListItem GetNewListItem(string aTemplateName, string aTemplatePath) {
            TTemplateListItem result = new TTemplateListItem();
            try {
                result.InitRichTemplateGridList(GridView, FReportTemplateList);
                result.TemplateName = aTemplateName;
                result.TemplatePath = aTemplatePath;
                result.UiName = aTemplateName;
                result.AutoGranu = true;
                result.AutoHtml = false;
                result.OpenHtml = true;
                result.HtmlName = DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:RESULT_DIR") + "\\" + "An_Report1" + ".html";
                result.AutoSave = false;
                result.AutoAnalyze = false;
                result.AutoClose = false;
                result.SaveName = DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:RESULT_DIR") + "\\" + "An_Session1";
            }
            catch {
                result.Free();
                throw;
            }
            return result;
        }
        /// <summary>
        /// Copies the focused template into the option controls, the graph list and the report
        /// grid, with handling suppressed so nothing is written back. With no focused template, the
        /// controls are disabled.
        /// </summary>
        internal void ShowItem() {
            TTemplateListItem lListItem = TemplateListItemSelected;
            int lInd;
            string lTitle = default;
            string lDescription = default;
            if (lListItem != null) {
                FStopOnChangeHandling = true;
                try {
                    EnableAll(true);
                    chbAutoGranu.Checked = lListItem.AutoGranu;
                    chbAutoHtml.Checked = lListItem.AutoHtml;
                    edHtmlFile.Text = lListItem.HtmlName;
                    chbAutoSave.Checked = lListItem.AutoSave;
                    edSaveFile.Text = lListItem.SaveName;
                    btnBrowseSave.Enabled = lListItem.AutoSave;
                    chbAutoAnalyze.Checked = lListItem.AutoAnalyze;
                    chbGenerateRichReports.Checked = lListItem.AutoGenerateRichReports;
                    // These calls set the enabled state of the dependent controls from the values
                    // just loaded; AutoHTMLEnableChanged also ticks or clears the open-report box.
                    AutoHTMLEnableChanged(chbAutoHtml.Checked);
                    AutoSaveEnableChanged(lListItem.AutoClose, lListItem.AutoSave);
                    // The old graph rows are removed before the focused template's graphs are
                    // added, each row with its description as Data.
                    ClearGraphList();
                    for (lInd = 0; lInd <= lListItem.GraphsCount - 1; lInd++) {
                        if (lListItem.GraphByIndex(lInd, ref lTitle, ref lDescription)) {
                            lwGraphList.AddItem(lTitle, lDescription);
                        }
                    }
                    // The grid reads from the template's own data source, so clicks handled in
                    // GridViewCellClick change that template.
                    GridView.DataController.CustomDataSource = lListItem.RichReportGridDataSource;
                    lListItem.RichReportGridDataSource.CustomizeColumns(GridView, false);
                    Grid.Refresh();
                    // The group caption gets a space on each side of the UI name.
                    gbPages.Caption = " " + lListItem.UiName + " ";
                }
                finally {
                    FStopOnChangeHandling = false;
                }
                // The first graph is selected after the flag is cleared, so lwGraphListSelectItem
                // runs and fills the description box.
                if (lwGraphList.Items.Count > 0) {
                    lwGraphList.ItemFocused = lwGraphList.Items[0];
                    lwGraphList.ItemFocused.Selected = true;
                }
            }
            else {
                EnableAll(false);
            }
        }
        /// <summary>
        /// Normalizes each template's names before saving. TemplateName loses any extension and
        /// TemplatePath gains a trailing backslash. SaveName loses trailing backslashes and an .lra
        /// extension in any case, and HtmlName loses trailing backslashes and ends in .html.
        /// Example: C:\R\S1.LRA becomes C:\R\S1, and C:\R\rep.htm becomes C:\R\rep.html.
        /// </summary>
        internal void CorrectNames() {
            int lInd;
            TTemplateListItem lListItem;
            for (lInd = 0; lInd <= TemplateListCount - 1; lInd++) {
                lListItem = this[lInd];
                lListItem.TemplateName = GetFileNameWOutExt(lListItem.TemplateName);
                // SaveData joins TemplatePath and TemplateName by plain concatenation, so the
                // trailing backslash is needed.
                lListItem.TemplatePath = SysUtils.IncludeTrailingBackslash(lListItem.TemplatePath);
                lListItem.SaveName = lListItem.SaveName.TrimEnd('\\');
                if (System.IO.Path.GetExtension(lListItem.SaveName).ToLower() == ".lra")
                    lListItem.SaveName = System.IO.Path.ChangeExtension(lListItem.SaveName, null);
                lListItem.HtmlName = System.IO.Path.ChangeExtension(lListItem.HtmlName.TrimEnd('\\'), ".html");
            }
        }
        internal int GetTemplateListCount() {
            int result = lwTemplatesList.Items.Count;
            return result;
        }
        /// <summary>
        /// The default is the first row carrying image index 4, or -1 when none does; until
        /// SaveData writes it, the list icons are the only record of the default.
        /// </summary>
        internal int GetDefaultTemplate() {
            int i;
            int result;
            for (i = 0; i <= lwTemplatesList.Items.Count - 1; i++) {
                if (lwTemplatesList.Items[i].ImageIndex == 4) {
                    result = i;
                    return result;
                }
            }
            result = -1;
            return result;
        }
        /// <summary>
        /// First rewrites the main INI's template list from the rows in list order, with the count
        /// and the default index, and writes it to disk; then saves each item's options into its
        /// own .tem file. Returns an empty string when all succeeded, otherwise the failure
        /// messages. A missing .tem file is skipped without a message.
        /// </summary>
        internal string SaveData() {
            TTemplateListItem lListItem;
            string result = "";
            int lInd;
            int lNumOfItems;
            // With no rows, nothing is written, not even the count.
            if (TemplateListCount > 0) {
                for (lInd = 0; lInd <= TemplateListCount - 1; lInd++) {
                    lListItem = this[lInd];
                    GetMainIniFile().WriteString("AvailableTemplates", "Template" + SysUtils.IntToStr(lInd) + "_Name", lListItem.TemplateName);
                    GetMainIniFile().WriteString("AvailableTemplates", "Template" + SysUtils.IntToStr(lInd) + "_Path", lListItem.TemplatePath);
                }
                GetMainIniFile().WriteInteger("AvailableTemplates", "NumOfTemplates", TemplateListCount);
                SaveDefaultTemplate(DefaultTemplate);
                GetMainIniFile().UpdateFile();
                lNumOfItems = TemplateListCount;
                for (lInd = 0; lInd <= lNumOfItems - 1; lInd++) {
                    lListItem = this[lInd];
                    string lIniName = GetTemplateIniFileName(lListItem.TemplatePath + lListItem.TemplateName, lListItem.TemplateName);
                    if (SysUtils.FileExists(lIniName)) {
                        MyIniFiles.TMyMemIniFile lTemplateIni = null;
                        try {
                            // A .tem file that cannot be opened is reported as a permission
                            // problem for that template's folder, and the next template is tried.
                            lTemplateIni = new MyIniFiles.TMyMemIniFile(lIniName, false);
                        }
                        catch {
                            result = DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_WRITE_PERMISSION") + ": " + lListItem.TemplatePath;
                            continue;
                        }
                        try {
                            lListItem.SaveToIni(lTemplateIni);
                        }
                        catch {
                            // A failure while saving appends a line naming the template and its
                            // folder.
                            result = result + "\r\n" + DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FAILED_TO_UPDATE_TEMPLATE") + ": " + lListItem.TemplateName + "\n" + "\n" + DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_WRITE_PERMISSION") + ": " + lListItem.TemplatePath;
                        }
                        finally {
                            lTemplateIni.Free();
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Writes the default index under the key DeafaultTemplate, the key FillTemplatesList reads
        /// back and anDeleteExecute also writes.
        /// </summary>
        internal void SaveDefaultTemplate(int aDefaultTemplateIndex) {
            GetMainIniFile().WriteInteger("AvailableTemplates", "DeafaultTemplate", aDefaultTemplateIndex);
        }
        /// <summary>
        /// Uses the focused row, not the selection, and returns null when no row has focus; every
        /// option handler goes through this.
        /// </summary>
        internal TTemplateListItem GetTemplateListItemSelected() {
            TTemplateListItem result;
            if (lwTemplatesList.ItemFocused != null)
                result = this[lwTemplatesList.ItemFocused.Index];
            else
                result = null;
            return result;
        }
        /// <summary>
        /// Replaces the item's graphs with those the .tem file lists. Workspace NumResults gives
        /// the result count, each ResultN section gives NumGraphs, and each title and description
        /// is read from ResultN_GraphM plus GRAPH_EXTENSION. Example: NumResults 2 with NumGraphs 1
        /// and 2 reads Result0_Graph0, Result1_Graph0 and Result1_Graph1.
        /// </summary>
        internal void AddGraphs(MyIniFiles.TMyMemIniFile aTemplateFile, TTemplateListItem aListItem) {
            aListItem.ClearGraphs();
            MyIniFiles.TMyMemIniFile lGraphFile;
            int lInd, lCfgInd, lNumOfResults, lNumOfGraphs;
            string lIniPath, lGraphIniFileName;
            // The graph files sit in the same folder as the .tem file.
            lIniPath = SysUtils.IncludeTrailingBackslash(SysUtils.ExtractFilePath(aTemplateFile.FileName));
            lNumOfResults = aTemplateFile.ReadInteger("Workspace", "NumResults", 0);
            for (lCfgInd = 0; lCfgInd <= lNumOfResults - 1; lCfgInd++) {
                lNumOfGraphs = aTemplateFile.ReadInteger("Result" + SysUtils.IntToStr(lCfgInd), "NumGraphs", 0);
                for (lInd = 0; lInd <= lNumOfGraphs - 1; lInd++) {
                    lGraphIniFileName = lIniPath + "Result" + SysUtils.IntToStr(lCfgInd) + "_Graph" + SysUtils.IntToStr(lInd) + global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
                    lGraphFile = new MyIniFiles.TMyMemIniFile(lGraphIniFileName, false);
                    try {
                        aListItem.AddGraph(lGraphFile.ReadString("BasicInfo", "Title", ""), lGraphFile.ReadString("BasicInfo", "Description", ""));
                    }
                    finally {
                        lGraphFile.Free();
                    }
                }
            }
        }
        /// <summary>
        /// Each row's TTemplateListItem is freed before the rows are cleared, since this form owns
        /// those items.
        /// </summary>
        internal void ClearTemplateList() {
            int lInd = 0;
            for (lInd = 0; lInd <= lwTemplatesList.Items.Count - 1; lInd++) {
                if (lwTemplatesList.Items[lInd].Data != null)
                    ((TTemplateListItem)lwTemplatesList.Items[lInd].Data).Free();
            }
            lwTemplatesList.Clear();
        }
        /// <summary>
        /// Frees each graph row's Data before the rows are cleared.
        /// </summary>
        internal void ClearGraphList() {
            int i = 0;
            for (i = 0; i <= lwGraphList.Items.Count - 1; i++) {
                if (lwGraphList.Items[i].Data != null)
                    TObjectHelper.Free(lwGraphList.Items[i].Data);
            }
            lwGraphList.Clear();
        }
        /// <summary>
        /// Opens aTemplateDir\aTemplateName.tem and, for each graph it lists that has a matching
        /// .cfg file, writes that file's full path into the graph file's Graph Definitions
        /// ChartFile and saves it. Example: in C:\T\Bar, Result0_Graph1's graph file gets
        /// C:\T\Bar\Result0_Graph1.cfg. Graphs without a .cfg stay unchanged.
        /// </summary>
        internal void CorrectPathsToCfgInDef(string aTemplateDir, string aTemplateName) {
            int i;
            int x;
            MyIniFiles.TMyMemIniFile lGrafIni;
            string lDir = SysUtils.IncludeTrailingBackslash(aTemplateDir);
            string lGrafFile;
            string lChartFile;
            MyIniFiles.TMyMemIniFile lMainIni = new MyIniFiles.TMyMemIniFile(GetTemplateIniFileName(lDir, aTemplateName), false);
            try {
                int i1 = lMainIni.ReadInteger("Workspace", "NumResults", 0);
                for (i = 0; i <= i1 - 1; i++) {
                    int i2 = lMainIni.ReadInteger("Result" + SysUtils.IntToStr(i), "NumGraphs", 0);
                    for (x = 0; x <= i2 - 1; x++) {
                        lGrafFile = lDir + "Result" + SysUtils.IntToStr(i) + "_Graph" + SysUtils.IntToStr(x)
                            + global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
                        lChartFile = lDir + "Result" + SysUtils.IntToStr(i) + "_Graph" + SysUtils.IntToStr(x) + ".cfg";
                        if (SysUtils.FileExists(lChartFile)) {
                            lGrafIni = new MyIniFiles.TMyMemIniFile(lGrafFile, false);
                            try {
                                lGrafIni.WriteString("Graph Definitions", "ChartFile", lChartFile);
                                lGrafIni.UpdateFile();
                            }
                            finally {
                                lGrafIni.Free();
                            }
                        }
                    }
                }
            }
            finally {
                lMainIni.Free();
            }
        }
        /// <summary>
        /// Focuses and selects a row, which fires lwTemplatesListSelectItem and so ShowItem unless
        /// handling is suppressed. An index outside the list throws, so -1 must not be passed for
        /// an empty list.
        /// </summary>
        internal TListItem SelectItem(int aIndex) {
            TListItem result;
            if (aIndex >= 0 && aIndex < lwTemplatesList.Items.Count) {
                lwTemplatesList.ItemFocused = lwTemplatesList.Items[aIndex];
                lwTemplatesList.ItemFocused.Selected = true;
                result = lwTemplatesList.ItemFocused;
            }
            else {
                throw new ETemplateOptionsDlg(SysUtils.Format(
                    "TTemplateOptionsDlg.SelectItem: index %d out of bounds.", new object[] { aIndex }));
            }
            return result;
        }
        /// <summary>
        /// Shows the error for a failed file rename with the file name and the exception text.
        /// </summary>
        internal void ErrorFailedToRenameFile(string aFileName, string aMessage) {
            Dialogs.MessageDlg(SysUtils.Format(DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.ErrorFailedToRenameFile:MSG_Failed_To_Rename_File"), new object[] { aFileName,
                    aMessage }),
                TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
        }
        /// <summary>
        /// Copies the files of aFrom into aTo with the shell file operation. Returns false without
        /// a message when aFrom is missing, and shows the shell's error code when the copy fails.
        /// </summary>
        internal bool DoCopyDirectory(string aFrom, string aTo) {
            bool result = FileCtrl.DirectoryExists(aFrom);
            if (result) {
                int res;
                _SHFILEOPSTRUCT s = new _SHFILEOPSTRUCT();
                s.Wnd = IntPtr.Zero;
                s.wFunc = ShellAPI.FO_COPY;
                // The shell expects each path list to end with two null characters; *.* copies the
                // folder's contents, FOF_FILESONLY limits the wildcard to files, and
                // FOF_NOCONFIRMMKDIR creates aTo without asking.
                s.pFrom = System.IO.Path.Combine(aFrom, "*.*") + "\0\0";
                s.pTo = aTo + "\0\0";
                s.fFlags = ShellAPI.FOF_NOCONFIRMMKDIR | ShellAPI.FOF_FILESONLY;
                s.fAnyOperationsAborted = false;
                s.hNameMappings = IntPtr.Zero;
                s.lpszProgressTitle = "";
                res = ShellAPI.SHFileOperation(s);
                // A zero result from the shell means success.
                result = res == 0;
                if (!result) {
                    Dialogs.MessageDlg(SysUtils.Format(DelphiSystem.LoadResString(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg), "TemplatesOptionsDlg:TTemplateOptionsDlg.DoCopyDirectory:Failed_To_Copy_Directory"), new object[] { aFrom, aTo, res }),
                        TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
                }
            }
            return result;
        }
        /// <summary>
        /// With HTML output on, enables the path box, browse button and open-report box, and sets
        /// the open-report tick to the same value. Runs under PushStopOnChange, so
        /// chbOpenHtmlReportClick does not store that tick.
        /// </summary>
        internal void AutoHTMLEnableChanged(bool aEnabled) {
            PushStopOnChange();
            try {
                edHtmlFile.Enabled = aEnabled;
                btnBrowseHtml.Enabled = aEnabled;
                chbOpenHtmlReport.Enabled = aEnabled;
                chbOpenHtmlReport.Checked = aEnabled;
            }
            finally {
                PopStopOnChange();
            }
        }
        /// <summary>
        /// The save path box and browse button follow auto-save; auto-close is ticked only when
        /// both flags are true and is greyed when auto-save is off. Example: (true, false) leaves
        /// auto-close unticked and disabled.
        /// </summary>
        internal void AutoSaveEnableChanged(bool aAutoCloseEnabled, bool aAutoSaveEnabled) {
            PushStopOnChange();
            try {
                edSaveFile.Enabled = aAutoSaveEnabled;
                btnBrowseSave.Enabled = aAutoSaveEnabled;
                chbAutoClose.Checked = aAutoCloseEnabled & aAutoSaveEnabled;
                chbAutoClose.Enabled = aAutoSaveEnabled;
            }
            finally {
                PopStopOnChange();
            }
        }
        /// <summary>
        /// Saves the current flag and then sets it. PopStopOnChange restores the saved value, so a
        /// caller that already had the flag set, such as ShowItem, still has it set after the pair.
        /// </summary>
        internal void PushStopOnChange() {
            FStopOnChangeHandlingStack = FStopOnChangeHandling;
            FStopOnChangeHandling = true;
        }
        internal void PopStopOnChange() {
            FStopOnChangeHandling = FStopOnChangeHandlingStack;
        }
        /// <summary>
        /// Shows an input prompt with aName as the starting text. The text is trimmed even on
        /// cancel, and on OK it is cut to 80 characters: a 95-character entry keeps its first 80.
        /// Returns false on cancel.
        /// </summary>
        internal bool AskUserToInputName(string aCaption, string aPromt, ref string aName) {
            bool result = Dialogs.InputQuery(aCaption, aPromt, ref aName);
            aName = aName.Trim();
            if (result && aName.Length > 80) {
                aName = aName.Substring(0, 80);
            }
            return result;
        }
        /// <summary>
        /// Exact, case-sensitive comparison against every row's UiName.
        /// </summary>
        internal bool UINameExists(string aName) {
            int i;
            for (i = 0; i <= TemplateListCount - 1; i++) {
                if (aName == this[i].UiName) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Indexed access to row items, exposed as TemplateListItem; an out-of-range index throws
        /// through GetTemplateListItem.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("TemplateListItem")]
        [System.ComponentModel.Browsable(false)]
        public TTemplateListItem this[int aIndex] => GetTemplateListItem(aIndex);

        /// <summary>
        /// The focused row's item, or null.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TTemplateListItem TemplateListItemSelected => GetTemplateListItemSelected();

        /// <summary>
        /// The number of rows in the template list.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int TemplateListCount => GetTemplateListCount();

        /// <summary>
        /// The index of the row marked as default, or -1.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DefaultTemplate => GetDefaultTemplate();

        /// <summary>
        /// Which button closed the dialog, for the caller to read after ShowModal.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TResultType ResultType => FResultType;

        /// <summary>
        /// Prepares the dialog and must be called before it is shown. It stores the new-template
        /// callback, resets the result and suppression flags, and enables Apply and New only when
        /// the main form has results. It also sets help contexts, loads report templates before any
        /// item is built from them, and fills the template list.
        /// </summary>
        public void GetData(
                        TSaveDataToNewTemplateIni aSaveDataToNewTemplateIni) {
            FSaveDataToNewTemplateIni = aSaveDataToNewTemplateIni;
            FResultType = TResultType.rtNone;
            FStopOnChangeHandling = false;
            FStopOnChangeHandlingStack = false;
            // Asks the main form to check for a missing default template before the list is read.
            MainUnit.Units.MainUnit.MainForm.CheckForDefaultTemplateNotDefined();
            btnApplyToSession.Enabled = MainUnit.Units.MainUnit.MainForm.ResultManager.GetResultCount() > 0;
            SetHelpContext(581);
            if (FReportTemplateList != null) {
                FReportTemplateList.Load();
            }
            FillTemplatesList();
            anNew.Enabled = MainUnit.Units.MainUnit.MainForm.ResultManager.GetResultCount() > 0;
        }
        /// <summary>
        /// Builds a template's .tem path: the folder, then the base name with any extension
        /// dropped, then .tem. Example: (C:\T\Foo, Foo.x) gives C:\T\Foo\Foo.tem.
        /// </summary>
        public static string GetTemplateIniFileName(string aTemplatePath, string aTemplateName) {
            string result;
            string lFileName = "";
            lFileName = GetFileNameWOutExt(aTemplateName);
            result = SysUtils.IncludeTrailingBackslash(aTemplatePath) + lFileName + ".tem";
            return result;
        }
        /// <summary>
        /// Returns the file-name part cut at its first dot. DelphiSystem.Pos is 1-based, so a dot
        /// at position lPos leaves lPos-1 characters. Example: C:\x\a.b.tem gives a.
        /// </summary>
        public static string GetFileNameWOutExt(string aFileName) {
            int lPos;
            string result;
            result = SysUtils.ExtractFileName(aFileName);
            lPos = DelphiSystem.Pos(".", result);
            if (lPos > 0)
                result = result.Substring(0, lPos - 1);
            return result;
        }
        /// <summary>
        /// Runs the class constructor of the TemplatesOptionsDlg.Units.TemplatesOptionsDlg type
        /// before this form class is first used.
        /// </summary>
        static TTemplateOptionsDlg() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TemplatesOptionsDlg.Units.TemplatesOptionsDlg).TypeHandle);
        }
        public TTemplateOptionsDlg(System.ComponentModel.Component AOwner) : base(AOwner) {  }
    }
}
