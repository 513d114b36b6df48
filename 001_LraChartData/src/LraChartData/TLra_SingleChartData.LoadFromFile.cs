#pragma warning disable 1591

namespace LraChartData
{
	using System;
	using Borland.Delphi;
	using Borland.Vcl;
	
	
	using groupbydata;
	using Lra_Functions;
	using LraConstants;
	
	using LraSeries;
	using MyIniFiles;
	using PerformanceClass;
	
	using Workarounds;
	
	
	using graphmetadatainfo;
	
	
	
	
	using metadata_info;
	using filterdata;
	using dimension;
	
	
	
	#if ProExecutable
	using Caesium.Business.Data;
	using Analysis.CommonUI;
	using Analysis.CommonUI.Collections;
	using Analysis.CommonUI.UIUtils;
	using Analysis.CommonUI.VirtualHost;
	using Analysis.Caesium;
	using Analysis.Caesium.Controls;
	using Analysis.Caesium.Data;
	using Analysis.Caesium.Models;
	using Analysis.Caesium.UI;
	using Analysis.Utils;
	using Analysis.Logger;
	using Analysis.SLA.Inf;
	using pcgLogger_TLB;
	#endif
	using static LraConstants.Units.LraConstants;
	using static Workarounds.Units.Workarounds;
	using static Lra_Functions.Units.Lra_Functions;
	using static Borland.Vcl.Units.SysUtils;

	public partial class TLra_SingleChartData : TLra_ChartData
	{
		public override void LoadFromFile(String DefFileName)
		{
			int GranNumDefUnits = default;
			TTimeScaleType GranTimeUnit = default;
			TReplaceFlags Flags = default;
			Boolean CheckColumn = true;
			TMyMemIniFile Ini;
			int j;
			int z;
			TStringList SL;
			TGalratra_MetadataInfo AMetaData;
			TLra_GlobalMetaDataInfo GlobalMetaDataInfo;
			TLra_MainFactTableInfo MainInfo;
			TLra_GraphMetaDataInfo LocalGraphMetaDataInfo;
			String DisplayTypeStr = "";
			String PercentileValueField = "";
			String PercentileResultSetCol = "";
			String PercentileDivideInQuery = "";
			String PercentileCountField = "";
			String Time = "";
			String AxisFormat = "";
			String MainFactTableName = "";
			String ColName = "";
			String DefFileStandardExt = "";
			String StdFilter = "";
			String Chartpath = "";
			String RawDataDimName = "";
			String GraphTableNameFile = "";
			String TimeFormat;
			MainFactTableName = "";
			m_RawData.HideRawData = m_Result.InSummaryDataMode;

			Ini = new TMyMemIniFile(DefFileName, false);
			m_Lra_Data.UISingleEvent = Ini.ReadString("Filter Data", "SingleValue", "");
			m_Lra_Data.DriverDataModule.bGetDescFromFID = Ini.ReadBool("Graph Definitions", "DescFromFID", false);
			m_DisplayPieAsPrecent = Ini.ReadBool("Graph Definitions", "SetPieToPercent", false);
			m_RoundBarValues = Ini.ReadBool("Graph Definitions", "RoundBarValues", false);
			Boolean NoTemplateName = Ini.ReadString("BasicInfo", "TemplateName", "") == "";


			// begin try:
			try
			{
				

					// Check existence of relevant sections in INI file
				if (! Ini.SectionExists("Graph Definitions"))
				{
					throw new EIniDataMissingException("Graph Definition Section");
				}
				m_ChartTitle = Ini.ReadString("BasicInfo", "Title", "");
				DefFileStandardExt = Borland.Delphi.Units.System.Copy(AnsiStrRScan(DefFileName, '\\'), 2, int.MaxValue);
				m_TemplateFileName = Ini.ReadString("BasicInfo", "TemplateName", Borland.Delphi.Units.System.Copy(DefFileStandardExt, 1, DefFileStandardExt.Length - GRAPH_EXTENSION.Length));


				// Check existence of MainFactTableName
				MainFactTableName = Ini.ReadString("Graph Definitions", "MainFactTableName", "");
				if (MainFactTableName == "")
				{
					throw new EIniDataMissingException("MainFactTableName");
				}
				if (MainFactTableName == "Monitor_meter")
				{
					m_StandradMonitor = Ini.ReadBool("Graph Definitions", "StdMonitor", true);
				}
				// Set default TimeGranularity defined as GRAN_FIVE_MIN and UiName 'Five Minutes'
				GetDefaultTimeGranularity(ref GranNumDefUnits, ref GranTimeUnit);
				TimeFormat = GetTimeFormatString();
				// check if we have override (for backward compatibility - new templates does not have this parameter)
				MainInfo = (m_Result.GetMetadataHandle()).GetMainFactTableInfoObj(MainFactTableName);
				if (MainInfo != null)
				{
					MainFactTableName = MainInfo.MainFactTableName;
				}
				m_EnabledInSD = Ini.ReadBool("BasicInfo", "EnabledInSD", true);
				m_ChartGroup = Ini.ReadString("BasicInfo", "ChartGroup", "");
				m_PerformanceClass = TPerformanceClassHelper.ConvertFromString(TPerformanceClassHelper.PerformanceClassUINames, Ini.ReadString("BasicInfo", "PerformanceClass", ""));
				m_UserGranularity = Ini.ReadBool("Graph Definitions", "UserGranularity", true);
				m_FirstGDColName = Ini.ReadString("Graph Definitions", "GraphDataCol1", "");
				m_GraphTableName = Ini.ReadString("Graph Definitions", "TableName", "");
				m_DisableFilter = Ini.ReadBool("Graph Definitions", "DisableFilter", false);

				CheckGChartGroupsFile(false);
				m_Lra_Data.bIncludeSelectsInRawData = GChartGroupsFile.ReadBool(m_ChartGroup, "IncSelInRawData", false);

				m_BasicTableName = Ini.ReadString("Graph Definitions", "BasicTableName", "");

				ReadStandartFilterAndGroupBy(Ini);


				if (m_GraphTableName == "")
				{
					m_GraphTableName = m_Lra_Data.SetTableName(m_ChartGroup, true);
					if (m_BasicTableName != "")
					{
						m_Lra_Data.CopyFromTable(m_BasicTableName);
						m_Lra_Data.FirstTime = false;
						m_bExisted = true;
						DataChanged = false;
					}
				}
				else
				{
					m_bExisted = true;
					DataChanged = false;
					m_Lra_Data.SetTableName(m_GraphTableName, false);
				}


				m_bAbsoluteTime = Ini.ReadBool("Graph Definitions", "AbsoluteTime", false);
				m_BaseDisplayOptions.AbsoluteTime = m_bAbsoluteTime;


				if (m_ChartGroup == "")
				{
					throw new EIniDataMissingException("ChartGroup");
				}
				m_Lra_Data.NamesMapObj.Assign(m_Result.GlobalMetadata.GetNamesMap(m_ChartGroup));


				// Check existence of DefaultDisplayType
				DisplayTypeStr = UpperCase(Ini.ReadString("Graph Definitions", "DefaultDisplayType", "Line"));
				if (DisplayTypeStr == "")
				{
					throw new EIniDataMissingException("DefaultDisplayType");
				}
				Boolean temp_bool = false;
				LRTypes.TDisplayType temp_enum = LRTypes.TDisplayType.dtAllTypes;
				do
				{
					if (UpperCase(DisplayTypeStrs[(int) temp_enum]) == DisplayTypeStr)
					{
						temp_bool = true;
						m_BaseDisplayOptions.DisplayType = temp_enum;
						break;
					}
					temp_enum = temp_enum+ 1;
				}
				while (temp_enum != LRTypes.TDisplayType.dtCaption);
				m_BaseDisplayOptions.DisplayValuesSet = LRTypes.TDisplayValuesSet.dvsSumAvg;
				if (!temp_bool)
				{
					throw new EBadIniData("DefaultDisplayType");
				}

				switch (m_BaseDisplayOptions.DisplayType)
				{
					case LRTypes.TDisplayType.dt2dMonitorBar:
					case LRTypes.TDisplayType.dt3dMonitorBar:
						m_RealStatOptions.m_UseRealStat = true;
						break;
					default:
						break;
				}
				m_ProduceRealStatis = Ini.ReadBool("Graph Definitions", "ProduceRealStatis", false);

				// Retrieve select strings
				j = Ini.ReadInteger("Graph Definitions", "NumSelectStrings", -1);
				if (j == -1)
				{
					throw new EIniDataMissingException("NumSelectStrings");
				}
				else if (j == 0)
				{
					if (Ini.ReadBool("Graph Definitions", "Percentile", false))
					{
						m_IsPrecintile = true;
						PercentileValueField = Ini.ReadString("Percentile", "ValueField", "");
						PercentileResultSetCol = Ini.ReadString("Percentile", "ResultSetColumnName", "");
						PercentileDivideInQuery = Ini.ReadString("Percentile", "DivideInQuery", "");
						PercentileCountField = Ini.ReadString("Percentile", "CountField", "");
						m_Lra_Data.SetPercentileStoreProcedure
						(
							PercentileValueField,
							PercentileResultSetCol,
							PercentileDivideInQuery,
							PercentileCountField
						);
						SetPercentileDataInfo(PercentileValueField, PercentileResultSetCol);
					}
					else
					{
						throw new EIniDataMissingException("Select String");
					}
				}
				else
				{
					for (z = 0; z <= j - 1; z++)
					{
						GetOneSelectFromFile(Ini, z);
					}
				}

				m_Lra_Data.HiddenFunctions = Ini.ReadString("Graph Definitions", "HiddenFunctions", "");

				// Get filters
				j = Ini.ReadInteger("Graph Definitions", "NumBasicFilters", 0);
				if (NoTemplateName)
				{
					Lra_Functions.Units.Lra_Functions.SetInitalIniDelimeterChar();
				}
				m_Lra_Data.FilterObj.BasicFilter.ReadFromFile(Ini, j, "BasicFilter", "");
				j = Ini.ReadInteger("Graph Definitions", "NumAdditionalFilters", 0);
				m_Lra_Data.FilterObj.AdditionalFilter.ReadFromFile(Ini, j, "AdditionalFilter", "DimensionFunctions");
				j = Ini.ReadInteger("Graph Definitions", "NumRawDataFilters", 0);
				m_Lra_Data.FilterObj.RawDataFilter.ReadFromFile(Ini, j, "RawDataFilter", "");
				if (NoTemplateName)
				{
					Lra_Functions.Units.Lra_Functions.RestoreDelimeterChar();
				}
				m_AddHiddenDimes = Ini.ReadString("Graph Definitions", "HiddenDimensions", "");
				// Get GroupBy strings
				m_Lra_Data.GroupByObj.BasicGroupBy.ReadFromFile(Ini, "BasicGroupBy");
				m_Lra_Data.GroupByObj.AdditionalGroupBy.ReadFromFile(Ini, "AdditionalGroupBy");

				DataChanged = true;
				// check if user granularity did not change in metadeta since .def file creation
				// we are doing it in order to support upgrade to new version
				Int32 TempResult;
				TempResult = m_Result.GetMTDGroupAggregation(m_ChartGroup);
				if (TempResult != 1)
				{
					m_MinGranularity = TempResult;
				}
				else
				{
					m_BaseGranularityUiName = Ini.ReadString("Granularity", "BaseGranularityUIName", "");
					if (m_BaseGranularityUiName != "")
					{
						TempResult = Ini.ReadInteger("Granularity", "MinimumDefaultGranularity", -1);

						switch (TempResult)
						{
							case -1:
								// handle automatic detection of MinimumGranularity
								m_MinGranularity = m_Result.GetMinGranularity(m_BaseGranularityUiName);
							break;
							case -2:	m_MinGranularity = GetDefaultWebGranularity(m_Result.EndTime.RelativeTime);
							break;
							default:
								m_MinGranularity = TempResult;
							break;
						}
					}
				}

				if (Ini.ReadBool("Graph Definitions", "HasGranularity", false) == CheckColumn)
				{
					if (Ini.ValueExists("Granularity", "Granularity") && !UseAutoGranularityWhenLoadingFromDefFile)
					{
						m_Lra_Data.GranularityObj.AdditionalGranularity.ReadFromFile(Ini, "Granularity");
					}
					else
					{
						ColName = Ini.ReadString("Granularity", "Dimension", "");
						if (ColName == "")
						{
							throw new LraConstants.EIniFileException("Granularity not defined in " + Ini.FileName);
						}
						// This is  an ugly quick fix !!!!!!
						if (g_BaseMonitorsGran != -1 && m_StandradMonitor)
						{
							// Special case of Monitors GT - not in template
							GranNumDefUnits = g_BaseMonitorsGran;
							GranTimeUnit = TTimeScaleType.tsMinutes;
						}
						if (m_MinGranularity > GranNumDefUnits && GranTimeUnit == TTimeScaleType.tsMinutes)
						{
							AddGranularity(ColName, (float) m_MinGranularity, GranTimeUnit);
						}
						else
						{
							AddGranularity(ColName, (float) GranNumDefUnits, GranTimeUnit);
						}
					}
				}
				////    Read AXIS Title, if not read default
				SetAxisTitle(LRTypes.TDocAxes.daBottom, Ini.ReadString("Graph Definitions", "YAxisTitle", ""));
				SetAxisTitle(LRTypes.TDocAxes.daBottom, Ini.ReadString("Graph Definitions", "YLeftAxisTitle", AxesTitles[(int) LRTypes.TDocAxes.daBottom]));
				SetAxisTitle(LRTypes.TDocAxes.daRight, Ini.ReadString("Graph Definitions", "YRightAxisTitle", ""));
				// Set Default Axis if not in ini FILE!
				SetAxisTitle(LRTypes.TDocAxes.daBottom, AxesTitles[(int) LRTypes.TDocAxes.daBottom]);
				SetAxisTitle(LRTypes.TDocAxes.daRight, AxesTitles[(int) LRTypes.TDocAxes.daRight]);

				m_TimeBasedXAxis = Ini.ReadBool("Graph Definitions", "TimeBasedXAxis", false);
				if (m_TimeBasedXAxis == CheckColumn)
				{
					AxisFormat = StringReplace(TimeFormat, "nn", "mm", Flags);
					if (m_bAbsoluteTime)
					{
						SetAxisTitle(LRTypes.TDocAxes.daLeft, Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ABSOLUTE_SCENARIO_TIME") + AxisFormat);
					}
					else
					{
						SetAxisTitle(LRTypes.TDocAxes.daLeft, ELAPSED_SCENARIO_TIME + AxisFormat);
					}
				}
				else
				{
					SetAxisTitle(LRTypes.TDocAxes.daLeft, Ini.ReadString("Graph Definitions", "XAxisTitle", ""));
					SetAxisTitle(LRTypes.TDocAxes.daLeft, Ini.ReadString("Graph Definitions", "XBottomAxisTitle", AxesTitles[(int) LRTypes.TDocAxes.daLeft]));
					SetAxisTitle(LRTypes.TDocAxes.daTop, Ini.ReadString("Graph Definitions", "XTopAxisTitle", ""));
				}
				fDisplayAsStairs = Ini.ReadBool("Graph Definitions", "DisplayAsStairs", false);
				// Should break if this is not defined
				RawDataDimName = Ini.ReadString("Graph Definitions", "RawDataDimension", "");

				m_ScaleYAxis = Ini.ReadBool("Graph Definitions", "Scaling", false);
				m_AddZeroValue = Ini.ReadBool("Graph Definitions", "ZeroValue", false); // used for activity chart.. add 0 time
				m_ComplitFromLastValue = Ini.ReadBool("Graph Definitions", "CompleteValFromLast", false);
				m_AddZeroes = Ini.ReadBool("Graph Definitions", "CompleteMissingValuesWithZeroes", false);
				m_AddValues = Ini.ReadBool("Graph Definitions", "CompleteMissingValues", false);
				m_ForceCompleteValsOnArea = Ini.ReadBool("Graph Definitions", "ForceCompleteValsOnArea", true);
				m_IdsToStrs = Ini.ReadBool("Graph Definitions", "IdsToStrs", true);

				// Read scale parameters
				m_OldVersionScaleArray = (LraSeries.TScaleStruct[]) ResizeArray(m_OldVersionScaleArray, 0, typeof(LraSeries.TScaleStruct));
				if (Ini.SectionExists("Scale"))
				{
					m_OldVersionScaleArray = (LraSeries.TScaleStruct[]) ResizeArray(m_OldVersionScaleArray, Ini.ReadInteger("Scale", "NumOfSeries", 0), typeof(LraSeries.TScaleStruct));
					for (j = 0; j <= m_OldVersionScaleArray.Length - 1; j ++)
					{
						m_OldVersionScaleArray[j].Scale = Ini.ReadFloat("Scale", "Series_" + IntToStr(j), 1);
						m_OldVersionScaleArray[j].Standardized = Ini.ReadBool("Scale", "Series_" + IntToStr(j) + "_Standardized", false);
						// Redundant, we use m_StandardizedBool anyway
						if (m_OldVersionScaleArray[j].Standardized)
						{
							m_StandardizedBool = true;
						}
						m_OldVersionScaleArray[j].ScaleBeforeStandardized = StrToFloat(Ini.ReadString("Scale", "Series_" + IntToStr(j) + "_ScaleBeforeStandardized", "1"));
						m_OldVersionScaleArray[j].AvgForScale1 = Ini.ReadFloat("Scale", "Series_" + IntToStr(j) + "_AvgForScale1", 1);
						m_OldVersionScaleArray[j].StdForScale1 = Ini.ReadFloat("Scale", "Series_" + IntToStr(j) + "_StdForScale1", 1);
					}
				}
				if (AlertsDataDoc != null)
				{
					AlertsDataDoc.LoadFromFile(Ini);
				}

				m_Stacked = Ini.ReadBool("Graph Definitions", "Stacked", false);
				m_BreakdownTree = Ini.ReadBool("Graph Definitions", "BreakdownTree", false);
				m_TransactionBreakdownGraph = Ini.ReadBool("Graph Definitions", "TransactionBreakdownGraph", false);
				m_BreakdownChartType = Ini.ReadString("Graph Definitions", "BreakdownChartType", "");
				SetRanges();
			}
			// BEpro end try
			finally
			{
				Ini.Free();
			}

			// From here on - there is no need for the Ini file. Only using updated structures
			// Check to see if old INI contained parametrical values of filters
			TLra_FilterData OldTemplateFilterData = new TLra_FilterData();
			Int32 index;
			Int32 internalOldTemplateFilterDataIndex;
			CheckGChartGroupsFile(false);
			index = 0;
			ColName = "";
			TimeFormat = GChartGroupsFile.ReadString(m_ChartGroup, "Dimension" + ColName, "");
			while (TimeFormat != "")
			{
				Time = GChartGroupsFile.ReadString(m_ChartGroup, "DimensionTableName" + ColName, "");
				AxisFormat = GChartGroupsFile.ReadString(m_ChartGroup, "DimensionValue" + ColName, "");
				TLra_Dimension tempVar = OldTemplateFilterData.AddDimension(LRTypes.TDimensionType.dtRegular, TimeFormat, TimeFormat, Time, "");
				SL = new TStringList();
				// begin try:
				try
				{
					CommaDelimitedStringtoStringList(AxisFormat, SL, false);
					for (internalOldTemplateFilterDataIndex = 0; internalOldTemplateFilterDataIndex <= SL.Count - 1; internalOldTemplateFilterDataIndex ++)
					{
						tempVar.AddDimensionValue(SL.Strings[internalOldTemplateFilterDataIndex]);
					}
				}
				// BEpro end try
				finally
				{
					SL.Free();
				}
				index += 1;
				ColName = IntToStr(index);
				TimeFormat = GChartGroupsFile.ReadString(m_ChartGroup, "Dimension" + ColName, "");
			}

			if (!m_Result.InSummaryDataMode)
			{
				StdFilter = GChartGroupsFile.ReadString(m_ChartGroup, "HiddenFunctions", "");
			}
			else
			{
				StdFilter = GChartGroupsFile.ReadString(m_ChartGroup, "SDHiddenFunctions", "");
			}
			if (m_Lra_Data.HiddenFunctions == "")
			{
				// Read the hidder dims from Std file
				m_Lra_Data.GroupHiddenFunctions = StdFilter;
			}

			// Read dimensions
			if (m_AddHiddenDimes != "")
			{
				SL = new TStringList();
				// begin try:
				try
				{
					CommaDelimitedStringtoStringList(m_AddHiddenDimes, SL, false);
					for (j = 0; j <= SL.Count - 1; j ++)
					{
						m_Lra_Data.NamesMapObj.AddHiddenDimension(SL.Strings[j]);
					}
				}
				// BEpro end try
				finally
				{
					SL.Free();
				}
			}

			// Read std Template to check if user changed the filters
			Ini = null;
			// begin try:
			try
			{
				Chartpath = $"{GetDatDirectoryPath()}{m_TemplateFileName}{GRAPH_EXTENSION}";

				Ini = new TMyMemIniFile(Chartpath, false);
				m_OrginalChartTitle = Ini.ReadString("BasicInfo", "Title", "");

				m_BaseSettings.Clear();
				GraphTableNameFile = Ini.ReadString("Graph Definitions", "BasicGroupBy", "");
				if (GraphTableNameFile != "")
				{
					SL = new TStringList();
					// begin try:
					try
					{
						CommaDelimitedStringtoStringList(GraphTableNameFile, SL, false);
						for (z = 0; z <= SL.Count - 1; z ++)
						{
							m_BaseSettings.FBasicGroupBy.AddGroupByItem(Trim(SL.Strings[z]));
						}
					}
					// BEpro end try
					finally
					{
						SL.Free();
					}
				}
			}
			finally
			{
				Ini.Free();
			}
			Boolean FiltersChanged;
			if (AreTwoFiltersEqual(m_Lra_Data.FilterObj.BasicFilter, OldTemplateFilterData) && (StdFilter == m_Lra_Data.HiddenFunctions) && (m_AddHiddenDimes == "")  )
			{
				FiltersChanged = false;
			}
			else
			{
				FiltersChanged = true;
			}
			if (FiltersChanged)
			{
				AMetaData = m_Result.GetMetadataHandle();
				m_Lra_Data.InitGraphMetaDataInfoObj(AMetaData, AMetaData.GetMainFactTableInfoObj(MainFactTableName), m_ChartGroup);
			}
			else
			{
				LocalGraphMetaDataInfo = m_Lra_Data.GraphMetaDataInfoObj;
				GlobalMetaDataInfo = m_Result.GlobalMetadata;
				LocalGraphMetaDataInfo.MainFactTableName = MainFactTableName;
				GlobalMetaDataInfo.InitGraphMDFromGlobal(ref LocalGraphMetaDataInfo, m_ChartGroup, m_Lra_Data.NamesMapObj, m_StandradMonitor);
			}
			if (IsAggregationEfected())
			{
				m_Lra_Data.AddRawDataAggregationFields();
			}
			m_LoadedFromOriginalTemplate = ($"{GetDatDirectoryPath()}{m_TemplateFileName}{GRAPH_EXTENSION}" == DefFileName);
			m_Lra_Data.RawDataDimension = m_Lra_Data.GraphMetaDataInfoObj.GetDimensionObj(RawDataDimName);
			OldTemplateFilterData.Free();
			m_Lra_Data.MainFactTableName = m_Lra_Data.GraphMetaDataInfoObj.MainFactTableName;
			AddRealStatisToSelect();

			//Checks if this is Type 2 graph
			if (m_CountChartData != null && ! m_CountChartDataOfOD )
			{
				DefFileName = ChangeFileExtAndSuffix(DefFileName, "_Count.def");
				if (FileExists(DefFileName))
				{
					m_CountChartData.LoadFromFile(DefFileName);
					if (m_CountChartDataSaved == null)
					{
						m_CountChartDataSaved = new TLra_SingleChartData (m_CountChartData);
					}
					else
					{
						m_CountChartDataSaved.Assign(m_CountChartData);
					}
				}
			}
		}
	}
}

#pragma warning restore 1591
