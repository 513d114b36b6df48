/*
 * Edits up to 60 monitor records, each a group name, a monitor name and 40 measurement strings,
 * stored in SiteScopeInfo.ini in the data directory. A constructor allocates the 60 records,
 * FormCreate fills them from the file's sections and shows record 0, and the dialog then shows one
 * record at a time through edMon, edGroup and grid column 1. Prev and Next copy the controls back
 * into the current record before changing m_MesNumber, and SaveToFile does the same before
 * rewriting the whole file.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using LraBaseForm;
using AdwGeneral;
using Lra_Functions.Units;
using LraConstants.Units;
using MyIniFiles;

namespace AdwOptions
{
	[TUnitName("AdwOptions")]
	public class TAdwOptionsDlg : TAForm
	{
		public TGroupBox gbGeneral;
		public TGroupBox gbMonSet;
		public TStringGrid gsSettings;
		public TButton btnPrev;
		public TButton btnNext;
		public TButton btnOk;
		public TButton btnCancel;
		public TLabel lbGroupName;
		public TLabel lbMonName;
		public TLabel lbNumber;
		public TEdit edMon;
		public TEdit edGroup;
		public TEdit edDirLoc;
		public TButton Button3;
		public TLabel lbFileBrowse;
		public TLabel lbMapnoT;
		public TButton btnHelp;

		/// <summary>
		/// Both constructors size this at 60 records; m_MesNumber is the index of the record shown,
		/// kept in 0..59 by the Prev and Next handlers.
		/// </summary>
		internal TSSMonDataRec[] m_Mesurments;
		internal int m_MesNumber;

		
		public void FormCreate(System.Object Sender)
		{
			int i;
			
			// Fills rows 1 to 40 of column 0 with "   1" to "   40"; row 0 gets the header text
			// below.
			i = 1;
			do
			{
				gsSettings.set_Cells(0, i, "   " + SysUtils.IntToStr(i));
				i++;
			} while (i != 41);
			gsSettings.set_Cells(0, 0, LraConstants.Units.LraConstants.STR_INDEX);
			gsSettings.set_Cells(1, 0, LraConstants.Units.LraConstants.SPC_M_NAME);
			gsSettings.set_ColWidths(0, 32);
			gsSettings.set_ColWidths(1, 200);
			m_MesNumber = 0;
			string Fname = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "SiteScopeInfo.ini";
			if (SysUtils.FileExists(Fname))
			{
				TMyMemIniFile IniFile = new TMyMemIniFile(Fname, false);
				TStringList Sections = new TStringList();
				IniFile.ReadSections(Sections);
				// Sections fill records in file order from index 0, and records past the section
				// count keep their initialized values.
				for (i = 0; i <= Sections.Count - 1; i++)
				{
					m_Mesurments[i].sGroupName = IniFile.ReadString(Sections.get_Strings(i), "GroupName", "");
					m_Mesurments[i].sMonitorName = IniFile.ReadString(Sections.get_Strings(i), "MonitorName", "");
					int j = 0;
					do
					{
						// Keys Msr0 to Msr39 map to sMesuerments[0] to [39]; a missing key reads
						// as "".
						m_Mesurments[i].sMesuerments[j] = IniFile.ReadString(Sections.get_Strings(i), "Msr" + SysUtils.IntToStr(j), "");
						j++;
					} while (j != 40);
				}
				Sections.Free();
				IniFile.Free();
			}
			ApplyMonGroupInfo(0);
		}

		public void btnNextClick(System.Object Sender)
		{

			// Saving before the index changes keeps grid edits; for example at 58 a click saves
			// 58, shows 59 and then disables Next.
			if (m_MesNumber < 59)
			{
				SaveMonGroupInfo(m_MesNumber);
				m_MesNumber++;
				ApplyMonGroupInfo(m_MesNumber);
			}
			if (m_MesNumber == 59)
			{
				btnNext.Enabled = false;
			}
			btnPrev.Enabled = true;
		}

		public void btnPrevClick(System.Object Sender)
		{

			// Mirrors btnNextClick: saving at 1 and stepping to 0 disables Prev.
			if (m_MesNumber > 0)
			{
				SaveMonGroupInfo(m_MesNumber);
				m_MesNumber--;
				ApplyMonGroupInfo(m_MesNumber);
			}
			if (m_MesNumber == 0)
			{
				btnPrev.Enabled = false;
			}
			btnNext.Enabled = true;
		}

		/// <summary>
		/// Grid row i shows measurement i-1, so row 1 holds Msr0 and row 40 holds Msr39.
		/// </summary>
		internal void ApplyMonGroupInfo(int Index)
		{

			edMon.Text = m_Mesurments[Index].sMonitorName;
			edGroup.Text = m_Mesurments[Index].sGroupName;

			int i = 1;
			do
			{
				gsSettings.set_Cells(1, i, m_Mesurments[Index].sMesuerments[i - 1]);
				i++;
			} while (i != 41);
			lbNumber.Caption = SysUtils.IntToStr(Index + 1);
		}

		internal void SaveMonGroupInfo(int Index)
		{

			// Out-of-range indexes are ignored, so nothing is written.
			if ((Index < 0) || (Index >= 60))
			{
				return;
			}

			// Trimming turns a blank entry into "", which SaveToFile then treats as an empty
			// record.
			m_Mesurments[Index].sMonitorName = SysUtils.Trim(edMon.Text);
			m_Mesurments[Index].sGroupName = SysUtils.Trim(edGroup.Text);
			int i = 1;
			do
			{
				m_Mesurments[Index].sMesuerments[i - 1] = SysUtils.Trim(gsSettings.get_Cells(1, i));
				i++;
			} while (i != 41);
		}

		public void SaveToFile()
		{
			string Fname = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "SiteScopeInfo.ini";
			// The record on screen may exist only in the controls, so it is copied back first.
			SaveMonGroupInfo(m_MesNumber);

			// Deleting first means sections of records that are now blank are not carried over
			// from the old file.
			if (SysUtils.FileExists(Fname))
			{
				SysUtils.DeleteFile(Fname);
			}

			TMyMemIniFile IniFile = new TMyMemIniFile(Fname, false);

			for (int j = 0; j <= 59; j++)
			{
				// A record is written only when both names are non-empty.
				if (string.IsNullOrEmpty(m_Mesurments[j].sGroupName) || string.IsNullOrEmpty(m_Mesurments[j].sMonitorName))
				{
					continue;
				}

				// The section name joins both names, so two records with the same pair land in one
				// section and the later record's values overwrite the earlier.
				string ItemName = m_Mesurments[j].sGroupName + "_AND_" + m_Mesurments[j].sMonitorName;

				IniFile.WriteString(ItemName, "GroupName", m_Mesurments[j].sGroupName);
				IniFile.WriteString(ItemName, "MonitorName", m_Mesurments[j].sMonitorName);

				int i = 0;
				do
				{
					IniFile.WriteString(ItemName, "Msr" + SysUtils.IntToStr(i), m_Mesurments[j].sMesuerments[i]);
					i++;
				} while (i != 40);
			}

			IniFile.UpdateFile();
			IniFile.Free();
		}

		/// <summary>
		/// Each record gets __Initialize__ before FormCreate indexes into it; the CreateNew
		/// constructor below does the same.
		/// </summary>
		public TAdwOptionsDlg(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			TSSMonDataRec[] InitArr_m_Mesurments = new TSSMonDataRec[60];

			for (int j = 0; j < 60; j++)
			{
				InitArr_m_Mesurments[j].__Initialize__();
			}

			m_Mesurments = InitArr_m_Mesurments;
		}

		[TIdentifier("CreateNew")]
		public TAdwOptionsDlg(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0)] TCustomForm.__n0be0df517a220723ab663310 i) : base(AOwner, Dummy, i)
		{
			TSSMonDataRec[] InitArr_m_Mesurments = new TSSMonDataRec[60];

			for (int j = 0; j < 60; j++)
			{
				InitArr_m_Mesurments[j].__Initialize__();
			}

			m_Mesurments = InitArr_m_Mesurments;
		}
	}
}
