/*
 * Lets the user pick up to ten source files and describe how to read them: a file format, a date
 * format, a time-zone mode and offset, a machine name and advanced options. FormCreate fills the
 * time-zone combo with fixed captions followed by sorted registry display names. It fills the
 * format combo with its design-time items, then custom sections from MyFormats.ini, then a
 * trailing entry that opens the custom-format dialog. Custom entries line up one-to-one with
 * m_CustInfoArray, offset by m_FixedFormats; cmbTimeZoneClick turns the chosen time-zone item into
 * m_TimeAttribMode and m_TimeBaisInSec, and SetSettings and GetSettings move a TSrcImputSetRec in
 * and out, with m_OsSettings holding the fields the advanced dialog edits.
 */
namespace ImpSrcDlg
{
	[global::Borland.Delphi.TUnitNameAttribute("ImpSrcDlg")]
	public partial class TSrcInputDlg : LraBaseForm.TAForm
	{
		/// <summary>
		/// Standard Win32 list-box messages, sent through Perform to set the scrollable width and
		/// the selected item of clbFilesList.
		/// </summary>
		private const uint LB_SETHORIZONTALEXTENT = 0x0194;
		private const uint LB_SETCURSEL = 0x0186;
		
		public global::Borland.Vcl.TGroupBox gbFormat;
		public global::Borland.Vcl.TListBox clbFilesList;
		public global::Borland.Vcl.TButton btnAdd;
		public global::Borland.Vcl.TButton bynRemove;
		public global::Borland.Vcl.TButton btnOpen;
		public global::Borland.Vcl.TLabel lbFileFormat;
		public global::Borland.Vcl.TComboBox cmbFormats;
		public global::Borland.Vcl.TComboBox cmbDateFmt;
		public global::Borland.Vcl.TLabel lbDateFmt;
		public global::Borland.Vcl.TComboBox cmbTimeZone;
		public global::Borland.Vcl.TLabel lbTimeZone;
		public global::Borland.Vcl.TEdit edMachine;
		public global::Borland.Vcl.TLabel lbMachine;
		public global::Borland.Vcl.TOpenDialog odExtFiles;
		public global::Borland.Vcl.TLabel lbImpHeadT;
		public global::Borland.Vcl.TPopupMenu pmFiles;
		public global::Borland.Vcl.TMenuItem mnuViewinnotepad;
		public global::Borland.Vcl.TMenuItem mnuOpenFile;
		public global::Borland.Vcl.TButton btnAdvanced;
		public global::Borland.Vcl.TCheckBox chkNeedTrunc;
		/// <summary>
		/// Offset in seconds decoded from the time-zone choice. It starts at -1 and is reset to -1
		/// when the user-defined dialog is cancelled; it is read through iTimeBais.
		/// </summary>
		internal int m_TimeBaisInSec;
		/// <summary>
		/// Count of design-time items in cmbFormats. Any ItemIndex at or above it is a custom
		/// format whose details sit at m_CustInfoArray[ItemIndex - m_FixedFormats].
		/// </summary>
		internal int m_FixedFormats;
		/// <summary>
		/// Set by cmbTimeZoneClick: 0 for the local entry, 1 for the sync entry, 2 for GMT, a
		/// user-defined offset or a registry zone.
		/// </summary>
		internal int m_TimeAttribMode;
		/// <summary>
		/// One entry per valid MyFormats.ini section, in the same order as the section names added
		/// to cmbFormats.
		/// </summary>
		internal global::LRTypes.TCustFmtAddInfo[] m_CustInfoArray;
		/// <summary>
		/// Settings carried between SetSettings, the advanced-options dialog and GetSettings; the
		/// date, time and truncation fields live only here, not in controls.
		/// </summary>
		internal global::LRTypes.TSrcImputSetRec m_OsSettings;
		
		public void chkNeedTruncClick(object Sender)
		{
			// Mirrors the checkbox into m_OsSettings so that GetSettings and OsSettings report it
			// without reading the control.
			m_OsSettings.bNeedTruncate = chkNeedTrunc.Checked;
		}
		
		public void FormCreate(object Sender)
		{
			// The time zones are loaded first so that cmbTimeZone has its items before ItemIndex
			// is set below.
			GetAllTimeZones();
			m_TimeBaisInSec = -1;
			string sFileName = global::Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MyFormats.ini";
			// Taken before custom formats and the add entry are appended, so it counts only the
			// design-time formats.
			m_FixedFormats = cmbFormats.Items.Count;
			
			if (global::Borland.Vcl.Units.SysUtils.FileExists(sFileName))
			{
				AddCustFormats(sFileName);
			}
			
			// The add entry must stay last: cmbFormatsClick treats the final item as the request
			// to define a new format.
			cmbFormats.Items.Add(global::LraConstants.Units.LraConstants.CAP_ADD_MON);
			cmbTimeZone.ItemIndex = 0;
			cmbFormats.ItemIndex = 0;
			m_TimeAttribMode = 0;
		}
		
		/// <summary>
		/// Builds the open-dialog filter from the selected format, lets the user pick several files
		/// and passes each accepted one to AddExternalFile. For a custom format that is neither CSV
		/// nor XLS, the filter also includes the standard filter, and files of any extension are
		/// accepted. Otherwise only files whose extension matches sCurFileFmt are added; others are
		/// skipped without a message.
		/// </summary>
		public void btnAddClick(object Sender)
		{
			
			global::System.Int32 I;
			
			global::System.Int32 stop;
			
			global::Borland.Vcl.TOpenDialog odOpenDlg;
			
			int iFileType = GetExternaFileType();
			string sFilter, sTitle = default, sCurFileFmt;
			bool isStand = false;
			// Custom format: its extension comes from the matching m_CustInfoArray entry. sTitle
			// is left at its default here, and only the design-time branch sets a caption.
			if (iFileType >= m_FixedFormats)
			{
				global::LRTypes.TCustFmtAddInfo Info = default(global::LRTypes.TCustFmtAddInfo);
				
				Info = m_CustInfoArray[iFileType - m_FixedFormats];
				sCurFileFmt = Info.sFileExt;
				// The extension is compared with StrEqualUC, so "csv" and "CSV" take the same
				// branch.
				if (!global::Lra_Functions.Units.Lra_Functions.StrEqualUC(sCurFileFmt, "CSV") && !global::Lra_Functions.Units.Lra_Functions.StrEqualUC(sCurFileFmt, "XLS"))
				{
					sFilter = global::LraConstants.Units.LraConstants.USETR_CUST_FILTER + sCurFileFmt + ")|*." + sCurFileFmt + "|" + global::LraConstants.Units.LraConstants.STANDARD_INP_FILE_FILTER;
					isStand = true;
				}
				else if (global::Lra_Functions.Units.Lra_Functions.StrEqualUC(sCurFileFmt, "XLS"))
				{
					sFilter = global::LraConstants.Units.LraConstants.EXCEL_INP_FILE_FILTER;
				}
				else
				{
					sFilter = global::LraConstants.Units.LraConstants.CSV_INP_FILE_FILTER;
				}
			}
			else
			{
				// The design-time indexes are checked by number: index 6 gets the SITE_SCOP filter
				// and the "log" extension, indexes 3 and 5 get the Excel filter, and every other
				// one gets CSV.
				if (iFileType == 6)
				{
					sCurFileFmt = "log";
					sFilter = global::LraConstants.Units.LraConstants.SITE_SCOP_FILTER;
				}
				else if (iFileType == 3 || iFileType == 5)
				{
					sCurFileFmt = "xls";
					sFilter = global::LraConstants.Units.LraConstants.EXCEL_INP_FILE_FILTER;
				}
				else
				{
					sCurFileFmt = "csv";
					sFilter = global::LraConstants.Units.LraConstants.CSV_INP_FILE_FILTER;
				}
				sTitle = global::LraConstants.Units.LraConstants.CAP_SEL_EXT_FILE;
			}
			try
			{
				
				odOpenDlg = odExtFiles;
				odOpenDlg.DefaultExt = sCurFileFmt;
				odOpenDlg.FileName = "";
				odOpenDlg.Filter = sFilter;
				// Starts in the folder of the last listed file, or in the temp directory when the
				// list is empty (see GetLastLocation).
				odOpenDlg.InitialDir = GetLastLocation();
				
				odOpenDlg.Title = sTitle;
				
				odOpenDlg.Options = global::Borland.Vcl.TOpenOptions.ofFileMustExist | global::Borland.Vcl.TOpenOptions.ofOverwritePrompt | global::Borland.Vcl.TOpenOptions.ofHideReadOnly | global::Borland.Vcl.TOpenOptions.ofAllowMultiSelect;
				
				// A cancelled dialog leaves the list unchanged.
				if (!odOpenDlg.Execute()) { return; }

				
			}
			finally
			{
			}
			
			I = 0;
			stop = odExtFiles.Files.Count - 1;
			
			if (stop >= I)
			{
				
				stop++;
				
				do
				{
					
					string sFileExt = global::Borland.Vcl.Units.SysUtils.ExtractFileExt(odExtFiles.Files.get_Strings(I));
					
					// The extension from ExtractFileExt includes the dot, so it is compared with
					// "." + sCurFileFmt.
					if (global::Lra_Functions.Units.Lra_Functions.StrEqualUC(sFileExt, "." + sCurFileFmt))
					{
						AddExternalFile(odExtFiles.Files.get_Strings(I));
					}
					else if (isStand)
					{
						AddExternalFile(odExtFiles.Files.get_Strings(I));
					}
					
					I = I + 1;
				}
				while(!(I == stop));
			}
		}
		
		/// <summary>
		/// Deletes the selected file, then recomputes the horizontal scroll width from the widest
		/// remaining path. It selects the last item and updates btnAdd against the ten-file limit.
		/// </summary>
		public void bynRemoveClick(object Sender)
		{
			
			global::System.Int32 I, stop;
			
			global::System.Int32 Temp;
			
			global::System.Int32 MaxWidthFile = 0;
			
			if (clbFilesList.ItemIndex != -1)
			{
				
				clbFilesList.Items.Delete(clbFilesList.ItemIndex);
				
				Canvas.Font = clbFilesList.Font;
				
				Temp = 0;
				
				stop = clbFilesList.Items.Count - 1;
				
				I = Temp;
				
				if (stop >= I)
				{
					
					stop = stop + 1;
					
					do
					{
						
						Temp = Canvas.TextWidth(clbFilesList.Items.get_Strings(I));
						
						if (Temp > MaxWidthFile)
						{
							MaxWidthFile = Temp;
						}
						
						I = I + 1;
					}
					while(!(I == stop));
				}
				
				Canvas.Font = Font;
				
				// Adds 5 to the widest text width so the longest path can be scrolled fully into
				// view. With an empty list the extent becomes 5.
				clbFilesList.Perform((int)LB_SETHORIZONTALEXTENT, new global::System.IntPtr(MaxWidthFile + 5), global::System.IntPtr.Zero);
				
				if (clbFilesList.Items.Count > 0)
				{
					// Selection moves to the last item, not to the neighbour of the deleted one.
					clbFilesList.Perform((int)LB_SETCURSEL, new global::System.IntPtr(clbFilesList.Items.Count - 1), global::System.IntPtr.Zero);
					
					clbFilesList.SetFocus();
				}
			}
			
			// This also runs when nothing was selected, so the button state always follows the
			// current count.
			if (clbFilesList.Items.Count >= 10)
			{
				btnAdd.Enabled = false;
			}
			else
			{
				btnAdd.Enabled = true;
			}
		}
		
		/// <summary>
		/// Reacts to a change of file format. The last item opens the custom-format dialog and
		/// rebuilds the custom entries. A custom entry copies its machine name, date format and
		/// time settings into the controls. Every path that does not return early ends in
		/// cmbTimeZoneClick, so m_TimeAttribMode and m_TimeBaisInSec follow the shown time zone.
		/// </summary>
		public void cmbFormatsClick(object Sender)
		{
			
			int ExtFileType;
			
			AdwCustFormatFrm.TCustFormatDlg CustFormatDlg;
			
			int Temp;
			
			LRTypes.TCustFmtAddInfo Info;
			
			string tmpStr;
			
			ExtFileType = GetExternaFileType();
			
			
			if (ExtFileType == cmbFormats.Items.Count - 1)
			{
				// In install mode 1 new formats cannot be defined; the combo falls back to the
				// first format.
				if (global::Lra_Functions.Units.Lra_Functions.g_InstallMode == 1) {
					
					global::Lra_Functions.Units.Lra_Functions.MyMessageDlg(global::LraConstants.Units.LraConstants.MSG_SA_ONLY, global::Borland.Vcl.TMsgDlgType.mtInformation, global::Borland.Vcl.TMsgDlgButtons.mbOK, -1);
					
					cmbFormats.ItemIndex = 0;
					
					return;
				}

				CustFormatDlg = new global::AdwCustFormatFrm.TCustFormatDlg(null);
				// bCanceld is checked before ShowModal, so the dialog can refuse to open right
				// after construction.
				if (!CustFormatDlg.bCanceld && CustFormatDlg.ShowModal() == global::Borland.Vcl.Units.Controls.mrOk)
				{
					// Removes every custom entry and the trailing add entry, leaving only the
					// design-time formats, before the ini file is read again.
					while (cmbFormats.Items.Count > m_FixedFormats)
					{
						
						cmbFormats.Items.Delete(cmbFormats.Items.Count - 1);
					}
					
					string sFileName = global::Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MyFormats.ini";
					
					if (global::Borland.Vcl.Units.SysUtils.FileExists(sFileName))
					{
						// AddCustFormats writes entries from index 0 and resizes the array to each
						// new count, so the reloaded formats replace the old ones in place.
						AddCustFormats(sFileName);
						
						cmbFormats.Items.Add(global::LraConstants.Units.LraConstants.CAP_ADD_MON);
						
						// The dialog's selected index is relative to the custom block, so it is
						// shifted by m_FixedFormats to the combo position.
						cmbFormats.ItemIndex = m_FixedFormats + CustFormatDlg.GetSelectedFormatIndex();
						
						CustFormatDlg.Free();
						ExtFileType = cmbFormats.ItemIndex;
					}
					else
					{
						// Without the ini file there are no custom formats; only the add entry is
						// restored.
						cmbFormats.Items.Add(global::LraConstants.Units.LraConstants.CAP_ADD_MON);
						
						CustFormatDlg.Free();
						
						cmbFormats.ItemIndex = 0;
						
						return;
					}
				}
				else
				{
					cmbFormats.ItemIndex = 0;
					
					return;
				}
			}
			
			if (ExtFileType >= m_FixedFormats)
			{
				Temp = ExtFileType - m_FixedFormats;
				// Guards against a custom combo index with no matching m_CustInfoArray entry,
				// including a null array, by resetting to the first format.
				if (Temp > (m_CustInfoArray != null ? m_CustInfoArray.Length : 0) - 1)
				{
					cmbFormats.ItemIndex = 0;
					
					return;
				}

				Info = m_CustInfoArray[Temp];
				edMachine.Text = Info.sMachineName;
				cmbDateFmt.ItemIndex = Info.iDateFormat;
				// iTimeAttrib 0 and 1 map straight to the first two fixed time-zone items; any
				// other value means iTimeZone holds an offset in seconds.
				if (Info.iTimeAttrib == 0)
				{
					
					
					cmbTimeZone.ItemIndex = 0;
				}
				else if (Info.iTimeAttrib == 1)
				{
					
					
					cmbTimeZone.ItemIndex = 1;
				}
				else
				{
					m_TimeBaisInSec = Info.iTimeZone;
					// A positive offset gets the add captions and a negative one gets the sub
					// captions with the sign dropped. For example, -3600 yields CAP_SUB_TIME1 +
					// "3600" + CAP_SUB_TIME2, which cmbTimeZoneClick later parses back to -3600.
					if (m_TimeBaisInSec > 0)
					{
						tmpStr = global::LraConstants.Units.LraConstants.CAP_ADD_TIME1 + global::Borland.Vcl.Units.SysUtils.IntToStr(m_TimeBaisInSec) + global::LraConstants.Units.LraConstants.CAP_ADD_TIME2;
					}
					else if (m_TimeBaisInSec < 0)
					{
						tmpStr = global::LraConstants.Units.LraConstants.CAP_SUB_TIME1 + global::Borland.Vcl.Units.SysUtils.IntToStr(-1 * m_TimeBaisInSec) + global::LraConstants.Units.LraConstants.CAP_SUB_TIME2;
					}
					else
					{
						
						// A zero offset selects fixed item 2, the GMT entry, and no offset item is
						// added.
						cmbTimeZone.ItemIndex = 2;
						cmbTimeZoneClick(null);
						return;
					}
					
					// Only one offset item is kept: if the last item already starts with an add or
					// sub caption, it is replaced rather than stacked.
					if (global::Lra_Functions.Units.Lra_Functions.StrHead(cmbTimeZone.Items.get_Strings(cmbTimeZone.Items.Count - 1), global::LraConstants.Units.LraConstants.CAP_ADD_TIME1) || global::Lra_Functions.Units.Lra_Functions.StrHead(cmbTimeZone.Items.get_Strings(cmbTimeZone.Items.Count - 1), global::LraConstants.Units.LraConstants.CAP_SUB_TIME1))
					{
						
						cmbTimeZone.Items.Delete(cmbTimeZone.Items.Count - 1);
					}
					
					
					
					cmbTimeZone.Items.Add(tmpStr);
					
					
					cmbTimeZone.ItemIndex = cmbTimeZone.Items.Count - 1;
				}
			}
			
			cmbTimeZoneClick(null);
		}
		
		/// <summary>
		/// Decodes the current cmbTimeZone text into m_TimeAttribMode and m_TimeBaisInSec. The
		/// user-defined entry opens the time-range dialog and appends its result as an add or sub
		/// item, replacing an earlier one at the end of the list. Offset items are parsed back from
		/// their captions, and registry display names are parsed from fixed character positions.
		/// </summary>
		public void cmbTimeZoneClick(object Sender)
		{
			m_TimeAttribMode = 0;
			AdwTimeRange.TAdwTimeRangeDlg TimeRangeDlg;
			string tmpStr, tmpStr1;
			if (string.CompareOrdinal(cmbTimeZone.Text, global::LraConstants.Units.LraConstants.CAP_U_D) == 0)
			{
				m_TimeAttribMode = 2;
				TimeRangeDlg = new global::AdwTimeRange.TAdwTimeRangeDlg(null);
				// The dialog is seeded with the session start time held in m_OsSettings, which
				// SetSettings fills.
				TimeRangeDlg.SetStartTime(m_OsSettings.iSesGMTStartTime);
				if (TimeRangeDlg.ShowModal() == global::Borland.Vcl.Units.Controls.mrOk)
				{
					m_TimeBaisInSec = TimeRangeDlg.GetTimeValue();
					if (!TimeRangeDlg.IsSub())
					{
						tmpStr = global::LraConstants.Units.LraConstants.CAP_ADD_TIME1 + TimeRangeDlg.GetTimeValueAsString() + global::LraConstants.Units.LraConstants.CAP_ADD_TIME2;
					}
					else
					{
						tmpStr = global::LraConstants.Units.LraConstants.CAP_SUB_TIME1 + TimeRangeDlg.GetTimeValueAsString() + global::LraConstants.Units.LraConstants.CAP_SUB_TIME2;
					}
					if (global::Lra_Functions.Units.Lra_Functions.StrHead(cmbTimeZone.Items.get_Strings(cmbTimeZone.Items.Count - 1), global::LraConstants.Units.LraConstants.CAP_ADD_TIME1) || global::Lra_Functions.Units.Lra_Functions.StrHead(cmbTimeZone.Items.get_Strings(cmbTimeZone.Items.Count - 1), global::LraConstants.Units.LraConstants.CAP_SUB_TIME1))
					{
						
						cmbTimeZone.Items.Delete(cmbTimeZone.Items.Count - 1);
					}
					
					cmbTimeZone.Items.Add(tmpStr);
					
					cmbTimeZone.ItemIndex = cmbTimeZone.Items.Count - 1;
				}
				else
				{
					// Cancelling returns to the first fixed item, and the mode and offset go back
					// to their initial values.
					cmbTimeZone.ItemIndex = 0;
					m_TimeBaisInSec = -1;
					m_TimeAttribMode = 0;
				}
				TimeRangeDlg.Free();
			}
			else if (string.CompareOrdinal(cmbTimeZone.Text, global::LraConstants.Units.LraConstants.CAP_LOCAL) == 0)
			{
				m_TimeAttribMode = 0;
			}
			else if (string.CompareOrdinal(cmbTimeZone.Text, global::LraConstants.Units.LraConstants.CAP_SYNC) == 0)
			{
				m_TimeAttribMode = 1;
			}
			else
			{
				m_TimeAttribMode = 2;
				// Registry names starting with CAP_GMT are left out by GetAllTimeZones, so this
				// prefix matches the fixed GMT entry, read as a zero offset.
				if (global::Lra_Functions.Units.Lra_Functions.StrHead(cmbTimeZone.Text, global::LraConstants.Units.LraConstants.CAP_GMT))
				{
					m_TimeBaisInSec = 0;
				}
				else
				{
					string tmpStr2;
					if (global::Lra_Functions.Units.Lra_Functions.StrHead(cmbTimeZone.Text, global::LraConstants.Units.LraConstants.CAP_SUB_TIME1))
					{
						tmpStr = cmbTimeZone.Text;
						// Takes the text between the prefix and suffix captions; CopyStr is
						// 1-based, hence the + 1. A sub item's number is stored negated.
						tmpStr = CopyStr(tmpStr, (global::LraConstants.Units.LraConstants.CAP_SUB_TIME1?.Length ?? 0) + 1, (tmpStr?.Length ?? 0) - ((global::LraConstants.Units.LraConstants.CAP_SUB_TIME1?.Length ?? 0) + (global::LraConstants.Units.LraConstants.CAP_SUB_TIME2?.Length ?? 0)));
						
						m_TimeBaisInSec = -global::Borland.Vcl.Units.SysUtils.StrToInt(tmpStr);
					}
					else if (global::Lra_Functions.Units.Lra_Functions.StrHead(cmbTimeZone.Text, global::LraConstants.Units.LraConstants.CAP_ADD_TIME1))
					{
						tmpStr = cmbTimeZone.Text;
						tmpStr = CopyStr(tmpStr, (global::LraConstants.Units.LraConstants.CAP_ADD_TIME1?.Length ?? 0) + 1, (tmpStr?.Length ?? 0) - ((global::LraConstants.Units.LraConstants.CAP_ADD_TIME1?.Length ?? 0) + (global::LraConstants.Units.LraConstants.CAP_ADD_TIME2?.Length ?? 0)));
						
						m_TimeBaisInSec = global::Borland.Vcl.Units.SysUtils.StrToInt(tmpStr);
					}
					else
					{
						// Registry display name: characters 5 to 7 give the signed hours and the
						// two characters after the last colon give the minutes. For example,
						// "(UTC-05:30) X" gives "-05", hours "05" and minutes "30", so the offset
						// is 3600*5 + 60*30 = 19800. It stays positive because the sign is '-'; a
						// '+' zone would give -19800.
						tmpStr = cmbTimeZone.Text;
						tmpStr = CopyStr(tmpStr, 5, 3);
						tmpStr1 = CopyStr(tmpStr, 2, 2);
						tmpStr2 = global::Workarounds.Units.Workarounds.AnsiStrRScan(cmbTimeZone.Text, ':');
						tmpStr2 = CopyStr(tmpStr2, 2, 2);
						m_TimeBaisInSec = 3600 * global::Borland.Vcl.Units.SysUtils.StrToInt(tmpStr1) + 60 * global::Borland.Vcl.Units.SysUtils.StrToInt(tmpStr2);
						if (tmpStr[0] != '-')
						{
							m_TimeBaisInSec = -m_TimeBaisInSec;
						}
					}
				}
			}
		}
		
		public void mnuViewinnotepadClick(object Sender)
		{
			// Opens the first selected file in Notepad without waiting for it to close.
			global::Lra_Functions.Units.Lra_Functions.WinExecAndDoNotWait("notepad", GetSelectedFileName(), global::System.Diagnostics.ProcessWindowStyle.Normal);
		}
		
		/// <summary>
		/// Enables the file menu items only when a file is selected. Viewing in Notepad is turned
		/// off for names whose extension upper-cases to .XLS.
		/// </summary>
		public void pmFilesPopup(object Sender)
		{
			if (clbFilesList.Items.Count == 0)
			{
				mnuOpenFile.Enabled = false;
				mnuViewinnotepad.Enabled = false;
			}
			else
			{
				string FileName = GetSelectedFileName();
				if (string.IsNullOrEmpty(FileName))
				{
					mnuOpenFile.Enabled = false;
					mnuViewinnotepad.Enabled = false;
				}
				else
				{
					string ExtFileName = global::Borland.Vcl.Units.SysUtils.ExtractFileExt(FileName);
					
					mnuOpenFile.Enabled = true;
					
					if (string.CompareOrdinal(global::Borland.Vcl.Units.SysUtils.UpperCase(ExtFileName), ".XLS") == 0)
					{
						mnuViewinnotepad.Enabled = false;
					}
					else
					{
						mnuViewinnotepad.Enabled = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Shows the advanced-options dialog on a copy of m_OsSettings and writes the result back
		/// only on OK. For format index 6 the dialog's EnableAdvSS part is switched on.
		/// </summary>
		public void btnAdvancedClick(object Sender)
		{
			
			ImpAdvOpDlg.TAdvImpOptions AdvancedImportOpDlg = new global::ImpAdvOpDlg.TAdvImpOptions(this);
			
			AdvancedImportOpDlg.SetSettings(m_OsSettings);
			if (GetExternaFileType() == 6)
			{
				AdvancedImportOpDlg.EnableAdvSS();
			}
			if (AdvancedImportOpDlg.ShowModal() == global::Borland.Vcl.Units.Controls.mrOk)
			{
				AdvancedImportOpDlg.GetSettings(ref m_OsSettings);
			}
			AdvancedImportOpDlg.Free();
		}
		
		/// <summary>
		/// Reads every section of the ini file. Only sections whose Time_Col_Num is present, that
		/// is, read as anything but -1, become formats. Each accepted section adds an
		/// m_CustInfoArray entry and a cmbFormats item named after the section, in the same order,
		/// so their indexes stay paired.
		/// </summary>
		internal void AddCustFormats(string sFileName)
		{
			
			Borland.Vcl.TStringList SectionsList;
			
			global::System.Int32 Index, stop;
			
			global::MyIniFiles.TMyMemIniFile IniFile = new global::MyIniFiles.TMyMemIniFile(sFileName, false);
			
			SectionsList = new global::Borland.Vcl.TStringList();
			
			IniFile.ReadSections(SectionsList);
			
			{
				
				int iIndex = 0;
				
				Index = 0;
				stop = SectionsList.Count - 1;
				
				if (stop >= Index)
				{
					
					stop++;
					
					do
					{
						int tmpVal = IniFile.ReadInteger(SectionsList.get_Strings(Index), "Time_Col_Num", -1);
						bool tmpRes = tmpVal == -1;
						if ( ! tmpRes)
						{
							tmpVal = IniFile.ReadInteger(SectionsList.get_Strings(Index), "Time_Col_Num", -1);
							tmpRes = tmpVal == -1;
						}
						if ( ! tmpRes)
						{
							// Grows the array by one per accepted section. Skipped sections leave
							// no gap, so iIndex counts accepted sections only.
							global::System.Array.Resize(ref m_CustInfoArray, iIndex + 1);
							
							m_CustInfoArray[iIndex].sMachineName = IniFile.ReadString(SectionsList.get_Strings(Index), "MachineName", "");
							// Missing keys fall back to their defaults: extension "csv", date
							// format 0, time attribute 0, offset 0, date column 1 and master
							// column -1.
							m_CustInfoArray[iIndex].sFileExt = IniFile.ReadString(SectionsList.get_Strings(Index), "FileExt", "csv");
							m_CustInfoArray[iIndex].iDateFormat = IniFile.ReadInteger(SectionsList.get_Strings(Index), "DateFormat", 0);
							m_CustInfoArray[iIndex].iTimeAttrib = IniFile.ReadInteger(SectionsList.get_Strings(Index), "TimeAttrib", 0);
							m_CustInfoArray[iIndex].iTimeZone = IniFile.ReadInteger(SectionsList.get_Strings(Index), "TimeZoneInfo", 0);
							
							string sTmpStr = IniFile.ReadString(SectionsList.get_Strings(Index), "FieldSep", "@,@");
							// The raw FieldSep value, "@,@" by default, is turned into the
							// delimiter by GetCusromADISepString.
							m_CustInfoArray[iIndex].sDelimiter = global::Lra_Functions.Units.Lra_Functions.GetCusromADISepString(sTmpStr);
							
							m_CustInfoArray[iIndex].sIgFileds = IniFile.ReadString(SectionsList.get_Strings(Index), "IgnorCols", "");
							
							m_CustInfoArray[iIndex].iTimeCol = IniFile.ReadInteger(SectionsList.get_Strings(Index), "Time_Col_Num", 0);
							m_CustInfoArray[iIndex].iDateCol = IniFile.ReadInteger(SectionsList.get_Strings(Index), "Date_Col_Num", 1);
							
							m_CustInfoArray[iIndex].iMasterCol = IniFile.ReadInteger(SectionsList.get_Strings(Index), "Master_Col_Num", -1);
							
							
							
							cmbFormats.Items.Add(SectionsList.get_Strings(Index));
							
							iIndex++;
						}
						
						Index = Index + 1;
					}
					while(!(Index == stop));
				}
			}
			SectionsList.Free();
			IniFile.Free();
		}
		
		/// <summary>
		/// Appends the fixed time-zone captions, then the display name of every registry time zone
		/// not starting with CAP_GMT, sorted through TempList. It returns false if any registry
		/// step throws; in that case only the fixed captions have been added.
		/// </summary>
		internal bool GetAllTimeZones()
		{
			bool Result = false;
			
			Microsoft.Win32.RegistryKey RootKey = null;
			
			global::System.Int32 I, stop;
			Borland.Vcl.TStringList TempList = new global::Borland.Vcl.TStringList();
			// A sorted TStringList orders the display names alphabetically before they reach the
			// combo.
			TempList.Sorted = true;
			try
			{
				
				// These four fixed entries come first; the indexes 0 to 3 used elsewhere assume
				// this order. They are added before the registry is read, so
				// they are there even where the time-zone key is missing (under Mono).
				cmbTimeZone.Items.Add(global::LraConstants.Units.LraConstants.CAP_LOCAL);
				cmbTimeZone.Items.Add(global::LraConstants.Units.LraConstants.CAP_SYNC);
				cmbTimeZone.Items.Add(global::LraConstants.Units.LraConstants.CAP_GMT);
				cmbTimeZone.Items.Add(global::LraConstants.Units.LraConstants.CAP_U_D);
				RootKey = global::Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion\\Time Zones", false);
				
				// If the key cannot be opened, RootKey is null and this call throws, which the
				// catch turns into a false result.
				string[] TimeNames = RootKey.GetSubKeyNames();
				
				
				I = 0;
				stop = TimeNames.Length - 1;
				
				if (stop >= I)
				{
					
					stop++;
					
					do
					{
						
						// Each zone reuses RootKey, so the previous key is closed before the next
						// one is opened. The finally block closes the last one.
						RootKey.Close();
						
						string tmpStr = "Software\\" + "Microsoft\\" + "Windows NT\\" + "CurrentVersion\\" + "Time Zones\\" + TimeNames[I];
						
						RootKey = global::Microsoft.Win32.Registry.LocalMachine.OpenSubKey(tmpStr, false);
						
						// A zone with no Display value yields an empty string, which is still
						// added to the list.
						tmpStr = RootKey.GetValue("Display", (object)"").ToString();
						if ( ! global::Lra_Functions.Units.Lra_Functions.StrHead(tmpStr, global::LraConstants.Units.LraConstants.CAP_GMT))
						{
							TempList.Add(tmpStr);
						}
						
						I = I + 1;
					}
					while(!(I == stop));
				}
			}
			catch (global::System.Exception)
			{
				Result = false;
				return Result;
			}
			finally
			{
				
				if (RootKey != null)
				{
					RootKey.Close();
				}
			}
			
			I = 0;
			
			stop = TempList.Count - 1;
			
			if (stop >= I)
			{
				
				stop++;
				
				do
				{
					cmbTimeZone.Items.Add(TempList.get_Strings(I));
					
					I = I + 1;
				}
				while(!(I == stop));
			}
			TempList.Free();
			Result = true;
			return Result;
		}
		
		/// <summary>
		/// Adds a path unless it is already listed; IndexOf compares the whole string. The list
		/// holds at most ten entries. Whether or not a path was added, it refreshes the horizontal
		/// extent, selects the last item and updates btnAdd.
		/// </summary>
		internal void AddExternalFile(string FileLocation)
		{
			
			global::System.Int32 I, stop, Temp;
			
			global::System.Int32 MaxWidthFile = 0;
			
			
			Borland.Vcl.TListBox LS = clbFilesList;
			
			if (LS.Items.IndexOf(FileLocation) == -1)
			{
				
				// At ten entries a new path is dropped without a message; btnAdd is disabled at
				// that count so the add dialog is not offered.
				if (LS.Items.Count < 10)
				{
					LS.Items.Add(FileLocation);
				}
				
				LS.Canvas.Font = clbFilesList.Font;
				
				MaxWidthFile = 0;
				
				stop = clbFilesList.Items.Count - 1;
				
				I = MaxWidthFile;
				
				if (stop >= I)
				{
					
					stop = stop + 1;
					
					do
					{
						
						Temp = LS.Canvas.TextWidth(clbFilesList.Items.get_Strings(I));
						
						if (Temp > MaxWidthFile)
						{
							MaxWidthFile = Temp;
						}
						
						I = I + 1;
					}
					while(!(I == stop));
				}
				
				LS.Canvas.Font = LS.Font;
				
				// Same width rule as in bynRemoveClick: the widest path plus 5.
				LS.Perform((int)LB_SETHORIZONTALEXTENT, new global::System.IntPtr(MaxWidthFile + 5), global::System.IntPtr.Zero);
				
				LS.Perform((int)LB_SETCURSEL, new global::System.IntPtr(clbFilesList.Items.Count - 1), global::System.IntPtr.Zero);
				
				LS.SetFocus();
				
				if (LS.Items.Count >= 10)
				{
					btnAdd.Enabled = false;
				}
				else
				{
					btnAdd.Enabled = true;
				}
			}
		}
		
		/// <summary>
		/// Gives the folder of the most recently listed file as the starting folder for the open
		/// dialog, or the temp directory when the list is empty.
		/// </summary>
		internal string GetLastLocation()
		{
			string Result = default;
			
			if (clbFilesList.Items.Count > 0)
			{
				Result = global::Borland.Vcl.Units.SysUtils.ExtractFilePath(clbFilesList.Items.get_Strings(clbFilesList.Items.Count - 1));
			}
			else
			{
				Result = global::Lra_Functions.Units.Lra_Functions.GetTempDir();
			}
			return Result;
		}
		
		/// <summary>
		/// Returns the first selected item, or null when nothing is selected or the list is empty.
		/// pmFilesPopup checks for that with IsNullOrEmpty.
		/// </summary>
		internal string GetSelectedFileName()
		{
			global::System.Int32 I = 0;
			global::System.Int32 stop;
			
			string Result, tmpStr = default;
			
			stop = clbFilesList.Items.Count - 1;
			
			I = 0;
			
			if (stop >= I)
			{
				
				stop++;
				
				do
				{
					
					if (clbFilesList.get_Selected(I))
					{
						tmpStr = clbFilesList.Items.get_Strings(I);
						break;
					}
					
					I = I + 1;
				}
				while(!(I == stop));
			}
			Result = tmpStr;
			return Result;
		}
		
		/// <summary>
		/// The format index as shown in cmbFormats; values from m_FixedFormats up name custom
		/// formats.
		/// </summary>
		public int GetExternaFileType()
		{
			int Result;
			
			Result = cmbFormats.ItemIndex;
			return Result;
		}
		
		public int GetDateFormatCode()
		{
			int Result;
			
			Result = cmbDateFmt.ItemIndex;
			return Result;
		}
		
		/// <summary>
		/// Loads saved settings into the controls and m_OsSettings. A format index is applied only
		/// below Count - 1, so a saved index never selects the add entry or one past the list.
		/// cmbFormatsClick is not run, but cmbTimeZoneClick is, which opens the time-range dialog
		/// when the restored item is the user-defined one.
		/// </summary>
		public void SetSettings(LRTypes.TSrcImputSetRec SrcImputSettings)
		{
			if (SrcImputSettings.iFortmatMode < cmbFormats.Items.Count - 1)
			{
				cmbFormats.ItemIndex = SrcImputSettings.iFortmatMode;
			}
			
			cmbDateFmt.ItemIndex = SrcImputSettings.iDateMode;
			cmbTimeZone.ItemIndex = SrcImputSettings.iTimeMode;
			chkNeedTrunc.Checked = SrcImputSettings.bNeedTruncate;
			
			edMachine.Text = SrcImputSettings.sMachineName;
			
			m_OsSettings.sDateSep = SrcImputSettings.sDateSep;
			m_OsSettings.sTimeSep = SrcImputSettings.sTimeSep;
			m_OsSettings.sAMSymbol = SrcImputSettings.sAMSymbol;
			m_OsSettings.sPMSymbol = SrcImputSettings.sPMSymbol;
			m_OsSettings.sShortDateFmt = SrcImputSettings.sShortDateFmt;
			m_OsSettings.sDecimalPoint = SrcImputSettings.sDecimalPoint;
			m_OsSettings.bUseOSOverrides = SrcImputSettings.bUseOSOverrides;
			
			m_OsSettings.iSesGMTStartTime = SrcImputSettings.iSesGMTStartTime;
			
			m_OsSettings.bNeedTruncate = SrcImputSettings.bNeedTruncate;
			
			cmbTimeZoneClick(null);
		}
		
		/// <summary>
		/// Writes the control indexes, the machine name and the m_OsSettings fields into the
		/// caller's record; the time-zone index is saved as a plain position in cmbTimeZone.
		/// </summary>
		public void GetSettings(ref LRTypes.TSrcImputSetRec SrcImputSettings)
		{
			SrcImputSettings.iFortmatMode = cmbFormats.ItemIndex;
			
			SrcImputSettings.iDateMode = cmbDateFmt.ItemIndex;
			SrcImputSettings.iTimeMode = cmbTimeZone.ItemIndex;
			
			SrcImputSettings.sMachineName = edMachine.Text;
			SrcImputSettings.sDateSep = m_OsSettings.sDateSep;
			SrcImputSettings.sTimeSep = m_OsSettings.sTimeSep;
			SrcImputSettings.sAMSymbol = m_OsSettings.sAMSymbol;
			SrcImputSettings.sPMSymbol = m_OsSettings.sPMSymbol;
			SrcImputSettings.sShortDateFmt = m_OsSettings.sShortDateFmt;
			SrcImputSettings.sDecimalPoint = m_OsSettings.sDecimalPoint;
			SrcImputSettings.bUseOSOverrides = m_OsSettings.bUseOSOverrides;
			SrcImputSettings.bNeedTruncate = m_OsSettings.bNeedTruncate;
		}
		
		/// <summary>
		/// Enables or greys out the machine name; the colour switch makes a disabled edit look like
		/// a button face.
		/// </summary>
		public void SetEnableMachine(bool bEnable)
		{
			edMachine.Enabled = bEnable;
			lbMachine.Enabled = bEnable;
			
			if (bEnable)
			{
				edMachine.Color = global::Borland.Vcl.TColor.clWindow;
			}
			else
			{
				edMachine.Color = global::Borland.Vcl.TColor.clBtnFace;
			}
		}
		
		/// <summary>
		/// The displayed caption of the format, which for custom formats is the ini section name.
		/// </summary>
		public string GetExternaFileFormatName()
		{
			string Result;
			
			Result = cmbFormats.Text;
			return Result;
		}
		
		/// <summary>
		/// Substring with Delphi Copy rules: the index is 1-based, an index below 1 is treated as
		/// 1, and the count is clamped to the end. For example, CopyStr("abc", 2, 5) returns "bc".
		/// A zero count, a start past the end or a null string gives "".
		/// </summary>
		private static string CopyStr(string S, int Index, int Count)
		{
			int Len = S?.Length ?? 0;
			if (Index < 1)
			{
				Index = 1;
			}
			if (Count <= 0 || Index > Len)
			{
				return "";
			}
			if (Count > Len - Index + 1)
			{
				Count = Len - Index + 1;
			}
			return S.Substring(Index - 1, Count);
		}
		
		[global::System.ComponentModel.Browsable(false)]
		public int iTimeBais
		{
			get
			{
				int Result;
				Result = m_TimeBaisInSec;
				return Result;
			}
		}
		
		[global::System.ComponentModel.Browsable(false)]
		public int iTimeAttribMode
		{
			get
			{
				int Result;
				Result = m_TimeAttribMode;
				return Result;
			}
		}
		
		[global::System.ComponentModel.Browsable(false)]
		public LRTypes.TSrcImputSetRec OsSettings
		{
			get
			{
				LRTypes.TSrcImputSetRec Result;
				Result = m_OsSettings;
				return Result;
			}
		}
		public TSrcInputDlg(global::System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}
		
		/// <summary>
		/// Overload tagged as CreateNew; it passes its extra arguments straight to the base form.
		/// </summary>
		[global::Borland.Delphi.TIdentifierAttribute("CreateNew")]
		public TSrcInputDlg(global::System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(default(int))] int Dummy, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue(default(global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 CreateNew) : base(AOwner, Dummy, CreateNew)
		{
		}
		
		static TSrcInputDlg()
		{
		}
	}
}
