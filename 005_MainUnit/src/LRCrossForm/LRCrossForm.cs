/*
 * Runs a dialog where the user collects analysis results in a check list, with an array of result
 * records in which slot i describes list item i. AddExtResult and AddToResultCheckList fill the
 * slot at the current item count before adding the list item, so the count doubles as the next
 * free index; DeleteBtnClick shifts later slots down to keep both aligned. Initialize must supply
 * the QC session before AddExtResult gets a result with a test ID, or OkBtnClick meets an entry
 * flagged bIsFromTDResult, since both call it. On OK, flagged entries are downloaded and
 * optionally renamed, then the dialog closes with mrOk.
 */
using Analysis.Caesium;
using Analysis.Caesium.UI;
namespace LRCrossForm {
    using Borland.Vcl;
    using LraResult;
    using LRTypes;
    using UIGeneralClasses;
    using System.ComponentModel;
    using Borland.Delphi;
    using LraBaseForm;
    [TUnitName("LRCrossForm")]
    public partial class TCrossForm : TAForm {
        
        public TLabel Label1;
        
        public TButton AddBtn;
        
        public TButton DelBtn;
        
        public TCheckListBox CheckListBox1;
        
        public TButton OkBtn;
        
        public TButton CanBtn;
        
        public TCheckBox CheckBox1;
        
        public TButton HelpBtn;
        
        /// <summary>
        /// Holds 101 slots. Slots below GetResultCount() match list items, and the slot at
        /// GetResultCount() is the pending record that a caller fills before AddToResultCheckList.
        /// </summary>
        public LRTypes.TResultDataRec[] m_ResultsData = new LRTypes.TResultDataRec[101];
        
        internal TStringList m_ResNames;
        
        internal AnalysisQcIntegrationSession m_QcSession;
        
        internal AnalysisQcUiManager m_UiManager;
        
        internal string m_LastOpendDir;
        
        internal string m_UserDefDir;
        
        internal int[] m_SupportedTypes;
        
        /// <summary>
        /// Copies with a 1-based index and clamps the count. For example, with S "results", Index 3
        /// and Count 100, Count is cut to 7 - 2 = 5 and the result is "sults". A null string, an
        /// index below 1 or past the end, or a count of zero or less gives "".
        /// </summary>
        private static string CopyStr(string S, int Index, int Count) {
            if (((S == null) || (Index < 1) || (Index > S.Length) || (Count <= 0))) {
                return "";
            }
            if ((Count > (S.Length - (Index - 1)))) {
                Count = (S.Length - (Index - 1));
            }
            return S.Substring((Index - 1), Count);
        }
        
        public void CanBtnClick(object Sender) {
            this.ModalResult = TModalResult.mrCancel;
        }
        
        public void OkBtnClick(object Sender) {
            int iCounter;
            bool bAtLeastOneisChkd = false;
            // Any single checked item is enough, so the scan stops at the first one.
            for (iCounter = 0; (iCounter <= (this.GetResultCount() - 1)); iCounter++) {
                if ((this.CheckListBox1.get_Checked(iCounter) == true)) {
                    bAtLeastOneisChkd = true;
                    break;
                }
            }
            string sDownloadDir = default(string);
            if ((bAtLeastOneisChkd == false)) {
                Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.MUST_SELECT_AT_LEAST_ONE_BOX_OR_CHOOSE_CANCEL, Borland.Vcl.Units.Forms.Application.Title, 64);
            }
            else {
                this.m_ResNames.Free();
                // Goes through every entry, checked or not, but only entries flagged
                // bIsFromTDResult are downloaded.
                for (iCounter = 0; (iCounter <= (this.GetResultCount() - 1)); iCounter++) {
                    if (this.m_ResultsData[iCounter].bIsFromTDResult) {
                        UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.MSG_TD_DOWNLOAD, LraConstants.Units.LraConstants.PWAIT, "");
                        this.Repaint();
                        // sDownloadDir is passed by ref and receives the folder that the download
                        // went to; the local path is then built as that folder plus the run name
                        // plus ".lrr".
                        if (this.m_QcSession.DownloadTestResult(this.m_ResultsData[iCounter].iTestID, this.m_ResultsData[iCounter].iRunID, "*.*", ref sDownloadDir)) {
                            string sRunName = this.m_QcSession.GetRunName(this.m_ResultsData[iCounter].iTestID, this.m_ResultsData[iCounter].iRunID);
                            this.m_ResultsData[iCounter].sLocalPathe = (sDownloadDir + (sRunName + ".lrr"));
                            if (!string.IsNullOrEmpty(this.m_ResultsData[iCounter].sNewResName)) {
                                string sLocalPathe = this.m_ResultsData[iCounter].sLocalPathe;
                                // Takes the text from the last backslash on and drops its first
                                // character, leaving the file name. For example, "dir\run.lrr" (11
                                // chars) gives "run.lrr" (7), so iDirLen is 4 and the new path is
                                // "dir\" plus sNewResName.
                                string sFileName = CopyStr(Workarounds.Units.Workarounds.AnsiStrRScan(sLocalPathe, '\\'), 2, int.MaxValue);
                                int iDirLen = (((sLocalPathe == null) ? 0 : sLocalPathe.Length) - ((sFileName == null) ? 0 : sFileName.Length));
                                string sNewPathe = (CopyStr(sLocalPathe, 1, iDirLen) + this.m_ResultsData[iCounter].sNewResName);
                                // Only a successful rename updates the stored path and clears
                                // sNewResName. If it fails, the entry keeps the downloaded path
                                // and its pending name.
                                if (Borland.Vcl.Units.SysUtils.RenameFile(this.m_ResultsData[iCounter].sLocalPathe, sNewPathe)) {
                                    this.m_ResultsData[iCounter].sLocalPathe = sNewPathe;
                                    this.m_ResultsData[iCounter].sNewResName = "";
                                }
                            }
                        }
                        else {
                            // A failed download shows the session's LastError and the loop goes on
                            // to the next entry. The dialog still closes with mrOk.
                            Borland.Vcl.Units.Dialogs.ShowMessage(this.m_QcSession.LastError);
                        }
                        // The wait dialog is opened and closed once per downloaded entry.
                        UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                    }
                }
                this.ModalResult = TModalResult.mrOk;
            }
        }
        
        public void DeleteBtnClick(object Sender) {
            int iCounter;
            int getPosition;
            string sStringToLookFor;
            if ((this.CheckListBox1.ItemIndex != -1)) {
                // Gets the name after the last backslash of the selected item and looks it up in
                // m_ResNames.
                sStringToLookFor = CopyStr(Workarounds.Units.Workarounds.AnsiStrRScan(this.CheckListBox1.Items.get_Strings(this.CheckListBox1.ItemIndex), '\\'), 2, int.MaxValue);
                getPosition = this.m_ResNames.IndexOf(sStringToLookFor);
                if ((getPosition != -1)) {
                    // Moves each later record down one slot, overwriting the deleted one, so
                    // records stay aligned with list items after the item is removed.
                    for (iCounter = getPosition; (iCounter <= (this.m_ResNames.Count - 1)); iCounter++) {
                        this.m_ResultsData[iCounter] = this.m_ResultsData[(iCounter + 1)];
                    }
                    this.m_ResNames.Delete(getPosition);
                    this.CheckListBox1.Items.Delete(this.CheckListBox1.ItemIndex);
                }
                // Recomputes the list's scroll width whenever an item is selected, whether or not
                // it was found.
                this.AddScb();
            }
        }
        
        public void CallHelp(object Sender) {
            Borland.Vcl.Units.Forms.Application.HelpCommand(1, 527);
        }
        
        internal int GetResultCount() {
            int rv;
            rv = this.CheckListBox1.Items.Count;
            return rv;
        }
        
        internal bool CheckIfTDResultExists(int iTestId, int iRunId) {
            bool rv;
            int iCounter;
            rv = false;
            for (iCounter = 0; (iCounter <= (this.GetResultCount() - 1)); iCounter++) {
                // Both the test ID and the run ID must match; a match on only one of them does not
                // count.
                if (((this.m_ResultsData[iCounter].iTestID == iTestId) 
                            && (this.m_ResultsData[iCounter].iRunID == iRunId))) {
                    rv = true;
                    break;
                }
            }
            return rv;
        }
        
        public override void Destroy() {
            // Disposed_ makes a second call do nothing. The session and UI manager references are
            // cleared before the base form is destroyed.
            if (!(this.Disposed_)) {
                this.m_QcSession = null;
                this.m_UiManager = null;
                base.Destroy();
                this.Disposed_ = true;
            }
        }
        
        public void AddExtResult(TLra_Result ResObj) {
            int lNodePos;
            string TestFolder;
            string TestName;
            string sItemText;
            // Every field is written to the slot at the current count before Items.Add. Adding the
            // item raises the count, so the writes must stay before the Add.
            this.m_ResultsData[this.GetResultCount()].iTestID = ResObj.iTestID;
            this.m_ResultsData[this.GetResultCount()].iRunID = ResObj.iRunID;
            // A test ID of -1 means the result is shown by its own name. Any other ID gets a path
            // built from the session's test folder and name.
            if ((ResObj.iTestID != -1)) {
                string ResFile = Borland.Vcl.Units.SysUtils.ExtractFileName(ResObj.ResultName);
                if ((ResFile == null)) {
                    ResFile = "";
                }
                // Drops the last four characters of the file name, e.g. "run1.lrr" becomes "run1".
                int Len = (ResFile.Length - 4);
                ResFile = ResFile.Substring(0, Len);
                TestFolder = this.m_QcSession.GetTestPath(ResObj.iTestID);
                TestName = this.m_QcSession.GetTestName(ResObj.iTestID);
                this.m_ResultsData[this.GetResultCount()].sTDPathe = (LraConstants.Units.LraConstants.TD_FILEHEADER + "..." 
                                + TestFolder + "\\" + TestName 
                                + "\\" + ResFile);
                sItemText = this.m_ResultsData[this.GetResultCount()].sTDPathe;
            }
            else {
                sItemText = ResObj.ResultName;
            }
            this.m_ResultsData[this.GetResultCount()].sLocalPathe = ResObj.ResultName;
            // External results are never flagged bIsFromTDResult, so OkBtnClick does not download
            // them.
            this.m_ResultsData[this.GetResultCount()].bIsFromTDResult = false;
            lNodePos = this.CheckListBox1.Items.Add(sItemText);
            this.CheckListBox1.set_Checked(lNodePos, true);
            // The return value of the name check is ignored here, unlike in AddToResultCheckList.
            this.CheckIfSameResultName(ref sItemText);
            this.AddScb();
        }
        
        public bool ReadCheckBox() {
            bool rv;
            rv = this.CheckBox1.Checked;
            return rv;
        }
        
        [Browsable(false)]
        public TCheckListBox ResultList {
            get {
                TCheckListBox rv;
                rv = this.CheckListBox1;
                return rv;
            }
        }
        
        [Browsable(false)]
        public bool CreatNewWorkSpace {
            get {
                bool rv;
                rv = this.ReadCheckBox();
                return rv;
            }
        }
        
        public void AddToResultCheckList() {
            int i;
            bool bIsInList = false;
            int lNodePos;
            string sStringToAdd;
            // Picks the display text from the pending slot in order: bIsFromPCResult first, then
            // bIsFromTDResult, then the local path.
            if ((this.m_ResultsData[this.GetResultCount()].bIsFromPCResult == true)) {
                sStringToAdd = this.m_ResultsData[this.GetResultCount()].sPCPath;
            }
            else {
                if ((this.m_ResultsData[this.GetResultCount()].bIsFromTDResult == true)) {
                    sStringToAdd = this.m_ResultsData[this.GetResultCount()].sTDPathe;
                }
                else {
                    sStringToAdd = this.m_ResultsData[this.GetResultCount()].sLocalPathe;
                }
            }
            // Counts as a duplicate only when the list text and both IDs match an existing entry.
            for (i = 0; (i <= (this.GetResultCount() - 1)); i++) {
                if (((this.CheckListBox1.Items.get_Strings(i) == sStringToAdd) 
                            && ((this.m_ResultsData[this.GetResultCount()].iTestID == this.m_ResultsData[i].iTestID) 
                            && (this.m_ResultsData[this.GetResultCount()].iRunID == this.m_ResultsData[i].iRunID)))) {
                    bIsInList = true;
                    break;
                }
            }
            if ((bIsInList == true)) {
                Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.RESULT_EXISTS, Borland.Vcl.Units.Forms.Application.Title, 64);
            }
            else {
                if ((this.m_ResultsData[this.GetResultCount()].bIsFromPCResult == false)) {
                    // CheckIfSameResultName takes the string by ref and may change it. Result 0
                    // continues, 1 and 2 show their messages and stop, and any other value stops
                    // silently without adding.
                    switch (this.CheckIfSameResultName(ref sStringToAdd)) {
                        case 0:
                            break;
                        case 1:
                            Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.CANT_RENAME_RESULT, Borland.Vcl.Units.Forms.Application.Title, 64);
                            return;
                        case 2:
                            Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.SAME_RESULT_NAME, Borland.Vcl.Units.Forms.Application.Title, 64);
                            return;
                        default:
                            return;
                    }
                }
                // Writes back the string, which the name check may have changed, into the field it
                // came from before the item is added.
                if ((this.m_ResultsData[this.GetResultCount()].bIsFromPCResult == true)) {
                    this.m_ResultsData[this.GetResultCount()].sPCPath = sStringToAdd;
                }
                else {
                    if ((this.m_ResultsData[this.GetResultCount()].bIsFromTDResult == true)) {
                        this.m_ResultsData[this.GetResultCount()].sTDPathe = sStringToAdd;
                    }
                    else {
                        this.m_ResultsData[this.GetResultCount()].sLocalPathe = sStringToAdd;
                    }
                }
                lNodePos = this.CheckListBox1.Items.Add(sStringToAdd);
                this.CheckListBox1.set_Checked(lNodePos, true);
                this.AddScb();
            }
        }
        
        public int GetTestID() {
            int rv;
            // Reads slot 0, the first entry, not the most recently added one.
            rv = this.m_ResultsData[0].iTestID;
            return rv;
        }
        
        [Browsable(false)]
        public int iLastTestId {
            get {
                int rv;
                rv = this.GetTestID();
                return rv;
            }
        }
        
        public int GetRunID() {
            int rv;
            rv = this.m_ResultsData[0].iRunID;
            return rv;
        }
        
        [Browsable(false)]
        public int iLastResId {
            get {
                int rv;
                rv = this.GetRunID();
                return rv;
            }
        }
        
        public void Initialize(string usrdir, AnalysisQcIntegrationSession qcSession, AnalysisQcUiManager uiManager, int[] SupportedTypes) {
            // An empty or null usrdir leaves both directory fields unchanged.
            if (!string.IsNullOrEmpty(usrdir)) {
                this.m_LastOpendDir = usrdir;
                this.m_UserDefDir = usrdir;
            }
            this.m_QcSession = qcSession;
            this.m_UiManager = uiManager;
            this.m_SupportedTypes = SupportedTypes;
        }
        
        public void AddScb() {
            TCheckListBox CheckListBoxTmp;
            int i;
            int Extent;
            int MaxWidth;
            // Measures every item's text with the list's font and keeps the widest. An empty list
            // leaves MaxWidth at 0, so only the 20-pixel margin is sent.
            MaxWidth = 0;
            CheckListBoxTmp = this.CheckListBox1;
            CheckListBoxTmp.Canvas.Font = this.CheckListBox1.Font;
            for (i = 0; (i <= (CheckListBoxTmp.Items.Count - 1)); i++) {
                Extent = CheckListBoxTmp.Canvas.TextWidth(CheckListBoxTmp.Items.get_Strings(i));
                if ((Extent > MaxWidth)) {
                    MaxWidth = Extent;
                }
            }
            CheckListBoxTmp.Canvas.Font = CheckListBoxTmp.Font;
            // Sends the widest text width plus 20 to the list box through Perform.
            CheckListBoxTmp.Perform(404, new System.IntPtr(MaxWidth + 20), System.IntPtr.Zero);
        }
        
        public TCrossForm(Component AOwner) : 
                base(AOwner) {
        }
        
        [TIdentifier("CreateNew")]
        public TCrossForm(Component AOwner, int Dummy) : 
                base(AOwner, Dummy, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault) {
            // This constructor allocates a fresh 101-slot record array.
            this.m_ResultsData = new LRTypes.TResultDataRec[101];
        }
        
        static TCrossForm() {
            // Makes the LRCrossForm unit class's static initializer run before this form type is
            // first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRCrossForm.Units.LRCrossForm).TypeHandle);
        }
    }
}
namespace LRCrossForm.Units {
    public static class LRCrossForm {
        
        static LRCrossForm() {
        }
    }
}
