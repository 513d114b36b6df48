/*
 * Builds chart and chart-data objects from saved chart templates and from lists of test results.
 * The data class is chosen by the template's chart type, and CreateGraphObject makes one data
 * object per result. When there is more than one result (or none), those objects are wrapped in an
 * overlay object. The CreateChart overloads then wrap the data in a TLra_Chart, and other methods
 * turn existing charts into merged multi-data charts, read the default-graph list from the general
 * settings file, or read a per-result graph list. Template paths are built the same way
 * everywhere: the data directory path, then the template name, then the graph extension.
 */
using System;

namespace LraChartFactory
{
	[Borland.Delphi.TUnitNameAttribute("LraChartFactory")]
	public partial class TLra_ChartFactory : System.MarshalByRefObject, System.IDisposable, Borland.Vcl.IPersistentVirtuals
	{
		 #pragma warning disable 1591

		 #region Methods
		/// <summary>
		/// Returns the shared extension that is appended to every template name when the template
		/// path is built.
		/// </summary>
		private static string GetGraphExtension()
		{
			return global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
		}

		/// <summary>
		/// Looks up the data class by name in the VCL class registry, builds one data object per
		/// result from the template file, and applies the global filter to each. With exactly one
		/// result, that object is returned directly. If AddFilterByResultName is set, it first gets
		/// a result group-by. Any other count is wrapped in a new TLra_OverlayData. For example,
		/// three results give three objects inside one overlay, and a null or empty array gives an
		/// overlay over an empty array.
		/// </summary>
		internal LraChartData.TLra_ChartData CreateGraphObject(string ClassName, string DefFileName, LraResult.TLra_Result[ ] Results, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool AddFilterByResultName)
		{
			LraChartData.TLra_ChartData Result;
			int I;
			int count;
			LraChartData.TLra_ChartData[ ] claChartDataObjects;
			LraChartData.TLra_ChartData.MetaTLra_ChartData clss;
			// This will create a new chart Data of the requested class
			// This new object is new for all the results
			// If a template form is submitted then it is loaded as well
			// If the Chart is also consist of more then one data object it
			// will be created and all items will be added.

			// This will return the handle to the new chart data object

			// keep debug info
			LraChartFactory.Units.LraChartFactory.GraphObjectCount = LraChartFactory.Units.LraChartFactory.GraphObjectCount + 1;

			// A null Results array is treated as zero results, so the loop below does not run.
			count = Results == null ? 0 : Results.Length;

			claChartDataObjects = new LraChartData.TLra_ChartData[count];

			// If the registered class is not a TLra_ChartData metaclass, the as cast yields null,
			// and the Create call below fails on the first result.
			clss = Borland.Delphi.TClass.Of(Borland.Vcl.Units.Classes.FindClass(ClassName)) as LraChartData.TLra_ChartData.MetaTLra_ChartData;

			for (I = 0; I <= count - 1; I++)
			{
				claChartDataObjects[I] = clss.Create(Results[I], DefFileName, false) as LraChartData.TLra_ChartData;
				claChartDataObjects[I].ApplyGlobalFilterIfLoadedFromOriginalTemplate();
			}

			// Only the single-result case returns the built object itself. That is also the only
			// place the result-name group-by can be added.
			if( count == 1 )
				{
				if (AddFilterByResultName)
				{
				claChartDataObjects[0].AddResultGroupBy();
				}

				Result = claChartDataObjects[0];
			}
			else
				Result = new LraChartData.TLra_OverlayData(claChartDataObjects);

			return Result;


		}
		/// <summary>
		/// Sets up the VCL persistent helper state that the IPersistentVirtuals members below
		/// delegate to.
		/// </summary>
		public TLra_ChartFactory()
		{
			Borland.Vcl.TPersistentHelper.Create(this);
		}
		
		
		/// <summary>
		/// The Disposed_ flag makes Clear run only once, however many times Dispose is called.
		/// </summary>
		public virtual void Dispose()
		{
			if(!Disposed_)
			{
				Clear();
				Disposed_ = true;
			}
		}
		public LraChartData.TLra_ChartData CheckIfChartDataAlreadyCreatedBefore(LraChart.TLra_ChartTemplate ChartTemplate, filterdata.TLra_FilterData GlobalFilter)
		{
			LraChartData.TLra_ChartData Result = null;
			return Result;
		}
		/// <summary>
		/// Builds the data object for the template's chart type using the template at data-dir +
		/// name + extension, then wraps it in a TLra_Chart together with the template. Results must
		/// hold at least one result whenever no external filter is present, or when the type is
		/// ctSingle, because Results[0].GlobalFilter is read then. ctRawData and unknown types give
		/// a chart whose data object is null.
		/// </summary>
		public LraChart.TLra_Chart CreateChart(LraChart.TLra_ChartTemplate ChartTemplate, LraResult.TLra_Result[ ] Results)
		{
			LraChart.TLra_Chart Result;
			// This will create a new Chart Object containing
			// a new graph object of the requested type.
			// All Results are added
			// If the Template is loaded as well

			// default values
			LRTypes.TLra_ChartType ChartType = ChartTemplate.GetChartType();
			string TemplateFileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + ChartTemplate.GetTemplateName() + GetGraphExtension();
			LraChartData.TLra_ChartData ChartData;
			LraChartData.TLra_CorrelateData CorrelateData;
			filterdata.TLra_FilterData ExternalFilter;
			bool bHasExternalFilter = false;
			Borland.Vcl.TStringList GroupByList;
			int I;
			bool bDontCheckReposeChart;
			LraChart.TLra_Chart chart1;
			bool bInformReCall = false;

			// The template's extra info may carry a filter. It counts as an external filter only
			// if it has at least one dimension or one dimension function, so an empty filter is
			// ignored.
			if (ChartTemplate.AddInfo.OData != null)
			{
				ExternalFilter = ChartTemplate.AddInfo.OData as filterdata.TLra_FilterData;
				if (ExternalFilter.DimensionCount > 0 || ExternalFilter.DimeFunction.Count() > 0)
					bHasExternalFilter = true;
			}
			else
				ExternalFilter = null;

			// look for that data object in the repose.
			// if it is allready there use it
			if (!bHasExternalFilter)
				ChartData = CheckIfChartDataAlreadyCreatedBefore(ChartTemplate, Results[0].GlobalFilter);
			else
				ChartData = null;

			// When the lookup above returns null, a fresh data object is built for the template's
			// chart type.
			if (ChartData == null)
			{
			switch (ChartType) {
				case LRTypes.TLra_ChartType.ctSingle:
					ChartData = CreateGraphObject("TLra_SingleChartData", TemplateFileName, Results, true);
               // A single chart is refreshed at the end only when it is not a percentile chart and
               // neither the external filter nor the first result's global filter has any
               // dimension or function. The external-filter branch does its own refresh, so a
               // percentile chart without filters is not refreshed here.
               if (ChartData.IsPrecintile || bHasExternalFilter ||
						 Results[0].GlobalFilter.DimensionCount != 0 ||
						 Results[0].GlobalFilter.DimeFunction.Count() != 0 )
						bDontCheckReposeChart = false;
					else
						bDontCheckReposeChart = true;

					// After the external filter is applied, each comma-separated name in sData
					// becomes a group-by dimension, unless the basic group-by or the current
					// group-by already has it. For example, "Host,Script" with Host already
					// grouped adds only Script. Then the data is refreshed once.
					if (bHasExternalFilter)
					{
						ChartData.ApplyExternalFilter(ExternalFilter);
						GroupByList = new Borland.Vcl.TStringList();
						if (!string.IsNullOrEmpty(ChartTemplate.AddInfo.sData))
							Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(ChartTemplate.AddInfo.sData, GroupByList, false);
						for (I = 0; I <= GroupByList.Count - 1; I++)
						{
							if (!ChartData.DataObj.GroupByObj.BasicGroupBy.IsDimensionExists(GroupByList.get_Strings(I)) && !ChartData.GetGroupByObject().IsDimensionExists(GroupByList.get_Strings(I)))
								ChartData.GetGroupByObject().AddGroupByItem(GroupByList.get_Strings(I));
						}
						GroupByList.Free();
						ChartData.Refresh();
					}

					if (bDontCheckReposeChart)
						ChartData.Refresh();

					break;
				case LRTypes.TLra_ChartType.ctOverlay:
				case LRTypes.TLra_ChartType.ctTile:
					ChartData = CreateGraphObject("TLra_OverlayData", TemplateFileName, Results, true);
					// For multi-object types, the chart type is set back on the chart after
					// construction, because a chart built from its data object may take a
					// different type.
					bInformReCall = true;
               break;
				case LRTypes.TLra_ChartType.ctCorrelate:
					ChartData = CreateGraphObject("TLra_CorrelateData", TemplateFileName, Results, true);
               if (bHasExternalFilter)
						ChartData.ApplyExternalFilter(ExternalFilter);
					// If any sub-object is a single chart drawn as stairs, the whole correlate
					// chart is moved to its minimum granularity. The loop stops at the first such
					// object.
					CorrelateData = ChartData as LraChartData.TLra_CorrelateData;
					for (I = 0; I <= (CorrelateData.DataObjects == null ? 0 : CorrelateData.DataObjects.Length) - 1; I++)
						if (CorrelateData.DataObjects[I] is LraChartData.TLra_SingleChartData && (CorrelateData.DataObjects[I] as LraChartData.TLra_SingleChartData).fDisplayAsStairs) {
							ChartData.ChangeGranularity((float)ChartData.GetMinGranularity());
							break;
						}
               break;
				case LRTypes.TLra_ChartType.ctRawData:
					ChartData = null;
					break;
				case LRTypes.TLra_ChartType.ctBreakdown:
					ChartData = CreateGraphObject("TLra_BreakdownData", TemplateFileName, Results, true);
					bInformReCall = true;
						break;
				case LRTypes.TLra_ChartType.ctDynamic:
					ChartData = CreateGraphObject("TLra_DynamicData", TemplateFileName, Results, true);
					bInformReCall = true;
               break;
				case LRTypes.TLra_ChartType.ctMultiDisp:
					ChartData = CreateGraphObject("TLra_MultiDispData", TemplateFileName, Results, true);
					bInformReCall = true;
               break;
				case LRTypes.TLra_ChartType.ctExtDepend:
					ChartData = CreateGraphObject("TLra_ExtDependData", TemplateFileName, Results, true);
					bInformReCall = true;
               // If Extended Working Temlpates Used for External dependency
					if (bHasExternalFilter)
					{
						ChartData.ApplyExternalFilter(ExternalFilter);
						GroupByList = new Borland.Vcl.TStringList();
						if (!string.IsNullOrEmpty(ChartTemplate.AddInfo.sData))
							Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(ChartTemplate.AddInfo.sData, GroupByList, false);
						for (I = 0; I <= GroupByList.Count - 1; I++)
						{
							if (!ChartData.DataObj.GroupByObj.BasicGroupBy.IsDimensionExists(GroupByList.get_Strings(I)) && !ChartData.GetGroupByObject().IsDimensionExists(GroupByList.get_Strings(I)))
								ChartData.GetGroupByObject().AddGroupByItem(GroupByList.get_Strings(I));
						}
						GroupByList.Free();
						ChartData.Refresh();
					}
						break;
				default:
					ChartData = null;
					break;
			}
			}

			// ChartData may be null here, for ctRawData or an unrecognized type.
			chart1 = new LraChart.TLra_Chart(ChartData, ChartTemplate);

			// finally catch the chart type back.
			// since we recreate the chart from the data
			// object it mught be changed as well
			if (bInformReCall)
				chart1.SetChartType(ChartType);

			Result = chart1;

			return Result;

			}
		/// <summary>
		/// Merges the data objects of the first two charts in ChartArray into one new multi-data
		/// object of the requested type. A multi-data source contributes each of its DataObjects,
		/// and any other source contributes itself. Each one is copied into the new array through
		/// AddChartsDataToNewChart. ctCorrelate yields a TLra_CorrelateData, the other listed types
		/// a TLra_OverlayData, and any other type returns null. ChartArray must hold at least two
		/// charts.
		/// </summary>
		public LraChart.TLra_Chart CreateChart(LRTypes.TLra_ChartType ChartType, LraChart.TLra_Chart[ ] ChartArray, string ChartTitle)
		{
			LraChart.TLra_Chart Result;
			// This will create a new Chart Object containing
			// a new graph object of the requested type.
			// All Data OBject from the Source chart will be 
			// seen as separate data objects.
			// This function is used whan creating a correlation chart
			// ** In out context only from the design page

			// default values
			LraChartData.TLra_ChartData lclChartData;
			int ArraySize, idx;
			int ChartIdx;
			LraChartData.TLra_ChartData[ ] lclChartDataObjects;
			int idx2, LastIdx2;
			LraChart.TLra_Chart chart1;
			LraChartData.TLra_MultiChartData ChartData;

				// get the size needed
				ArraySize = 0;
				// The total slot count is the sum of the base-object counts of charts 0 and 1. For
				// example, an overlay of 2 objects plus a single chart gives 3 slots.
				ArraySize = ArraySize + ChartArray[0].GetChartDataObject().GetNumBaseObjects();
				ArraySize = ArraySize + ChartArray[1].GetChartDataObject().GetNumBaseObjects();
				lclChartDataObjects = new LraChartData.TLra_ChartData[ArraySize < 0 ? 0 : ArraySize];
				idx = 0;
				ChartIdx = 0;
				// Charts are walked in order and slots are filled in ascending index. This order
				// matters, because AddChartsDataToNewChart only harmonizes granularity when it
				// fills the last slot, and by then all earlier slots are set.
				while( idx < ArraySize  )
				{
					lclChartData = ChartArray[ChartIdx].GetChartDataObject();

					if ( lclChartData is LraChartData.TLra_MultiChartData)
					{
						// This assumes a multi-data object's GetNumBaseObjects matches the length
						// of its DataObjects, because each index up to that count is read.
						LastIdx2 = lclChartData.GetNumBaseObjects() - 1;
						for (idx2 = 0; idx2 <= LastIdx2; idx2++)
						{
							lclChartData = (ChartArray[ChartIdx].GetChartDataObject() as LraChartData.TLra_MultiChartData).DataObjects[idx2];
							AddChartsDataToNewChart(lclChartData, ref lclChartDataObjects, idx, ChartType);
							idx = idx + 1;
						}
					}
					else
					{
						AddChartsDataToNewChart(lclChartData, ref lclChartDataObjects, idx, ChartType);
						idx = idx + 1;
					}
					ChartIdx = ChartIdx + 1;
				}


				switch (ChartType) {
					case LRTypes.TLra_ChartType.ctOverlay:
						ChartData = new LraChartData.TLra_OverlayData(lclChartDataObjects);
						break;
					case LRTypes.TLra_ChartType.ctTile:
						ChartData = new LraChartData.TLra_OverlayData(lclChartDataObjects);
						break;
					case LRTypes.TLra_ChartType.ctBreakdown:
						ChartData = new LraChartData.TLra_OverlayData(lclChartDataObjects);
						break;
					case LRTypes.TLra_ChartType.ctDynamic:
						ChartData = new LraChartData.TLra_OverlayData(lclChartDataObjects);
						break;
					case LRTypes.TLra_ChartType.ctMultiDisp:
						ChartData = new LraChartData.TLra_OverlayData(lclChartDataObjects);
						break;
					case LRTypes.TLra_ChartType.ctCorrelate:
						ChartData = new LraChartData.TLra_CorrelateData(lclChartDataObjects);
						break;
					case LRTypes.TLra_ChartType.ctExtDepend:
						ChartData = new LraChartData.TLra_OverlayData(lclChartDataObjects);
						break;
					default:
						ChartData = null;
						break;
				}

				// remove the temporary charts.
				lclChartDataObjects = null;

				// The title is set on both the data object and the chart. A null data object
				// yields a null chart, not an exception.
				if( ChartData != null ) {
					ChartData.ChartTitle = ChartTitle;
					chart1 = new LraChart.TLra_Chart(ChartData, ChartType);
					chart1.ChartTitle = ChartTitle;
					Result = chart1;
				} else
					Result = null;

				return Result;



			}
		/// <summary>
		/// Opens the template only to read its chart type and frees it at once, even if that read
		/// throws. It then builds the data object from the given file name as-is, without adding
		/// the data directory path or extension. ctRawData and unknown types throw. The optional
		/// log callback is called at each stage, and the finally block logs the end message even
		/// when an exception escapes.
		/// </summary>
		public LraChart.TLra_Chart CreateChart(string ChartFileName, LraResult.TLra_Result[ ] Results, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool AddFilterByResultName)
		{
			LraChart.TLra_Chart Result = null;
			LraChart.TLra_ChartTemplate ChartTemplate;
			LRTypes.TLra_ChartType chartType;
			LraChartData.TLra_ChartData ChartData;
			// This will create a new Chart Object containing
			// a new graph object of the requested type.
			// All Results are added
			// If the Template is loaded as well



			if (Lra_Functions.Units.Lra_Functions.g_LogFunc != null)
				Lra_Functions.Units.Lra_Functions.g_LogFunc("TLra_ChartFactory.CreateChart() - begin. ChartFileName:" + ChartFileName);

			try
			{
				if (Lra_Functions.Units.Lra_Functions.g_LogFunc != null)
					Lra_Functions.Units.Lra_Functions.g_LogFunc("TLra_ChartFactory.CreateChart() Get chart data type.");

				// Get the chart data type from the template.
				ChartTemplate = new LraChart.TLra_ChartTemplate(ChartFileName);

				try
				{
					chartType = ChartTemplate.GetChartType();
				}
				finally
				{
					ChartTemplate.Free();
				}

				if (Lra_Functions.Units.Lra_Functions.g_LogFunc != null)
					Lra_Functions.Units.Lra_Functions.g_LogFunc("TLra_ChartFactory.CreateChart() Create the chart data object - begin.");

				switch (chartType) {
					case LRTypes.TLra_ChartType.ctSingle:
						ChartData = CreateGraphObject("TLra_SingleChartData", ChartFileName, Results, AddFilterByResultName);
						break;
					case LRTypes.TLra_ChartType.ctCorrelate:
						ChartData = CreateGraphObject("TLra_CorrelateData", ChartFileName, Results, AddFilterByResultName);
                  break;
					case LRTypes.TLra_ChartType.ctOverlay:
					case LRTypes.TLra_ChartType.ctTile:
						ChartData = CreateGraphObject("TLra_OverlayData", ChartFileName, Results, AddFilterByResultName);
                  break;
					case LRTypes.TLra_ChartType.ctBreakdown:
						ChartData = CreateGraphObject("TLra_BreakdownData", ChartFileName, Results, AddFilterByResultName);
						break;
					case LRTypes.TLra_ChartType.ctDynamic:
						ChartData = CreateGraphObject("TLra_DynamicData", ChartFileName, Results, AddFilterByResultName);
						break;
					case LRTypes.TLra_ChartType.ctMultiDisp:
						ChartData = CreateGraphObject("TLra_MultiDispData", ChartFileName, Results, AddFilterByResultName);
						break;
					case LRTypes.TLra_ChartType.ctExtDepend:
						ChartData = CreateGraphObject("TLra_ExtDependData", ChartFileName, Results, AddFilterByResultName);
						break;
					default:
 						throw new Exception("Unexpected ChartType");
					}

				if (Lra_Functions.Units.Lra_Functions.g_LogFunc != null)
					Lra_Functions.Units.Lra_Functions.g_LogFunc("TLra_ChartFactory.CreateChart() Create the chart data object - end.");

				if (Lra_Functions.Units.Lra_Functions.g_LogFunc != null)
					Lra_Functions.Units.Lra_Functions.g_LogFunc("TLra_ChartFactory.CreateChart() Call TLra_Chart.Create() - begin.");

				Result = new LraChart.TLra_Chart(ChartData, ChartFileName);

				if (Lra_Functions.Units.Lra_Functions.g_LogFunc != null)
					Lra_Functions.Units.Lra_Functions.g_LogFunc("TLra_ChartFactory.CreateChart() Call TLra_Chart.Create() - end.");
			}
			finally
			{
				if (Lra_Functions.Units.Lra_Functions.g_LogFunc != null)
					Lra_Functions.Units.Lra_Functions.g_LogFunc("TLra_ChartFactory.CreateChart() - end.");
			}
			return Result;



		}
		/// <summary>
		/// Creates one chart per entry in the DefaultGraphs section of the general settings file,
		/// all over the single given result. NumGraphs gives the count, and keys Graph0, Graph1 and
		/// so on give the template names. For example, NumGraphs=2 reads Graph0 and Graph1. A
		/// missing key gives 0 charts, and a negative count gives an empty array.
		/// </summary>
		public LraChart.TLra_Chart[ ] CreateDefaultCharts(LraResult.TLra_Result LraResult)
		{
			LraChart.TLra_Chart[ ] Result;
			int I;
			LraChart.TLra_ChartTemplate ChartTemplate;
			LraChart.TLra_Chart[ ] lclChartArray;
			string DatDirectory;
			string data;
			int count;
			global::LraResult.TLra_Result[ ] Results;

			// Create the results array
			Results = new global::LraResult.TLra_Result[1];
			Results[0] = LraResult;

			DatDirectory = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath();
			// This file might not exist.
			Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(false);
			// The settings file is checked first so that the global settings object exists before
			// it is read.
			count = ((Borland.Vcl.TCustomIniFile)Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile).ReadInteger("DefaultGraphs", "NumGraphs", 0);

			lclChartArray = new LraChart.TLra_Chart[count < 0 ? 0 : count];

			I = 0;
			while( I <= count - 1 ){

				data = Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.ReadString("DefaultGraphs", "Graph" + Borland.Vcl.Units.SysUtils.IntToStr(I), "");
				// Each template is freed right after CreateChart returns, so the chart is built
				// while the template is still alive.
				ChartTemplate = new LraChart.TLra_ChartTemplate(DatDirectory + data + GetGraphExtension());
				lclChartArray[I] = CreateChart(ChartTemplate, Results);
				ChartTemplate.Free();
				I++;
			}
			Result = lclChartArray;
			return Result;
		}
		public void Save(LraResult.TLra_Result LraResult)
		{
		}
		/// <summary>
		/// Reads the graph list stored next to the result. The ini path is the result folder path,
		/// then the folder name as a subfolder, then that name plus .lra. For example, "res\run1"
		/// becomes "res\run1\run1.lra". For each Graph_N section, a single-chart data object is
		/// built from the named template in the data directory.
		/// </summary>
		public void Load(LraResult.TLra_Result LraResult)
		{
			LraChartData.TLra_SingleChartData SingleChartData;
			MyIniFiles.TMyMemIniFile data;
			int I;
			int count;
			string ChartName;
			string TemplateName;
			string TableNum;
			bool ChartOnly;
			ChartName = Borland.Vcl.Units.SysUtils.ExtractFilePath(LraResult.ResultDBPath) + Borland.Vcl.Units.SysUtils.ExtractFileName(LraResult.ResultDBPath) + "\\" + Borland.Vcl.Units.SysUtils.ExtractFileName(LraResult.ResultDBPath) + ".lra";
			data = new MyIniFiles.TMyMemIniFile(ChartName, false);

			// NumberOfGraphs defaults to 0, so a missing file section means no graphs are
			// processed.
			count = ((Borland.Vcl.TCustomIniFile)data).ReadInteger("ExsistTemplateGraphs", "NumberOfGraphs", 0);

			for (I = 0; I <= count - 1; I++)
			{
				ChartName = "Graph_" + Borland.Vcl.Units.SysUtils.IntToStr(I);
				TemplateName = data.ReadString(ChartName, "TemplateName", "");
				TableNum = data.ReadString(ChartName, "TableNum", "");
				// Fixing the old wrong name
				if (TemplateName == ("ResourceUsageGraph")) {
					TemplateName = "WindowsResources";

				}
				ChartName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + TemplateName + GetGraphExtension();
				// A template that fails to load is skipped: its exception is swallowed and nothing
				// is set up for that entry.
				try {
					SingleChartData = new LraChartData.TLra_SingleChartData(LraResult, ChartName, false);
				}catch(Exception){
					SingleChartData = null;
				}
				if (SingleChartData != null) {
					SingleChartData.AddResultGroupBy();
					// An empty TableNum sets chart-only mode. A non-empty one names the table
					// shown with the chart.
					ChartOnly = string.IsNullOrEmpty(TableNum);
					SingleChartData.SetTableName(TableNum, ChartOnly);
				}
			}

		}
		public void SaveToFile(string sFileName)
		{
		}
		/// <summary>
		/// Works like Load, but takes an explicit ini file and applies no template-name mapping. A
		/// template that fails to load here throws out of the method instead of being skipped.
		/// </summary>
		public void LoadFromFile(LraResult.TLra_Result LraResult, string sFileName)
		{
			LraChartData.TLra_SingleChartData SingleChartData;
			MyIniFiles.TMyMemIniFile data = new MyIniFiles.TMyMemIniFile(sFileName, false);
			int I;
			int count;
			string ChartName;
			string TemplateName;
			string TableNum;
			bool ChartOnly;

			count = ((Borland.Vcl.TCustomIniFile)data).ReadInteger("ExsistTemplateGraphs", "NumberOfGraphs", 0);

			for (I = 0; I <= count - 1; I++)
			{
				ChartName = "Graph_" + Borland.Vcl.Units.SysUtils.IntToStr(I);
				TemplateName = data.ReadString(ChartName, "TemplateName", "");
				TableNum = data.ReadString(ChartName, "TableNum", "");
				ChartName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + TemplateName + GetGraphExtension();
				SingleChartData = new LraChartData.TLra_SingleChartData(LraResult, ChartName, false);
				SingleChartData.AddResultGroupBy();
				ChartOnly = string.IsNullOrEmpty(TableNum);
				SingleChartData.SetTableName(TableNum, ChartOnly);
			}

		}
		public void Clear()
		{
		}
		/// <summary>
		/// Copies ChartData into ChartDataArray[Index] through the copy constructor of its most
		/// specific recognized class. TLra_ExtDependData is tested before TLra_SingleChartData, so
		/// an object that matches both keeps the ExtDepend class. An unrecognized class leaves null
		/// and raises an assertion. When the last slot is filled, all slots are moved to one shared
		/// granularity, so the caller must fill the slots in ascending order.
		/// </summary>
		public void AddChartsDataToNewChart(LraChartData.TLra_ChartData ChartData, ref LraChartData.TLra_ChartData[ ] ChartDataArray, int Index, LRTypes.TLra_ChartType ChartType)
		{
			float fFloat1;
			int Idx;
			LraChartData.TLra_SingleChartData schdata;
			string lclStr;

			// this will add the ChartData to the
			// data object list at the right index.
			// before it will be added the data object will be converted to
			// the right class.
			if (ChartData is LraChartData.TLra_ExtDependData)
				ChartDataArray[Index] = new LraChartData.TLra_ExtDependData(ChartData);
			else if (ChartData is LraChartData.TLra_SingleChartData)
				ChartDataArray[Index] = new LraChartData.TLra_SingleChartData(ChartData);
			else if (ChartData is LraChartData.TLra_CorrelateData)
				ChartDataArray[Index] = new LraChartData.TLra_CorrelateData(ChartData);
			else if (ChartData is LraChartData.TLra_OverlayData)
				ChartDataArray[Index] = new LraChartData.TLra_OverlayData(ChartData);
			else
				ChartDataArray[Index] = null;

			if(ChartDataArray[Index] == null) // it should never be null, therefore we raise an assertion failure
				Borland.Delphi.Units.System._Assert("Assertion failure", "E:\\LT\\LT-LR\\trunk\\8859\\app\\Analysis\\app\\Common\\ClientDoc\\src\\LraChartFactory.pas", 748);

			// For a tile chart, only the first slot is adjusted. It is unstandardized if the
			// source was standardized, and the top-axis title of its first series info is copied
			// to the document's top axis.
			if ((ChartType == LRTypes.TLra_ChartType.ctTile) && (Index == 0)) {
				if (ChartData.StandardizedBool) {
					ChartDataArray[0].UnStandardize();
				}
				if (ChartDataArray[0].SeriesInfoArray[0] != null) {
					lclStr = ChartDataArray[0].SeriesInfoArray[0].GetAxisTitle(LRTypes.TAxes.TopAxis);

					ChartDataArray[0].SetAxisTitle(LRTypes.TDocAxes.doTopAxis, lclStr);
				}
			}

			// Granularity is harmonized only on the last slot, when every slot in the array is
			// filled.
			if ( Index ==	(( ChartDataArray == null ) ? 0 : ChartDataArray.Length) - 1 ) {
				float new0 = 0;
				float granularity = 0;
				// Correlation cannot be progressively drawn for some data objects
				// For example: TLra_SingleChartData - displayed as stairs.
				ChartDataArray[0].GetGranularity(ref new0);
				// In a correlation, a single-chart object drawn as stairs resets the starting
				// value to 1. This replaces the first object's granularity before the minimums
				// below raise it.
				if (ChartType == LRTypes.TLra_ChartType.ctCorrelate) {
					for (Idx = 0; Idx <= ChartDataArray.Length - 1; Idx++)
					{
						if (ChartDataArray[Idx] is LraChartData.TLra_SingleChartData) {
							schdata = (LraChartData.TLra_SingleChartData)(ChartDataArray[Idx]);
							if(schdata.fDisplayAsStairs){
								new0 = 1;
								break;
							}
						}
					}
				}

				// The shared granularity is raised to the largest minimum granularity of any slot.
				// For example, a starting value of 5 with minimums 2 and 10 gives 10.
				for (Idx = 0; Idx <= ChartDataArray.Length - 1; Idx++)
				{
					fFloat1 = (float)ChartDataArray[Idx].GetMinGranularity();
					if (fFloat1 > new0)
						new0 = fFloat1;
				}

				// Each slot gets the shared value. Only the slots whose granularity actually
				// changed get SetFirstTime(false). In the example, a slot at 5 is flagged and a
				// slot already at 10 is not.
				for (Idx = 0; Idx <= ChartDataArray.Length - 1; Idx++)
				{
					ChartDataArray[Idx].GetGranularity(ref granularity);
					ChartDataArray[Idx].ChangeGranularity(new0);
					if (new0 != granularity)
						ChartDataArray[Idx].SetFirstTime(false);
				}
			}
		}

		// Progressive Chart 
		public LraChartData.TLra_ChartData CreateChartData(LraChart.TLra_ChartTemplate ChartTemplate, LraResult.TLra_Result[ ] Results, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool bUseRepose, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool bRefreshChartData)
		{
			// Builds only the data object, not the chart, for the template's chart type. When
			// bUseRepose is set, Results[0] must exist, because its global filter is passed to the
			// lookup. Only ctSingle is refreshed here, and only when bRefreshChartData or
			// bUseRepose is set. ctRawData and unknown types return null.
			LraChartData.TLra_ChartData Result;
			// This will create a new chart data object containing
			// a new graph object of the requested type.
			// All Results are added
			// If the Template is loaded as well
			LRTypes.TLra_ChartType ChartType = ChartTemplate.GetChartType();
			// default values
			LraChartData.TLra_ChartData ChartData;
			string lclStr = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + ChartTemplate.GetTemplateName() + GetGraphExtension();
			ChartData = null;
			// look for that data object in the repose.
			// if it is allready there use it
			if (bUseRepose)
			{
				ChartData = CheckIfChartDataAlreadyCreatedBefore(ChartTemplate, Results[0].GlobalFilter);
			}
			if (ChartData == null)
			{
				switch (ChartType) {
					case LRTypes.TLra_ChartType.ctSingle:
						ChartData = CreateGraphObject("TLra_SingleChartData", lclStr, Results, true);
						if (bRefreshChartData || bUseRepose)
							ChartData.Refresh();
						break;
					case LRTypes.TLra_ChartType.ctCorrelate:
						ChartData = CreateGraphObject("TLra_CorrelateData", lclStr, Results, true);
						break;
					case LRTypes.TLra_ChartType.ctOverlay:
					case LRTypes.TLra_ChartType.ctTile:
						ChartData = CreateGraphObject("TLra_OverlayData", lclStr, Results, true);
						break;
					case LRTypes.TLra_ChartType.ctBreakdown:
						ChartData = CreateGraphObject("TLra_BreakdownData", lclStr, Results, true);
						break;
					case LRTypes.TLra_ChartType.ctDynamic:
						ChartData = CreateGraphObject("TLra_DynamicData", lclStr, Results, true);
						break;
					case LRTypes.TLra_ChartType.ctMultiDisp:
						ChartData = CreateGraphObject("TLra_MultiDispData", lclStr, Results, true);
						break;
					case LRTypes.TLra_ChartType.ctExtDepend:
						ChartData = CreateGraphObject("TLra_ExtDependData", lclStr, Results, true);
						break;
					default:
						ChartData = null;
						break;
				}

			}

			Result = ChartData;
			return Result;

		}
		/// <summary>
		/// Opens the template from the file, builds the data through the template overload, and
		/// frees the template in the finally block, even if building fails.
		/// </summary>
		public LraChartData.TLra_ChartData CreateChartData(string ChartFileName, LraResult.TLra_Result[ ] Results, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool bUseRepose, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool bRefreshChartData)
		{
			LraChart.TLra_ChartTemplate ChartTemplate = new LraChart.TLra_ChartTemplate(ChartFileName);
			try
			{
				return CreateChartData(ChartTemplate, Results, bUseRepose, bRefreshChartData);
			}
			finally
			{
				ChartTemplate.Free();
			}
		}
		/// <summary>
		/// Makes an empty data object of the chart's type and fills it with Assign from the chart's
		/// current data object. ctRawData and unknown types return null.
		/// </summary>
		public LraChartData.TLra_ChartData CreateChartData(LraChart.TLra_Chart inChart)
		{
			LraChartData.TLra_ChartData Result;
			LRTypes.TLra_ChartType ChartType = ((LraChart.TLra_ChartTemplate)inChart).GetChartType();
			LraChartData.TLra_ChartData ChartData = inChart.GetChartDataObject();

			switch (ChartType) {
				case LRTypes.TLra_ChartType.ctSingle:
					Result = new LraChartData.TLra_SingleChartData();
					Result.Assign(ChartData);
					break;
				case LRTypes.TLra_ChartType.ctCorrelate:
					Result = new LraChartData.TLra_CorrelateData();
					Result.Assign(ChartData);
					break;
				case LRTypes.TLra_ChartType.ctOverlay:
				case LRTypes.TLra_ChartType.ctTile:
					Result = new LraChartData.TLra_OverlayData();
					Result.Assign(ChartData);
					break;
				case LRTypes.TLra_ChartType.ctBreakdown:
					Result = new LraChartData.TLra_BreakdownData();
					Result.Assign(ChartData);
					break;
				case LRTypes.TLra_ChartType.ctDynamic:
					Result = new LraChartData.TLra_DynamicData();
					Result.Assign(ChartData);
					break;
				case LRTypes.TLra_ChartType.ctMultiDisp:
					Result = new LraChartData.TLra_MultiDispData();
					Result.Assign(ChartData);
					break;
				case LRTypes.TLra_ChartType.ctExtDepend:
					Result = new LraChartData.TLra_ExtDependData();
					Result.Assign(ChartData);
					break;
				default:
					Result = null;
					break;
			}
			return Result;
		}

		// Check & add new default graphs
		public bool CheckAndAddNewTemplate(string TemplateName, LraResult.TLra_Result[ ] Results)
		{
			bool Result = true;



			LraChart.TLra_ChartTemplate ChartTemplate;
			bool bRefreshChartData = true;
			LRTypes.TLra_ChartType ChartType;
			LraChartData.TLra_ChartData ChartData;
			string lclStr;
			lclStr = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + TemplateName + GetGraphExtension();
			ChartTemplate = new LraChart.TLra_ChartTemplate(lclStr);
			ChartType = ChartTemplate.GetChartType();
			if( bRefreshChartData){

				switch (ChartType) {
					case LRTypes.TLra_ChartType.ctSingle:
						ChartData = CreateGraphObject("TLra_SingleChartData", lclStr, Results, true);
						if (ChartData.IsPrecintile != Result)
							ChartData.Refresh();
						break;
				}

			}
			return bRefreshChartData;
		}
		public void SetDataBase()
		{
		}

		// This compontents is used to create the time over graph of white paper
		public Borland.Vcl.TList GetRunningVusersSeriesList(LraResult.TLra_Result ResultObj, float nGranularity)
		{
			Borland.Vcl.TList Result = null;
			LraChartData.TLra_ChartData ChartData;
			LRTypes.TDisplayOptions DisplayOptions = default(LRTypes.TDisplayOptions);
			try
			{
				ChartData = new LraChartData.TLra_SingleChartData(ResultObj, Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "VuserStateGraph" + GetGraphExtension(), false);
				ChartData.AddResultGroupBy();
				ChartData.ChangeGranularity(nGranularity);
				ChartData.DataObj.FirstTime = false;
				ChartData.DataChanged = true;
				// Real SS data is better than estimated.
				ChartData.SelectOnlyRealSS();
				ChartData.Refresh();
				// With no data the built object is freed here, because no chart was built to take
				// it.
				if (! ChartData.NoData)
				{
					try
					{
						LraChart.TLra_Chart tmpLraChart = new LraChart.TLra_Chart(ChartData, true);
						tmpLraChart.Refresh();
						tmpLraChart.GetChartDataObject().UpdateSeriesInfo(DisplayOptions);
						ChartData = tmpLraChart.GetChartDataObject();
						if (ChartData != null)
						{
							if ((ChartData.SeriesInfoArray != null ? ChartData.SeriesInfoArray.Length : 0) > 0)
							{
								int self_LI, I;
								Series.TLineSeries TheSeries;
								Result = new Borland.Vcl.TList();
								I = ChartData.SeriesInfoArray[0].GetSeriesCount() - 1;
								self_LI = 0;
								while(self_LI <= I){
									TheSeries = new Series.TLineSeries(Borland.Vcl.Units.Forms.Application);
									ChartData.SeriesInfoArray[0].GetSeries(self_LI).AssignToChartSeries(ChartData.SeriesInfoArray[0], TheSeries);
									Result.Add(TheSeries);
									self_LI++;
								}
							}
						}
					}
 					catch (Exception)
					{
					}
				}
				else
					ChartData.Free();
			}
			catch (Exception)
			{
			}
			return Result;


		}

		/// <summary>
		/// The persistence members below delegate to the VCL persistent helper. Each explicit
		/// IPersistentVirtuals member forwards to the matching virtual method, so an override is
		/// also reached through the interface.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}
		void Borland.Vcl.IPersistentVirtuals.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
		{
			Borland.Vcl.TPersistentHelper.DefineProperties(this, Filer);
		}
		void Borland.Vcl.IPersistentVirtuals.DefineProperties(Borland.Vcl.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return Borland.Vcl.TPersistentHelper.GetOwner(this);
		}
		System.MarshalByRefObject Borland.Vcl.IPersistentVirtuals.GetOwner()
		{
			return this.GetOwner();
		}
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			Borland.Vcl.TPersistentHelper.Assign(this, Source);
		}
		public virtual string GetNamePath()
		{
			return Borland.Vcl.TPersistentHelper.GetNamePath(this);
		}
		public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
		{
			return Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
		}
		/// <summary>
		/// Frees the object through the Delphi object helper.
		/// </summary>
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
		#endregion
		#pragma warning restore 1591
	}
}
