/*
 * Imports measurements from a semicolon-separated text export (extension .BSP) whose first line
 * may carry a machine name and whose next two lines name the value columns. Both Load and
 * LoadToSession parse these headers to append one data-point descriptor per value column to the
 * inherited m_DPMeasurements array, then turn each later row into a time plus one value per
 * column. Load writes the values through InsertOneRecordToFile and then WriteDataPointFiles, while
 * LoadToSession sends them to InsertOneRecordToDataBase. Either method proceeds only after its
 * base method returns true.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using AdwGeneral.Units;
using Lra_Functions.Units;
using LraConstants;
using AdwEngine.Units;

namespace AdwEngine {
	[TUnitName("AdwEngine")]
	public partial class THPOpenViewFile : TExternalTextFile {
		/// <summary>
		/// Runs the AdwEngine unit's class constructor first, so that unit is initialised before
		/// this type is used.
		/// </summary>
		static THPOpenViewFile() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AdwEngine.Units.AdwEngine).TypeHandle);
		}
		/// <summary>
		/// Gives the file extension this importer handles.
		/// </summary>
		protected internal override string GetFileExt() {
			string result = null;
			result = ".BSP";
			return result;
		}

		/// <summary>
		/// Lowercases the name so it matches the lowercased name taken from a file header.
		/// </summary>
		protected internal override void SetMachineName(string MachineName) {
			m_MachineName = Borland.Vcl.Units.SysUtils.LowerCase(MachineName);
		}

		/// <summary>
		/// Reads the file a line at a time with ReadWideString followed by ReadLn. If base.Load
		/// fails, the output file is closed and false is returned without opening FileToLoad.
		/// </summary>
		public override bool Load(string FileToLoad, int TimeFormat, int GDPCount) {
			bool result = false;
			Borland.Delphi.Text InFile = default(Borland.Delphi.Text);
			result = base.Load(FileToLoad, TimeFormat, GDPCount);
			if (!result) {
				CloseOutputFile();
				return result;
			}
			Borland.Delphi.Units.System.AssignFile(ref InFile, FileToLoad);
			Borland.Delphi.Units.System.Reset(InFile);
			string StrFromFile = default(string);
			StrFromFile = InFile.ReadWideString();
			InFile.ReadLn();
			Borland.Vcl.TStringList HPMeasurements = new Borland.Vcl.TStringList();
			Borland.Vcl.TStringList Parts = new Borland.Vcl.TStringList();
			// The placeholder name is used only if no machine name was set earlier and the header
			// below supplies none.
			if (string.IsNullOrEmpty(m_MachineName)) {
				m_MachineName = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NOT_AVAILABLE");
			}
			// For example, a first line "a b c d host" splits into five space-separated parts, so
			// the machine name becomes "host". A line with four or fewer parts keeps the current
			// name.
			Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(StrFromFile, Parts, " ", false);
			if (Parts.Count > 4) {
				try {
					m_MachineName = Borland.Vcl.Units.SysUtils.LowerCase(Parts.get_Strings(Parts.Count  -  1));
					Parts.Clear();
				} catch (System.Exception) {
					m_Errors.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_NO_HP_OV_MA"));
				}
			}
			StrFromFile = InFile.ReadWideString();
			InFile.ReadLn();
			// Drops the last character of the line before splitting it on ";". This line must hold
			// at least one character here.
			StrFromFile = StrFromFile.Substring(0, StrFromFile.Length  -  1);
			Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(StrFromFile, HPMeasurements, ";", false);
			StrFromFile = InFile.ReadWideString();
			InFile.ReadLn();
			StrFromFile = StrFromFile.Substring(0, StrFromFile.Length  -  1);
			Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(StrFromFile, Parts, ";", false);
			// Columns 0 to 2 are skipped because, in data rows, positions 1 and 2 hold the date
			// and time. Each column from 3 on gets a descriptor named from the two header lines,
			// such as "Temp degC".
			for (int i = 3; i <= HPMeasurements.Count - 1; i++) {
				m_DPMeasurements[m_DPCount].Machine = m_MachineName;
				m_DPMeasurements[m_DPCount].MeName = Borland.Vcl.Units.SysUtils.Trim(HPMeasurements.get_Strings(i)) + " " + Borland.Vcl.Units.SysUtils.Trim(Parts.get_Strings(i));
				m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
				// The global offset keeps names unique across files. For example, with m_DPCount 2
				// and GDPCount 10 the name is "offline_datapoint_12".
				m_DPMeasurements[m_DPCount].DPName = "offline_datapoint_" + Borland.Vcl.Units.SysUtils.IntToStr(m_DPCount + GDPCount);
				m_DPCount++;
				// Called after each increment so the array has room for the next descriptor.
				CheckGrowMsrArray();
			}
			int RecordCount = 0;
			while (!InFile.SeekEof()) {
				StrFromFile = InFile.ReadWideString();
				InFile.ReadLn();
				HPMeasurements.Clear();
				StrFromFile = StrFromFile.Substring(0, StrFromFile.Length  -  1);
				Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(StrFromFile, HPMeasurements, ";", false);
				try {
					// The inherited m_TimeDiffFromFileTime offset is added to the converted time.
					// If a row's date or time cannot be converted, the error is logged and the
					// whole row is skipped.
					RecordCount = m_TimeDiffFromFileTime + AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(HPMeasurements.get_Strings(1), HPMeasurements.get_Strings(2), TimeFormat);
				} catch (System.Exception E) {
					m_Errors.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_FAIL_READ_TIME") + StrFromFile + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_LINE_IGN") + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:GEM_INTERNAL") + E.Message + ")");
					continue;
				}
				try {
					for (int i = 3; i <= HPMeasurements.Count - 1; i++) {
						// The value's zero-based column offset, i - 3, is passed along. For
						// example, column 5 gives offset 2.
						InsertOneRecordToFile(Borland.Vcl.Units.SysUtils.Trim(HPMeasurements.get_Strings(i)), RecordCount, i  -  3);
					}
				} catch (System.Exception) {
					// A failure here logs the row, but values already inserted from that row stay.
					m_Errors.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_FAIL_IMP") + StrFromFile + ".");
				}
			}
			Borland.Delphi.Units.System.Close(InFile);
			// The output file is closed before WriteDataPointFiles runs, which uses GDPCount to
			// build the per-data-point output.
			CloseOutputFile();
			HPMeasurements.Free();
			Parts.Free();
			WriteDataPointFiles(GDPCount);
			return result;
		}

		/// <summary>
		/// Follows the same header parsing as Load, but data rows go to the database and no output
		/// file is closed or written.
		/// </summary>
		public override bool LoadToSession(string FileToLoad, int TimeFormat) {
			bool result = false;
			Borland.Delphi.Text InFile = default(Borland.Delphi.Text);
			result = base.LoadToSession(FileToLoad, TimeFormat);
			if (!result) {
				return result;
			}
			Borland.Delphi.Units.System.AssignFile(ref InFile, FileToLoad);
			Borland.Delphi.Units.System.Reset(InFile);
			string StrFromFile = default(string);
			StrFromFile = InFile.ReadWideString();
			InFile.ReadLn();
			Borland.Vcl.TStringList HPMeasurements = new Borland.Vcl.TStringList();
			Borland.Vcl.TStringList Parts = new Borland.Vcl.TStringList();
			if (string.IsNullOrEmpty(m_MachineName)) {
				m_MachineName = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NOT_AVAILABLE");
			}
			Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(StrFromFile, Parts, " ", false);
			if (Parts.Count > 4) {
				try {
					m_MachineName = Borland.Vcl.Units.SysUtils.LowerCase(Parts.get_Strings(Parts.Count  -  1));
					Parts.Clear();
				} catch (System.Exception) {
					m_Errors.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_NO_HP_OV_MA"));
				}
			}
			StrFromFile = InFile.ReadWideString();
			InFile.ReadLn();
			StrFromFile = StrFromFile.Substring(0, StrFromFile.Length  -  1);
			Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(StrFromFile, HPMeasurements, ";", false);
			StrFromFile = InFile.ReadWideString();
			InFile.ReadLn();
			StrFromFile = StrFromFile.Substring(0, StrFromFile.Length  -  1);
			Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(StrFromFile, Parts, ";", false);
			for (int i = 3; i <= HPMeasurements.Count - 1; i++) {
				m_DPMeasurements[m_DPCount].Machine = m_MachineName;
				m_DPMeasurements[m_DPCount].MeName = Borland.Vcl.Units.SysUtils.Trim(HPMeasurements.get_Strings(i)) + " " + Borland.Vcl.Units.SysUtils.Trim(Parts.get_Strings(i));
				m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
				// Unlike Load, the name here uses only m_DPCount, with no global offset.
				m_DPMeasurements[m_DPCount].DPName = "offline_datapoint_" + Borland.Vcl.Units.SysUtils.IntToStr(m_DPCount);
				m_DPCount++;
				CheckGrowMsrArray();
			}
			// Reads one more line past the column headers before data rows start.
			StrFromFile = InFile.ReadWideString();
			InFile.ReadLn();
			int RecordCount = 0;
			int TIME_COUNT = 0;
			while (!InFile.SeekEof()) {
				TIME_COUNT++;
				// Every 100 rows the application message queue is processed, so the UI keeps
				// responding during a long import.
				if (TIME_COUNT == 100) {
					Borland.Vcl.Units.Forms.Application.ProcessMessages();
					TIME_COUNT = 0;
				}
				StrFromFile = InFile.ReadWideString();
				InFile.ReadLn();
				HPMeasurements.Clear();
				StrFromFile = StrFromFile.Substring(0, StrFromFile.Length  -  1);
				Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(StrFromFile, HPMeasurements, ";", false);
				try {
					RecordCount = m_TimeDiffFromFileTime + AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(HPMeasurements.get_Strings(1), HPMeasurements.get_Strings(2), TimeFormat);
				} catch (System.Exception E) {
					m_Errors.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_FAIL_READ_TIME") + StrFromFile + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_LINE_IGN") + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:GEM_INTERNAL") + E.Message + ")");
					continue;
				}
				try {
					for (int i = 3; i <= HPMeasurements.Count - 1; i++) {
						InsertOneRecordToDataBase(Borland.Vcl.Units.SysUtils.Trim(HPMeasurements.get_Strings(i)), RecordCount, i  -  3);
					}
				} catch (System.Exception) {
					m_Errors.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_FAIL_IMP") + StrFromFile + ".");
				}
			}
			Borland.Delphi.Units.System.Close(InFile);
			HPMeasurements.Free();
			Parts.Free();
			return result;
		}

		public THPOpenViewFile(string OutPutLocation) : base(OutPutLocation) {
		}
	}
}
