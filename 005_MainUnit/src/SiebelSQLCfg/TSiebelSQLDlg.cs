/*
 * Provides a dialog for editing a list of application servers kept in the SiebelDBSQL section of
 * an ini settings file. Each row holds a name, a time-zone choice taken from the second column's
 * combo items, and a time difference. The UseAppsSettings flag is bound to a check box. FormCreate
 * caches the grid's data controller before loading, and setting SettingsFileName loads again from
 * the new file. A rename that clashes with another row is re-prompted until unique or cancelled,
 * and OK saves through SaveSettings before closing.
 */
namespace SiebelSQLCfg
{
    using System;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using LraConstants.Units;
    using Lra_Functions.Units;
    using UIGeneralClasses.Units;
    using SiebelSQLCfg.Units;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [TUnitName("SiebelSQLCfg")]
    public partial class TSiebelSQLDlg : LraBaseForm.TAForm
    {
        public TButton btnCancel;
        public TButton btnHelp;
        public TButton btnOK;
        public cxGrid.TcxGrid AppServerList;
        public cxGridTableView.TcxGridTableView AppServerListTableView1;
        public cxGridLevel.TcxGridLevel AppServerListLevel1;
        public cxGridTableView.TcxGridColumn AppServerListTableView1Column1;
        public cxGridTableView.TcxGridColumn AppServerListTableView1Column2;
        public cxGridTableView.TcxGridColumn AppServerListTableView1Column3;
        public TButton btnDelete;
        public TButton btnInsert;
        public TCheckBox cbTimeSettings;
        /// <summary>
        /// Set through SettingsFileName, which goes through InitSettings.
        /// </summary>
        internal string m_SettingsFileName;
        /// <summary>
        /// Cached by InitGrid; it is null before then, so InitGrid must run before LoadSettings or
        /// any grid edit.
        /// </summary>
        internal cxGridCustomTableView.TcxGridDataController AppServerListDataController;

        public TSiebelSQLDlg(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// AppServerExists skips the edited row, so keeping a row's own name is not a clash. A
        /// clash re-prompts with InputQuery until the name is unique; cancelling deletes the row.
        /// </summary>
        public void AppServerListTableView1Column1PropertiesEditValueChanged(Object Sender)
        {
            string tmpName;
            int AppItemSelected;
            // -1 means no focused record, and then no check is made.
            AppItemSelected = AppServerListDataController.FocusedRecordIndex;
            if (AppItemSelected != -1)
            {
                tmpName = (Sender as cxTextEdit.TcxTextEdit).Text;
                while (AppServerExists(tmpName, AppItemSelected))
                {
                    if (!Borland.Vcl.Units.Dialogs.InputQuery(global::LraConstants.Units.LraConstants.APP_ALREADY_EXISTS, global::LraConstants.Units.LraConstants.APP_SRV_NAME, ref tmpName))
                    {
                        AppServerListDataController.DeleteRecord(AppItemSelected);
                        return;
                    }
                }
                (Sender as cxTextEdit.TcxTextEdit).EditValue = tmpName;
            }
        }

        public void FormCreate(Object Sender)
        {
            InitGrid();
            LoadSettings();
        }

        public void btnOKClick(Object Sender)
        {
            SaveSettings();
            ModalResult = TModalResult.mrOk;
        }

        public void btnHelpClick(Object Sender)
        {
            Borland.Vcl.Units.Forms.Application.HelpCommand(1, 1201);
        }

        public void btnDeleteClick(Object Sender)
        {
            AppServerListDataController.DeleteRecord(AppServerListDataController.FocusedRecordIndex);
        }

        internal void LoadSettings()
        {
            int Count;
            int j;
            int n;
            string Name;
            string tmpstr;
            string AppServerName;
            bool tmpBool;
            MyIniFiles.TMyMemIniFile SettingsFile = new MyIniFiles.TMyMemIniFile(m_SettingsFileName, false);
            // Entries are read as AppSDBD0Name, AppSDBD0TZone, AppSDBD0TDiff and so on.
            // LoadSettings appends rows and does not clear those already in the grid.
            Count = SettingsFile.ReadInteger("SiebelDBSQL", "AppSDBDSrvCount", 0);
            cbTimeSettings.Checked = SettingsFile.ReadBool("SiebelDBSQL", "UseAppsSettings", false);
            for (j = 0; j <= Count - 1; j += 1)
            {
                Name = "AppSDBD" + SysUtils.IntToStr(j);
                tmpstr = SettingsFile.ReadString("SiebelDBSQL", Name + "Name", "");
                // Blank names are skipped, so the grid can end up with fewer rows than Count.
                if (SysUtils.Trim(tmpstr) != "")
                {
                    tmpBool = SettingsFile.ReadBool("SiebelDBSQL", Name + "TZone", true);
                    AppServerName = tmpstr;
                    n = AppServerListDataController.AppendRecord();
                    AppServerListDataController.set_Values(n, 0, AppServerName);
                    // TZone true (the default) selects the first combo item and false the second;
                    // the column stores the item text, not the bool.
                    if (tmpBool)
                    {
                        AppServerListDataController.set_Values(n, 1, (AppServerListTableView1Column2.Properties as cxDropDownEdit.TcxComboBoxProperties).Items[0]);
                    }
                    else
                    {
                        AppServerListDataController.set_Values(n, 1, (AppServerListTableView1Column2.Properties as cxDropDownEdit.TcxComboBoxProperties).Items[1]);
                    }
                    // The time difference is kept as text, defaulting to "0".
                    AppServerListDataController.set_Values(n, 2, SettingsFile.ReadString("SiebelDBSQL", Name + "TDiff", "0"));
                }
            }
            SettingsFile.Free();
        }

        internal void InitSettings(string sFileName)
        {
            m_SettingsFileName = sFileName;
            LoadSettings();
        }

        internal void InitGrid()
        {
            // Blanks the text the grid shows when it has no rows.
            cxClasses.Units.cxClasses.cxSetResourceStringNet(cxGridStrs.Units.cxGridStrs.scxGridNoDataInfoText, "");
            AppServerListDataController = AppServerListTableView1.DataController;
        }

        internal bool AppServerExists(string sAppServerName, int RecordIndex)
        {
            int j;
            bool result = false;
            // Names are compared with StrEqualUC against column 0 of every other record, in a
            // linear scan that stops at the first match.
            for (j = 0; j <= (AppServerListDataController.RecordCount) - 1; j += 1)
            {
                if (j != RecordIndex)
                {
                    if (global::Lra_Functions.Units.Lra_Functions.StrEqualUC(Convert.ToString(AppServerListDataController.get_Values(j, 0)), sAppServerName))
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        [Browsable(false)]
        public string SettingsFileName
        {
            // Write-only: assigning a file name loads its settings straight away.
            set
            {
                InitSettings(value);
            }
        }

    }
}
