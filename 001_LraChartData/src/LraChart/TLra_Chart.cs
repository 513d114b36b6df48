/*
 * Wraps a TLra_ChartData object with chart-level state: user notes, the legend column layout, the
 * current display options, one remembered set of display options for each display type, and smart
 * correlation settings. Every constructor that takes chart data ends in PrivateCreate, which
 * attaches the data and clears its custom data, and then stamps the chart type name onto it.
 * SaveToFile and the definition-file constructor mirror each other, using the same INI sections
 * and keys for notes, custom data, correlation data, legend columns and display options. Legend
 * columns live in m_LegendColumns and are copied by value into every series info through
 * CopyColumnsToSeriesInfos when they change and series exist. A pre-standardize snapshot lets the
 * statistics columns be swapped for "real" columns and later restored.
 */
using System;
using System.Linq;
using System.ComponentModel;
using MyIniFiles;
using Borland.Vcl;
using LraSeries;
using LraChartData;
using Borland.Delphi;
using LRTypes;
using LraConstants.Units;
using Lra_Functions.Units;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Workarounds.Units;
using LraChart.Units;
using MainUnitInf.Units;
using StatisticClasses;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.SysUtils;
namespace LraChart
{
	[TUnitNameAttribute("LraChart")]
	public partial class TLra_Chart : TLra_ChartTemplate
	{
		/// <summary>
		/// Runs the type initializer of LraChart.Units.LraChart before this class is used, so the
		/// static helpers called below (ColumnTypeFromStr, DisplayTypeFromStr and the others) have
		/// their static state in place.
		/// </summary>
		static TLra_Chart()
		{
			RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
		}

		/// <summary>
		/// Class-reference factory: each Create overload forwards its arguments to the matching
		/// TLra_Chart constructor and returns the new chart as object, so callers holding this
		/// class object can build charts without naming the constructor.
		/// </summary>
		[ComVisible(false)][CLSCompliantAttribute(false)]
		public class TLra_ChartClass : br
		{
			public TLra_ChartClass()
			{
				// Ties this class object to the TLra_Chart type that it creates.
				FInstanceTypeHandle = typeof(TLra_Chart).TypeHandle;
				FClassParent = br.Instance;
			}

			public static new readonly TLra_ChartClass Instance;
			/// <summary>
			/// Builds the single Instance, then forces TLra_Chart's own static constructor to run,
			/// which in turn runs the unit initializer above.
			/// </summary>
			static TLra_ChartClass()
			{
				Instance = new TLra_Chart.TLra_ChartClass();
				RuntimeHelpers.RunClassConstructor(typeof(TLra_Chart).TypeHandle);
			}

			/// <summary>
			/// Init defaults to true. PrivateCreate resets the display options only when Init is
			/// true.
			/// </summary>
			public virtual object Create(TLra_ChartData ChartData, [DefaultParameterValueAttribute(true)][OptionalAttribute]bool Init)
			{
				object result = new TLra_Chart(ChartData, Init);
				return result;
			}

			public virtual object Create(TLra_ChartData ChartData, TLra_ChartType ChartType)
			{
				object result = new TLra_Chart(ChartData, ChartType);
				return result;
			}

			public virtual object Create(TLra_ChartData ChartData, TLra_ChartTemplate BasicInfo)
			{
				object result = new TLra_Chart(ChartData, BasicInfo);
				return result;
			}

			public virtual object Create(TLra_ChartData ChartData, string DefFileName)
			{
				object result = new TLra_Chart(ChartData, DefFileName);
				return result;
			}

			public virtual object Create(TLra_ChartType ChartType)
			{
				object result = new TLra_Chart(ChartType);
				return result;
			}

			public virtual object Create(TLra_ChartTemplate SourceTemplate)
			{
				object result = new TLra_Chart(SourceTemplate);
				return result;
			}

			/// <summary>
			/// This is the only overload that overrides a base Create. The others are new virtual
			/// overloads.
			/// </summary>
			public override object Create(string DefFileName)
			{
				object result = new TLra_Chart(DefFileName);
				return result;
			}

			public virtual object Create()
			{
				object result = new TLra_Chart();
				return result;
			}
		}

		/// <summary>
		/// Resets the current options and all nine remembered slots to EmptyDisplayOptions.
		/// m_DisplayLastOptions must already be allocated, which is why every constructor allocates
		/// it first.
		/// </summary>
		internal void Initialize()
		{
			m_DisplayOptions = LraConstants.Units.LraConstants.EmptyDisplayOptions;
			for (int I = 0; I <= m_DisplayLastOptions.Length - 1; I++)
			{
				m_DisplayLastOptions[I] = LraConstants.Units.LraConstants.EmptyDisplayOptions;
			}
		}

		/// <summary>
		/// Stores the value as the current options and also remembers it in the slot indexed by its
		/// DisplayType. GetDisplayLastOptions later returns the last options used for that type.
		/// The integer value of DisplayType must lie in 0..8 to index the nine-slot array.
		/// </summary>
		internal void SetDisplayOptions([In]TDisplayOptions Value)
		{
			m_DisplayOptions = Value;
			m_DisplayLastOptions[(int)m_DisplayOptions.DisplayType] = m_DisplayOptions;
		}

		/// <summary>
		/// When the current DisplayType has integer value 0, the options are replaced by the chart
		/// data's BaseDisplayOptions and kept in m_DisplayOptions, so later calls return that copy
		/// without reading again. The remembered slots are not touched, and m_ChartData must be set
		/// for this branch.
		/// </summary>
		internal TDisplayOptions GetDisplayOptions()
		{
			TDisplayOptions result;
			if (m_DisplayOptions.DisplayType == 0)
			{
				m_DisplayOptions = m_ChartData.BaseDisplayOptions;
			}
			result = m_DisplayOptions;
			return result;
		}

		/// <summary>
		/// Returns the slot exactly as Initialize, SetDisplayOptions or LoadFromFileDisplayOptions
		/// left it. Unlike GetDisplayOptions, there is no fallback to the chart data.
		/// </summary>
		internal TDisplayOptions GetDisplayLastOptions(TDisplayType DispType)
		{
			TDisplayOptions result;
			result = m_DisplayLastOptions[(int)DispType];
			return result;
		}

		/// <summary>
		/// Shared tail of the data-taking constructors. Display options are reset only when Init is
		/// true, so callers that have already loaded options from a file pass false to keep them.
		/// </summary>
		internal void PrivateCreate(TLra_ChartData ChartData, bool Init)
		{
			if (Init)
			{
				Initialize();
			}
			m_ChartData = ChartData;
			m_bSaved = false;
			// For the "VuserStateGraph" template, the notes file name is built from the result
			// workspace path by dropping its last three characters and appending "unt". For
			// example, "run\res.lrr" becomes "run\res.unt". Copy is 1-based, with a count of
			// length minus three.
			if (Borland.Delphi.Units.System.CompareStr(m_TemplateName, "VuserStateGraph") == 0)
			{
				string FileName;
				string WSPath = ChartData.GetResultObj().ResultWSPath;
				FileName = Copy(WSPath, 1, (WSPath != null ? WSPath.Length : 0) - 3) + "unt";
				// Notes are loaded only if that file exists. SetUserExecNotes also skips loading
				// when notes are already present.
				if (FileExists(FileName))
				{
					SetUserExecNotes(FileName);
				}
			}
			// Custom data is always cleared here. The definition-file constructor therefore reads
			// CustomData only after calling PrivateCreate.
			m_ChartData.SetCustomData("");
		}

		/// <summary>
		/// Allocates the nine remembered slots before PrivateCreate, because Initialize writes into
		/// them.
		/// </summary>
		public TLra_Chart(TLra_ChartData ChartData, [DefaultParameterValueAttribute(true)][OptionalAttribute]bool Init) : base()
		{
			m_DisplayLastOptions = new TDisplayOptions[9];
			PrivateCreate(ChartData, Init);
		}

		public TLra_Chart(TLra_ChartData ChartData, TLra_ChartType ChartType) : base(ChartType)
		{
			m_DisplayLastOptions = new TDisplayOptions[9];
			// Resets the options here and passes false to PrivateCreate, so the reset is not done
			// twice.
			Initialize();
			PrivateCreate(ChartData, false);
			m_ChartData.SetCustomData("");
			// Maps the enum to the name stored on the chart data. A chart type not listed in the
			// switch leaves the chart data's type name unchanged.
			switch (ChartType)
			{
				case TLra_ChartType.ctSimpleGraph:
					m_ChartData.SetChartType("Simple Graph");
					break;
				case TLra_ChartType.ctCorrelate:
					m_ChartData.SetChartType("Correlate");
					break;
				case TLra_ChartType.ctOverlay:
					m_ChartData.SetChartType("Overlay");
					break;
				case TLra_ChartType.ctTile:
					m_ChartData.SetChartType("Tile");
					break;
				case TLra_ChartType.ctBreakdown:
					m_ChartData.SetChartType("Breakdown");
					break;
				case TLra_ChartType.ctDynamic:
					m_ChartData.SetChartType("Dynamic");
					break;
				case TLra_ChartType.ctMultiDisp:
					m_ChartData.SetChartType("MultiDisp");
					break;
				case TLra_ChartType.ctExtDepend:
					m_ChartData.SetChartType("ExtDepend");
					break;
			}
			// Stand-alone monitor graphs also get the host and monitor type legend columns.
			if (m_ChartData.IsAStandAloneMonitorGraph())
			{
				AddSMonitorColumnsToLegendColumns();
			}
		}

		/// <summary>
		/// Copies the template through the base constructor, then stamps the chart type and
		/// rebuilds the legend columns from files instead of keeping the copied ones.
		/// </summary>
		public TLra_Chart(TLra_ChartData ChartData, TLra_ChartTemplate BasicInfo) : base(BasicInfo)
		{
			m_DisplayLastOptions = new TDisplayOptions[9];
			Initialize();
			PrivateCreate(ChartData, false);
			switch (m_ChartType)
			{
				case TLra_ChartType.ctSimpleGraph:
					m_ChartData.SetChartType("Simple Graph");
					break;
				case TLra_ChartType.ctCorrelate:
					m_ChartData.SetChartType("Correlate");
					break;
				case TLra_ChartType.ctOverlay:
					m_ChartData.SetChartType("Overlay");
					break;
				case TLra_ChartType.ctTile:
					m_ChartData.SetChartType("Tile");
					break;
				case TLra_ChartType.ctBreakdown:
					m_ChartData.SetChartType("Breakdown");
					break;
				case TLra_ChartType.ctDynamic:
					m_ChartData.SetChartType("Dynamic");
					break;
				case TLra_ChartType.ctMultiDisp:
					m_ChartData.SetChartType("MultiDisp");
					break;
				case TLra_ChartType.ctExtDepend:
					m_ChartData.SetChartType("ExtDepend");
					break;
			}
			string FileName;
			// Path of the template's graph file: the dat directory, then the template name, then
			// GRAPH_EXTENSION.
			FileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + BasicInfo.GetTemplateName() + global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
			TMyMemIniFile IniFile;
			IniFile = new TMyMemIniFile(FileName, false);
			Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(false);
			try
			{
				// Frees any legend columns present at this point before the rebuild, since
				// AddLegendColumnsFromFile appends rather than replaces.
				for (int I = 0; I <= (m_LegendColumns != null ? m_LegendColumns.Length : 0) - 1; I++)
				{
					m_LegendColumns[I].Free();
				}
				m_LegendColumns = null;
				// Source order: the template's graph file first, then the general settings file
				// only if the first returned 0 (the && short-circuits), then the built-in
				// defaults. The return value is the NumColumns count read from the file. A Legend
				// section that declares 0 columns therefore also falls through to the next source.
				if (AddLegendColumnsFromFile(IniFile) == 0 && AddLegendColumnsFromFile(Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile) == 0)
				{
					CreateDefaultLegendColumns();
				}
				if (m_ChartData.IsAStandAloneMonitorGraph())
				{
					AddSMonitorColumnsToLegendColumns();
				}
			}
			finally
			{
				// The ini object is freed even if reading the legend throws.
				IniFile.Free();
			}
		}

		/// <summary>
		/// Loads a chart saved by SaveToFile. Display options, notes and legend columns are read
		/// before PrivateCreate, and custom data and correlation data after it.
		/// </summary>
		public TLra_Chart(TLra_ChartData ChartData, string DefFileName) : base(DefFileName)
		{
			m_DisplayLastOptions = new TDisplayOptions[9];
			Initialize();
			TMyMemIniFile IniFile;
			IniFile = new TMyMemIniFile(DefFileName, false);
			try
			{
				int NumOfNotes;
				// Notes are stored as a count under BasicInfo plus keys Notes0..NotesN-1. The list
				// is created only when the count is at least 1, so m_UserMemo stays null for a
				// chart without notes.
				NumOfNotes = IniFile.ReadInteger("BasicInfo", "Notes", 0);
				for (int I = 0; I <= NumOfNotes - 1; I++)
				{
					if (I == 0)
					{
						m_UserMemo = new TStringList();
					}
					m_UserMemo.Add(IniFile.ReadString("Notes", "Notes" + IntToStr(I), ""));
				}
				for (int I = 0; I <= (m_LegendColumns != null ? m_LegendColumns.Length : 0) - 1; I++)
				{
					m_LegendColumns[I].Free();
				}
				m_LegendColumns = null;
				// The legend comes from this file alone. When the file supplies no columns, the
				// defaults are built.
				if (AddLegendColumnsFromFile(IniFile) == 0)
				{
					CreateDefaultLegendColumns();
				}
				LoadFromFileDisplayOptions(IniFile);
				// Drops any pre-standardize snapshot, so a loaded chart starts in the
				// non-standardized state.
				for (int I = 0; I <= (m_LegendColumnsPreStandardize != null ? m_LegendColumnsPreStandardize.Length : 0) - 1; I++)
				{
					m_LegendColumnsPreStandardize[I].Free();
				}
				m_LegendColumnsPreStandardize = null;
			}
			finally
			{
				IniFile.Free();
			}
			// Called after the notes were read. SetUserExecNotes therefore loads a notes file only
			// for charts whose definition held no notes. Init is false so the loaded display
			// options survive.
			PrivateCreate(ChartData, false);
			TMyMemIniFile IniFile2;
			// The file is opened again because PrivateCreate has just cleared the custom data.
			IniFile2 = new TMyMemIniFile(DefFileName, false);
			try
			{
				m_ChartData.SetCustomData(IniFile2.ReadString("BasicInfo", "CustomData", ""));
			}
			finally
			{
				IniFile2.Free();
			}
			switch (m_ChartType)
			{
				case TLra_ChartType.ctSimpleGraph:
					m_ChartData.SetChartType("Simple Graph");
					break;
				case TLra_ChartType.ctCorrelate:
					m_ChartData.SetChartType("Correlate");
					break;
				case TLra_ChartType.ctOverlay:
					m_ChartData.SetChartType("Overlay");
					break;
				case TLra_ChartType.ctTile:
					m_ChartData.SetChartType("Tile");
					break;
				case TLra_ChartType.ctBreakdown:
					m_ChartData.SetChartType("Breakdown");
					break;
				case TLra_ChartType.ctDynamic:
					m_ChartData.SetChartType("Dynamic");
					break;
				case TLra_ChartType.ctMultiDisp:
					m_ChartData.SetChartType("MultiDisp");
					break;
				case TLra_ChartType.ctExtDepend:
					m_ChartData.SetChartType("ExtDepend");
					break;
			}
			// Reopens the definition file to read the smart correlation settings and then loads
			// the correlation matrix.
			LoadCorrData(DefFileName);
		}

		/// <summary>
		/// Lightweight constructor: it only allocates the remembered slots. No chart data is
		/// attached and Initialize is not called here.
		/// </summary>
		public TLra_Chart(TLra_ChartType ChartType) : base(ChartType)
		{
			m_DisplayLastOptions = new TDisplayOptions[9];
		}

		public TLra_Chart(TLra_ChartTemplate SourceTemplate) : base(SourceTemplate)
		{
			m_DisplayLastOptions = new TDisplayOptions[9];
		}

		public TLra_Chart(string DefFileName) : base(DefFileName)
		{
			m_DisplayLastOptions = new TDisplayOptions[9];
		}

		public TLra_Chart()
		{
			m_DisplayLastOptions = new TDisplayOptions[9];
		}

		/// <summary>
		/// Section order: the base data first, then notes, chart data, correlation data, custom
		/// data, legend columns and display options. The file constructor reads these same keys
		/// back.
		/// </summary>
		public override void SaveToFile(TMyMemIniFile IniFile, bool UseIds)
		{
			base.SaveToFile(IniFile, UseIds);
			// Notes are written only when there is at least one. A missing count reads back as 0
			// in the file constructor.
			if (m_UserMemo != null && m_UserMemo.Count > 0)
			{
				IniFile.WriteInteger("BasicInfo", "Notes", m_UserMemo.Count);
				for (int I = 0; I <= m_UserMemo.Count - 1; I++)
				{
					IniFile.WriteString("Notes", "Notes" + IntToStr(I), m_UserMemo.get_Strings(I));
				}
			}
			m_ChartData.SaveToFile(IniFile, UseIds);
			SaveCorrData(IniFile);
			IniFile.WriteString("BasicInfo", "CustomData", m_ChartData.GetCustomData());
			SaveLegendColumnsToFile(IniFile);
			SaveToFileDisplayOptions(IniFile);
		}

		/// <summary>
		/// Copies the base data, and when the source is also a TLra_Chart, copies its chart-level
		/// state as well.
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			base.Assign(Source);
			if (Source is TLra_Chart)
			{
				TLra_Chart Src;
				Src = (Source as TLra_Chart);
				// Notes are replaced only when the source has notes. Otherwise this chart keeps
				// its own.
				if (Src.m_UserMemo != null)
				{
					m_UserMemo = new TStringList();
					m_UserMemo.Assign(Src.m_UserMemo);
				}
				if (m_ChartData != null)
				{
					m_ChartData.Free();
				}
				// Frees the current chart data and creates the copy through a constructor of the
				// source data's runtime type that takes that data object. The copy therefore keeps
				// the source's concrete subclass.
				m_ChartData = System.Activator.CreateInstance(Src.m_ChartData.GetType(), new object[] { Src.m_ChartData }) as TLra_ChartData;
				// Both legend arrays are copied column by column, so the two charts never share
				// TLegendColumn objects.
				AssignLegendColumns(Src.LegendColumns, ref m_LegendColumns);
				AssignLegendColumns(Src.LegendColumnsPreStandardize, ref m_LegendColumnsPreStandardize);
				m_DisplayOptions = Src.m_DisplayOptions;
				// Copies all nine remembered display option slots.
				Array.Copy(Src.m_DisplayLastOptions, m_DisplayLastOptions, 9);
			}
		}

		public void AssignExtended(MarshalByRefObject Source)
		{
			// After Assign, the source template is also given the chance to push its data onto
			// this chart through its AssignTo.
			Assign(Source);
			if (Source is TLra_ChartTemplate)
			{
				(Source as TLra_ChartTemplate).AssignTo(this);
			}
		}

		public override void Dispose()
		{
			// Disposed_ makes repeated calls no-ops. The chart owns its legend columns and chart
			// data and frees them before the base disposal.
			if (!Disposed_)
			{
				for (int I = 0; I <= (m_LegendColumns != null ? m_LegendColumns.Length : 0) - 1; I++)
				{
					m_LegendColumns[I].Free();
				}
				m_LegendColumns = null;
				m_ChartData.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override TLra_ChartData GetChartDataObject()
		{
			TLra_ChartData result;
			result = m_ChartData;
			return result;
		}

		public void SetUserExecNotes(string FileName)
		{
			// Loads the notes only when none exist yet, so existing notes are never overwritten.
			if (m_UserMemo == null)
			{
				m_UserMemo = new TStringList();
				m_UserMemo.LoadFromFile(FileName);
			}
		}

		/// <summary>
		/// Adjusts the base tables first, then the chart data's tables.
		/// </summary>
		public override void AdjustTables()
		{
			base.AdjustTables();
			m_ChartData.AdjustTables();
		}

		public override TReturnCodes Refresh()
		{
			TReturnCodes result;
			// Returns rcError when no chart data is attached.
			if (m_ChartData != null)
			{
				// A non-empty OldGraphTableName marks the chart as unsaved before the data is
				// refreshed.
				if (Borland.Delphi.Units.System.CompareStr(m_ChartData.OldGraphTableName, "") != 0)
				{
					m_bSaved = false;
				}
				result = m_ChartData.Refresh();
			}
			else
			{
				result = TReturnCodes.rcError;
			}
			return result;
		}

		/// <summary>
		/// Exposes the array itself rather than a copy. The setter replaces it without freeing the
		/// old columns, so whoever sets it takes over their ownership.
		/// </summary>
		[Browsable(false)]
		public TLegendColumn[] LegendColumns
		{
			get
			{
				TLegendColumn[] result;
				result = m_LegendColumns;
				return result;
			}
			set
			{
				m_LegendColumns = value;
			}
		}

		[Browsable(false)]
		public TLegendColumn[] LegendColumnsPreStandardize
		{
			get
			{
				TLegendColumn[] result;
				result = m_LegendColumnsPreStandardize;
				return result;
			}
			set
			{
				m_LegendColumnsPreStandardize = value;
			}
		}

		/// <summary>
		/// Inserts a column of type cType at Place (-1 means append) unless a column of that type
		/// already exists. It returns true only when a column was inserted. Place must lie between
		/// 0 and the old length.
		/// </summary>
		public bool AddColumnToLegendColumns(string cName, TColumnTypes cType, int cWidth, [DefaultParameterValueAttribute(-1)][OptionalAttribute]int Place, [DefaultParameterValueAttribute(true)][OptionalAttribute]bool ShouldUpdate)
		{
			bool result;
			bool Res;
			bool InsertColumn;
			Res = false;
			InsertColumn = false;
			if (m_ChartData != null)
			{
				TLra_SeriesInfo[] SeriesInfos = m_ChartData.SeriesInfoArray;
				// When ShouldUpdate is true and there are no series infos, nothing is done and the
				// result is false. With ShouldUpdate false, columns can be added before any series
				// exist.
				if (!((SeriesInfos != null ? SeriesInfos.Length : 0) == 0 & ShouldUpdate))
				{
					if (Place == -1)
					{
						Place = (m_LegendColumns != null ? m_LegendColumns.Length : 0);
					}
					// Duplicate check: at most one column per type.
					int ExistsIndex = -1;
					for (int I = 0; I <= (m_LegendColumns != null ? m_LegendColumns.Length : 0) - 1; I++)
					{
						if (m_LegendColumns[I].ColumnType == cType)
						{
							ExistsIndex = I;
							break;
						}
					}
					if (ExistsIndex == -1)
					{
						// Grows the array by one, then shifts by value from Place rightward. For
						// example, with [Color, Scale, Measurement] and Place 2, the new last slot
						// takes Measurement and slot 2 becomes the new column, giving [Color,
						// Scale, New, Measurement]. When appending, the shift loop is skipped.
						Array.Resize(ref m_LegendColumns, (m_LegendColumns != null ? m_LegendColumns.Length : 0) + 1);
						m_LegendColumns[m_LegendColumns.Length - 1] = new TLegendColumn();
						if (Place + 1 < m_LegendColumns.Length)
						{
							for (int I = m_LegendColumns.Length - 1; I >= Place + 1; I--)
							{
								m_LegendColumns[I].Assign(m_LegendColumns[I - 1]);
							}
						}
						m_LegendColumns[Place].ColumnName = cName;
						m_LegendColumns[Place].ColumnType = cType;
						m_LegendColumns[Place].ColumnWidth = cWidth;
						Res = true;
						InsertColumn = true;
					}
					// Pushes the new layout to the series infos only when a column was actually
					// inserted and the caller asked for an update.
					if (InsertColumn & ShouldUpdate)
					{
						SeriesInfos = m_ChartData.SeriesInfoArray;
						if ((SeriesInfos != null ? SeriesInfos.Length : 0) > 0)
						{
							CopyColumnsToSeriesInfos();
						}
					}
				}
			}
			result = Res;
			return result;
		}

		/// <summary>
		/// Appends a copy of the given column without a duplicate check or a series update. The
		/// caller keeps ownership of inLegendColumn, which is why the callers below can reuse one
		/// object.
		/// </summary>
		public void AddColumnToLegendColumns(TLegendColumn inLegendColumn)
		{
			TLegendColumn TempLC;
			TempLC = new TLegendColumn();
			TempLC.Assign(inLegendColumn);
			Array.Resize(ref m_LegendColumns, (m_LegendColumns != null ? m_LegendColumns.Length : 0) + 1);
			m_LegendColumns[m_LegendColumns.Length - 1] = TempLC;
		}

		/// <summary>
		/// Rebuilds the default legend in this order: Color (38), Graph Name (80, only for overlay
		/// and tile charts), Scale (80), Measurement (242), then Min, Avg, Max, Med and Std at 80
		/// each. That gives 8 columns, or 9 for overlay and tile.
		/// </summary>
		public void CreateDefaultLegendColumns()
		{
			for (int I = 0; I <= (m_LegendColumns != null ? m_LegendColumns.Length : 0) - 1; I++)
			{
				m_LegendColumns[I].Free();
			}
			m_LegendColumns = null;
			TLegendColumn TempLC;
			// A single template object is filled and appended repeatedly. Each append stores a
			// copy, so changing TempLC afterwards does not affect columns already added.
			TempLC = new TLegendColumn();
			TempLC.ColumnName = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COLOR_COLUMN_NAME");
			TempLC.ColumnType = TColumnTypes.lcColor;
			TempLC.ColumnWidth = 38;
			AddColumnToLegendColumns(TempLC);
			if (m_ChartType == TLra_ChartType.ctOverlay || m_ChartType == TLra_ChartType.ctTile)
			{
				TempLC.ColumnName = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:GRAPH_NAME_COLUMN_NAME");
				TempLC.ColumnType = TColumnTypes.lcGraphName;
				TempLC.ColumnWidth = 80;
				AddColumnToLegendColumns(TempLC);
			}
			TempLC.ColumnName = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SCALE_COLUMN_NAME");
			TempLC.ColumnType = TColumnTypes.lcScale;
			TempLC.ColumnWidth = 80;
			AddColumnToLegendColumns(TempLC);
			TempLC.ColumnName = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MEASUREMENT_COLUMN_NAME");
			TempLC.ColumnType = TColumnTypes.lcMeasurement;
			TempLC.ColumnWidth = 242;
			AddColumnToLegendColumns(TempLC);
			TempLC.ColumnName = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MIN_COLUMN_NAME");
			TempLC.ColumnType = TColumnTypes.lcMin;
			TempLC.ColumnWidth = 80;
			AddColumnToLegendColumns(TempLC);
			TempLC.ColumnName = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:AVG_COLUMN_NAME");
			TempLC.ColumnType = TColumnTypes.lcAvg;
			TempLC.ColumnWidth = 80;
			AddColumnToLegendColumns(TempLC);
			TempLC.ColumnName = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MAX_COLUMN_NAME");
			TempLC.ColumnType = TColumnTypes.lcMax;
			TempLC.ColumnWidth = 80;
			AddColumnToLegendColumns(TempLC);
			TempLC.ColumnName = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MED_COLUMN_NAME");
			TempLC.ColumnType = TColumnTypes.lcMed;
			TempLC.ColumnWidth = 80;
			AddColumnToLegendColumns(TempLC);
			TempLC.ColumnName = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:STD_COLUMN_NAME");
			TempLC.ColumnType = TColumnTypes.lcStd;
			TempLC.ColumnWidth = 80;
			AddColumnToLegendColumns(TempLC);
		}

		/// <summary>
		/// Makes every non-null series info hold value copies of the chart's legend columns, with
		/// its column count and array length matched to the chart's. An empty chart legend is first
		/// replaced by the defaults. m_ChartData must be set.
		/// </summary>
		public void CopyColumnsToSeriesInfos()
		{
			if ((m_LegendColumns != null ? m_LegendColumns.Length : 0) == 0)
			{
				CreateDefaultLegendColumns();
			}
			TLra_SeriesInfo[] SeriesInfos = m_ChartData.SeriesInfoArray;
			for (int J2 = 0; J2 <= (SeriesInfos != null ? SeriesInfos.Length : 0) - 1; J2++)
			{
				TLra_SeriesInfo TempSeriesInfo = m_ChartData.SeriesInfoArray[J2];
				if (TempSeriesInfo != null)
				{
					TempSeriesInfo.LegendNumOfColumns = (m_LegendColumns != null ? m_LegendColumns.Length : 0);
					TempSeriesInfo.SetColumnsArrayLength(m_LegendColumns != null ? m_LegendColumns.Length : 0);
					for (int I = 0; I <= (m_LegendColumns != null ? m_LegendColumns.Length : 0) - 1; I++)
					{
						// Creates a column object only where the series slot is empty. Existing
						// objects are reused and overwritten by Assign.
						if (TempSeriesInfo.LegendColumns[I] == null)
						{
							TempSeriesInfo.LegendColumns[I] = new TLegendColumn();
						}
						TempSeriesInfo.LegendColumns[I].Assign(m_LegendColumns[I]);
					}
				}
			}
		}

		/// <summary>
		/// A negative length is treated as 0. Growing leaves the new slots null, and shrinking
		/// drops the trailing entries.
		/// </summary>
		public void SetLegendColumnsArrayLength(int inLength)
		{
			Array.Resize(ref m_LegendColumns, inLength < 0 ? 0 : inLength);
		}

		/// <summary>
		/// Appends the columns described in the Legend section (keys Column&lt;i&gt;Name,
		/// Column&lt;i&gt;Type, Column&lt;i&gt;Width) to the existing ones. It returns the declared
		/// NumColumns, or 0 when the section is missing. A missing width reads as 0.
		/// </summary>
		public int AddLegendColumnsFromFile(TMyMemIniFile inFile)
		{
			int result;
			int i;
			int NumOfLegendColumnsToRead;
			int Res = 0;
			if (inFile.SectionExists("Legend"))
			{
				NumOfLegendColumnsToRead = inFile.ReadInteger("Legend", "NumColumns", 0);
				TLegendColumn TempLC;
				TempLC = new TLegendColumn();
				for (i = 0; i <= NumOfLegendColumnsToRead - 1; i++)
				{
					TempLC.ColumnName = inFile.ReadString("Legend", "Column" + IntToStr(i) + "Name", "");
					TempLC.ColumnType = LraChart.Units.LraChart.ColumnTypeFromStr(inFile.ReadString("Legend", "Column" + IntToStr(i) + "Type", ""));
					TempLC.ColumnWidth = inFile.ReadInteger("Legend", "Column" + IntToStr(i) + "Width", 0);
					AddColumnToLegendColumns(TempLC);
				}
				// The temporary is freed because each appended column is a separate copy.
				TempLC.Free();
				Res = NumOfLegendColumnsToRead;
			}
			result = Res;
			return result;
		}

		public void SaveLegendColumnsToFile(TMyMemIniFile IniFile)
		{
			// Nothing is written for an empty legend, so on reload the loader falls back to the
			// defaults.
			if ((m_LegendColumns != null ? m_LegendColumns.Length : 0) > 0)
			{
				IniFile.WriteInteger("Legend", "NumColumns", m_LegendColumns != null ? m_LegendColumns.Length : 0);
				for (int I = 0; I <= (m_LegendColumns != null ? m_LegendColumns.Length : 0) - 1; I++)
				{
					IniFile.WriteString("Legend", "Column" + IntToStr(I) + "Name", m_LegendColumns[I].ColumnName);
					IniFile.WriteString("Legend", "Column" + IntToStr(I) + "Type", LraChart.Units.LraChart.ColumnTypeToStr(m_LegendColumns[I].ColumnType));
					IniFile.WriteInteger("Legend", "Column" + IntToStr(I) + "Width", m_LegendColumns[I].ColumnWidth);
				}
			}
		}

		/// <summary>
		/// Reads the current display options and the remembered ones from the display section. The
		/// section and key names come from resource strings.
		/// </summary>
		public void LoadFromFileDisplayOptions(TMyMemIniFile IniFile)
		{
			string DispTypeStr;
			int I;
			TDisplayType J;
			string s;
			DispTypeStr = IniFile.ReadString(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_TYPE"), "");
			m_DisplayOptions.DisplayType = LraChart.Units.LraChart.DisplayTypeFromStr(DispTypeStr);
			DispTypeStr = IniFile.ReadString(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_VALUE_SET"), "");
			m_DisplayOptions.DisplayValuesSet = LraChart.Units.LraChart.DisplayValueSetFromStr(DispTypeStr);
			m_DisplayOptions.DisplayValIsMsr = IniFile.ReadBool(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_IS_MSR"), false);
			m_DisplayOptions.AbsoluteTime = IniFile.ReadBool(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_ABSOLUTE_TIME"), false);
			m_DisplayOptions.BDMsrShow = IniFile.ReadBool(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_BD_MSR_SHOW"), false);
			DispTypeStr = IniFile.ReadString(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_SUB_GRAPHS_DISPLAY_TYPES"), "");
			// The sub-graph display types are a comma-separated list. When the key is empty,
			// DisplayTypesArray keeps its previous value.
			if (Borland.Delphi.Units.System.CompareStr(DispTypeStr, "") != 0)
			{
				TStringList SL;
				SL = new TStringList();
				Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(DispTypeStr, SL, false);
				m_DisplayOptions.DisplayTypesArray = new TDisplayType[SL.Count];
				for (I = 0; I <= SL.Count - 1; I++)
				{
					m_DisplayOptions.DisplayTypesArray[I] = LraChart.Units.LraChart.DisplayTypeFromStr(SL.get_Strings(I));
				}
				SL.Free();
			}
			// Reads indexed entries 0, 1, 2 and so on until the first missing type key. Each entry
			// is stored in the slot of its own decoded display type, not in slot I, so a later
			// entry of the same type overwrites an earlier one.
			I = 0;
			while (true)
			{
				s = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_LAST_DISPLAY") + LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_TYPE") + IntToStr(I);
				if (!IniFile.ValueExists(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), s))
				{
					break;
				}
				DispTypeStr = IniFile.ReadString(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), s, "");
				J = LraChart.Units.LraChart.DisplayTypeFromStr(DispTypeStr);
				m_DisplayLastOptions[(int)J].DisplayType = J;
				s = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_LAST_DISPLAY") + LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_VALUE_SET") + IntToStr(I);
				DispTypeStr = IniFile.ReadString(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), s, "");
				m_DisplayLastOptions[(int)J].DisplayValuesSet = LraChart.Units.LraChart.DisplayValueSetFromStr(DispTypeStr);
				s = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_LAST_DISPLAY") + LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_IS_MSR") + IntToStr(I);
				m_DisplayLastOptions[(int)J].DisplayValIsMsr = IniFile.ReadBool(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), s, false);
				s = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_LAST_DISPLAY") + LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_ABSOLUTE_TIME") + IntToStr(I);
				m_DisplayLastOptions[(int)J].AbsoluteTime = IniFile.ReadBool(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), s, false);
				s = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_LAST_DISPLAY") + LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_BD_MSR_SHOW") + IntToStr(I);
				m_DisplayLastOptions[(int)J].BDMsrShow = IniFile.ReadBool(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), s, false);
				I++;
			}
		}

		/// <summary>
		/// Erases the whole display section first so that keys from an earlier save, such as an old
		/// sub-graph list, do not survive.
		/// </summary>
		public void SaveToFileDisplayOptions(TMyMemIniFile IniFile)
		{
			IniFile.EraseSection(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"));
			string DispTypeStr;
			DispTypeStr = LraConstants.Units.LraConstants.DisplayTypeStrs[(int)m_DisplayOptions.DisplayType];
			IniFile.WriteString(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_TYPE"), DispTypeStr);
			DispTypeStr = LraChart.Units.LraChart.DisplayValueSetToStr(m_DisplayOptions.DisplayValuesSet);
			IniFile.WriteString(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_VALUE_SET"), DispTypeStr);
			IniFile.WriteBool(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_IS_MSR"), m_DisplayOptions.DisplayValIsMsr);
			IniFile.WriteBool(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_ABSOLUTE_TIME"), m_DisplayOptions.AbsoluteTime);
			IniFile.WriteBool(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_BD_MSR_SHOW"), m_DisplayOptions.BDMsrShow);
			// The sub-graph types are joined with commas, for example [A, B, C] becomes "A,B,C".
			// The key is omitted when the array is empty.
			TDisplayType[] DisplayTypes = m_DisplayOptions.DisplayTypesArray;
			if ((DisplayTypes != null ? DisplayTypes.Length : 0) > 0)
			{
				DispTypeStr = LraConstants.Units.LraConstants.DisplayTypeStrs[(int)m_DisplayOptions.DisplayTypesArray[0]];
				for (int I = 1; I <= (DisplayTypes != null ? DisplayTypes.Length : 0) - 1; I++)
				{
					DispTypeStr = DispTypeStr + "," + LraConstants.Units.LraConstants.DisplayTypeStrs[(int)m_DisplayOptions.DisplayTypesArray[I]];
				}
				IniFile.WriteString(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_SUB_GRAPHS_DISPLAY_TYPES"), DispTypeStr);
			}
			// Writes all nine remembered slots, with the slot index as the key suffix. A file
			// written here therefore holds nine entries for the loader to read.
			for (int DispIdx = 0; DispIdx <= m_DisplayLastOptions.Length - 1; DispIdx++)
			{
				string s = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_LAST_DISPLAY") + LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_TYPE") + IntToStr(DispIdx);
				DispTypeStr = LraConstants.Units.LraConstants.DisplayTypeStrs[(int)m_DisplayLastOptions[DispIdx].DisplayType];
				IniFile.WriteString(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), s, DispTypeStr);
				s = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_LAST_DISPLAY") + LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_VALUE_SET") + IntToStr(DispIdx);
				DispTypeStr = LraChart.Units.LraChart.DisplayValueSetToStr(m_DisplayLastOptions[DispIdx].DisplayValuesSet);
				IniFile.WriteString(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), s, DispTypeStr);
				s = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_LAST_DISPLAY") + LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_IS_MSR") + IntToStr(DispIdx);
				IniFile.WriteBool(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), s, m_DisplayLastOptions[DispIdx].DisplayValIsMsr);
				s = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_LAST_DISPLAY") + LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_ABSOLUTE_TIME") + IntToStr(DispIdx);
				IniFile.WriteBool(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), s, m_DisplayLastOptions[DispIdx].AbsoluteTime);
				s = LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_LAST_DISPLAY") + LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_BD_MSR_SHOW") + IntToStr(DispIdx);
				IniFile.WriteBool(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:INI_CHART_DISPLAY_SECTION"), s, m_DisplayLastOptions[DispIdx].BDMsrShow);
			}
		}

		/// <summary>
		/// Adds the smart correlation direction and value columns right after the Measurement
		/// column. This is done only when series exist and a Measurement column is present.
		/// </summary>
		public void AddSmartCorrColumnsToLegendColumns()
		{
			if (m_ChartData != null)
			{
				TLra_SeriesInfo[] SeriesInfos = m_ChartData.SeriesInfoArray;
				if ((SeriesInfos != null ? SeriesInfos.Length : 0) > 0)
				{
					if ((m_LegendColumns != null ? m_LegendColumns.Length : 0) == 0)
					{
						CreateDefaultLegendColumns();
					}
					CopyColumnsToSeriesInfos();
					int MeasurementIdx = -1;
					for (int I = 0; I <= (m_LegendColumns != null ? m_LegendColumns.Length : 0) - 1; I++)
					{
						if (m_LegendColumns[I].ColumnType == TColumnTypes.lcMeasurement)
						{
							MeasurementIdx = I;
							break;
						}
					}
					if (MeasurementIdx != -1)
					{
						// Both columns are inserted at the same position, so the second push moves
						// the first right. For example, [.., Measurement(2), Min] becomes [..,
						// Measurement, Val, Dir, Min]. Columns that already exist are skipped.
						AddColumnToLegendColumns(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SMART_CORR_DIR_COLUMN_NAME"), TColumnTypes.lcSmartCorrDir, 94, MeasurementIdx + 1, true);
						AddColumnToLegendColumns(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SMART_CORR_VAL_COLUMN_NAME"), TColumnTypes.lcSmartCorrVal, 98, MeasurementIdx + 1, true);
					}
				}
			}
		}

		/// <summary>
		/// Appends the four real-data columns (min, avg, max, std) at the end when series exist.
		/// Each insertion updates the series infos.
		/// </summary>
		public void AddSRealDataColumnsToLegendColumns()
		{
			if (m_ChartData != null)
			{
				TLra_SeriesInfo[] SeriesInfos = m_ChartData.SeriesInfoArray;
				if ((SeriesInfos != null ? SeriesInfos.Length : 0) > 0)
				{
					if ((m_LegendColumns != null ? m_LegendColumns.Length : 0) == 0)
					{
						CreateDefaultLegendColumns();
					}
					CopyColumnsToSeriesInfos();
					AddColumnToLegendColumns(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:REAL_MIN_COLUMN_NAME"), TColumnTypes.lcRealMin, 80, -1, true);
					AddColumnToLegendColumns(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:REAL_AVG_COLUMN_NAME"), TColumnTypes.lcRealAvg, 80, -1, true);
					AddColumnToLegendColumns(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:REAL_MAX_COLUMN_NAME"), TColumnTypes.lcRealMax, 80, -1, true);
					AddColumnToLegendColumns(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:REAL_STD_COLUMN_NAME"), TColumnTypes.lcRealStd, 80, -1, true);
				}
			}
		}

		/// <summary>
		/// ShouldUpdate is false, so the host and monitor type columns are added even before any
		/// series exist, and the series infos are not updated here.
		/// </summary>
		public void AddSMonitorColumnsToLegendColumns()
		{
			if (m_ChartData != null)
			{
				if ((m_LegendColumns != null ? m_LegendColumns.Length : 0) == 0)
				{
					CreateDefaultLegendColumns();
				}
				if (m_ChartData.IsAStandAloneMonitorGraph())
				{
					AddColumnToLegendColumns(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:HOST_COLUMN_NAME"), TColumnTypes.lcHost, 80, -1, false);
					AddColumnToLegendColumns(LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MONITOR_TYPE_NAME"), TColumnTypes.lcMonitorType, 80, -1, false);
				}
			}
		}

		/// <summary>
		/// For each requested type, removes the first column of that type by shifting later entries
		/// left and shrinking the array by one. Types not present are ignored. It returns true if
		/// anything was removed, and updates the series infos once at the end.
		/// </summary>
		public bool RemoveColumnsFromLegendColumns(params TColumnTypes[] ColumnTypes)
		{
			if (ColumnTypes != null)
			{
				// Works on a copy of the argument array.
				ColumnTypes = (TColumnTypes[])ColumnTypes.Clone();
			}
			bool result;
			int LCIdx;
			bool Res = false;
			bool Update = false;
			if (m_ChartData != null)
			{
				if ((ColumnTypes != null ? ColumnTypes.Length : 0) != 0)
				{
					for (int CTIdx = 0; CTIdx <= (ColumnTypes != null ? ColumnTypes.Length : 0) - 1; CTIdx++)
					{
						LCIdx = -1;
						for (int I = 0; I <= (m_LegendColumns != null ? m_LegendColumns.Length : 0) - 1; I++)
						{
							if (m_LegendColumns[I].ColumnType == ColumnTypes[CTIdx])
							{
								LCIdx = I;
								break;
							}
						}
						if (LCIdx != -1)
						{
							for (int I = LCIdx; I <= m_LegendColumns.Length - 2; I++)
							{
								m_LegendColumns[I] = m_LegendColumns[I + 1];
							}
							Array.Resize(ref m_LegendColumns, (m_LegendColumns != null ? m_LegendColumns.Length : 0) - 1);
							Res = true;
							Update = true;
						}
					}
					if (Update)
					{
						TLra_SeriesInfo[] SeriesInfos = m_ChartData.SeriesInfoArray;
						if ((SeriesInfos != null ? SeriesInfos.Length : 0) > 0)
						{
							CopyColumnsToSeriesInfos();
						}
					}
				}
			}
			result = Res;
			return result;
		}

		public void RemoveSmartCorrColumnsFromLegendColumns()
		{
			TColumnTypes[] ColumnTypes = new TColumnTypes[2];
			ColumnTypes[0] = TColumnTypes.lcSmartCorrVal;
			ColumnTypes[1] = TColumnTypes.lcSmartCorrDir;
			RemoveColumnsFromLegendColumns(ColumnTypes);
		}

		/// <summary>
		/// Removes the five statistics columns (Min, Avg, Max, Med, Std).
		/// </summary>
		public void RemoveGraphsDataColumnsFromLegendColumns()
		{
			TColumnTypes[] ColumnTypes = new TColumnTypes[5];
			ColumnTypes[0] = TColumnTypes.lcMin;
			ColumnTypes[1] = TColumnTypes.lcAvg;
			ColumnTypes[2] = TColumnTypes.lcMax;
			ColumnTypes[3] = TColumnTypes.lcMed;
			ColumnTypes[4] = TColumnTypes.lcStd;
			RemoveColumnsFromLegendColumns(ColumnTypes);
		}

		/// <summary>
		/// Snapshots the current legend, then swaps the statistics columns for the real-data ones.
		/// From the defaults, [Color, Scale, Measurement, Min, Avg, Max, Med, Std] becomes [Color,
		/// Scale, Measurement, RealMin, RealAvg, RealMax, RealStd].
		/// </summary>
		public void SetStandardizeColumnsInLegend()
		{
			AssignLegendColumns(m_LegendColumns, ref m_LegendColumnsPreStandardize);
			RemoveGraphsDataColumnsFromLegendColumns();
			AddSRealDataColumnsToLegendColumns();
		}

		/// <summary>
		/// Restores the snapshot taken by SetStandardizeColumnsInLegend, frees it and pushes the
		/// restored layout to the series. A second call finds no snapshot and does nothing.
		/// </summary>
		public void RestorePreStandardizeColumnsInLegend()
		{
			if (m_LegendColumnsPreStandardize != null)
			{
				if ((m_LegendColumnsPreStandardize != null ? m_LegendColumnsPreStandardize.Length : 0) > 0)
				{
					CopyColumnsToSeriesInfos();
					AssignLegendColumns(m_LegendColumnsPreStandardize, ref m_LegendColumns);
					for (int i = 0; i <= (m_LegendColumnsPreStandardize != null ? m_LegendColumnsPreStandardize.Length : 0) - 1; i++)
					{
						m_LegendColumnsPreStandardize[i].Free();
					}
					m_LegendColumnsPreStandardize = null;
					CopyColumnsToSeriesInfos();
				}
			}
		}

		/// <summary>
		/// Hands the matrix to the chart data with the selected measurement index, then adds the
		/// smart correlation legend columns.
		/// </summary>
		public void InsertCorrMatData(TLra_CorrRate[][] CorrMat, int SelectedMeasurementIndex)
		{
			GetChartDataObject().InsertCorrMatData(CorrMat, SelectedMeasurementIndex);
			AddSmartCorrColumnsToLegendColumns();
		}

		/// <summary>
		/// The enabled flag is always written, but the other settings only when smart correlation
		/// is on. The matrix goes to a binary file beside the INI file, with its name derived using
		/// the "_CorrMat.bin" suffix.
		/// </summary>
		public void SaveCorrData(TMyMemIniFile IniFile)
		{
			if (m_ChartData != null)
			{
				IniFile.WriteBool("SmartCorrData", "SmartCorrBool", m_ChartData.SmartCorrBool);
				if (m_ChartData.SmartCorrBool)
				{
					IniFile.WriteInteger("SmartCorrData", "SmartCorrBase", m_ChartData.SmartCorrBase);
					IniFile.WriteString("SmartCorrData", "SmartCorrBaseTitle", m_ChartData.SmartCorrBaseTitle);
					IniFile.WriteBool("SmartCorrData", "SmartCorrUseBaseGraph", m_ChartData.SmartCorrUseBaseGraph);
					IniFile.WriteInteger("SmartCorrData", "SmartCorrTopMeasurements", m_ChartData.SmartCorrTopMeasurements);
					IniFile.WriteFloat("SmartCorrData", "SmartCorrGoodValue", m_ChartData.SmartCorrGoodValue);
					IniFile.WriteInteger("SmartCorrData", "NumOfSeriesInfosInSmartCorrBaseGraph", m_ChartData.NumOfSeriesInfosInSmartCorrBaseGraph);
					IniFile.WriteInteger("SmartCorrData", "SmartCorrSelectedGranularity", m_ChartData.SmartCorrSelectedGranularity);
					string FileName;
					FileName = Workarounds.Units.Workarounds.ChangeFileExtAndSuffix(IniFile.FileName, "_CorrMat.bin");
					m_ChartData.SaveCorrMatToFile(FileName);
				}
			}
		}

		/// <summary>
		/// Does nothing without chart data or when the definition file does not exist. Each setting
		/// defaults to the chart data's current value when its key is missing.
		/// </summary>
		public void LoadCorrData(string DefFileName)
		{
			if (m_ChartData != null && FileExists(DefFileName))
			{
				TMyMemIniFile IniFile;
				IniFile = new TMyMemIniFile(DefFileName, false);
				try
				{
					m_ChartData.SmartCorrBool = IniFile.ReadBool("SmartCorrData", "SmartCorrBool", false);
					if (!m_ChartData.SmartCorrBool)
					{
						// Returning inside try still frees the ini through finally. The matrix is
						// not loaded and bCanUseQueryMasters is left untouched.
						return;
					}
					m_ChartData.SmartCorrBase = IniFile.ReadInteger("SmartCorrData", "SmartCorrBase", m_ChartData.SmartCorrBase);
					m_ChartData.SmartCorrBaseTitle = IniFile.ReadString("SmartCorrData", "SmartCorrBaseTitle", m_ChartData.SmartCorrBaseTitle);
					m_ChartData.SmartCorrUseBaseGraph = IniFile.ReadBool("SmartCorrData", "SmartCorrUseBaseGraph", m_ChartData.SmartCorrUseBaseGraph);
					m_ChartData.SmartCorrTopMeasurements = IniFile.ReadInteger("SmartCorrData", "SmartCorrTopMeasurements", m_ChartData.SmartCorrTopMeasurements);
					m_ChartData.SmartCorrGoodValue = IniFile.ReadFloat("SmartCorrData", "SmartCorrGoodValue", m_ChartData.SmartCorrGoodValue);
					m_ChartData.NumOfSeriesInfosInSmartCorrBaseGraph = IniFile.ReadInteger("SmartCorrData", "NumOfSeriesInfosInSmartCorrBaseGraph", m_ChartData.NumOfSeriesInfosInSmartCorrBaseGraph);
					m_ChartData.SmartCorrSelectedGranularity = IniFile.ReadInteger("SmartCorrData", "SmartCorrSelectedGranularity", m_ChartData.SmartCorrSelectedGranularity);
				}
				finally
				{
					IniFile.Free();
				}
				bool Succeeded;
				string FileName;
				FileName = Workarounds.Units.Workarounds.ChangeFileExtAndSuffix(DefFileName, "_CorrMat.bin");
				// The database copy of the matrix takes precedence. When it is found, it is moved
				// out of the database into the side file, so later loads read the file.
				Succeeded = m_ChartData.LoadCorrMatFromDB();
				if (Succeeded)
				{
					m_ChartData.RemoveCorrMatFromDB();
					m_ChartData.SaveCorrMatToFile(FileName);
				}
				// When neither the database nor the side file yields a matrix, smart correlation
				// is switched off instead of keeping settings without data.
				if (Succeeded || m_ChartData.LoadCorrMatToFile(FileName))
				{
					m_ChartData.bRefreshCorrMat = false;
				}
				else
				{
					m_ChartData.SmartCorrBool = false;
				}
				m_ChartData.bCanUseQueryMasters = false;
			}
		}

		/// <summary>
		/// Frees every entry of Dst and fills it with fresh copies of Src. A null Src gives an
		/// empty array. Src and Dst must be different arrays, because Dst is freed before Src is
		/// read.
		/// </summary>
		public void AssignLegendColumns(TLegendColumn[] Src, ref TLegendColumn[] Dst)
		{
			for (int I = 0; I <= (Dst != null ? Dst.Length : 0) - 1; I++)
			{
				Dst[I].Free();
			}
			Dst = new TLegendColumn[Src != null ? Src.Length : 0];
			for (int I = 0; I <= (Src != null ? Src.Length : 0) - 1; I++)
			{
				Dst[I] = new TLegendColumn();
				Dst[I].Assign(Src[I]);
			}
		}

		/// <summary>
		/// Fills newChart, which must already be an instance, with a copy of this chart filtered to
		/// the given time range and granularity. For each template in AddTemplates that refreshes
		/// successfully, it overlays that template's data onto the result. It returns only the
		/// outcome of the first refresh.
		/// </summary>
		public bool CreateSmartCorrNewChart(TStringList AddTemplates, TStringList AddTitles, double TimeFilterFrom, double TimeFilterTo, int SelectedGranularity, ref TLra_Chart newChart)
		{
			TBreakdownTree MainRes;
			TLra_Chart[] Charts = null;
			// Detaches the breakdown tree and clears the BreakdownTree flag so that Assign does
			// not copy the tree. Both are restored on this chart right after the copy.
			MainRes = GetChartDataObject().ReleaseBDTree();
			bool TempBool;
			TempBool = GetChartDataObject().BreakdownTree;
			GetChartDataObject().BreakdownTree = false;
			newChart.Assign(this);
			// The first entry of AddTitles is used as the title, so it must have at least one
			// entry.
			newChart.ChartTitle = AddTitles.get_Strings(0);
			GetChartDataObject().AttachDBTree(MainRes);
			GetChartDataObject().BreakdownTree = TempBool;
			TLra_ChartData NewChartData = newChart.GetChartDataObject();
			NewChartData.bCanUseQueryMasters = false;
			bool Res2;
			Res2 = NewChartData.SetTimeFilterGranuAndRealAndRefresh(TimeFilterFrom, TimeFilterTo, SelectedGranularity, false);
			if (Res2 && AddTemplates.Count > 0)
			{
				Charts = new TLra_Chart[2];
				int i;
				// Each successful template replaces newChart with an overlay of the current
				// newChart and that template. Overlays therefore build on each other across
				// iterations. A template whose refresh fails is skipped.
				for (i = 0; i <= AddTemplates.Count - 1; i++)
				{
					try
					{
						TLra_SingleChartData TempRes = new TLra_SingleChartData(GetChartDataObject().GetResultObj(), Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + AddTemplates.get_Strings(i) + global::LraConstants.Units.LraConstants.GRAPH_EXTENSION, true);
						TempRes.AddResultGroupBy();
						TempRes.bCanUseQueryMasters = false;
						bool Res = TempRes.SetTimeFilterGranuAndRealAndRefresh(TimeFilterFrom, TimeFilterTo, SelectedGranularity, false);
						if (!Res)
						{
							continue;
						}
						Charts[0] = newChart;
						// The template data is wrapped in a temporary chart only to pass it to the
						// factory, and that wrapper is freed once the overlay exists.
						Charts[1] = new TLra_Chart(TempRes, true);
						newChart = MainUnitInf.Units.MainUnitInf.MainFormObj.ChartViewFactory.ChartFactory.CreateChart(TLra_ChartType.ctOverlay, Charts, AddTitles.get_Strings(0));
						Charts[1].Free();
					}
					catch
					{
						Charts[1].Free();
					}
				}
				// The final chart, which may be a new overlay object, also gets
				// bCanUseQueryMasters set to false.
				NewChartData = newChart.GetChartDataObject();
				NewChartData.bCanUseQueryMasters = false;
			}
			bool result = Res2;
			return result;
		}

		/// <summary>
		/// Copies all smart correlation settings onto the chart data. When enabled, it also inserts
		/// the matrix using the base measurement as the selected index, which adds the legend
		/// columns.
		/// </summary>
		public void SetSmartCorrData(bool inSmartCorrBool, TLra_CorrRate[][] inCorrMat, int inSmartCorrBase, string inSmartCorrBaseTitle, bool inSmartCorrUseBaseGraph, int inSmartCorrTopMeasurements, double inSmartCorrGoodValue, int inSmartCorrSelectedGranularity, int inNumOfSeriesInfosInSmartCorrBaseGraph)
		{
			TLra_ChartData ChartData;
			ChartData = GetChartDataObject();
			ChartData.SmartCorrBool = inSmartCorrBool;
			ChartData.CorrMat = inCorrMat;
			ChartData.SmartCorrBase = inSmartCorrBase;
			ChartData.SmartCorrBaseTitle = inSmartCorrBaseTitle;
			ChartData.SmartCorrUseBaseGraph = inSmartCorrUseBaseGraph;
			ChartData.SmartCorrTopMeasurements = inSmartCorrTopMeasurements;
			ChartData.SmartCorrGoodValue = inSmartCorrGoodValue;
			ChartData.NumOfSeriesInfosInSmartCorrBaseGraph = inNumOfSeriesInfosInSmartCorrBaseGraph;
			ChartData.SmartCorrSelectedGranularity = inSmartCorrSelectedGranularity;
			if (inSmartCorrBool)
			{
				InsertCorrMatData(inCorrMat, inSmartCorrBase);
			}
		}

		/// <summary>
		/// Checks the base tables first, then the chart data's own tables.
		/// </summary>
		public override void CheckRemoveOldTable()
		{
			base.CheckRemoveOldTable();
			GetChartDataObject().CheckRemoveOldTable();
		}

		public override void RemoveFromDataBase()
		{
			base.RemoveFromDataBase();
			GetChartDataObject().RemoveFromDataBase();
		}

		/// <summary>
		/// Serializes the whole chart into an in-memory INI with no file name, saving with UseIds
		/// true, and returns its lines as a single comma-separated text.
		/// </summary>
		public override string ToString()
		{
			string result;
			TMyMemIniFile SL3;
			SL3 = new TMyMemIniFile(null, false);
			try
			{
				SaveToFile(SL3, true);
				TStringList SL;
				SL = new TStringList();
				SL3.GetStrings(SL);
				result = SL.CommaText;
			}
			finally
			{
				SL3.Free();
			}
			return result;
		}

		/// <summary>
		/// Reads go through GetDisplayOptions, which may fall back to BaseDisplayOptions. Writes
		/// also update the remembered slot for the value's display type.
		/// </summary>
		[Browsable(false)]
		public TDisplayOptions DisplayOptions
		{
			get
			{
				TDisplayOptions result;
				result = GetDisplayOptions();
				return result;
			}
			[param: In]
			set
			{
				SetDisplayOptions(value);
			}
		}

		/// <summary>
		/// Read-only indexer, published as DisplayLastOptions, that returns the remembered options
		/// for a display type.
		/// </summary>
		[IndexerName("DisplayLastOptions")]
		[Browsable(false)]
		public TDisplayOptions this[TDisplayType DispType]
		{
			get
			{
				TDisplayOptions result;
				result = GetDisplayLastOptions(DispType);
				return result;
			}
		}
	}
}
