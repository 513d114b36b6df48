/*
 * Holds the lookup keys for the template options dialog's messages and prepares every unit the
 * dialog depends on before its own module setup. Most keys name TTemplateOptionsDlg and one of its
 * methods in the key text, which groups each message under the dialog step it belongs to. The
 * static constructor forces the listed units' class constructors in a fixed order, with the cx
 * grid and editor units ahead of MainUnit, then calls InitializeModule, whose body is empty. The
 * nested class declares one field for each type the unit works with, including the generic forms
 * used with lists of report and template pairs.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using DockContentWrapper.Units;
using DockPanelWrapperLib;
using WeifenLuo.WinFormsUI.Docking;
using VCLHack.Units;

namespace TemplatesOptionsDlg.Units
{
    public sealed class TemplatesOptionsDlg
    {
        /// <summary>
        /// Each constant here is a lookup key marked by TResourceKeyStringAttribute, not
        /// user-facing text. This first key holds only the unit name and the message name, without
        /// the TTemplateOptionsDlg method segment that the later keys carry.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string MSG_InputQuery_TemplateName = "TemplatesOptionsDlg:MSG_InputQuery_TemplateName";

        /// <summary>
        /// This key and the next two carry the same anAddFromFileExecute segment, which groups
        /// three messages under one dialog action.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string ResChangeTemplateName = "TemplatesOptionsDlg:TTemplateOptionsDlg.anAddFromFileExecute:MSG_Change_TemplateName";

        [TResourceKeyStringAttribute]
        public const string ResInputQueryAddFromFile = "TemplatesOptionsDlg:TTemplateOptionsDlg.anAddFromFileExecute:MSG_InputQuery_Add_From_File";

        [TResourceKeyStringAttribute]
        public const string ResFailedToRenameDir = "TemplatesOptionsDlg:TTemplateOptionsDlg.anAddFromFileExecute:MSG_Failed_To_Rename_Dir";

        /// <summary>
        /// This is the only key under the anDuplicateExecute segment.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string ResInputQueryDuplicate = "TemplatesOptionsDlg:TTemplateOptionsDlg.anDuplicateExecute:MSG_InputQuery_Duplicate";

        /// <summary>
        /// This key and the next share the anDeleteExecute segment and hold the two messages named
        /// MSG_Sure_To_Delete and MSG_Cannot_Delete_Default.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string ResSureToDelete = "TemplatesOptionsDlg:TTemplateOptionsDlg.anDeleteExecute:MSG_Sure_To_Delete";

        [TResourceKeyStringAttribute]
        public const string ResCannotDeleteDefault = "TemplatesOptionsDlg:TTemplateOptionsDlg.anDeleteExecute:MSG_Cannot_Delete_Default";

        [TResourceKeyStringAttribute]
        public const string ResInputQueryAddNew = "TemplatesOptionsDlg:TTemplateOptionsDlg.anNewExecute:MSG_InputQuery_Add_New";

        /// <summary>
        /// Its segment names lwTemplatesListEdited, not an "an"-prefixed action like the keys
        /// above.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string ResWrongTemplateName = "TemplatesOptionsDlg:TTemplateOptionsDlg.lwTemplatesListEdited:MSG_Wrong_Template_Name";

        /// <summary>
        /// ErrorFailedToRenameFile appears as its own method segment, separate from the
        /// directory-rename key under anAddFromFileExecute.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string ResFailedToRenameFile = "TemplatesOptionsDlg:TTemplateOptionsDlg.ErrorFailedToRenameFile:MSG_Failed_To_Rename_File";

        /// <summary>
        /// This key and the next both end in FormatStr and sit under the two browse click handlers,
        /// one for HTML and one for Save.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string ResHtmlFormatStr = "TemplatesOptionsDlg:TTemplateOptionsDlg.btnBrowseHtmlClick:MSG_HTML_FormatStr";

        [TResourceKeyStringAttribute]
        public const string ResSaveFormatStr = "TemplatesOptionsDlg:TTemplateOptionsDlg.btnBrowseSaveClick:MSG_Save_FormatStr";

        /// <summary>
        /// The two FormCreate keys are grouped here: one for a template path that does not exist
        /// and one for a directory that failed to be created.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string ResTemplatePathNotExist = "TemplatesOptionsDlg:TTemplateOptionsDlg.FormCreate:MSG_Template_Path_Not_Exist";

        [TResourceKeyStringAttribute]
        public const string ResFailedToCreateDirectory = "TemplatesOptionsDlg:TTemplateOptionsDlg.FormCreate:MSG_Failed_To_Create_Directory";

        /// <summary>
        /// This key and the next belong to ValidateForm. Unlike most keys above, their names carry
        /// no MSG_ prefix, and the same holds for the copy-directory key below.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string ResAutomaticHtml = "TemplatesOptionsDlg:TTemplateOptionsDlg.ValidateForm:Automatic_HTML";

        [TResourceKeyStringAttribute]
        public const string ResAutomaticSave = "TemplatesOptionsDlg:TTemplateOptionsDlg.ValidateForm:Automatic_Save";

        [TResourceKeyStringAttribute]
        public const string ResFailedToCopyDirectory = "TemplatesOptionsDlg:TTemplateOptionsDlg.DoCopyDirectory:Failed_To_Copy_Directory";

        /// <summary>
        /// The body is empty. The static constructor calls it last, so anything added here would
        /// run after all the dependencies listed there are initialized.
        /// </summary>
        public static void InitializeModule()
        {
        }

        /// <summary>
        /// Runs at most once, before the first access to a static member; reading one of the const
        /// keys does not trigger it. The opening call names this type, whose constructor is already
        /// running on this thread, so that call returns at once. The rest run in the written order,
        /// so a unit listed later may rely on those listed before it, and a unit already
        /// initialized is not run again.
        /// </summary>
        static TemplatesOptionsDlg()
        {
            RuntimeHelpers.RunClassConstructor((typeof (TemplatesOptionsDlg)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Borland.Delphi.Units.System)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Windows)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Messages)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (SysUtils)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Classes)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Borland.Vcl.Units.Graphics)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Controls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Forms)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Dialogs)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LraBaseForm.Units.LraBaseForm)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (StdCtrls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (MyIniFiles.Units.MyIniFiles)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Lra_Functions.Units.Lra_Functions)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LraConstants.Units.LraConstants)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LraHelpDefs.Units.LraHelpDefs)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (FileCtrl)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Workarounds.Units.Workarounds)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxStyles.Units.cxStyles)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxCustomData.Units.cxCustomData)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxGraphics.Units.cxGraphics)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxFilter.Units.cxFilter)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxData.Units.cxData)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxDataStorage.Units.cxDataStorage)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxEdit.Units.cxEdit)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ExtCtrls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxControls.Units.cxControls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxGridCustomView.Units.cxGridCustomView)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxGridCustomTableView.Units.cxGridCustomTableView)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxGridTableView.Units.cxGridTableView)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxClasses.Units.cxClasses)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxGridLevel.Units.cxGridLevel)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxGrid.Units.cxGrid)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxTextEdit.Units.cxTextEdit)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxCheckBox.Units.cxCheckBox)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (uAnalysisTemplateGridStorer.Units.uAnalysisTemplateGridStorer)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxPC.Units.cxPC)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ImgList)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ToolWin)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxSplitter.Units.cxSplitter)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxListView.Units.cxListView)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxContainer.Units.cxContainer)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxGroupBox.Units.cxGroupBox)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ActnList)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ComCtrls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LraResult.Units.LraResult)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxDBEdit.Units.cxDBEdit)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Menus)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxLookAndFeelPainters.Units.cxLookAndFeelPainters)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxButtons.Units.cxButtons)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxMemo.Units.cxMemo)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LRView.Units.LRView)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ShellAPI)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Borland.Vcl.Units.Math)).TypeHandle);
            // MainUnit is initialized here, after the cx grid, edit and button units and before
            // the config, report and logging units that follow it.
            RuntimeHelpers.RunClassConstructor((typeof (MainUnit.Units.MainUnit)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LraConfigUtils.Units.LraConfigUtils)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LraReportViewFormObject.Units.LraReportViewFormObject)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (SessionStateRepGen.Units.SessionStateRepGen)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LogUtils.Units.LogUtils)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ReportCreator.Units.ReportCreator)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (VCLHack.Units.VCLHack)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (IniFiles)).TypeHandle);
            InitializeModule();
        }

        /// <summary>
        /// The fields have no initializers, and this class has no members beyond them.
        /// </summary>
        private sealed class TemplatesOptionsDlgTypeRefs
        {
            /// <summary>
            /// The two array types come first, followed by the template list and pair types.
            /// </summary>
            public bool[] TBoolArray;

            public string[] TStringArray;

            public ETemplateListItem ETemplateListItem;

            public TReportAndTemplatePair TReportAndTemplatePair;

            /// <summary>
            /// These ten fields cover the generic types that List&lt;TReportAndTemplatePair&gt;
            /// works with. They include the interfaces it implements (IEnumerable, ICollection,
            /// IList) and the types its members return or accept: enumerators, ReadOnlyCollection
            /// from AsReadOnly, IComparer or Comparison for Sort, Predicate for Find, and Action
            /// for ForEach.
            /// </summary>
            public IEnumerator<TReportAndTemplatePair> PairEnumerator;

            public IEnumerable<TReportAndTemplatePair> PairEnumerable;

            public ICollection<TReportAndTemplatePair> PairCollection;

            public IList<TReportAndTemplatePair> PairIList;

            public System.Collections.ObjectModel.ReadOnlyCollection<TReportAndTemplatePair> PairReadOnlyCollection;

            public IComparer<TReportAndTemplatePair> PairComparer;

            public Predicate<TReportAndTemplatePair> PairPredicate;

            public Action<TReportAndTemplatePair> PairAction;

            public Comparison<TReportAndTemplatePair> PairComparison;

            public List<TReportAndTemplatePair> PairList;

            /// <summary>
            /// After the generic forms come the unit's own pair list type, then the list item,
            /// result type, ini saver, error and dialog types.
            /// </summary>
            public TReportAndTemplatePairList TReportAndTemplatePairList;

            public TTemplateListItem TTemplateListItem;

            public TResultType TResultType;

            public TSaveDataToNewTemplateIni TSaveDataToNewTemplateIni;

            public ETemplateOptionsDlg ETemplateOptionsDlg;

            public TTemplateOptionsDlg TTemplateOptionsDlg;
        }
    }
}
