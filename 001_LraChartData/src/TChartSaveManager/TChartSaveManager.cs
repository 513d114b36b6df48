/*
 * Keeps named TeeChart layouts and restores them into a live chart, using copies held in memory
 * before files. LoadChart first resets the target to default chart settings. It then takes the
 * layout from ChartHashtable (a chart object copied over by DoRestore), else from CFGList (a
 * memory stream written by SaveChart), else from the file named by AName. SaveChart either
 * serialises the chart into a memory stream in CFGList or, when forced, writes the file and drops
 * the memory copy so later loads read the file. Series and tools are copied by creating a new
 * instance for each source item and then copying its settings.
 */
using System;
using System.Collections;

namespace TChartSaveManager
{
	
	[Borland.Delphi.TUnitName("TChartSaveManager")]
	public partial class TTChartSaveManager : IDisposable
	{
		/// <summary>
		/// Maps a name to a chart object; LoadChart checks this table first, and ClearHashTable
		/// frees each chart before emptying it.
		/// </summary>
		internal Hashtable ChartHashtable;
		/// <summary>
		/// Maps a name to a memory stream filled by a non-forced SaveChart; LoadChart uses it only
		/// when ChartHashtable has no entry for the name, and a forced save removes the name so the
		/// file is read instead.
		/// </summary>
		internal Hashtable CFGList;
		/// <summary>
		/// Set by Dispose once both tables are emptied, so a second Dispose does nothing.
		/// </summary>
		protected internal bool Disposed_;
		
		/// <summary>
		/// Called by LoadChart only after it found a non-null entry under AName; the stored chart
		/// is the source and AChart the target.
		/// </summary>
		internal void ReadChartFromHashtable(Chart.TCustomChart AChart, string AName)
		{
			Chart.TCustomChart SrcChart;
			
			SrcChart = ChartHashtable[AName] as Chart.TCustomChart;
			
			this.DoRestore(SrcChart, AChart);
		}
		
		internal void DoRestore(Chart.TCustomChart FromChart, Chart.TCustomChart ToChart)
		{
			int i;
			TeEngine.TChartSeries NewSeries;
			TeEngine.TTeeCustomTool NewTool;
			TeEngine.TTeeCustomTool Tool;
			
			// The loops below add new series and tools rather than replacing existing ones, so
			// without clearing first the target's old items would remain beside the copies.
			ClearTChart(ToChart);
			
			ToChart.Assign(FromChart);

			for (i = 0; i <= FromChart.SeriesCount() - 1; i++)
			{
				// Series are created with no owner and tied to the target only through
				// ParentChart; Assign then copies the source series' settings into the new
				// instance.
				NewSeries = this.CreateChartSeries(FromChart.get_Series(i));
				NewSeries.Assign(FromChart.get_Series(i));
				NewSeries.ParentChart = ToChart;
			}
			for (i = 0; i <= FromChart.Tools.Count - 1; i++)
			{
				Tool = FromChart.Tools[i];

				// Tools, unlike series, get ToChart as owner, and their properties are copied by
				// streaming rather than by Assign.
				NewTool = this.CreateTool(Tool, ToChart);
				
				NewTool.ParentChart = ToChart;
				
				CloneComponent(Tool, NewTool);
			}
		}

		/// <summary>
		/// Overload with no owner, as used by DoRestore.
		/// </summary>
		internal TeEngine.TChartSeries CreateChartSeries(TeEngine.TChartSeries Series1)
		{
			TeEngine.TChartSeries Result;
			
			Result = this.CreateChartSeries(Series1, null);
			return Result;
		}
		
		/// <summary>
		/// The first matching is-test wins, and because is also matches derived classes, a series
		/// whose class derives from, say, TBarSeries is rebuilt as a plain TBarSeries. Only when no
		/// listed type matches does Activator build the source's exact runtime type, which needs a
		/// public constructor taking one owner argument. Any failure is logged at info level and
		/// rethrown as a new exception naming the type, with the original as its inner exception.
		/// </summary>
		internal TeEngine.TChartSeries CreateChartSeries(TeEngine.TChartSeries Series1, System.ComponentModel.Component OwnerComponent)
		{
			TeEngine.TChartSeries Result;
			Exception E;
			
			try
			{
				// The do/while(false) body runs once; each break leaves it as soon as a type
				// matched, so it works like a case statement.
				do
				{
					Result = null;
					if (Series1 is Series.TLineSeries)
					{
						Result = new Series.TLineSeries(OwnerComponent);
						
						break;
					}
					if (Series1 is Series.TPointSeries)
					{
						Result = new Series.TPointSeries(OwnerComponent);
						
						break;
					}
					if (Series1 is Series.TBarSeries)
					{
						Result = new Series.TBarSeries(OwnerComponent);
						
						break;
					}
					if (Series1 is Series.TPieSeries)
					{
						Result = new Series.TPieSeries(OwnerComponent);
						
						break;
					}
					if (Series1 is Series.TAreaSeries)
					{
						Result = new Series.TAreaSeries(OwnerComponent);
						
						break;
					}
					if (Series1 is GanttCh.TGanttSeries)
					{
						Result = new GanttCh.TGanttSeries(OwnerComponent);
						
						break;
					}
					if (Series1 is TeeShape.TChartShape)
					{
						Result = new TeeShape.TChartShape(OwnerComponent);
						
						break;
					}
				} while (false);
				if (Result == null)
				{
					Result = (TeEngine.TChartSeries) System.Activator.CreateInstance(Series1.GetType(),new object[]{OwnerComponent});
				}
				
				return Result;
			}
			catch (Exception _e1)
			{
				// Records the exception as the Delphi runtime's current exception object before
				// logging and wrapping it.
				Borland.Delphi.Units.System.ExceptObject=_e1;
				E = _e1;
				PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance,"Analysis").Log(RCW_PCLogger.LogLevel.LogInfo,string.Format("Could not create the following series : {0}, the reason was : {1} ", (System.Object) Series1.GetType().ToString(), (System.Object) E.Message),"",-1);
        		E = new System.Exception(string.Format("Failed to create Chart Series : {0}",(System.Object) Series1.GetType().ToString()),E);
        		throw E;
			}
		}
		
		/// <summary>
		/// Overload with no owner.
		/// </summary>
		internal TeEngine.TTeeCustomTool CreateTool(TeEngine.TTeeCustomTool Tool)
		{
			TeEngine.TTeeCustomTool Result;
			
			Result = this.CreateTool(Tool, null);
			return Result;
		}
		
		/// <summary>
		/// Same matching scheme as CreateChartSeries: the first listed tool class that matches
		/// wins, derived classes map to that listed class, and other tools are built by Activator
		/// from their exact type with OwnerComponent as the sole constructor argument.
		/// </summary>
		internal TeEngine.TTeeCustomTool CreateTool(TeEngine.TTeeCustomTool Tool, System.ComponentModel.Component OwnerComponent)
		{
			TeEngine.TTeeCustomTool Result;
			Exception E;
			
			try
			{
				do
				{
					Result = null;
					if (Tool is TeeTools.TAnnotationTool)
					{
						Result = new TeeTools.TAnnotationTool(OwnerComponent);
						
						break;
					}
					if (Tool is TeeTools.TColorLineTool)
					{
						Result = new TeeTools.TColorLineTool(OwnerComponent);
						
						break;
					}
					if (Tool is TeeTools.TDrawLineTool)
					{
						Result = new TeeTools.TDrawLineTool(OwnerComponent);
						
						break;
					}
					if (Tool is TeeTools.TCursorTool)
					{
						Result = new TeeTools.TCursorTool(OwnerComponent);
						
						break;
					}
				} while (false);
				if (Result == null)
				{
					Result = (TeEngine.TTeeCustomTool) System.Activator.CreateInstance(Tool.GetType(),new object[]{OwnerComponent});
				}

				return Result;
			}
			catch (Exception _e1)
			{
				Borland.Delphi.Units.System.ExceptObject=_e1;
				E = _e1;
				PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance,"Analysis").Log(RCW_PCLogger.LogLevel.LogInfo,string.Format("Could not create the following tool : {0}, the reason was : {1} ", (System.Object) Tool.GetType().ToString(), (System.Object) E.Message),"",-1);
        		E = new System.Exception(string.Format("Failed to create TChart tool : {0}",(System.Object) Tool.GetType().ToString()),E);
        		throw E;
			}
		}
		
		/// <summary>
		/// Series and tools are freed, then the settings of a fresh ownerless TChart are assigned
		/// over AChart; the temporary chart is freed in finally even if Assign throws.
		/// </summary>
		internal void ResetChart(Chart.TCustomChart AChart)
		{
			Chart.TChart DefaultChart;
			
			ClearTChart(AChart);
			
			DefaultChart = new Chart.TChart(null);
			try
			{
				AChart.Assign(DefaultChart);
			}
			finally
			{
				DefaultChart.Free();
			}
		}
		
		/// <summary>
		/// Copies the streamed properties by writing FromComponent to a memory stream and reading
		/// it back into the existing ToComponent. Reading also brings over the source's Name, so
		/// ToComponent, which must be a TComponent, is then renamed to "x" plus 32 hex digits; the
		/// leading letter keeps the name a valid identifier when the GUID text starts with a digit.
		/// </summary>
		internal void CloneComponent(System.ComponentModel.Component FromComponent, System.ComponentModel.Component ToComponent)
		{
			Borland.Vcl.TMemoryStream MemoryStream;
			
			MemoryStream = new Borland.Vcl.TMemoryStream();
			try
			{
				MemoryStream.WriteComponent(FromComponent);
				// Without rewinding, ReadComponent would start at the end of what was just
				// written.
				MemoryStream.Seek(0L,Borland.Vcl.TSeekOrigin.soBeginning);
				MemoryStream.ReadComponent(ToComponent);
			}
			finally
			{
				MemoryStream.Free();
			}
			
			(ToComponent as Borland.Vcl.TComponent).Name = "x" + Guid.NewGuid().ToString("N");
		}
		
		/// <summary>
		/// A null target is ignored; otherwise the chart's series are freed and its tool list
		/// emptied, while chart-level settings stay as they were.
		/// </summary>
		internal void ClearTChart(Chart.TCustomChart ToChart)
		{
			if (ToChart != null)
			{
				ToChart.FreeAllSeries(null);
				ToChart.Tools.Clear();
			}
		}
		
		internal void ClearCFGList()
		{
			Chart.TCustomChart AChart;
			
			foreach (object ChartEntry in this.CFGList.Values)
			{
				AChart = ChartEntry as Chart.TCustomChart;
				// Each entry is freed inside its own try, so one failure does not stop the rest;
				// the catch unwraps non-Exception throws, records them and clears the record
				// again, swallowing the error.
				try
				{
					try
					{
						ClearTChart(AChart);
					}
					finally
					{
						AChart.Free();
					}
				}
				catch (Exception Error)
				{
					object E = (Error is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) Error).WrappedException : Error);
					Borland.Delphi.Units.System.ExceptObject=E;Borland.Delphi.Units.System.ExceptObject=null;
				}
			}
			// Entries are removed only after the loop, since changing a Hashtable while
			// enumerating its Values makes the enumerator throw.
			this.CFGList.Clear();
		}
		
		/// <summary>
		/// AName must have a stream in CFGList, or an exception naming the chart is thrown, with %s
		/// filled by the Delphi-style format; AChart must be a TChart for the cast below.
		/// </summary>
		internal void LoadChartFromCFGList(Chart.TCustomChart AChart, string AName)
		{
			object ChartObject;
			Borland.Vcl.TStream ChartStream;
			
			ChartObject = (object) this.CFGList[AName];
			if (ChartObject == null)
			{
				throw Borland.Vcl.ExceptionHelper.CreateFmt(Borland.Delphi.Units.System.__nd4cd7ea24a2e75b168225417(typeof(Exception).TypeHandle), "ERROR : Stream for chart \"%s\" is empty", new object[]{AName});
			}
			
			LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance,"  ...loading chart - start");
			try
			{
				ChartStream = (Borland.Vcl.TStream) ChartObject;
				// The same stream can be loaded many times and is left at its end after being
				// written, so it is rewound before each read.
				ChartStream.Position = 0;
				uChartStreamSaver.TChartStreamSaver.LoadFromStream(uChartStreamSaver.TChartStreamSaver.co.Instance, ChartStream, (Chart.TChart) AChart);
			}
			finally
			{
				LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance,"  ...loading chart - end");
			}
		}
		
		/// <summary>
		/// Reads MemorySave from the Memory section (default 0) and sets two global flags: 0 or
		/// less turns both off, 1 turns on only CanSeriesClearAfter, 2 or more turns on both.
		/// Errors are logged and swallowed, so a settings problem does not stop construction and
		/// the flags keep their earlier values.
		/// </summary>
		internal void ReadMemoryOptions()
		{
			MyIniFiles.TMyMemIniFile iniFile;
			Exception E;
			
			try
			{
				iniFile = Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(false);
				
				int MemoryFlag = iniFile.ReadInteger("Memory","MemorySave", 0);
				uChartStreamSaver.Units.uChartStreamSaver.CanSeriesClearAfter=MemoryFlag >= 1;
				uChartStreamSaver.Units.uChartStreamSaver.CanSeriesClearStep=MemoryFlag >= 2;

				LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance,"MemoryFlag = " + MemoryFlag.ToString());
			}
			catch (Exception _e1)
			{
				Borland.Delphi.Units.System.ExceptObject=_e1;
				E = _e1;
				LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance,"ReadMemoryOptions error");
				LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance,E);
				Borland.Delphi.Units.System.ExceptObject=null;
			}
		}
		public TTChartSaveManager()
		{
			ChartHashtable = new Hashtable();
			CFGList = new Hashtable();
			
			ReadMemoryOptions();
		}
		
		/// <summary>
		/// Frees what ClearHashTable and ClearCFGList hold and empties both tables; Disposed_ turns
		/// later calls into no-ops.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				ClearHashTable();
				ClearCFGList();
				
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// The target is reset first, so when no layout is found it stays at default settings.
		/// Errors from the two memory branches propagate, while errors in the file branch are
		/// logged and swallowed, which can leave AChart reset or partly loaded.
		/// </summary>
		public void LoadChart(Chart.TCustomChart AChart, string AName)
		{
			ResetChart(AChart);
			
			if (ChartHashtable[AName] != null)
			{
				ReadChartFromHashtable(AChart, AName);
			}
			else if (CFGList[AName] != null)
			{
				LoadChartFromCFGList(AChart, AName);
			}
			else
			{
				try
				{
					// A size of zero or less is logged as a missing or empty file, and nothing is
					// loaded.
					if (LogUtils.TLog.FileSize(LogUtils.TLog.MetaTLog.Instance,AName) <= 0)
					{
						LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance,"TTChartSaveManager.LoadChart - no such file or it is empty: " + AName);
					}
					else
					{
						LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance,"   Loading chart " + AName);
						// LoadFromFile reports whether it read the file; on false the TeeStore
						// reader loads it instead, as the two log lines record. AChart must be a
						// TChart for this cast.
						if (uChartStreamSaver.TChartStreamSaver.LoadFromFile(uChartStreamSaver.TChartStreamSaver.co.Instance, AName, (Chart.TChart) AChart))
						{
							LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance,"   New 9.5 chart file format was used");
						}
						else
						{
							TeeStore.Units.TeeStore.LoadChartFromFile(ref AChart, AName);
							LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance,"   Old 9.1 chart file format was used");
						}
					}
				}
				catch (Exception Error)
				{
					Exception E = Error;
					
					{
						LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance,"TeeStore.LoadChartFromFile raise an exception");
						LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance,E);
					}
				}
			}
		}
		
		/// <summary>
		/// AChart must be non-null, which is checked, and a TChart, for the casts below.
		/// bForcedSave defaults to false for callers that honour DefaultParameterValue.
		/// </summary>
		public void SaveChart(Chart.TCustomChart AChart, string AName, [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool bForcedSave)
		{
			Borland.Vcl.TMemoryStream MemoryStream;
			
			if (AChart == null)
			{
				throw new Exception("TTChartSaveManager.SaveChart - parameter is nil");
			}
			
			LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance,"  ...saving chart - start");
			try
			{
				// A forced save writes straight to the file and drops a layout kept in memory under
				// AName, which LoadChart would otherwise prefer; else the layout is kept in memory
				// under AName and the file is not touched.
				if (bForcedSave)
				{
					uChartStreamSaver.TChartStreamSaver.SaveToFile(uChartStreamSaver.TChartStreamSaver.co.Instance, AName, (Chart.TChart) AChart);
					CFGList.Remove(AName);
				}
				else
				{
					MemoryStream = new Borland.Vcl.TMemoryStream();
					uChartStreamSaver.TChartStreamSaver.SaveToStream(uChartStreamSaver.TChartStreamSaver.co.Instance, MemoryStream, (Chart.TChart) AChart);
					
					// A later non-forced save under the same name replaces the earlier stream in
					// the table.
					CFGList[AName] = MemoryStream;
				}
			}
			finally
			{
				LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance,"  ...saving chart - end");
			}
		}
		
		/// <summary>
		/// Same per-entry free-and-swallow pattern as ClearCFGList, with the table cleared only
		/// after enumeration.
		/// </summary>
		public void ClearHashTable()
		{
			Chart.TCustomChart AChart;
			
			foreach (object ChartEntry in this.ChartHashtable.Values)
			{
				AChart = ChartEntry as Chart.TCustomChart;
				try
				{
					try
					{
						ClearTChart(AChart);
					}
					finally
					{
						AChart.Free();
					}
				}
				catch (Exception Error)
				{
					object E = (Error is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) Error).WrappedException : Error);
					Borland.Delphi.Units.System.ExceptObject=E;Borland.Delphi.Units.System.ExceptObject=null;
				}
			}
			this.ChartHashtable.Clear();
		}
		
		/// <summary>
		/// Copies SourceChart into DestChart without clearing DestChart first, so its existing
		/// series and tools remain; does nothing if either chart is null. Unlike DoRestore, each
		/// series is created from its exact class through its class reference, with DestChart as
		/// owner, and added with AddSeries; tools are copied as in DoRestore.
		/// </summary>
		public void AssignChartToChart(Chart.TChart SourceChart, Chart.TChart DestChart)
		{
			int i;
			TeEngine.TChartSeries DestChartSeries;
			TeEngine.TTeeCustomTool SourceChartTool;
			TeEngine.TTeeCustomTool DestChartTool;
			TeEngine.TChartSeries.__n8493d6aaf2d6c82d452a31ac SeriesClass;

			if ((SourceChart != null) && (DestChart != null))
			{
				DestChart.Assign(SourceChart);
				
				for (i = 0; i <= SourceChart.SeriesCount() - 1; i++)
				{
					SeriesClass = SourceChart.get_Series(i).ClassType() as TeEngine.TChartSeries.__n8493d6aaf2d6c82d452a31ac;
					DestChartSeries = SeriesClass.Create(DestChart) as TeEngine.TChartSeries;
					DestChartSeries.Assign(SourceChart.get_Series(i));
					DestChart.AddSeries(DestChartSeries);
				}
				
				for (i = 0; i <= SourceChart.Tools.Count - 1; i++)
				{
					SourceChartTool = SourceChart.Tools[i];

					DestChartTool = this.CreateTool(SourceChartTool, DestChart);
					DestChartTool.ParentChart = DestChart;
					CloneComponent(SourceChartTool, DestChartTool);
				}
			}
		}
		
		/// <summary>
		/// Delphi-style Free, forwarded to TObjectHelper.
		/// </summary>
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// These TObject-style members each forward to TObjectHelper, the static ones with Self
		/// cast to TClass.
		/// </summary>
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
		public Borland.Delphi.TClass ClassType()
		{
return(Borland.Delphi.TObjectHelper.ClassType(this));
		}
		
		[Borland.Delphi.TMethod(4u)]
		public static string ClassName(cn Self)
		{
return(Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.TClass) Self));
		}

		[Borland.Delphi.TMethod(4u)]
		public static bool ClassNameIs(cn Self, [System.Runtime.InteropServices.In] string Name)
		{
return(Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.TClass) Self, Name));
		}

		[Borland.Delphi.TMethod(4u)]
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
		public static Borland.Delphi.TClass ClassParent(cn Self)
		{
return(Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.TClass) Self));
		}

		[Borland.Delphi.TMethod(4u)]
		public static System.Type ClassInfo(cn Self)
		{
return(Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.TClass) Self));
		}

		[Borland.Delphi.TMethod(4u)]
		public static bool InheritsFrom(cn Self, Borland.Delphi.TClass AClass)
		{
return(Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.TClass) Self, AClass));
		}

		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
return(Borland.Delphi.TObjectHelper.FieldAddress(this, AName));
		}
		
		[Borland.Delphi.TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(cn Self, [System.Runtime.InteropServices.In] string AName)
		{
return(Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.TClass) Self, AName));
		}

		[Borland.Delphi.TMethod(4u)]
		public static string MethodName(cn Self, System.Reflection.MemberInfo ACode)
		{
return(Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.TClass) Self, ACode));
		}

		public void Dispatch(ref object Message)
		{
Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the class constructor of TChartSaveManager.Units.TChartSaveManager before this type
		/// is first used, so that unit's static setup happens first.
		/// </summary>
		static TTChartSaveManager()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::TChartSaveManager.Units.TChartSaveManager).TypeHandle);
		}
	}
}
namespace TChartSaveManager.Units
{
	public sealed partial class TChartSaveManager
	{
	}
}
