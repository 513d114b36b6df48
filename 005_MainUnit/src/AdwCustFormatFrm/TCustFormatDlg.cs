/*
 * Lets the user browse, add, delete and edit named custom file-format definitions kept as sections
 * of MyFormats.ini in the data directory. FormCreate builds a mandatory and an optional tab page,
 * loads every qualifying INI section into m_CustInfoArray and the cmbFmtNames list, and shows the
 * first entry. The array and the combo list are kept parallel by index, and m_CurrentIndex marks
 * which entry the tabs are showing; DisplayFormat normally copies the tab values back into that
 * entry before loading another. CheckValidInputs must pass before switching, adding or saving, and
 * SaveToFile rewrites the whole file from the array. btnSave.Enabled doubles as the
 * unsaved-changes flag that btnCloseClick tests.
 */
namespace AdwCustFormatFrm
{
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;

[Borland.Delphi.TUnitNameAttribute("AdwCustFormatFrm")]
public partial class TCustFormatDlg : LraBaseForm.TAForm
{

    public Borland.Vcl.TButton btnSave; 
    public Borland.Vcl.TButton btnClose; 
    public Borland.Vcl.TComboBox cmbFmtNames; 
    public Borland.Vcl.TButton btnDelete; 
    public Borland.Vcl.TLabel lbName; 
    public Borland.Vcl.TButton btnNew; 
    public Borland.Vcl.TPageControl pcSubject; 
    public Borland.Vcl.TButton btnHelp; 
    /// <summary>
    /// One record per format, in the same order as cmbFmtNames.Items, so a combo index is also an
    /// array index; null until the first record is added.
    /// </summary>
    internal LRTypes.TCustFmtAddInfo[] m_CustInfoArray;
    /// <summary>
    /// Index of the record currently shown on the tabs, or -1 before any is shown; StoreFormat
    /// ignores negative values, so nothing is written back for -1.
    /// </summary>
    internal int m_CurrentIndex;
    internal AdwManCustTab.TCustManFmtTab m_CustManFmtTab;
    internal AdwAdvCustDlg.TCustAdvCustTab m_CustAdvCustTab;
    /// <summary>
    /// Set to true only when the name prompt in InvokeOnEmptyMode is cancelled; FormCreate resets
    /// it to false.
    /// </summary>
    public bool bCanceld;
    
    /// <summary>
    /// Saves only when CheckValidInputs returns an empty string; otherwise it shows the message and
    /// leaves the data and the Save button as they are.
    /// </summary>
    public void btnSaveClick(System.Object Sender)
    {
        string sErrorMsg;
        sErrorMsg = CheckValidInputs();
        if (Borland.Delphi.Units.System.CompareStr(sErrorMsg, "") == 0)
        {
            SaveToFile();
        }
        else
        {
            Borland.Vcl.Units.Dialogs.MessageDlg(sErrorMsg, TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, -1);
        }
    }
    
    /// <summary>
    /// An enabled Save button means unsaved changes, so the user is asked whether to save first.
    /// Answering Yes validates and saves; answering No, or having no changes, closes with mrOk
    /// without saving.
    /// </summary>
    public void btnCloseClick(System.Object Sender)
    {
        string sErrorMsg;
        if (this.btnSave.Enabled)
        {
            if (Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SV_CHANGE"), TMsgDlgType.mtConfirmation, (Borland.Vcl.TMsgDlgButtons.mbYes | Borland.Vcl.TMsgDlgButtons.mbNo), -1) == System.Convert.ToInt32(System.Windows.Forms.DialogResult.Yes))
            {
                sErrorMsg = CheckValidInputs();
                if (Borland.Delphi.Units.System.CompareStr(sErrorMsg, "") == 0)
                {
                    SaveToFile();
                }
                else
                {
                    Borland.Vcl.Units.Dialogs.MessageDlg(sErrorMsg, TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, -1);
                    // Returning before ModalResult is set keeps the dialog open so the user can
                    // correct the invalid input.
                    return;
                }
            }
        }
        this.ModalResult = Borland.Vcl.TModalResult.mrOk;
    }
    
    /// <summary>
    /// Order matters here: both tabs must exist before AddCustFormats and DisplayFormat, because
    /// DisplayFormat loads data into them. With no formats on file the user is prompted for a name
    /// at once; otherwise the first entry is shown without storing anything, since nothing was
    /// shown before.
    /// </summary>
    public void FormCreate(System.Object Sender)
    {
        string sFileName;
        bCanceld = false;
        // The tab forms are created with no owner, so FormDestroy frees them explicitly.
        m_CustManFmtTab = new AdwManCustTab.TCustManFmtTab(null);
        m_CustAdvCustTab = new AdwAdvCustDlg.TCustAdvCustTab(null);
        AddTab(m_CustManFmtTab, Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:W_MANEDATORY"));
        AddTab(m_CustAdvCustTab, Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:W_OPTIONAL"));
        // Both tabs receive the same Save button.
        m_CustAdvCustTab.SetBtn(btnSave);
        m_CustManFmtTab.SetBtn(btnSave);
        // AddTab activates each page as it is added, so the first page is reselected here.
        this.pcSubject.ActivePage = this.pcSubject.get_Pages(0);
        sFileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MyFormats.ini";
        AddCustFormats(sFileName);
        this.cmbFmtNames.ItemIndex = 0;
        this.m_CurrentIndex = -1;
        if (this.cmbFmtNames.Items.Count == 0)
        {
            InvokeOnEmptyMode();
        }
        else
        {
            this.DisplayFormat(0, false);
            // DisplayFormat enables Save, so it is disabled again here to mark freshly loaded data
            // as unchanged.
            this.btnSave.Enabled = false;
        }
    }
    
    /// <summary>
    /// Only sections whose Time_Col_Num key is present and not -1 count as formats; other sections
    /// are skipped. Each accepted section grows the array by one and appends its name to the combo
    /// list, keeping both in step. For example, sections A (Time_Col_Num=2), B (no key) and C
    /// (Time_Col_Num=0) give the array [A, C] and combo items A, C. iFmtCounter counts accepted
    /// sections separately from the section index i.
    /// </summary>
    public void AddCustFormats(string sFileName)
    {
        MyIniFiles.TMyMemIniFile myInifile;
        TStringList iniFiles;
        int newIndex;
        int i;
        int iFmtCounter;
        bool bIsFmtSection;
        myInifile = new MyIniFiles.TMyMemIniFile(sFileName, false);
        iniFiles = new TStringList();
        myInifile.ReadSections(iniFiles);
        newIndex = 0;
        iFmtCounter = 0;
        for (i = newIndex; i <= iniFiles.Count - 1; i++)
        {
            if (myInifile.ReadInteger(iniFiles.Strings[i], "Time_Col_Num", -1) != -1)
            {
                bIsFmtSection = myInifile.ReadInteger(iniFiles.Strings[i], "Time_Col_Num", -1) != -1;
            }
            else
            {
                bIsFmtSection = false;
            }
            if (bIsFmtSection)
            {
                // Missing keys take the defaults below: FileExt "csv", FieldSep "@,@",
                // Date_Col_Num 1, Master_Col_Num -1, and 0 or false for the rest.
                System.Array.Resize<LRTypes.TCustFmtAddInfo>(ref m_CustInfoArray, iFmtCounter + 1);
                m_CustInfoArray[iFmtCounter].sMachineName = myInifile.ReadString(iniFiles.Strings[i], "MachineName", "");
                m_CustInfoArray[iFmtCounter].sFileExt = myInifile.ReadString(iniFiles.Strings[i], "FileExt", "csv");
                m_CustInfoArray[iFmtCounter].iDateFormat = myInifile.ReadInteger(iniFiles.Strings[i], "DateFormat", 0);
                m_CustInfoArray[iFmtCounter].iTimeAttrib = myInifile.ReadInteger(iniFiles.Strings[i], "TimeAttrib", 0);
                m_CustInfoArray[iFmtCounter].iTimeZone = myInifile.ReadInteger(iniFiles.Strings[i], "TimeZoneInfo", 0);
                m_CustInfoArray[iFmtCounter].sDelimiter = myInifile.ReadString(iniFiles.Strings[i], "FieldSep", "@,@");
                m_CustInfoArray[iFmtCounter].sIgFileds = myInifile.ReadString(iniFiles.Strings[i], "IgnorCols", "");
                m_CustInfoArray[iFmtCounter].iTimeCol = myInifile.ReadInteger(iniFiles.Strings[i], "Time_Col_Num", 0);
                m_CustInfoArray[iFmtCounter].iDateCol = myInifile.ReadInteger(iniFiles.Strings[i], "Date_Col_Num", 1);
                m_CustInfoArray[iFmtCounter].iMasterCol = myInifile.ReadInteger(iniFiles.Strings[i], "Master_Col_Num", -1);
                // The section name itself becomes the format name, which is also what SaveToFile
                // uses as the section name when writing.
                m_CustInfoArray[iFmtCounter].sFormatName = iniFiles.Strings[i];
                m_CustInfoArray[iFmtCounter].iIgnorFirstLines = myInifile.ReadInteger(iniFiles.Strings[i], "IgnoreLineNum", 0);
                m_CustInfoArray[iFmtCounter].bNeedConvert = myInifile.ReadBool(iniFiles.Strings[i], "NeedConv", false);
                this.cmbFmtNames.Items.Add(iniFiles.Strings[i]);
                iFmtCounter = iFmtCounter + 1;
            }
        }
        iniFiles.Free();
    }
    
    /// <summary>
    /// The values still on the tabs belong to the previously selected entry, so they are validated
    /// before switching. On failure the combo reverts to m_CurrentIndex, keeping the list and the
    /// tabs in step; on success DisplayFormat stores the old entry and then loads the new one.
    /// </summary>
    public void cmbFmtNamesClick(System.Object Sender)
    {
        string ErrorMsg;
        ErrorMsg = CheckValidInputs();
        if (Borland.Delphi.Units.System.CompareStr(ErrorMsg, "") != 0)
        {
            Borland.Vcl.Units.Dialogs.MessageDlg(ErrorMsg, TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, -1);
            this.cmbFmtNames.ItemIndex = m_CurrentIndex;
        }
        else
        {
            DisplayFormat(cmbFmtNames.ItemIndex);
        }
    }
    
    /// <summary>
    /// Validates the current entry first so that its invalid values are never stored by the
    /// DisplayFormat call further down. An empty name prompts again through recursion until a name
    /// is given or the prompt is cancelled.
    /// </summary>
    public void btnNewClick(System.Object Sender)
    {
        int curPos;
        string sFmtName;
        string ErrorMsg;
        bool OKClick;
        ErrorMsg = CheckValidInputs();
        if (Borland.Delphi.Units.System.CompareStr(ErrorMsg, "") != 0)
        {
            Borland.Vcl.Units.Dialogs.MessageDlg(ErrorMsg, TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, -1);
            return ;
        }
        sFmtName = "";
        OKClick = Borland.Vcl.Units.Dialogs.InputQuery(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ENTER_FMT_NAME"), "", ref sFmtName);
        if (OKClick)
        {
            if (Borland.Delphi.Units.System.CompareStr(sFmtName, "") == 0)
            {
                btnNewClick(null);
                return ;
            }
            curPos = cmbFmtNames.Items.IndexOf(sFmtName);
            // An existing name selects that entry instead of creating a duplicate record.
            if (curPos != -1)
            {
                cmbFmtNames.ItemIndex = curPos;
                DisplayFormat(cmbFmtNames.ItemIndex);
                return ;
            }
            // The new record is appended with defaults. Unlike AddCustFormats, which defaults a
            // missing date column to 1, both the date and time columns start at 0 here.
            curPos = (m_CustInfoArray != null) ? m_CustInfoArray.Length : 0;
            System.Array.Resize<LRTypes.TCustFmtAddInfo>(ref m_CustInfoArray, curPos+1);
            m_CustInfoArray[curPos].sFormatName = sFmtName;
            m_CustInfoArray[curPos].iTimeAttrib = 0;
            m_CustInfoArray[curPos].iDateFormat = 0;
            m_CustInfoArray[curPos].sFileExt = "csv";
            m_CustInfoArray[curPos].sDelimiter = "@,@";
            m_CustInfoArray[curPos].sIgFileds = "";
            m_CustInfoArray[curPos].iTimeCol = 0;
            m_CustInfoArray[curPos].iDateCol = 0;
            m_CustInfoArray[curPos].iMasterCol = -1;
            m_CustInfoArray[curPos].iIgnorFirstLines = 0;
            m_CustInfoArray[curPos].bNeedConvert = false;
            // DisplayFormat stores the old entry's tab values under the previous m_CurrentIndex
            // before switching. The combo item is then appended so its index equals curPos, as
            // long as the list and the array are the same length.
            DisplayFormat(curPos);
            cmbFmtNames.Items.Add(sFmtName);
            cmbFmtNames.ItemIndex = cmbFmtNames.Items.Count - 1;

        }
    }
    
    /// <summary>
    /// A result of 1 from MyMessageDlg is treated as OK. The entry is removed from the combo list,
    /// and each later record is moved down one slot field by field before the array is shortened by
    /// one.
    /// </summary>
    public void btnDeleteClick(System.Object Sender)
    {
        if (Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:DEL_C_FMT"), TMsgDlgType.mtConfirmation, (Borland.Vcl.TMsgDlgButtons.mbOK | Borland.Vcl.TMsgDlgButtons.mbCancel), -1) == 1)
        {
            int curPos = cmbFmtNames.ItemIndex;
            cmbFmtNames.Items.Delete(curPos);
            // Example with 3 records: deleting index 0 runs index 0..1, moving records 1 and 2
            // into slots 0 and 1; deleting index 2 runs 2..1, so the loop does not run and only
            // the resize removes the record.
            for (int index = curPos, stop = ((m_CustInfoArray != null) ? m_CustInfoArray.Length : 0) - 2; index <= stop; index++)
            {
                // These are the same fields AddCustFormats reads and SaveToFile writes; a new
                // field in the record must also be copied here, or it will be lost on delete.
                m_CustInfoArray[index].sFormatName = m_CustInfoArray[index + 1].sFormatName;
                m_CustInfoArray[index].iTimeAttrib = m_CustInfoArray[index + 1].iTimeAttrib;
                m_CustInfoArray[index].iDateFormat = m_CustInfoArray[index + 1].iDateFormat;
                m_CustInfoArray[index].sFileExt = m_CustInfoArray[index + 1].sFileExt;
                m_CustInfoArray[index].sDelimiter = m_CustInfoArray[index + 1].sDelimiter;
                m_CustInfoArray[index].sIgFileds = m_CustInfoArray[index + 1].sIgFileds;
                m_CustInfoArray[index].iTimeCol = m_CustInfoArray[index + 1].iTimeCol;
                m_CustInfoArray[index].iDateCol = m_CustInfoArray[index + 1].iDateCol;
                m_CustInfoArray[index].iTimeZone = m_CustInfoArray[index + 1].iTimeZone;

                m_CustInfoArray[index].sMachineName = m_CustInfoArray[index + 1].sMachineName;
                m_CustInfoArray[index].iMasterCol = m_CustInfoArray[index + 1].iMasterCol;
                m_CustInfoArray[index].bNeedConvert = m_CustInfoArray[index + 1].bNeedConvert;
                m_CustInfoArray[index].iIgnorFirstLines = m_CustInfoArray[index + 1].iIgnorFirstLines;
            }
            if (((m_CustInfoArray != null) ? m_CustInfoArray.Length : 0) > 0)
            {
                Array.Resize(ref m_CustInfoArray, m_CustInfoArray.Length - 1);
            }
            if (cmbFmtNames.Items.Count == 0)
            {
                this.btnDelete.Enabled = false;
                InvokeOnEmptyMode();
            }
            else
            {
                // The previous entry is selected, or entry 0 when the first entry was deleted.
                // Passing false stops the deleted entry's tab values from being stored into the
                // slot m_CurrentIndex still points to, which now holds a different record.
                curPos = global::System.Math.Max(0, curPos - 1);
                cmbFmtNames.ItemIndex = curPos;
                DisplayFormat(curPos, false);
            }
        }
    }
    
    /// <summary>
    /// Frees the two tab forms that FormCreate created without an owner.
    /// </summary>
    public void FormDestroy(System.Object Sender)
    {
        m_CustManFmtTab.Free();
        m_CustAdvCustTab.Free();
    }
    
    public void btnHelpClick(System.Object Sender)
    {
        Borland.Vcl.Units.Forms.Application.HelpCommand(1, 1172);
    }

    /// <summary>
    /// Returns an empty string when the inputs are valid; otherwise it returns the text of the
    /// first check that fails, in this order: name, date column against time column, master column
    /// (only when cbMasterCol is checked), separator, extension, then ignored columns. The name
    /// comes from the combo's edit text, not from the array. The column checks compare raw text, so
    /// "1" and "01" count as different.
    /// </summary>
    internal string CheckValidInputs()
    {
        string Result;
        string sFmtName;
        string sFileSepField;
        string sFileExt;
        string sIgFlds;
        Result = "";
        sFmtName = Borland.Vcl.Units.SysUtils.Trim(cmbFmtNames.Text);
        sFileSepField = m_CustManFmtTab.SepString;
        sFileExt = Borland.Vcl.Units.SysUtils.Trim(m_CustManFmtTab.edFileExt.Text);
        sIgFlds = m_CustAdvCustTab.edIgnoreFlds.Text;
        if (Borland.Delphi.Units.System.CompareStr(sFmtName, "") == 0)
        {
            Result = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_FMT_NAME");
        }
        else if (Borland.Delphi.Units.System.CompareStr(m_CustManFmtTab.edDateCol.Text, m_CustManFmtTab.edTimeCol.Text) == 0)
        {
            Result = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_DATE_EQ_TIME");
        }
        else
        {
            if (m_CustManFmtTab.cbMasterCol.Checked)
            {
                if (Borland.Delphi.Units.System.CompareStr(m_CustManFmtTab.edDateCol.Text, m_CustManFmtTab.edMasterCol.Text) == 0)
                {
                    Result = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_DATE_EQ_MASTER");
                    return Result;
                }
                if (Borland.Delphi.Units.System.CompareStr(m_CustManFmtTab.edMasterCol.Text, m_CustManFmtTab.edTimeCol.Text) == 0)
                {
                    Result = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_TIME_EQ_MASTER");
                    return Result;
                }
            }
            // The separator and extension checks are reached only when the column checks pass,
            // because the master checks return early and the rest form one else-if chain.
            if (Borland.Delphi.Units.System.CompareStr(Borland.Vcl.Units.SysUtils.Trim(sFileSepField), "") == 0)
            {
                Result = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_EXP_FIELD_SEP");
            }
            else if (Borland.Delphi.Units.System.CompareStr(Borland.Vcl.Units.SysUtils.Trim(sFileExt), "") == 0)
            {
                Result = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_EXP_FILE_EXT");
            }
            else if (Borland.Delphi.Units.System.CompareStr(Borland.Vcl.Units.SysUtils.Trim(sIgFlds), "") != 0)
            {
                // Commas are removed before the digit check, so "2,5" is tested as "25". The ",,"
                // test runs on the original text, so "2,,5" is rejected even though "25" would
                // pass.
                sIgFlds = Lra_Functions.Units.Lra_Functions.RemoveChar(Borland.Vcl.Units.SysUtils.Trim(sIgFlds), ',');
                if (!Lra_Functions.Units.Lra_Functions.CheckIfOnlyNumberString(sIgFlds) || Borland.Vcl.Units.SysUtils.AnsiPos(",,", Borland.Vcl.Units.SysUtils.Trim(m_CustAdvCustTab.edIgnoreFlds.Text)) != 0)
                {
                    Result = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_IG_FLDS");
                }
            }
        }
        return Result;
    }
    
    /// <summary>
    /// bStorePrev defaults to true, which writes the tab values back into the current entry before
    /// m_CurrentIndex changes. Pass false when the current index no longer refers to the shown
    /// data, such as at first load or after a delete. fIndex must be a valid array index, because
    /// no bounds check is made. Save is enabled, so even switching entries marks the dialog as
    /// changed.
    /// </summary>
    internal void DisplayFormat(int fIndex, [System.Runtime.InteropServices.DefaultParameterValue(true)][Optional()]bool bStorePrev)
    {
        if (bStorePrev)
        {
            StoreFormat(m_CurrentIndex);
        }
        m_CurrentIndex = fIndex;
        m_CustAdvCustTab.SetData(m_CustInfoArray[fIndex]);
        m_CustManFmtTab.SetData(m_CustInfoArray[fIndex]);
        this.btnSave.Enabled = true;
    }
    
    /// <summary>
    /// The array element is passed by ref, so each tab writes its part straight into the stored
    /// record. A negative index, such as the initial -1, stores nothing.
    /// </summary>
    internal void StoreFormat(int fIndex)
    {
        if (fIndex >= 0)
        {
            m_CustAdvCustTab.GetData(ref m_CustInfoArray[fIndex]);
            m_CustManFmtTab.GetData(ref m_CustInfoArray[fIndex]);
        }
    }
    
    /// <summary>
    /// Runs when the format list is empty and repeats btnNewClick's steps without validation, since
    /// there is nothing to validate. Cancelling sets bCanceld, writes the current array to file
    /// through SaveToFile and closes the dialog with mrOk.
    /// </summary>
    internal void InvokeOnEmptyMode()
    {
        int curPos;
        string sFmtName;
        bool OKClick;
        sFmtName = "";
        OKClick = Borland.Vcl.Units.Dialogs.InputQuery(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ENTER_FMT_NAME"), "", ref sFmtName);
        if (OKClick)
        {
            if (Borland.Delphi.Units.System.CompareStr(sFmtName, "") == 0)
            {
                // An empty name prompts again, recursing until a name is given or the prompt is
                // cancelled.
                InvokeOnEmptyMode();
                return ;
            }
            curPos = cmbFmtNames.Items.IndexOf(sFmtName);
            if (curPos != -1)
            {
                cmbFmtNames.ItemIndex = curPos;
                DisplayFormat(cmbFmtNames.ItemIndex);
                return ;
            }
            curPos = (m_CustInfoArray != null) ? m_CustInfoArray.Length : 0;
            System.Array.Resize<LRTypes.TCustFmtAddInfo>(ref m_CustInfoArray, curPos+1);
            m_CustInfoArray[curPos].sFormatName = sFmtName;
            m_CustInfoArray[curPos].iTimeAttrib = 0;
            m_CustInfoArray[curPos].iDateFormat = 0;
            m_CustInfoArray[curPos].sFileExt = "csv";
            m_CustInfoArray[curPos].sDelimiter = "@,@";
            m_CustInfoArray[curPos].sIgFileds = "";
            m_CustInfoArray[curPos].iTimeCol = 0;
            m_CustInfoArray[curPos].iDateCol = 0;
            m_CustInfoArray[curPos].iMasterCol = -1;
            m_CustInfoArray[curPos].iIgnorFirstLines = 0;
            m_CustInfoArray[curPos].bNeedConvert = false;
            DisplayFormat(curPos);
            cmbFmtNames.Items.Add(sFmtName);
            cmbFmtNames.ItemIndex = cmbFmtNames.Items.Count - 1;
        }
        else
        {
            bCanceld = true;
            SaveToFile();
            this.ModalResult = Borland.Vcl.TModalResult.mrOk;
        }
    }
    
    /// <summary>
    /// The tab sheet is owned by this form; the subject form is docked into it to fill its client
    /// area, and the new page becomes the active one before the form is shown.
    /// </summary>
    internal void AddTab(Borland.Vcl.TForm SubjectForm, string Title)
    {
        TTabSheet TabNew;
        TabNew = new TTabSheet(this);
        SubjectForm.Parent = TabNew;
        TabNew.Caption = Title;
        SubjectForm.Align = Borland.Vcl.TAlign.alClient;
        TabNew.PageControl = pcSubject;
        pcSubject.ActivePage = TabNew;
        SubjectForm.Show();
    }
    
    /// <summary>
    /// The existing file is deleted and every record is written as a section named by its
    /// sFormatName, so the file holds exactly the array's contents; an empty array leaves it with
    /// no sections. Because Time_Col_Num is written for every record, a record reloads through
    /// AddCustFormats only if its iTimeCol is not -1.
    /// </summary>
    public void SaveToFile()
    {
        int i;
        MyIniFiles.TMyMemIniFile Inifile;
        string sCurrentSec;
        int cs;
        string sFileName;
        sFileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MyFormats.ini";
        Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(sFileName);
        Inifile = new MyIniFiles.TMyMemIniFile(sFileName, false);
        // The tab values for the selected entry are stored first, so unsaved edits are included in
        // the file.
        StoreFormat(this.cmbFmtNames.ItemIndex);
        for (i = 0, cs = ((m_CustInfoArray != null) ? m_CustInfoArray.Length : 0) - 1; i <= cs; i++)
        {
            sCurrentSec = m_CustInfoArray[i].sFormatName;
            Inifile.WriteString(sCurrentSec, "MachineName", m_CustInfoArray[i].sMachineName);
            Inifile.WriteString(sCurrentSec, "FileExt", m_CustInfoArray[i].sFileExt);
            Inifile.WriteInteger(sCurrentSec, "DateFormat", m_CustInfoArray[i].iDateFormat);
            Inifile.WriteInteger(sCurrentSec, "TimeAttrib", m_CustInfoArray[i].iTimeAttrib);
            Inifile.WriteInteger(sCurrentSec, "TimeZoneInfo", m_CustInfoArray[i].iTimeZone);
            Inifile.WriteString(sCurrentSec, "FieldSep", m_CustInfoArray[i].sDelimiter);
            Inifile.WriteString(sCurrentSec, "IgnorCols", m_CustInfoArray[i].sIgFileds);
            Inifile.WriteInteger(sCurrentSec, "Time_Col_Num", m_CustInfoArray[i].iTimeCol);
            Inifile.WriteInteger(sCurrentSec, "Date_Col_Num", m_CustInfoArray[i].iDateCol);
            Inifile.WriteInteger(sCurrentSec, "Master_Col_Num", m_CustInfoArray[i].iMasterCol);
            Inifile.WriteInteger(sCurrentSec, "IgnoreLineNum", m_CustInfoArray[i].iIgnorFirstLines);
            Inifile.WriteBool(sCurrentSec, "NeedConv", m_CustInfoArray[i].bNeedConvert);
        }
        // UpdateFile writes the in-memory INI data to disk, and disabling Save then marks the
        // dialog as unchanged.
        Inifile.UpdateFile();
        Inifile.Free();
        btnSave.Enabled = false;
    }
    
    /// <summary>
    /// Returns the combo's ItemIndex, which is also the index of that format in m_CustInfoArray.
    /// </summary>
    public int GetSelectedFormatIndex()
    {
        int Result;
        int i;
        int TempObj;
        TempObj = this.cmbFmtNames.ItemIndex;
        i = TempObj;
        Result = i;
        return Result;
    }
    

    //*****************************************************
    // Class constructors
    //*****************************************************

    static TCustFormatDlg()
    {
    }

    //*****************************************************
    // Constructors
    //*****************************************************

    public TCustFormatDlg(System.ComponentModel.Component AOwner) : 
            base(AOwner)
    {
    }
    
    [Borland.Delphi.TIdentifier("CreateNew")]
    public TCustFormatDlg(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 dummy0) : 
            base(AOwner, Dummy, dummy0)
    {
    }
    
}
}
