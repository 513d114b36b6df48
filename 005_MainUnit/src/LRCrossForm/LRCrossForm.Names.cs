namespace LRCrossForm
{
    public partial class TCrossForm
    {
        /// <summary>
        /// Written from its callers (adding a result to the list): the result's file name (the
        /// text after the last backslash) is kept in m_ResNames in list order, as DeleteBtnClick
        /// reads it back. 0 when the name is new (it is added), 2 when a result of that name is
        /// already in the list (nothing is added). 1 (a clash that could not be renamed) does not
        /// arise here, since names are not changed.
        /// </summary>
        internal int CheckIfSameResultName(ref string sResult)
        {
            if (this.m_ResNames == null) this.m_ResNames = new Borland.Vcl.TStringList();
            string sName = CopyStr(Workarounds.Units.Workarounds.AnsiStrRScan(sResult, '\\'), 2, int.MaxValue);
            if (string.IsNullOrEmpty(sName)) sName = sResult;
            if (this.m_ResNames.IndexOf(sName) != -1) return 2;
            this.m_ResNames.Add(sName);
            return 0;
        }
    
        /// <summary>
        /// The Add button, written from its callers: a result is picked through the test-management
        /// UI's open-result dialog, as the main window's New picks one, and a result of the file
        /// system (a .lrr) goes into the next row of m_ResultsData and the list (AddToResultCheckList).
        /// </summary>
        public void AddBtnClick(object Sender)
        {
            this.m_UiManager.ShowOpenResultDialog((int)this.Handle, this.m_LastOpendDir, this.m_SupportedTypes);
            string sPath = this.m_UiManager.FileSystemPath;
            if (string.IsNullOrEmpty(sPath) || !Lra_Functions.Units.Lra_Functions.StrTail(sPath, ".lrr")) return;
            this.m_LastOpendDir = Borland.Vcl.Units.SysUtils.ExtractFileDir(sPath);
            this.m_ResultsData[this.GetResultCount()] = new LRTypes.TResultDataRec { sLocalPathe = sPath, iTestID = -1, iRunID = -1 };
            this.AddToResultCheckList();
        }
    }
}
