namespace SiebelSQLCfg
{
    public partial class TSiebelSQLDlg
    {
        /// <summary>
        /// Written from its caller (btnOKClick): the reverse of LoadSettings - each grid row is
        /// written as AppSDBD&lt;n&gt;Name/TZone/TDiff in section SiebelDBSQL (TZone true for the
        /// combo's first item), with the row count and the UseAppsSettings switch.
        /// </summary>
        internal void SaveSettings()
        {
            MyIniFiles.TMyMemIniFile SettingsFile = new MyIniFiles.TMyMemIniFile(m_SettingsFileName, false);
            SettingsFile.EraseSection("SiebelDBSQL");
            int Count = AppServerListDataController.RecordCount;
            SettingsFile.WriteInteger("SiebelDBSQL", "AppSDBDSrvCount", Count);
            SettingsFile.WriteBool("SiebelDBSQL", "UseAppsSettings", cbTimeSettings.Checked);
            object FirstZone = (AppServerListTableView1Column2.Properties as cxDropDownEdit.TcxComboBoxProperties).Items[0];
            for (int j = 0; j <= Count - 1; j++)
            {
                string Name = "AppSDBD" + Borland.Vcl.Units.SysUtils.IntToStr(j);
                SettingsFile.WriteString("SiebelDBSQL", Name + "Name", System.Convert.ToString(AppServerListDataController.get_Values(j, 0)));
                SettingsFile.WriteBool("SiebelDBSQL", Name + "TZone", object.Equals(System.Convert.ToString(AppServerListDataController.get_Values(j, 1)), System.Convert.ToString(FirstZone)));
                SettingsFile.WriteString("SiebelDBSQL", Name + "TDiff", System.Convert.ToString(AppServerListDataController.get_Values(j, 2)));
            }
            SettingsFile.UpdateFile();
            SettingsFile.Free();
        }
    }
}
