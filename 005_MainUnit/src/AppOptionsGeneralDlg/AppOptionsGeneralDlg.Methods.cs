/*
 * Backs a general-options dialog. SetData fills the controls from a settings record and from the
 * AnalysisSummary.asc ini file in the data directory. While the user edits, the click and change
 * handlers keep related controls enabled and keep the numeric fields in range. CheckData validates
 * the chosen directories, and GetData copies the controls back into the record and rewrites the
 * ini file. SetData stores the percentile and worst-transaction values it read in m_OldPercent and
 * m_OldWorstTrans, and GetData compares against and replaces those values, so SetData must run
 * before GetData.
 */
using System;
using Borland.Vcl;
using LRTypes;

namespace AppOptionsGeneralDlg {
	public partial class TfrmAppOptionsGeneral : LraBaseForm.TAForm {
		/// <summary>
		/// Shared handler for the directory radio buttons: edDirs, its label and its browse button
		/// are enabled only while rbSpecDir is checked, and the edit is greyed while rbMostrec is
		/// checked. FormShow also calls it with null to sync the controls.
		/// </summary>
		public void rbMostrecClick(object Sender) {
			if (rbMostrec.@Checked)
				edDirs.@Color = TColor.clBtnFace;
			else edDirs.@Color = TColor.clWindow;
			edDirs.@Enabled = rbSpecDir.@Checked;
			lbDirLoc.@Enabled = rbSpecDir.@Checked;
			btnSelectDir.@Enabled = rbSpecDir.@Checked;
			// SetFocus can raise when the window cannot take focus; the exception is ignored so
			// the enabling above still stands.
			if (edDirs.@Enabled && edDirs.@Visible){
				try {
					edDirs.SetFocus();
				} catch (System.Exception) {
				}
			}
		}
		
		public void btnSelectDirClick(object Sender) {
			string dir = null;
			// dir holds a path only when the dialog returns true, so on cancel the edit keeps its
			// text.
			if (Borland.Vcl.Units.FileCtrl.SelectDirectory(LraConstants.Units.LraConstants.HED_SELECT_FB_DIR, "", ref dir, TSelectDirExtOpts.sdNewUI, null)) {
				edDirs.@Text = dir;
			}
		}
		
		/// <summary>
		/// Same enabling pattern as rbMostrecClick, for the temp-directory group and keyed on
		/// rbUserTemDir.
		/// </summary>
		public void rbSelTempClick(object Sender) {
			if (rbWinTempDir.@Checked)
				edUTempDir.@Color = TColor.clBtnFace;
			else edUTempDir.@Color = TColor.clWindow;
			edUTempDir.@Enabled = rbUserTemDir.@Checked;
			lbTempDirLoc.@Enabled = rbUserTemDir.@Checked;
			btnSelectTempDir.@Enabled = rbUserTemDir.@Checked;
			if (edUTempDir.@Enabled && edUTempDir.@Visible){
				try {
					edUTempDir.SetFocus();
				} catch (System.Exception) {
				}
			}
		}
		
		public void btnSelectTempDirClick(object Sender) {
			string dir = null;
			if (Borland.Vcl.Units.FileCtrl.SelectDirectory(LraConstants.Units.LraConstants.HED_SELECT_FB_DIR, "", ref dir, TSelectDirExtOpts.sdNewUI, null)) {
				edUTempDir.@Text = dir;
			}
		}

        public void udPercentileClick(object Sender,TUDBtnType Button)
        {
            // In install mode 1 every up/down click shows a message and puts back the percentile
            // text that SetData loaded.
            if ((Lra_Functions.Units.Lra_Functions.g_InstallMode == 1))
            {
                Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.MSG_SA_ONLY, TMsgDlgType.mtInformation, 
                TMsgDlgButtons.mbOK, 
                -1);

                edPercentile.Text = m_OldPercent;
            }
        }
		
		/// <summary>
		/// Keeps edPercentile an integer from 1 to 100 while the user types. Non-digits are
		/// dropped, values above 100 become "100" and 0 becomes "1", and the caret moves back one
		/// when the text got shorter. Example: typing "x" into "90" after the 9 gives "9x0" with
		/// SelStart 2. Filtering yields "90", the length drops from 3 to 2, and SelStart becomes 1,
		/// just after the 9.
		/// </summary>
		public void edPercentileChange(object Sender) {
			int code, idx, count, selStart, newLength, oldLength;
			string text = "";
			selStart = edPercentile.SelStart;
			string digits;
			oldLength = edPercentile.Text?.Length ?? 0;
			if ((!Lra_Functions.Units.Lra_Functions.CheckIfOnlyNumberString(edPercentile.Text))) {
				text = edPercentile.Text;
				digits = "";
				// The loop is 1-based over the characters; codes 48 to 57 are '0' to '9'.
				for (idx = 1, count = text?.Length ?? 0; idx <= count; idx++) {
					code = text[-1 + idx];
					if (((code >= 48) && (code <= 57))) {
						digits = digits + text[-1 + idx];
					}
				}
				edPercentile.Text = digits;
			}
			// Empty text is left as it is, since StrToInt would raise on it.
			if (!string.IsNullOrEmpty(edPercentile.Text)) {
				if (Borland.Vcl.Units.SysUtils.StrToInt(edPercentile.Text) > 100) {
					edPercentile.Text = "100";
				}
				if (Borland.Vcl.Units.SysUtils.StrToInt(edPercentile.Text) == 0) {
					edPercentile.Text = "1";
				}
				newLength = edPercentile.Text?.Length ?? 0;
				if (newLength < oldLength) {
					selStart--;
				}
				// Min keeps the caret inside the new text.
				edPercentile.SelStart = Math.Min(newLength, selStart);
			}
		}
		
		/// <summary>
		/// Same filtering and caret handling as edPercentileChange, with only a lower bound: 0
		/// becomes 1 and there is no upper limit.
		/// </summary>
		public void edMaxWorstChange(object Sender) {
			int code, idx, count, selStart, newLength, oldLength;
			string text = "";
			selStart = edWorstTrans.SelStart;
			string digits;
			oldLength = edWorstTrans.Text?.Length ?? 0;
			if ((!Lra_Functions.Units.Lra_Functions.CheckIfOnlyNumberString(edWorstTrans.Text))) {
				text = edWorstTrans.Text;
				digits = "";
				for (idx = 1, count = text?.Length ?? 0; idx <= count; idx++) {
					code = text[-1 + idx];
					if (((code >= 48) && (code <= 57))) {
						digits = digits + text[-1 + idx];
					}
				}
				edWorstTrans.Text = digits;
			}
			if (!string.IsNullOrEmpty(edWorstTrans.Text)) {
				if (Borland.Vcl.Units.SysUtils.StrToInt(edWorstTrans.Text) == 0) {
					edWorstTrans.Text = "1";
				}
				newLength = edWorstTrans.Text?.Length ?? 0;
				if (newLength < oldLength) {
					selStart--;
				}
				edWorstTrans.SelStart = Math.Min(newLength, selStart);
			}
		}
		
		/// <summary>
		/// Order matters. The temp group is synced first, then rbSpecDir is checked if a directory
		/// was loaded, and only then is the directory group synced, so its enabling matches that
		/// choice.
		/// </summary>
		public void FormShow(object Sender) {
			rbSelTempClick(null);
			rbSpecDir.@Checked = !string.IsNullOrEmpty(edDirs.@Text);
			rbMostrecClick(null);
		}
		
		/// <summary>
		/// Loads the dialog. An out-of-range TimeFormatCode falls back to item 0, and an empty temp
		/// directory selects the Windows temp option.
		/// </summary>
		public void SetData(TGenTabAppDataRec GenTabAppDataRec) {
			MyIniFiles.TMyMemIniFile iniFile;
			int header;
			TStringList headers;
			int fieldCount, line, field, lineCount;
			int i = GenTabAppDataRec.TimeFormatCode;
			if ((i >= 0) && (i < rgTimeFormat.@Items.@Count)) {
				rgTimeFormat.@ItemIndex = i;
			}
			else rgTimeFormat.@ItemIndex = 0;
			edDirs.@Text = Borland.Vcl.Units.SysUtils.Trim(GenTabAppDataRec.UserGivenDir);
			cbGenLog.@Checked = GenTabAppDataRec.bGenErrLog;
			if (string.IsNullOrEmpty(GenTabAppDataRec.UserGivenTempDir)) {
				rbWinTempDir.@Checked = true;
			}
			else rbUserTemDir.@Checked = true;
			edUTempDir.@Text = GenTabAppDataRec.UserGivenTempDir;
			iniFile = null;
			m_OldPercent = "";
			int TotalTransactions = 0;
			try {
				// First pass: finds the first Transaction line whose Table field has an AllHeaders
				// entry ending in "Percent", and takes the number before that word as
				// m_OldPercent. The nested breaks stop at the first match.
				iniFile = new MyIniFiles.TMyMemIniFile(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "AnalysisSummary.asc", false);
				string section, value, fieldSection, fieldName;

				lineCount = iniFile.ReadInteger("SummaryData", "NumberOfLine", 0);
				int l = -1 + lineCount; for (line = 0; line <= l; line++){
					section = "Line" + Borland.Vcl.Units.SysUtils.IntToStr(line);
					value = iniFile.ReadString(section, "EventType", "");
					if (value == "Transaction") {
						fieldCount = iniFile.ReadInteger(section, "FieldCount", 0);
						int l1 = -1 + fieldCount; for (field = 0; field <= l1; field++){
							fieldSection = section + "_Field" + Borland.Vcl.Units.SysUtils.IntToStr(field);
							fieldName = iniFile.ReadString(fieldSection, "FieldName", "");
							if (fieldName == "Table") {
								value = iniFile.ReadString(fieldSection, "AllHeaders", "");
								headers = new TStringList();
								Lra_Functions.Units.Lra_Functions.CharIniDelimitedStringtoStringList(value, headers, true);
								int l2 = (headers.@Count - 1); for (header = 0; header <= l2; header++){
									if (Lra_Functions.Units.Lra_Functions.StrTail(headers[header], "Percent")) {
										// Cuts off the 7 characters of "Percent" and trims, so the
										// header "90 Percent" gives "90".
										this.m_OldPercent = Borland.Vcl.Units.SysUtils.Trim(headers[header].Substring(1 - 1, (headers[header].Length - 7)));
										break;
									}
								}
								headers.Free();
							}
							if (!string.IsNullOrEmpty(m_OldPercent)) {
								break;
							}
						}
					}
					if (!string.IsNullOrEmpty(m_OldPercent)) {
						break;
					}
				}
				// When no percentile header is found, 90 is used, the same value SetDefault uses.
				if (string.IsNullOrEmpty(m_OldPercent))
				{
					m_OldPercent = "90";
				}
				// If the stored prefix is not numeric, StrToInt raises and the catch below skips
				// the rest of the loading, including the worst-transactions count.
				udPercentile.@Position = (short)Borland.Vcl.Units.SysUtils.StrToInt(m_OldPercent);
				
				// Second pass over all lines: TotalTransactions takes numTx from the last field
				// whose FieldType is 14, and a stored 0 becomes 5. If no such field exists it
				// stays 0.
				iniFile = new MyIniFiles.TMyMemIniFile(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "AnalysisSummary.asc", false);
				lineCount = iniFile.ReadInteger("SummaryData", "NumberOfLine", 0);
				int l3 = -1 + lineCount; for (line = 0; line <= l3; line++) {
					section = "Line" + Borland.Vcl.Units.SysUtils.IntToStr(line);
					fieldCount = iniFile.ReadInteger(section, "FieldCount", 0);
					int l4 = -1 + fieldCount; for (field = 0; field <= l4; field++) {
						fieldSection = section + "_Field" + Borland.Vcl.Units.SysUtils.IntToStr(field);
						value = iniFile.ReadString(fieldSection, "FieldType", "");
						if (System.Convert.ToString(14) == value) {
							TotalTransactions = iniFile.ReadInteger(fieldSection, "numTx", 0);
							if (TotalTransactions == 0) {
								TotalTransactions = 5;
							}
						}
					}
				}

				// Kept as text so GetData can tell whether edWorstTrans was edited.
				m_OldWorstTrans = TotalTransactions.ToString();
				udWorstTrans.Position = (short)TotalTransactions;
			} catch (System.Exception) {
			}
			//Load the Show Start Page Preference
			chkShowStartPageOnStartUp.Checked = GenTabAppDataRec.bShowStartPageOnStartUp;
			
			iniFile.Free();
		}
		
		/// <summary>
		/// Writes the controls back. A chosen directory gets a trailing backslash and is kept only
		/// if it exists; otherwise an error is shown and the field is cleared. An empty percentile
		/// edit counts as 90.
		/// </summary>
		public void GetData(ref TGenTabAppDataRec GenTabAppDataRec) {
			string dir, section, value, fieldSection, fieldName, replaced, tableName, shiftedName;
			MyIniFiles.TMyMemIniFile inifile;
			int line, field, header, table, lineCount, fieldCount, graphCount;
			TStringList headers;
			GenTabAppDataRec.TimeFormatCode = rgTimeFormat.@ItemIndex;
			string gONLY_PERCENTILE = edPercentile.Text;
			if (string.IsNullOrEmpty(gONLY_PERCENTILE))
			{
				gONLY_PERCENTILE = "90";
			}
			var isChanged = false;
			if (rbSpecDir.@Checked) {
				dir = edDirs.@Text;
				if (!string.IsNullOrEmpty(dir)) {
					if (dir[(dir.Length)-1] != '\\') {
						dir = dir + "\\";
					}
				}
				if (!string.IsNullOrEmpty(dir) && (Borland.Vcl.Units.FileCtrl.DirectoryExists(dir))) {
					GenTabAppDataRec.UserGivenDir = dir;
				}
				else {
					Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.MSG_DIR_NOT_EXIST, TMsgDlgType.mtError,
					TMsgDlgButtons.mbOK,
					-1);
					GenTabAppDataRec.UserGivenDir = "";
				}
			}
			else GenTabAppDataRec.UserGivenDir = "";
			if (rbUserTemDir.@Checked) {
				dir = edUTempDir.@Text;
				if (!string.IsNullOrEmpty(dir)) {
					if (dir[(dir.Length)-1] != '\\') {
						dir = dir + "\\";
					}
				}
				if (!string.IsNullOrEmpty(dir) && (Borland.Vcl.Units.FileCtrl.DirectoryExists(dir))) {
					GenTabAppDataRec.UserGivenTempDir = dir;
				}
				else {
					Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.MSG_DIR_NOT_EXIST, TMsgDlgType.mtError,
					TMsgDlgButtons.mbOK,
					-1);
					GenTabAppDataRec.UserGivenTempDir = "";
				}
			}
			else GenTabAppDataRec.UserGivenTempDir = "";
			inifile = null;
			try {
				// The file is made writeable before it is opened for update; UpdateFile at the end
				// writes the in-memory changes to disk.
				Lra_Functions.Units.Lra_Functions.MakeFileWriteable(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "AnalysisSummary.asc");
				inifile = new MyIniFiles.TMyMemIniFile(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "AnalysisSummary.asc", false);
				lineCount = inifile.ReadInteger("SummaryData", "NumberOfLine", 0);

				// Runs only when the count changed and is not empty. Every field name containing
				// "Worst Transactions" becomes "<count> Worst Transactions", and every FieldType
				// 14 field gets the new count as numTx.
				if ((edWorstTrans.Text != m_OldWorstTrans) && !string.IsNullOrEmpty(edWorstTrans.Text)) {
					int l10 = -1 + lineCount; for (line = 0; line <= l10; line++){
						section = "Line" + Borland.Vcl.Units.SysUtils.IntToStr(line);
						fieldCount = inifile.ReadInteger(section, "FieldCount", 0);
						int l11 = -1 + fieldCount; for (field = 0; field <= l11; field++){
							fieldSection = section + "_Field" + Borland.Vcl.Units.SysUtils.IntToStr(field);
							fieldName = inifile.ReadString(fieldSection, "FieldName", "");
							if (fieldName != null && fieldName.Contains("Worst Transactions")) {
								inifile.WriteString(fieldSection, "FieldName", edWorstTrans.Text + " " + "Worst Transactions");
							}
						}
					}
					int l12 = -1 + lineCount; for (line = 0; line <= l12; line++){
						section = "Line" + Borland.Vcl.Units.SysUtils.IntToStr(line);
						fieldCount = inifile.ReadInteger(section, "FieldCount", 0);
						int l2 = (fieldCount - 1); for (field = 0; field <= l2; field++){
							fieldSection = section + "_Field" + Borland.Vcl.Units.SysUtils.IntToStr(field);
							value = inifile.ReadString(fieldSection, "FieldType", "");
							if (System.Convert.ToString(14) == value) {
								inifile.WriteString(fieldSection, "numTx", edWorstTrans.Text);
							}
						}
					}
				}

				// Updates only the first Transaction line's Table field that has a Percent header;
				// isChanged then breaks out of both outer loops.
				int l13 = -1 + lineCount; for (line = 0; line <= l13; line++){
					section = "Line" + Borland.Vcl.Units.SysUtils.IntToStr(line);
					value = inifile.ReadString(section, "EventType", "");
					if (value == "Transaction")
					{
						fieldCount = inifile.ReadInteger(section, "FieldCount", 0);
						int l3 = -1 + fieldCount; for (field = 0; field <= l3; field++){
							fieldSection = section + "_Field" + Borland.Vcl.Units.SysUtils.IntToStr(field);
							fieldName = inifile.ReadString(fieldSection, "FieldName", "");
							if (fieldName == "Table")
							{
								value = inifile.ReadString(fieldSection, "AllHeaders", "");
								//Now Update the "AllHeaders" and "JoinedSelectString" with new percentiles
								headers = new TStringList();
								//Update the "AllHeaders" first
								Lra_Functions.Units.Lra_Functions.CharIniDelimitedStringtoStringList(value, headers, true);
								int l4 = (headers.Count - 1); 
								for (header = 0; header <= l4; header++){
									if (Lra_Functions.Units.Lra_Functions.StrTail(headers[header], "Percent")) {
										// Replaces every occurrence of the old percentile text in
										// the whole AllHeaders string, not only in the matched
										// header.
										replaced = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(value, m_OldPercent, gONLY_PERCENTILE);
										inifile.WriteString(fieldSection, "AllHeaders", replaced);
										value = inifile.ReadString(fieldSection, "JoinedSelectString", "");
										graphCount = inifile.ReadInteger(fieldSection, "NumOfGraphs", 0);
										// Before the percentile replace, table names are hidden by
										// raising their last character by 17, which turns a digit
										// into a letter. With old percent "1", "Table1" becomes
										// "TableB" and is not touched by the replace; the second
										// loop turns it back into "Table1".
										int l5 = -1 + graphCount; for (table = 0; table <= l5; table++){
											tableName = "Table" + Borland.Vcl.Units.SysUtils.IntToStr(table);
											shiftedName = tableName.Substring(0, tableName.Length - 1) + (char)(tableName[tableName.Length - 1] + 17);
											value = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(value, tableName, shiftedName);
										}
										replaced = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(value, m_OldPercent, gONLY_PERCENTILE);
										value = replaced;
										int l6 = -1 + graphCount; for (table = 0; table <= l6; table++){
											tableName = "Table" + Borland.Vcl.Units.SysUtils.IntToStr(table);
											shiftedName = tableName.Substring(0, tableName.Length - 1) + (char)(tableName[tableName.Length - 1] + 17);
											value = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(value, shiftedName, tableName);
										}
										inifile.WriteString(fieldSection, "JoinedSelectString", value);
										isChanged = true;
										break;
									}
								}
								headers.Free();
							}
							if (isChanged) {
								break;
							}
						}
					}
					if (isChanged) {
						break;
					}
				}
			}
			catch (System.Exception) {
			}
			// Exceptions above are swallowed, and changes made before the failure are still
			// written here.
			inifile?.UpdateFile();
			inifile?.Free();
			// These two flags are copied whether or not the ini update succeeded.
			GenTabAppDataRec.bGenErrLog = cbGenLog.@Checked;
			GenTabAppDataRec.bShowStartPageOnStartUp = chkShowStartPageOnStartUp.Checked;
		}
		
		/// <summary>
		/// Resets only the controls: 90th percentile, 5 worst transactions, logging on, and the
		/// most-recent and Windows temp directory options. The ini file is not touched.
		/// </summary>
		public void SetDefault() {
			rgTimeFormat.@ItemIndex = 0;
			rbMostrec.@Checked = true;
			cbGenLog.@Checked = true;
			rbWinTempDir.@Checked = true;
			udPercentile.@Position = 90;
			edPercentile.@Text = "90";
			udWorstTrans.@Position = 5;
			edWorstTrans.@Text = "5";
			//Start Page Preference
			chkShowStartPageOnStartUp.Checked = false;
			}
		
		/// <summary>
		/// Returns null when the choices are valid; otherwise it returns the message for the first
		/// problem. A chosen directory must exist and must not be a drive root. For the temp
		/// directory, all three failures give one message.
		/// </summary>
		public string CheckData() {
			string result = null, Dirs;
			if (rbSpecDir.@Checked) {
				Dirs = edDirs.@Text;
				if (!string.IsNullOrEmpty(Dirs) && (!Lra_Functions.Units.Lra_Functions.EndingWithBackSlash(Dirs))) {
					Dirs = Dirs + "\\";
				}
				if (string.IsNullOrEmpty(Dirs) || !Borland.Vcl.Units.FileCtrl.DirectoryExists(Dirs)) {
					result = LraConstants.Units.LraConstants.MSG_FB_DIR_PATH_NOT_EXISTS;
					return result;
				}
				if (DirIsDrive(Dirs)) {
					result = LraConstants.Units.LraConstants.MSG_FB_DIR_ROOT_NOT_ALLOWED;
					return result;
				}
			}
			if (rbUserTemDir.@Checked) {
				Dirs = edUTempDir.@Text;
				if (!string.IsNullOrEmpty(Dirs) && (!Lra_Functions.Units.Lra_Functions.EndingWithBackSlash(Dirs))) {
					Dirs = Dirs + "\\";
				}
				if (string.IsNullOrEmpty(Dirs) || !Borland.Vcl.Units.FileCtrl.DirectoryExists(Dirs) || DirIsDrive(Dirs)) {
					result = LraConstants.Units.LraConstants.MSG_UD_DIR_NOT_EXIST;
				}
			}
			return result;
		}
		
		/// <summary>
		/// True for a root path. GetDirectoryName returns null for "C:\", which gives true.
		/// Otherwise the parent's length is compared with the root's: for "C:\Data\" the parent
		/// "C:\Data" has 7 characters against 3 for the root "C:\", so the result is false.
		/// </summary>
		public bool DirIsDrive(string dirname) {
			bool result;
			string D = System.IO.Path.GetFullPath(dirname);
			string P = System.IO.Path.GetDirectoryName(D);
			result = string.IsNullOrEmpty(P);
			if (!result){
				var root = System.IO.Path.GetPathRoot(D);
				result = P.Length <= root.Length;
			}
			return result;
		}
	}
}
