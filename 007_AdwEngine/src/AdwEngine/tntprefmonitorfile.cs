/*
 * Reads a comma-separated text export, turns each column after the date and time columns into a
 * data point, then reads every later row as timed samples. Load checks the first line, builds
 * numbered offline data points, writes samples through InsertOneRecordToFile, and finishes with
 * CloseOutputFile and WriteDataPointFiles. LoadToSession finds the header after a blank line,
 * takes a machine name per column, and sends samples to InsertOneRecordToDataBase. Both call the
 * base method first and stop if it fails. Bad rows are logged to m_Errors, not thrown. New points
 * are appended to m_DPMeasurements at m_DPCount, with CheckGrowMsrArray after each one.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace AdwEngine
{
	// Class: TNTPrefMonitorFile
	public partial class TNTPrefMonitorFile : TExternalTextFile
	{
			public override bool Load(string FileToLoad, int TimeFormat, int GDPCount)
			{
				bool Result;
				Text FileIn = default(Text);
				
				// The base Load must succeed first; if it fails, only the output file is closed
				// and false is returned.
				Result = base.Load(FileToLoad, TimeFormat, GDPCount);
				if (! Result)
				{
					CloseOutputFile();
				}
				else 
				{
					Lra_Functions.Units.Lra_Functions.Unix2Dos(FileToLoad);
					Borland.Delphi.Units.System.AssignFile(ref FileIn, FileToLoad);
					Borland.Delphi.Units.System.Reset(FileIn);
					Borland.Delphi.Units.System.CheckIOResult();
					string Str = FileIn.ReadWideString();
					FileIn.ReadLn();
					Borland.Delphi.Units.System.CheckIOResult();
					// The first line must contain "Reported"; otherwise a format error is logged,
					// the input and output are closed, and Load returns false.
					if (SysUtils.AnsiPos("Reported", Str) == 0)
					{
						m_Errors.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_IN_COR_FMT"));
						Borland.Delphi.Units.System.CloseFile(FileIn);
						Borland.Delphi.Units.System.CheckIOResult();
						CloseOutputFile();
						Result = false;
					}
					else 
					{
						TStringList Strs = new TStringList();
						TStringList RowNames = new TStringList();
						// Find Machine Name
						string MachineStr = Borland.Delphi.Units.System.Copy(Str, 15, (Str == null ? 0 : Str.Length) - 14);
						m_MachineName = SysUtils.LowerCase(MachineStr);
						// Extract to string list
						int Loop;
						// Six reads leave Str holding the seventh line, the header whose fields 0
						// and 1 are date and time and whose fields from 2 onward name the
						// measurements.
						for(Loop = 1;Loop <= 6; Loop++){
							Str = FileIn.ReadWideString();
							FileIn.ReadLn();
							Borland.Delphi.Units.System.CheckIOResult();
						}
						if (Str == null) { Str = string.Empty; }
						// The last character of each parsed line is dropped before splitting, so
						// the line must be non-empty or Substring throws.
						Str = Str.Substring(0, Str.Length - 1);
						Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(Str, Strs, false);
						// Lines eight and nine are skipped, and line ten supplies RowNames,
						// matched to header columns by index.
						Str = FileIn.ReadWideString();
						FileIn.ReadLn();
						Borland.Delphi.Units.System.CheckIOResult();
						Str = FileIn.ReadWideString();
						FileIn.ReadLn();
						Borland.Delphi.Units.System.CheckIOResult();
						Str = FileIn.ReadWideString();
						FileIn.ReadLn();
						Borland.Delphi.Units.System.CheckIOResult();
						if (Str == null) { Str = string.Empty; }
						Str = Str.Substring(0, Str.Length - 1);
						Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(Str, RowNames, false);
						// Add DataPoints
						for(int I = 2; I <= Strs.Count - 1; I++){
							// Each header column from index 2 becomes one data point; header
							// fields Date, Time, A, B add two, and a RowNames entry at the same
							// index is appended in parentheses.
							m_DPMeasurements[m_DPCount].Machine = m_MachineName;
							if (I < RowNames.Count)
							{
								m_DPMeasurements[m_DPCount].MeName = string.Concat(SysUtils.Trim(Strs.get_Strings(I)), " (", RowNames.get_Strings(I), ")");
							}
							else 
							{
								m_DPMeasurements[m_DPCount].MeName = SysUtils.Trim(Strs.get_Strings(I));
							}
							m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
							// Names are numbered from GDPCount, so with GDPCount 10 the point
							// added while m_DPCount is 0 is offline_datapoint_10.
							m_DPMeasurements[m_DPCount].DPName = string.Concat("offline_datapoint_", SysUtils.IntToStr(m_DPCount + GDPCount));
							m_DPCount = m_DPCount + 1;
							// Called after each increment, before m_DPCount indexes the array
							// again.
							CheckGrowMsrArray();
						}
						// The eleventh line is skipped before the sample rows.
						Str = FileIn.ReadWideString();
						FileIn.ReadLn();
						Borland.Delphi.Units.System.CheckIOResult();
						int TimeDiff = 0;
						while (true)
						{
							// SeekEof ends the loop at end of file, including when only blank
							// space remains.
							bool AtEnd = FileIn.SeekEof();
							Borland.Delphi.Units.System.CheckIOResult();
							if (AtEnd)
							{
								break;
							}
							Str = FileIn.ReadWideString();
							FileIn.ReadLn();
							Borland.Delphi.Units.System.CheckIOResult();
							Strs.Clear();
							if (Str == null) { Str = string.Empty; }
							Str = Str.Substring(0, Str.Length - 1);
							Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(Str, Strs, false);
							try
							{
								// Columns 0 and 1 are converted with TimeFormat and offset by
								// m_TimeDiffFromFileTime; if conversion throws, the row is logged
								// as ignored and skipped.
								TimeDiff = m_TimeDiffFromFileTime + AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(Strs.get_Strings(0), Strs.get_Strings(1), TimeFormat);
							}
							catch (Exception E)
							{
								// The caught exception, unwrapped when a non-Exception object was
								// thrown, is exposed through the Delphi ExceptObject while the
								// message is built and cleared afterwards.
								object ExceptObject = (E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E);
								Borland.Delphi.Units.System.ExceptObject = ExceptObject;
								m_Errors.Add(string.Concat(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_FAIL_READ_TIME"), Str, Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_LINE_IGN")));
								Borland.Delphi.Units.System.ExceptObject = null;
								continue;
							}
							try
							{
								for(int I = 2; I <= Strs.Count - 1; I++){
									InsertOneRecordToFile(Strs.get_Strings(I), TimeDiff, I - 2);
								}
							}
							catch (Exception E)
							{
								object ExceptObject = (E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E);
								Borland.Delphi.Units.System.ExceptObject = ExceptObject;
								m_Errors.Add(string.Concat(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_FAIL_IMP"), Str, "."));
								Borland.Delphi.Units.System.ExceptObject = null;
							}
						}
						// Input and output are closed and the lists freed before
						// WriteDataPointFiles runs with GDPCount.
						Borland.Delphi.Units.System.CloseFile(FileIn);
						Borland.Delphi.Units.System.CheckIOResult();
						CloseOutputFile();
						Strs.Free();
						RowNames.Free();
						// Write data point file
						WriteDataPointFiles(GDPCount);
					}
				}
				return Result;
			}
			
			public override bool LoadToSession(string FileToLoad, int TimeFormat)
			{
				bool Result;
				Text FileIn = default(Text);
				
				// Unlike Load, the Unix2Dos result is checked here, and on failure the system
				// error text is logged and false returned.
				Result = base.LoadToSession(FileToLoad, TimeFormat);
				if (Result)
				{
					if (! Lra_Functions.Units.Lra_Functions.Unix2Dos(FileToLoad))
					{
						m_Errors.Add(string.Concat(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:GEM_F_CONV_UNIX_TO_DOS"), Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:GEM_INTERNAL"), SysUtils.SysErrorMessage((int)Windows.GetLastError()), ")"));
						Result = false;
					}
					else 
					{
						Borland.Delphi.Units.System.AssignFile(ref FileIn, FileToLoad);
						Borland.Delphi.Units.System.Reset(FileIn);
						Borland.Delphi.Units.System.CheckIOResult();
						int I;
						TStringList Strs = new TStringList();
						TStringList RowNames = new TStringList();
						TStringList HeadStrs = new TStringList();
						// Find Machine Name
						string Str = FileIn.ReadWideString();
						FileIn.ReadLn();
						Borland.Delphi.Units.System.CheckIOResult();
						// AnsiPos is 1-based and returns 0 when the line has no backslash, which
						// counts as a bad format.
						I = SysUtils.AnsiPos("\\", Str);
						if (I == 0)
						{
							m_Errors.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_IN_COR_FMT"));
							Borland.Delphi.Units.System.CloseFile(FileIn);
							Borland.Delphi.Units.System.CheckIOResult();
							Result = false;
						}
						else 
						{
							// Adding 2 starts the name after the backslash and the character after
							// it; for "x \\srv" the first backslash is at 3, so copying starts at
							// 5 and yields srv.
							I = (I + 2);
							string MachineStr = Borland.Delphi.Units.System.Copy(Str, I, (Str == null ? 0 : Str.Length) - I + 1);
							m_MachineName = SysUtils.LowerCase(MachineStr);
							// Extract to string list
							while (Borland.Delphi.Units.System.CompareStr(SysUtils.Trim(Str), "") != 0 && ! FileIn.Eof())
							{
								Str = FileIn.ReadWideString();
								FileIn.ReadLn();
								Borland.Delphi.Units.System.CheckIOResult();
							}
							while (Borland.Delphi.Units.System.CompareStr(SysUtils.Trim(Str), "") == 0 && ! FileIn.Eof())
							{
								Str = FileIn.ReadWideString();
								FileIn.ReadLn();
								Borland.Delphi.Units.System.CheckIOResult();
							}
							if (Str == null) { Str = string.Empty; }
							Str = Str.Substring(0, Str.Length - 1);
							Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(Str, Strs, false);
							// Two lines are skipped, the third gives RowNames, and the line after
							// it gives HeadStrs.
							Str = FileIn.ReadWideString();
							FileIn.ReadLn();
							Borland.Delphi.Units.System.CheckIOResult();
							Str = FileIn.ReadWideString();
							FileIn.ReadLn();
							Borland.Delphi.Units.System.CheckIOResult();
							Str = FileIn.ReadWideString();
							FileIn.ReadLn();
							Borland.Delphi.Units.System.CheckIOResult();
							if (Str == null) { Str = string.Empty; }
							Str = Str.Substring(0, Str.Length - 1);
							Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(Str, RowNames, false);
							Str = FileIn.ReadWideString();
							FileIn.ReadLn();
							Borland.Delphi.Units.System.CheckIOResult();
							if (Str == null) { Str = string.Empty; }
							Str = Str.Substring(0, Str.Length - 1);
							Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(Str, HeadStrs, false);
							// Add DataPoints
							for(I = 2; I <= Strs.Count - 1; I++){
								// When HeadStrs has a field at this column, its first two
								// characters are dropped to give the point's machine (\\host1
								// gives host1); otherwise the name from the first line is used.
								if (I < HeadStrs.Count)
								{
									string HeadStr = HeadStrs.get_Strings(I);
									m_DPMeasurements[m_DPCount].Machine = Borland.Delphi.Units.System.Copy(HeadStr, 3, (HeadStr == null ? 0 : HeadStr.Length) - 2);
								}
								else 
								{
									m_DPMeasurements[m_DPCount].Machine = m_MachineName;
								}
								if (I < RowNames.Count)
								{
									m_DPMeasurements[m_DPCount].MeName = string.Concat(SysUtils.Trim(Strs.get_Strings(I)), " (", RowNames.get_Strings(I), ")");
								}
								else 
								{
									m_DPMeasurements[m_DPCount].MeName = SysUtils.Trim(Strs.get_Strings(I));
								}
								// No DPName is set here, unlike in Load.
								m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
								m_DPCount = m_DPCount + 1;
								CheckGrowMsrArray();
							}
							HeadStrs.Free();
							// One more line is skipped before the sample rows.
							Str = FileIn.ReadWideString();
							FileIn.ReadLn();
							Borland.Delphi.Units.System.CheckIOResult();
							// Extract the rest of the file to database
							int TimeDiff = 0;
							int J = 0;
							bool HaveWarned = false;
							while (true)
							{
								bool AtEnd = FileIn.SeekEof();
								Borland.Delphi.Units.System.CheckIOResult();
								if (AtEnd)
								{
									break;
								}
								Str = FileIn.ReadWideString();
								FileIn.ReadLn();
								Borland.Delphi.Units.System.CheckIOResult();
								Strs.Clear();
								if (Str == null) { Str = string.Empty; }
								Str = Str.Substring(0, Str.Length - 1);
								Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(Str, Strs, false);
								// Every 100 rows, pending window messages are processed so the
								// application keeps responding during a long import.
								J = J + 1;
								if (J == 100)
								{
									Forms.Application.ProcessMessages();
									J = 0;
								}
								try
								{
									TimeDiff = m_TimeDiffFromFileTime + AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(Strs.get_Strings(0), Strs.get_Strings(1), TimeFormat);
								}
								catch (Exception E)
								{
									object ExceptObject = (E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E);
									Borland.Delphi.Units.System.ExceptObject = ExceptObject;
									m_Errors.Add(string.Concat(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_FAIL_READ_TIME"), Str, Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_LINE_IGN")));
									Borland.Delphi.Units.System.ExceptObject = null;
									continue;
								}
								// An exception from InsertOneRecordToDataBase logs the row and
								// drops its remaining columns.
								try
								{
									for(I = 2; I <= Strs.Count - 1; I++){
										// Columns past m_DPCount get one warning per file: the
										// first such column logs ELM_COMMA_IN_CSV and the loop
										// goes on, and the next extra column, in that row or a
										// later one, ends the row.
										if (I - 2 < m_DPCount)
										{
											InsertOneRecordToDataBase(Strs.get_Strings(I), TimeDiff, I - 2);
										}
										else if (! HaveWarned)
										{
											m_Errors.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_COMMA_IN_CSV"));
											HaveWarned = true;
										}
										else 
										{
											break;
										}
									}
								}
								catch (Exception E)
								{
									object ExceptObject = (E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E);
									Borland.Delphi.Units.System.ExceptObject = ExceptObject;
									m_Errors.Add(string.Concat(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_FAIL_IMP"), Str, "."));
									Borland.Delphi.Units.System.ExceptObject = null;
								}
							}
							// Only the input is closed here; unlike Load, no output file is closed
							// and no data point files are written.
							Borland.Delphi.Units.System.CloseFile(FileIn);
							Borland.Delphi.Units.System.CheckIOResult();
							RowNames.Free();
							Strs.Free();
						}
					}
				}
				return Result;
			}

	public TNTPrefMonitorFile(string OutPutLocation) : base(OutPutLocation)
	{
	
	}
	}

}
