/*
 * Imports a comma-separated text file whose header row begins with DATE and TIME columns followed
 * by measurement names, either into output files (Load) or into a session database
 * (LoadToSession). Both methods run the base load first, turn each header column after the second
 * into a measurement entry in m_DPMeasurements, and then read the data rows. For each data row,
 * the date and time become a time value shifted by m_TimeDiffFromFileTime, and each measurement
 * cell goes to an insert routine with its column index. A malformed first data row stops the whole
 * import, while later rows with a bad time or a failed insert are logged to m_Errors and skipped.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Lra_Functions.Units;
namespace AdwEngine
{
		public partial class TConvCSVFile : TExternalTextFile
		{   
			public TConvCSVFile(string OutPutLocation)
				: base(OutPutLocation)
			{
			}

			/// <summary>
			/// The name is stored in lower case. An empty name stays empty until a load replaces it
			/// with the NOT_AVAILABLE resource text.
			/// </summary>
			protected internal override void SetMachineName(string MachineName)
			{
				m_MachineName = SysUtils.LowerCase(MachineName);
			}

			/// <summary>
			/// Delphi's SeekEof skips blanks and line breaks before testing for end of file, so
			/// trailing empty lines end the read loop instead of being parsed as rows.
			/// CheckIOResult raises if the check left an I/O error pending.
			/// </summary>
			private bool SeekEndOfFile(Text tf)
			{
				bool AtEnd;

				AtEnd = tf.SeekEof();
				Borland.Delphi.Units.System.CheckIOResult();
				return AtEnd;
			}

			public override bool Load(string FileToLoad, int TimeFormat, int GDPCount)
			{
				Text tf = null;
				int t;
				TStringList Strings;
				int LineTime;
				bool Load;
				string wstr;
				bool FirstTime;


				// The base load runs first. If it fails, the output file is closed and no part of
				// the input is read.
				Load = base.Load(FileToLoad, TimeFormat, GDPCount);
				FirstTime = true;
				if(!Load)
				{
					CloseOutputFile();
					return Load;
				}
				Borland.Delphi.Units.System.AssignFile(ref tf, FileToLoad);
				Borland.Delphi.Units.System.Reset(tf);
				Borland.Delphi.Units.System.CheckIOResult();
				Strings =new TStringList();
				// ReadWideString reads up to the end of the line without consuming the line break,
				// so the ReadLn that follows is needed to advance to the next row.
				wstr = tf.ReadWideString();
				tf.ReadLn();
				Borland.Delphi.Units.System.CheckIOResult();
				Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(wstr, Strings, false);
				if(Borland.Delphi.Units.System.CompareStr(m_MachineName, "") == 0)
				{
					m_MachineName = Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:NOT_AVAILABLE");
				}
				// The header needs at least three cells: DATE, TIME and one measurement. Both this
				// test and the DATE/TIME name test fail with the same format error and release the
				// output file, input file and list.
				if(Strings.Count < 3)
				{
					m_Errors.Add(Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_IN_COR_FMT"));
					CloseOutputFile();
					Borland.Delphi.Units.System.CloseFile(tf);
					Borland.Delphi.Units.System.CheckIOResult();
					Strings.Free();
					Load = false;
				}
				else if(Borland.Delphi.Units.System.CompareStr(SysUtils.UpperCase(SysUtils.Trim(Strings.get_Strings(0))), "DATE") != 0 || Borland.Delphi.Units.System.CompareStr(SysUtils.UpperCase(SysUtils.Trim(Strings.get_Strings(1))), "TIME") != 0)
				{
					m_Errors.Add(Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_IN_COR_FMT"));
					CloseOutputFile();
					Borland.Delphi.Units.System.CloseFile(tf);
					Borland.Delphi.Units.System.CheckIOResult();
					Strings.Free();
					Load = false;
				}
				else
				{
					for(t = 2; t <= Strings.Count - 1; t++)
					{
						// Each header column from index 2 on becomes one measurement. For example,
						// with GDPCount 5 and m_DPCount starting at 0, the first one is named
						// offline_datapoint_5. CheckGrowMsrArray runs after the increment so the
						// next slot exists before it is written.
						m_DPMeasurements[m_DPCount].Machine = m_MachineName;
						m_DPMeasurements[m_DPCount].MeName = SysUtils.Trim(Strings.get_Strings(t));
						m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
						m_DPMeasurements[m_DPCount].DPName = "offline_datapoint_" + SysUtils.IntToStr(m_DPCount + GDPCount);
						m_DPCount++;
						CheckGrowMsrArray();
					}
					LineTime = 0;
					while(!SeekEndOfFile(tf))
					{
						wstr = tf.ReadWideString();
						tf.ReadLn();
						Borland.Delphi.Units.System.CheckIOResult();
						Strings.Clear();
						Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(wstr, Strings, false);
						if(FirstTime)
						{
							// Step past empty measurement cells to the first filled one, stopping
							// at the last column so t stays a valid index. If every cell is empty,
							// the last column is the one tested; a row of fewer than three cells is rejected.
							for(t = 2; t < Strings.Count - 1 && Borland.Delphi.Units.System.CompareStr(Strings.get_Strings(t), "") == 0; t++)
							{
							}
							// Only the first data row must have a numeric value in its first
							// filled measurement cell. Later rows are not checked this way.
							if(Strings.Count < 3 || !AdwGeneral.Units.AdwGeneral.IsAvalidNumberString(Strings.get_Strings(t)))
							{
								m_Errors.Add(Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_IN_COR_FMT"));
								CloseOutputFile();
								Borland.Delphi.Units.System.CloseFile(tf);
								Borland.Delphi.Units.System.CheckIOResult();
								Strings.Free();
								Load = false;
								return Load;
							}
							try
							{
								// The converted time is discarded here. The call only tests
								// whether the first row's date and time parse, and a failure
								// aborts the import with the time-format error.
								AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(Strings.get_Strings(0), Strings.get_Strings(1), TimeFormat);
							}
							catch(Exception ex)
							{
								 // Objects thrown that are not Exception types arrive wrapped in
								 // RuntimeWrappedException. They are unwrapped so ExceptObject
								 // holds the thrown object while the error is handled, and it is
								 // cleared afterwards.
								 object E =ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
								Borland.Delphi.Units.System.ExceptObject =  E;
								m_Errors.Add(Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_IN_COR_TIME_FMT"));
								CloseOutputFile();
								Borland.Delphi.Units.System.CloseFile(tf);
								Borland.Delphi.Units.System.CheckIOResult();
								Strings.Free();
								Load = false;
								Borland.Delphi.Units.System.ExceptObject = null;
								return Load;
							}
							FirstTime = false;
						}
						try
						{
							// The file's time is shifted by m_TimeDiffFromFileTime. On a later
							// row, a date or time that fails to parse logs the row text and skips
							// the row rather than aborting.
							LineTime = m_TimeDiffFromFileTime + AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(Strings.get_Strings(0), Strings.get_Strings(1), TimeFormat);
						}
						catch(Exception ex)
						{
							 object E =ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
							Borland.Delphi.Units.System.ExceptObject =  E;
							m_Errors.Add(Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_FAIL_READ_TIME") + wstr + Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_LINE_IGN"));
							Borland.Delphi.Units.System.ExceptObject = null;
							continue;
						}
						try
						{
							for(t = 2; t <= Strings.Count - 1; t++)
							{
								// t - 2 turns the file column into a zero-based measurement index
								// in header order, so column 4 gives index 2. An exception stops
								// the rest of the row, but cells already inserted remain.
								InsertOneRecordToFile(Strings.get_Strings(t), LineTime, t - 2);
							}
						}
						catch(Exception E)
						{
							Borland.Delphi.Units.System.ExceptObject =  E;
							m_Errors.Add(Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_FAIL_IMP") + wstr + Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:GEM_INTERNAL2") + E.Message + ")");
							Borland.Delphi.Units.System.ExceptObject = null;
						}
					}
					// The input and output files are both closed before WriteDataPointFiles runs
					// with the same GDPCount offset used for the datapoint names.
					Borland.Delphi.Units.System.CloseFile(tf);
					Borland.Delphi.Units.System.CheckIOResult();
					CloseOutputFile();
					Strings.Free();
					WriteDataPointFiles(GDPCount);
				}
				return Load;
			}

			/// <summary>
			/// Same header and row rules as Load, but it writes each cell through
			/// InsertOneRecordToDataBase and never calls CloseOutputFile. It assigns no DPName, and
			/// it uses ParseCommaStringToStringList for data rows.
			/// </summary>
			public override bool LoadToSession(string FileToLoad, int TimeFormat)
			{
				Text tf = null;
				int t;
				int trans;
				TStringList Strings;
				bool Load;
				string wstr;
				int Time;
				bool FirstTime;
				int increment;

				FirstTime = true;
				// Unlike Load, a failed base load just returns false here with nothing to close.
				Load = base.LoadToSession(FileToLoad, TimeFormat);
				if(Load)
				{
					Borland.Delphi.Units.System.AssignFile(ref tf, FileToLoad);
					Borland.Delphi.Units.System.Reset(tf);
					Borland.Delphi.Units.System.CheckIOResult();
					Strings =new TStringList();
					wstr = tf.ReadWideString();
					tf.ReadLn();
					Borland.Delphi.Units.System.CheckIOResult();
					Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(wstr, Strings, false);
					if(Borland.Delphi.Units.System.CompareStr(m_MachineName, "") == 0)
					{
						m_MachineName = Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:NOT_AVAILABLE");
					}
					// A short header or one that does not begin with DATE and TIME ends the load
					// with a format error after closing the input file and freeing the list.
					if(Strings.Count < 3)
					{
						m_Errors.Add(Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_IN_COR_FMT"));
						Borland.Delphi.Units.System.CloseFile(tf);
						Borland.Delphi.Units.System.CheckIOResult();
						Strings.Free();
						Load = false;
					}
					else if(Borland.Delphi.Units.System.CompareStr(SysUtils.UpperCase(SysUtils.Trim(Strings.get_Strings(0))), "DATE") != 0 || Borland.Delphi.Units.System.CompareStr(SysUtils.UpperCase(SysUtils.Trim(Strings.get_Strings(1))), "TIME") != 0)
					{
						m_Errors.Add(Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_IN_COR_FMT"));
						Borland.Delphi.Units.System.CloseFile(tf);
						Borland.Delphi.Units.System.CheckIOResult();
						Strings.Free();
						Load = false;
					}
					else
					{
						for(t = 2; t <= Strings.Count - 1; t++)
						{
							// This registers the same measurement entries as Load, except that no
							// datapoint name is set.
							m_DPMeasurements[m_DPCount].Machine = m_MachineName;
							m_DPMeasurements[m_DPCount].MeName = SysUtils.Trim(Strings.get_Strings(t));
							m_DPMeasurements[m_DPCount].DPType = m_MonitorType;
							m_DPCount++;
							CheckGrowMsrArray();
						}
						Time = 0;
						increment = 0;
						while(!SeekEndOfFile(tf))
						{
							// After every 100 rows the application message queue is processed, so
							// the user interface keeps responding during long imports.
							increment = increment + 1;
							if(increment == 100)
							{
								Forms.Application.ProcessMessages();
								increment = 0;
							}
							wstr = tf.ReadWideString();
							tf.ReadLn();
							Borland.Delphi.Units.System.CheckIOResult();
							Strings.Clear();
							// Data rows are split with ParseCommaStringToStringList, passing the
							// list by reference, while the header was split with
							// CommaDelimitedStringtoStringList.
							ParseCommaStringToStringList(wstr, ref Strings);
							if(FirstTime)
							{
								for(t = 2; t < Strings.Count - 1 && Borland.Delphi.Units.System.CompareStr(Strings.get_Strings(t), "") == 0; t++)
								{
								}
								// As in Load, only the first data row is checked for a numeric
								// first filled cell. A failure aborts the whole load.
								if(Strings.Count < 3 || !AdwGeneral.Units.AdwGeneral.IsAvalidNumberString(Strings.get_Strings(t)))
								{
									m_Errors.Add(Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_IN_COR_FMT"));
									Borland.Delphi.Units.System.CloseFile(tf);
									Borland.Delphi.Units.System.CheckIOResult();
									Strings.Free();
									Load = false;
									return Load;
								}
								try
								{
									AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(Strings.get_Strings(0), Strings.get_Strings(1), TimeFormat);
								}
								catch(Exception ex)
								{
									 object E =ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
									Borland.Delphi.Units.System.ExceptObject =  E;
									m_Errors.Add(Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_IN_COR_TIME_FMT"));
									Borland.Delphi.Units.System.CloseFile(tf);
									Borland.Delphi.Units.System.CheckIOResult();
									Strings.Free();
									Load = false;
									Borland.Delphi.Units.System.ExceptObject = null;
									return Load;
								}
								FirstTime = false;
							}
							try
							{
								// A row whose date or time cannot be converted is logged with its
								// text and skipped. Time keeps the previous row's value but is not
								// used for the skipped row.
								Time = m_TimeDiffFromFileTime + AdwGeneral.Units.AdwGeneral.DateAndTimeStrToSystemTime(Strings.get_Strings(0), Strings.get_Strings(1), TimeFormat);
							}
							catch(Exception ex)
							{
								 object E =ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
								Borland.Delphi.Units.System.ExceptObject =  E;
								m_Errors.Add(Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_FAIL_READ_TIME") + wstr + Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_LINE_IGN"));
								Borland.Delphi.Units.System.ExceptObject = null;
								continue;
							}
							try
							{
								for(trans = 2; trans <= Strings.Count - 1; trans++)
								{
									// trans - 2 maps file columns to measurement indexes starting
									// at 0. An insert failure abandons the rest of this row and
									// logs the exception message.
									InsertOneRecordToDataBase(Strings.get_Strings(trans), Time, trans - 2);
								}
							}
							catch(Exception E)
							{
								Borland.Delphi.Units.System.ExceptObject =  E;
								m_Errors.Add(Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:ELM_FAIL_IMP") + wstr + Borland.Delphi.Units.System.LoadResString( typeof(LraConstants.Units.LraConstants), "LraConstants:GEM_INTERNAL2") + E.Message + ")");
								Borland.Delphi.Units.System.ExceptObject = null;
							}
						}
						// The input file is closed and the list freed. No output file is written
						// in this path.
						Borland.Delphi.Units.System.CloseFile(tf);
						Borland.Delphi.Units.System.CheckIOResult();
						Strings.Free();
					}
				}
				return Load;
			}
		}
}
