/*
 * Provides a dialog for naming and describing a custom monitor. Each edit of the name strips the
 * characters in NameSpecialChars and empties an all-digit entry. OK is accepted only when
 * NameIsValid finds no graph file for the name in the data directory, or finds one whose stored
 * title matches the name. Callers can prefill the fields with SetMonData and read the results with
 * GetMonitorName and GetMonitorDescription, which fall back to defaults when a field is blank.
 */
namespace AddCustMonFrm
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using LraConstants.Units;
    using Lra_Functions.Units;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [TUnitName("AddCustMonFrm")]
    public class TAddCustMonDlg : LraBaseForm.TAForm
    {
        /// <summary>
        /// Characters that RemoveSpecialCharsEx drops from the monitor name as it is typed.
        /// </summary>
        private const string NameSpecialChars = "!\"#'()*,./:;<>@[\\]";

        public TButton btnOK;
        public TButton btnCancel;
        public TGroupBox gbMain;
        public TEdit edMonName;
        public TLabel lbMonName;
        public TMemo meMonDesc;
        public TLabel lbMonDesc;

        public TAddCustMonDlg(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// sExistingGraphTitle receives the title already stored in the clashing file, so the
        /// warning can show both the typed name and that title.
        /// </summary>
        public void btnOKClick(object Sender)
        {
            string sExistingGraphTitle = default;

            if (NameIsValid(SysUtils.Trim(edMonName.Text), ref sExistingGraphTitle))
            {
                ModalResult = TModalResult.mrOk;
            }
            else
            {
                global::Lra_Functions.Units.Lra_Functions.MyMessageDlg(SysUtils.Format(global::LraConstants.Units.LraConstants.MSG_EXT_MON_NAME_IS_NOT_UNIQUE_FMT,
                                                               new object[] { global::LraConstants.Units.LraConstants.MSG_EXT_MON_NAME_IS_NOT_UNIQUE1,
                                                       SysUtils.Trim(edMonName.Text),global::LraConstants.Units.LraConstants.MSG_EXT_MON_NAME_IS_NOT_UNIQUE2,sExistingGraphTitle,global::LraConstants.Units.LraConstants.MSG_EXT_MON_NAME_IS_NOT_UNIQUE3}),
                                                         TMsgDlgType.mtWarning, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
                // mrNone keeps the modal dialog open so the user can change the name and press OK
                // again.
                ModalResult = TModalResult.mrNone;
            }
        }

        public void FormCreate(object Sender)
        {
            // These defaults are what GetMonitorName and GetMonitorDescription also return when
            // the fields are left blank.
            edMonName.Text = global::LraConstants.Units.LraConstants.CUST_DEF_MON_UI_NAME;
            meMonDesc.Lines.Add(global::LraConstants.Units.LraConstants.DESC_EXT_MON);
        }

        public void edMonNameChange(object Sender)
        {
            int SelPos;
            int StrLenBefore;
            int StrLenAfter;
            // The caret position is saved before Text is reassigned so it can be put back after
            // filtering.
            SelPos = edMonName.SelStart;

            if (global::Lra_Functions.Units.Lra_Functions.CheckIfOnlyNumberString(edMonName.Text))
            {
                edMonName.Text = "";
            }
            else
            {
                StrLenBefore = edMonName.Text.Length;
                edMonName.Text = RemoveSpecialCharsEx(edMonName.Text);
                StrLenAfter = edMonName.Text.Length;
                // Any removal moves the caret back one place. For example, typing '#' after "ab"
                // with the caret at 3 gives "ab", length 3→2, and the caret at 2.
                if (StrLenAfter.CompareTo(StrLenBefore) < 0)
                    SelPos = SelPos - 1;

                // Min keeps the caret within the shortened text.
                edMonName.SelStart = global::System.Math.Min(StrLenAfter, SelPos);
		    }
        }

        /// <summary>
        /// The index i is 1-based to suit SysUtils.CharLength, while StrNum[i-1] reads the 0-based
        /// character. A null or empty input returns "".
        /// </summary>
        internal string RemoveSpecialCharsEx(string StrNum)
        {
            string result = "";
            bool DBCS_flag;

            DBCS_flag = false;
            int StrLen = StrNum != null ? StrNum.Length : 0;
            for (int i = 1; i <= StrLen; i += 1)
            {
                if (DBCS_flag)
                {
                    DBCS_flag = false;
                    result += StrNum[i-1];
                }
	            else
                {
                // When CharLength reports a two-unit character, both units are copied unfiltered.
                // DBCS_flag passes the second unit through on the next pass.
                if (SysUtils.CharLength(StrNum, i) != 2)
                {
                    if (NameSpecialChars.IndexOf(StrNum[i-1]) < 0)
                        {
                        result += StrNum[i-1];
                    }
                }
                else
                {
                    result += StrNum[i-1];
                    DBCS_flag = true;
                }
            }
            };
            return result;
        }

        /// <summary>
        /// Returns true when no file exists for the derived name, or when that file's
        /// BasicInfo/Title equals sGrapTitle by exact, case-sensitive string comparison. A missing
        /// Title key reads back as sGrapTitle and so counts as a match.
        /// </summary>
        internal bool NameIsValid(string sGrapTitle, ref string sExistingGraphTitle)
        {
            bool result = true;
            string sGraphPath,sDataDirectory;
            MyIniFiles.TMyMemIniFile tmpChartIni;

            // The file name is built from the trimmed title, so leading and trailing spaces do not
            // change which file is checked.
            string sGraphFileName = BuildTemplateName(this, sGrapTitle);
            sDataDirectory = global::Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath();
            sGraphPath = sDataDirectory + sGraphFileName + global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
            if (Borland.Vcl.Units.SysUtils.FileExists(sGraphPath))
            {
                tmpChartIni = new MyIniFiles.TMyMemIniFile(sGraphPath, false);
                sExistingGraphTitle = tmpChartIni.ReadString("BasicInfo", "Title", sGrapTitle);
                if (sExistingGraphTitle != sGrapTitle)
                    result = false;
                tmpChartIni.Free();
            }
            return result;
        }

        /// <summary>
        /// An empty name or a name made only of digits falls back to CUST_DEF_MON_UI_NAME.
        /// </summary>
        public string GetMonitorName()
        {
            string result;
            string sLocName = SysUtils.Trim(edMonName.Text);
            if (sLocName != "" && !global::Lra_Functions.Units.Lra_Functions.CheckIfOnlyNumberString(sLocName))
            {
                result = sLocName;
            }
            else
            {
                result = global::LraConstants.Units.LraConstants.CUST_DEF_MON_UI_NAME;
            }

            return result;
        }

    /// <summary>
    /// CR, LF and tab are removed rather than replaced, so the lines join with no separator:
    /// "a\r\nb" becomes "ab". A whitespace-only memo yields DESC_EXT_MON.
    /// </summary>
    public string GetMonitorDescription()
    {
        string result;
        string sDesc = meMonDesc.Lines.Text;
        if (SysUtils.Trim(sDesc) != "")
        {
            sDesc = global::Lra_Functions.Units.Lra_Functions.RemoveChar(sDesc, '\r');
            sDesc = global::Lra_Functions.Units.Lra_Functions.RemoveChar(sDesc, '\n');
            result = global::Lra_Functions.Units.Lra_Functions.RemoveChar(sDesc, '\t');
        }
        else
        {
            result = global::LraConstants.Units.LraConstants.DESC_EXT_MON;
        }
        return result;
    }

        public void SetMonData(string sName, string sDesc)
        {
            meMonDesc.Lines.Text = sDesc;
            edMonName.Text = sName;
        }

        /// <summary>
        /// Self is not used. The result depends only on the trimmed title.
        /// </summary>
        public static string BuildTemplateName(TAddCustMonDlg Self, string sGrapTitle)
        {
            string result;
            result = global::Lra_Functions.Units.Lra_Functions.MakeFileNameValid(SysUtils.Trim(sGrapTitle));
            return result;
        }
    }
}
