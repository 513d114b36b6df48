/*
 * Turns the driver's graph table into a TLra_SeriesInfo for the UI and keeps that result, and the
 * chart's tables, in step with display options and copies. BuildSeriesInfo refreshes the table
 * when it is stale and records which group-by columns carry path IDs, SQL IDs or a single value.
 * It then scans the rows, grouping them by their dimension values into one series per Y measure
 * and tracking the X range. UpdateSeriesInfo keeps a converted SI beside its unconverted BaseSI
 * and rebuilds only when a conversion is impossible. Assign deep-copies another single chart's
 * data, raw data and table rows; the remaining members format strings and manage table names.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl;
using dimension;
using data;
using filterdata;
using graphmetadatainfo;
using LraSeries;
using TelraVia;

namespace LraChartData {
public partial class TLra_SingleChartData : TLra_ChartData {

	public override TLra_SeriesInfo BuildSeriesInfo()
	{
		TLra_SeriesInfo localBuildSeriesInfo = default(TLra_SeriesInfo);
		int datePos;
		LRTypes.TimeRecord StartTime;
		TLra_SeriesInfo SeriesInfo;
		int valNum;
		int xAxisFieldsCount;
		int valuesCount;
		int firstContAxisPos;
		int firstDimPos;
		string seriesName = default(string);
		int pathId;
		int sqlId;
		int i;
		int j;
		int n;
		bool moreThanOneSeries;
		TStringList groupBy;
		object[] dims;
		double val;
		TLra_SeriesList seriesList;
		int numOfYs;
		int yIndex;
		object idVal;
		string key;
		string s;
		TStringList dimValues;
		Dictionary<string, List<TLra_Series>> dimsValMap;
		List<TLra_Series> curSeriesList;
		TLra_Series Series;
		LRTypes.TDisplayOptions displayOptions;
		Analysis.ApiDL.DataTableHelper dataSource;
		object seriesInfoObj;

		// this is the main method that driver build a
		// TLra_SeriesInfo object that the UI can use
		// derived classes override this method to populate
		// a specific TLra_SeriesInfo object representing some
		// specific chart type
		if (NoData)
		{
			throw new ELra_NoDataException(LraConstants.Units.LraConstants.NO_DATA_TO_BE_DISPLAYED);
		}
		// The table is refreshed when data changed or it is closed, and again after CleanOldData
		// if its columns no longer match; NoData is then rechecked because a refresh can leave the
		// table empty.
		if (m_DataChanged || !m_Lra_Data.DriverDataModule.GraphTable.IsOpened())
		{
			Refresh();
		}
		if (!(IsSameColumns()))
		{
			CleanOldData();
			Refresh();
		}
		if (NoData)
		{
			throw new ELra_NoDataException(LraConstants.Units.LraConstants.NO_DATA_TO_BE_DISPLAYED);
		}
		dataSource = m_Lra_Data.DriverDataModule.GraphTable.Data;
		try
		{
			LraTime.Units.LraTime.InitTimeStructureQuick();
			datePos = 0;
			if (m_bAbsoluteTime)
			{
				StartTime = m_Result.StartTime;
				datePos = StartTime.AbsoluteTime;
			}

			SeriesInfo = new TLra_SeriesInfo();
			SeriesInfo.HasTimeBasedXAxis = m_TimeBasedXAxis;
			SeriesInfo.EnableHostMonitor = m_StandradMonitor;
			SeriesInfo.GraphName = m_ChartTitle;
			SeriesInfo.OrginalGraphName = m_OrginalChartTitle;
			if (m_StandradMonitor)
			{
				// Only standard monitor graphs report how many group-by items exist, counting both
				// the basic and the additional group-by.
				SeriesInfo.NumberOfGroupBy = (m_Lra_Data.GroupByObj.BasicGroupBy.GroupByItemsCount + m_Lra_Data.GroupByObj.AdditionalGroupBy.GroupByItemsCount);
			}
			valNum = m_Lra_Data.DimensionsCount;
			xAxisFieldsCount = m_Lra_Data.ContinuousAxisCount;
			valuesCount = m_Lra_Data.ValuesCount;
			// Row columns are laid out as values, then continuous axis fields, then dimensions.
			// For example, valuesCount=2, xAxisFieldsCount=1 and valNum=3 give the X column 2 and
			// dimension columns 3, 4 and 5.
			firstContAxisPos = valuesCount;
			firstDimPos = (valuesCount + xAxisFieldsCount);
			numOfYs = GetNumOfYs(true);
			moreThanOneSeries = numOfYs > 1;
			// -1 means "no such column"; pathId and sqlId keep their defaults of -2 and -1 unless
			// those columns are found in the group-by list.
			m_BuildSeriesSpcialColumns.m_PathIdDimensionIndex = -1;
			m_BuildSeriesSpcialColumns.m_SQLIdDimensionIndex = -1;
			pathId = -2;
			sqlId = -1;
			SeriesInfo.SameValDims.Clear();
			groupBy = GetGroupByList(true);
			try
			{
				i = 0;
				while (i <= (groupBy.Count - 1))
				{
					SeriesInfo.AddDimension(groupBy.get_Strings(i));
					// The path ID column is recognised by its mapped display name. Its absolute
					// column position goes to the special-columns record, and its position within
					// the group-by list goes to SeriesInfo.
					if (0 == string.CompareOrdinal(m_Lra_Data.ReplaceNames("@" + groupBy.get_Strings(i) + "@"), "[Tree Path ID]"))
					{
						m_BuildSeriesSpcialColumns.m_PathIdDimensionIndex = (firstDimPos + i);
						SeriesInfo.PathIdDimensionIndex = i;
					}
					TLra_Dimension localGetDimensionInfo = GetDimensionInfo().GetAnyDimByName(groupBy.get_Strings(i));
					if ((localGetDimensionInfo is TLra_IdsDimension) && !(((TLra_IdsDimension) localGetDimensionInfo).IsTree))
					{
						TLra_IdsDimension curIdsDim = ((TLra_IdsDimension) localGetDimensionInfo);
						// m_IdsDims is indexed by absolute column position, so non-ID and tree
						// dimensions clear their slot instead of leaving a value from an earlier
						// build.
						m_BuildSeriesSpcialColumns.m_IdsDims[firstDimPos + i] = curIdsDim;
						curIdsDim.CheckVals();
						if (0 == string.CompareOrdinal(curIdsDim.InternalDimName, "SQL ID") || 0 == string.CompareOrdinal(curIdsDim.InternalDimName, "Extend ID"))
						{
							// the SQL ID (for snippets) dimension is in the group by list
							m_BuildSeriesSpcialColumns.m_SQLIdDimensionIndex = (firstDimPos + i);
							SeriesInfo.SQLIdDimensionIndex = i;
						}
					}
					else
					{
						m_BuildSeriesSpcialColumns.m_IdsDims[firstDimPos + i] = null;
					}
					if (localGetDimensionInfo != null)
					{
						// A group-by dimension counts as same-valued when it has exactly one
						// value, or when the basic filter, else the additional filter, pins it to
						// one value with an equal test.
						if (localGetDimensionInfo.DimensionValuesCount == 1)
						{
							SeriesInfo.SameValDims.Add(groupBy.get_Strings(i));
						}
						else
						{
							TLra_Dimension DimObj = m_Lra_Data.FilterObj.BasicFilter.GetDimensionObj(groupBy.get_Strings(i));
							if (DimObj == null)
							{
								DimObj = m_Lra_Data.FilterObj.AdditionalFilter.GetDimensionObj(groupBy.get_Strings(i));
							}

							if (DimObj != null)
							{
								if (DimObj.DimensionValuesCount == 1 && DimObj.EqualFlag == TEqualType.etEqual)
								{
									SeriesInfo.SameValDims.Add(groupBy.get_Strings(i));
								}
							}
						}
					}
					i++;
				}
			}
			finally
			{
				groupBy.Free();
			}
			// The time axis title falls back to the chart title when its own title is empty.
			if (string.IsNullOrEmpty(AxesTitles[2]))
			{
				SeriesInfo.SetAxisTitle(LRTypes.TAxes.axTime, m_ChartTitle);
			}
			else
			{
				SeriesInfo.SetAxisTitle(LRTypes.TAxes.axTime, AxesTitles[2]);
			}

			if (m_TimeBasedXAxis)
			{
				SeriesInfo.SetAxisTitle(LRTypes.TAxes.axX, AxesTitles[1]);
			}

			// Without a continuous axis field, the rows are turned into one-dimensional series
			// elsewhere and the row loop below is skipped.
			if (xAxisFieldsCount < 1)
			{
				ConvertDataTo1DSeries(dataSource, ref SeriesInfo);
			}
			else
			{
				// create all the combinations of value of the group by fields
				// set all the values for this value (combination)
				// for each y field
				seriesList = new TLra_SeriesList(false);
				try
				{
					dataSource.First();
					// The first row seeds the X range so that Min and Max compare against real
					// data. The range holds raw X values, before any time conversion, and
					// GetTimeFormatString reads it later.
					val = dataSource.AsDouble(firstContAxisPos);
					m_MinXVal = (float) val;
					m_MaxXVal = (float) val;
					dimValues = new TStringList();
					dimsValMap = new Dictionary<string, List<TLra_Series>>();
					try
					{
						// dimValues holds one slot for every column up to the last dimension, so
						// it can be indexed by absolute column number; only the dimension slots
						// are ever filled.
						for (i = 0; i <= (firstDimPos + valNum - 1); i++)
						{
							dimValues.Add("");
						}
						dims = new object[valNum];
						while (!(dataSource.Eof))
						{
							val = dataSource.AsDouble(firstContAxisPos);
							m_MinXVal = (float) System.Math.Min((double) m_MinXVal, val);
							m_MaxXVal = (float) System.Math.Max((double) m_MaxXVal, val);
							if (m_TimeBasedXAxis)
							{
								// For time-based X axes, only the value stored in the series is
								// converted; the X range was already taken from the raw value.
								val = (double) LraTime.Units.LraTime.GetTimeStructureQuick((float) val, datePos, false);
							}
							for (j = 0; j <= (valNum - 1); j ++)
							{
								if (dataSource.IsNull((j + firstDimPos)))
								{
									// A null dimension is stored as a variant Null in dims but as
									// an empty string in dimValues, so it gives the same key text
									// as an empty value.
									dims[j] = Borland.Vcl.Units.Variants.Null;
									dimValues.set_Strings(j + firstDimPos, "");
								}
								else
								{
									idVal = dataSource.GetColumnValue(j + firstDimPos);
									dims[j] = idVal;
									dimValues.set_Strings(j + firstDimPos, VariantHelper.op_Implicit(idVal));
								}
							}
							//find the series
							key = "";
							// The key joins the dimension texts with ":"; for example, the values
							// "A", "7" and null give "A:7:". Rows with equal keys feed the same
							// series.
							for (i = firstDimPos; i <= (firstDimPos + valNum - 2); i ++)
							{
								key = key + dimValues.get_Strings(i) + ":";
							}
							key = key + dimValues.get_Strings(firstDimPos + valNum - 1);

							// yIndex starts at 0 for each row and is passed by reference to each
							// SetValuesForSeries call in turn, so each series of the combination
							// can take the next measure.
							yIndex = 0;
#region Same dimension, different value
							//If the same dimension is added to the group-by, the series we over-written by the last value.
							//get list of series that match the current set of dimension values
							if (!dimsValMap.TryGetValue(key, out curSeriesList))
							{
								// this is a new combination of dimension values
								// add all the series for this new combination
								curSeriesList = new List<TLra_Series>();
								dimsValMap.Add(key, curSeriesList);

								// A new combination gets one series per Y measure. Each series
								// goes into the owned seriesList and into the per-key list that
								// later rows reuse.
								for (n = 0; n <= (numOfYs - 1); n ++)
								{
									displayOptions = BaseDisplayOptions;

									// create a new series
									Series = CreateSeries(displayOptions.DisplayType);
									seriesList.Add(Series);
									curSeriesList.Add(Series);

									// creating the title to this series
									s = "";
									// The title is built from the display text of each dimension
									// value, joined with ":"; GetFieldText gets the column index
									// so that ID fields can be shown as strings.
									i = firstDimPos;
									while (i <= (firstDimPos + valNum - 1)) {
										if (!string.IsNullOrEmpty(s)) {
											s += ":";
										}
										//if the field is an id type then use the string
										s += GetFieldText((object) VariantHelper.op_Implicit(dimValues.get_Strings(i)), i);
										i++;
									}

									//for NDT handling
									if (m_BuildSeriesSpcialColumns.m_PathIdDimensionIndex >= 0)
									{
										// Path and SQL IDs are read from the row that first
										// creates the combination; later rows with the same key do
										// not update them.
										pathId = dataSource.AsInteger(m_BuildSeriesSpcialColumns.m_PathIdDimensionIndex);
									}

									if (m_BuildSeriesSpcialColumns.m_SQLIdDimensionIndex >= 0)
									{
										sqlId = dataSource.AsInteger(m_BuildSeriesSpcialColumns.m_SQLIdDimensionIndex);
									}

									// With several Y measures, the measure title is appended after
									// a dot. With no dimension text, its first and last characters
									// are dropped, so "(Hits)" becomes "Hits". Titles of two
									// characters or fewer give an empty title.
									if (moreThanOneSeries || (!moreThanOneSeries && (GetNumOfYs(false) > 1)))
									{
										seriesName = m_Lra_Data.GetMultiDimTitle(yIndex);
										if (!string.IsNullOrEmpty(s))
										{
											s += ("." + seriesName);
										}
										else if (seriesName != null && seriesName.Length > 2)
										{
											s = seriesName.Substring(1, seriesName.Length - 2);
										}
										else
										{
											s = "";
										}
									}
									else if (string.IsNullOrEmpty(s))
									{
										// With a single measure and no dimension text, the series
										// gets the constant title for all measurements.
										s = LraConstants.Units.LraConstants.MEASUREMENT_ALL;
									}
									//initial series y values
									SetInitialForSeries(Series, true, s, dims, seriesName, yIndex, valuesCount, pathId, sqlId);

									//set data values
									SetValuesForSeries(dataSource, val, null, "", TColor.clDefault, ref yIndex, valuesCount, Series);
								}
							}
							else
							{
								//This set of dimension values already exist, add values for the measurements
								for (n = 0; n <= curSeriesList.Count - 1; n ++)
								{
									SetValuesForSeries(dataSource, val, null, "", TColor.clDefault, ref yIndex, valuesCount, curSeriesList[n]);
								}
							}
#endregion
							dataSource.Next();
						}
					}
					finally
					{
						dimValues.Free();
						// The dictionary only indexes series owned by seriesList, so clearing and
						// freeing it leaves the series alive for FillAndAddSerieses.
						dimsValMap.Clear();
						Borland.Delphi.TObjectHelper.Free(dimsValMap);
					}

					SeriesInfo.MaxOriginXVal = m_MaxXVal;
					SeriesInfo.MinOriginXVal = m_MinXVal;
					SeriesInfo.SetAxisTitle(LRTypes.TAxes.axX, AxesTitles[1]);

					FillAndAddSerieses(SeriesInfo, seriesList, BaseDisplayOptions.DisplayType);
				}
				finally
				{
					seriesList.Free();
				}
				SeriesInfo.LineDimensionIndex = -1;
			}

			SeriesInfo.HasContinuousAxis = (xAxisFieldsCount >= 1);
			SeriesInfo.DisplayOptions = BaseDisplayOptions;
			SeriesInfo.AbosuteTime = m_bAbsoluteTime;
		}
		finally
		{
		}
		// The refresh version is recorded so that later calls can tell whether this result is
		// older than the data.
		m_SeriesInfoRefreshVersion = m_RefreshVersion;
		if (m_CountChartData != null)
		{
			try
			{
				// With a count chart attached, a per-count conversion is returned, and the
				// unconverted SeriesInfo is freed even when the conversion throws.
				localBuildSeriesInfo = ConvertToPerCount(SeriesInfo);
			}
			finally
			{
				seriesInfoObj = SeriesInfo;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref seriesInfoObj);
				SeriesInfo = ((TLra_SeriesInfo)seriesInfoObj);
			}
		}
		else
		{
			localBuildSeriesInfo = SeriesInfo;
		}
		return localBuildSeriesInfo;
	}

	public override TLra_SeriesInfo UpdateSeriesInfo(LRTypes.TDisplayOptions InDisplayOptions)
	{
		TLra_SeriesInfo Result;
		TLra_SeriesInfo SI = default(TLra_SeriesInfo);
		TLra_SeriesInfo BaseSI = default(TLra_SeriesInfo);

		// m_OldSIs forces the cached slot to be dropped, so the next step starts from nothing and
		// rebuilds.
		if (m_OldSIs)
		{
			m_SIs.Clear();
		}
		// This chart uses exactly one SI/BaseSI slot in m_SIs.
		m_SIs.Count = 1;
		m_SIs.GetSIs(0, ref SI, ref BaseSI);
		try 
		{
			// Any failure, including no data, empties the slot and clears m_OldSIs before
			// rethrowing, so a half-updated pair is never cached.
			UpdateSeriesInfo(InDisplayOptions, ref SI, ref BaseSI);
			m_SIs.SetSIs(0, SI, BaseSI);
		}
		catch (ELra_NoDataException) 
		{
			m_SIs.SetSIs(0, null, null);
			m_OldSIs = false;
			throw;
		}
		catch (Exception) 
		{
			m_SIs.SetSIs(0, null, null);
			m_OldSIs = false;
			throw;
		}
		m_OldSIs = false;
		Result = SI;
		return Result;
	}

	public override void UpdateSeriesInfo (LRTypes.TDisplayOptions InDisplayOptions, ref TLra_SeriesInfo SI, ref TLra_SeriesInfo BaseSI)
	{
		TLra_SeriesInfo newSI;

		// AbsoluteTime is copied into the requested options first, so the equality test below also
		// covers the chart's time mode.
		InDisplayOptions.AbsoluteTime = m_bAbsoluteTime;
		if ((SI == null) || !(LRTypes.Units.LRTypes.DisplayOptionsSame(SI.DisplayOptions, InDisplayOptions)))
		{
			// When a base exists, the converted SI is freed and the unconverted base becomes the
			// starting point, so conversions always start from built data and not from an earlier
			// conversion.
			if (BaseSI != null)
			{
				object siObj = SI;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref siObj);
				SI = ((TLra_SeriesInfo)siObj);
				SI = BaseSI;
				BaseSI = null;
			}
			if ((SI == null) || !(LRTypes.Units.LRTypes.DisplayOptionsSame(SI.DisplayOptions, InDisplayOptions)))
			{
				if (SI != null)
				{
					// A series info that cannot be converted to the requested options is freed,
					// which forces a full rebuild below.
					if (!CanConvertByDisplayOptions(SI.DisplayOptions, InDisplayOptions))
					{
						object siObj = SI;
						Borland.Vcl.Units.SysUtils.FreeAndNil(ref siObj);
						SI = ((TLra_SeriesInfo)siObj);
					}
				}
				if (SI == null)
				{
					SI = BuildSeriesInfo();
				}
					// A non-null conversion result becomes SI and its source is kept as BaseSI for
					// the next change of options. A null result leaves the built SI as is, with no
					// base.
					newSI = ConvertByDisplayOptions(SI, InDisplayOptions);
					if (newSI != null)
					{
						BaseSI = SI;
						SI = newSI;
					}
			}
		}
	}

	public override void Assign(MarshalByRefObject Source)
	{
		TLra_SingleChartData sourceSingle;
		LRTypes.TDocAxes nIndex;

		// Sources of any other type are ignored entirely, including the base class copy.
		if (Source is TLra_SingleChartData)
		{
			base.Assign(Source);
			sourceSingle = ((TLra_SingleChartData) Source);
			m_TimeBasedXAxis = sourceSingle.m_TimeBasedXAxis;
			m_IsPrecintile = sourceSingle.IsPrecintile;
			m_ChartGroup = sourceSingle.m_ChartGroup;
			m_PerformanceClass = sourceSingle.m_PerformanceClass;
			m_AddZeroValue = sourceSingle.m_AddZeroValue;
			m_ScaleXAxis = sourceSingle.m_ScaleXAxis;
			m_TemplateFileName = sourceSingle.m_TemplateFileName;
			m_FirstGDColName = sourceSingle.m_FirstGDColName;
			nIndex = LRTypes.TDocAxes.daFirst;
			// Axis titles are copied from daFirst up to, but not including, daLast.
			do
			{
				SetAxisTitle(nIndex, sourceSingle.AxesTitles[((int) nIndex)]);
				nIndex = nIndex + 1;
			}
			while (!(nIndex == LRTypes.TDocAxes.daLast));
			m_RoundBarValues = sourceSingle.m_RoundBarValues;
			m_StandradMonitor = sourceSingle.m_StandradMonitor;
			m_Independent = sourceSingle.m_Independent;
			m_BaseDisplayOptions = sourceSingle.m_BaseDisplayOptions;
			fDisplayAsStairs = sourceSingle.fDisplayAsStairs;
			if (m_Lra_Data != null)
			{
				m_Lra_Data.Free();
			}
			// The data object is replaced by a copy of the source's, and the raw data is rebuilt
			// on the new copy. The raw data dimension is looked up again by name so that it refers
			// to this chart's metadata and not the source's.
			m_Lra_Data = new TLra_Data(sourceSingle.m_Lra_Data);
			if (sourceSingle.IsAggregationEfected())
			{
				m_Lra_Data.AddRawDataAggregationFields();
			}

			if (m_RawData != null)
			{
				m_RawData.Free();
			}
			m_RawData = new TLra_RawData(m_Lra_Data);
			m_RawData.Assign(sourceSingle.m_RawData);
			if (sourceSingle.m_Lra_Data.RawDataDimension != null)
			{
				string dimName = sourceSingle.m_Lra_Data.RawDataDimension.DimensionName;
				m_Lra_Data.RawDataDimension = m_Lra_Data.GraphMetaDataInfoObj.GetDimensionObj(dimName);
			}
			// A table name is set up for this chart, and the source table's rows are copied into
			// it.
			m_GraphTableName = m_Lra_Data.SetTableName(m_GraphTableName, true);
			m_Lra_Data.CopyFromTable(sourceSingle.m_GraphTableName);
			m_Result = sourceSingle.m_Result;

			m_CustomData = sourceSingle.m_CustomData;
			m_AddZeroes = sourceSingle.m_AddZeroes;
			m_AddValues = sourceSingle.m_AddValues;
			m_BaseGranularityUiName = sourceSingle.m_BaseGranularityUiName;
			m_MinGranularity = sourceSingle.m_MinGranularity;
			m_Stacked = sourceSingle.Stacked;
			m_BreakdownTree = sourceSingle.BreakdownTree;
			m_TransactionBreakdownGraph = sourceSingle.TransactionBreakdownGraph;
			m_EnabledInSD = sourceSingle.m_EnabledInSD;
			m_UserGranularity = sourceSingle.m_UserGranularity;
			m_ProduceRealStatis = sourceSingle.m_ProduceRealStatis;
			m_NotApplyRealStatis = sourceSingle.m_NotApplyRealStatis;
			// When the count chart is not flagged by m_CountChartDataOfOD, it is freed and
			// replaced by a copy of the source's count chart, if the source has one.
			if (!(m_CountChartDataOfOD))
			{
				FreeCountChartData();
				if (sourceSingle.m_CountChartData != null)
				{
					m_CountChartData = new TLra_SingleChartData((TLra_ChartData) sourceSingle.m_CountChartData);
				}
			}
			m_BaseSettings.Assign(sourceSingle.m_BaseSettings);
			m_DisableFilter = sourceSingle.DisableFilter;
			m_BreakdownChartType = sourceSingle.BreakdownChartType;
			m_AddHiddenDimes = sourceSingle.m_AddHiddenDimes;
			m_RealStatOptions = sourceSingle.m_RealStatOptions;
			m_DisplayPieAsPrecent = sourceSingle.DisplayPieAsPrecent();
			m_ForceCompleteValsOnArea = sourceSingle.m_ForceCompleteValsOnArea;
			m_IdsToStrs = sourceSingle.m_IdsToStrs;
			m_LoadedFromOriginalTemplate = sourceSingle.m_LoadedFromOriginalTemplate;
		}
	}

	public string GetMesaurementsBreakdownAsString()
	{
		TStringList valuesAsStrings;
		int i;
		string Result;
		TDimensionList dims;

		Result = "";
		// An empty string is returned unless the first series info exists, has same-valued
		// dimensions and its options ask for the breakdown to be shown.
		if (this[0] != null)
		if (this[0].SameValDims.Count > 0)
		{
			if (this[0].DisplayOptions.BDMsrShow)
			{
				dims = new TDimensionList();
				valuesAsStrings = new TStringList();
				try {
					m_Lra_Data.GraphMetaDataInfoObj.GetListOfAllDims(dims);
					m_Lra_Data.FilterObj.AdditionalFilter.GetDimsAsString(this[0].SameValDims, dims, valuesAsStrings, true);
					if (valuesAsStrings.Count > 0)
					{
						// The result is the label, a colon, two tabs and the values joined by ",
						// ".
						Result = (LraConstants.Units.LraConstants.GRAPH_DETAILS_BREAKED_MSR + ":" + "\t\t" + valuesAsStrings.get_Strings(0));
						for (i = 1; i <= (valuesAsStrings.Count - 1); i++)
						{
							Result = (Result + ", " + valuesAsStrings.get_Strings(i));
						}
					}
				}
				finally {
					dims.Free();
					valuesAsStrings.Free();
				}
			}
		}
		return Result;
	}
	
	public string GetFilterAsString()
	{
		string Result;
		TLra_FilterData FilterData;
		int I;

		FilterData = m_Lra_Data.FilterObj.AdditionalFilter;
		for (I = 0; I <= (FilterData.GetDimensionObjCount() - 1); I++)
		{
			// Filter dimensions that lack a metadata module get the result's module before the
			// filter is formatted.
			if (FilterData.GetDimensionObj(I).MetadataModule == null)
			{
				FilterData.GetDimensionObj(I).MetadataModule = m_Result.GetMetadataHandle().MetadataModule;
			}
		}
		Result = FilterData.GetFilterListAsString(DataObj.NamesMapObj.HiddenDimensions, m_Lra_Data.GraphMetaDataInfoObj.DimeFunc);
		return Result;
	}
	
	public string GetGroupByAsString()
	{
		string Result;
		Result = m_Lra_Data.GroupByObj.AdditionalGroupBy.GetGroupByAsString();
		return Result;
	}
	
	public override LraResult.TLra_Result GetResultObj()
	{
		LraResult.TLra_Result Result;
		Result = m_Result;
		return Result;
	}
	
	public override bool CheckIfAbsoluteTime()
	{
		bool Result;
		Result = m_bAbsoluteTime;
		return Result;
	}
	
	public override TStringList GetAvailableGroupBy()
	{
		TStringList Result;
		TLra_Dimension dim;
		int i;
		TLra_GraphMetaDataInfo MetaDataInfo;
		// Only discrete and ID dimensions not already in the group-by list are offered. The caller
		// owns and must free the returned list.
		TStringList groupBy = GetGroupByList(true);
		TStringList availableDims = new TStringList();
		MetaDataInfo = m_Lra_Data.GraphMetaDataInfoObj;
		for (i = 0; i <= (MetaDataInfo.DimensionsCount - 1); i++)
		{
			dim = MetaDataInfo.GetDimensionObj(i);
			if (dim is TLra_DiscreteDimension || dim is TLra_IdsDimension)
			{
				string dimName = dim.DimensionName;
				if (groupBy.IndexOf(dimName) == -1)
				{
					availableDims.Add(dimName);
				}
			}
		}
		groupBy.Free();
		Result = availableDims;
		return Result;
	}
	
	public TLra_RawData RawDataObj
	{
		get {
			TLra_RawData Result;
			Result = m_RawData;
			return Result;
		}
	}
	
	public bool AddZeroValue
	{
		get {
			bool Result;
			Result = m_AddZeroValue;
			return Result;
		}
	}
	
	public string GetTemplateFileName
	{
		get {
			string Result;
			Result = m_TemplateFileName;
			return Result;
		}
	}
	
			public void SetTemplateFileName([System.Runtime.InteropServices.In] string sTemplateFileName)
	{
		m_TemplateFileName = sTemplateFileName;
	}
	
	public string GetChartGroup
	{
		get {
			string Result;
			Result = m_ChartGroup;
			return Result;
		}
	}
	
	public PerformanceClass.TPerformanceClass GetPerformanceClass
	{
		get {
			PerformanceClass.TPerformanceClass Result;
			Result = m_PerformanceClass;
			return Result;
		}
	}

	public override string GetTimeFormatString()
	{
		string Result;
		double spanInSec;
		int relativeEndTimeSeconds;
		string timeFormat;
		string defaultTimeFormat;
		groupbydata.TTimeScaleType TTSType = default(groupbydata.TTimeScaleType);
		int GranularityPeriod = 0;

		// extract the default time format
		if (m_StandradMonitor)
		relativeEndTimeSeconds = ((int)System.Math.Round(m_Result.GlobalMetadata.HighestEndTime));
		else relativeEndTimeSeconds = - 1;

		defaultTimeFormat = m_Result.GetDefaultTimeFormat(relativeEndTimeSeconds);

		//calculate time scale based on granularity and duration
		if (!m_bAbsoluteTime)
		{
			timeFormat = defaultTimeFormat;

			// get data resolution
			if(m_Lra_Data.GranularityObj.AdditionalGranularity.GranularityItemsCount > 0)
				GetGranularity(ref GranularityPeriod, ref TTSType);
			else
				GetDefaultTimeGranularity(ref GranularityPeriod, ref TTSType);

			//Counters: no seconds in x axis
			if (m_StandradMonitor)
			{
				// For standard monitors, seconds are shown when the end time changes the default
				// format and the granularity period is under 60.
				if (m_Result.GetDefaultTimeFormat(-1)!= defaultTimeFormat && GranularityPeriod < 60)
					timeFormat =  "hh:nn:ss";
			}
			if (!string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(defaultTimeFormat, "hh")) && GetFilterObject().IsTimeFilterd())
			{
				//if any of the followings is true then display the time with seconds
				if (((m_MaxXVal - m_MinXVal) < 180 && m_MaxXVal != - 1) || ((TTSType == groupbydata.TTimeScaleType.tsSeconds) && GranularityPeriod < 60))
				{
					timeFormat = "hh:nn:ss";
				}
			}
		}
		else
		{
			// In absolute mode, the start format is "hh:nn" when the default already shows hours,
			// else "hh:nn:ss"; the granularity then may add seconds.
			if (!string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(defaultTimeFormat, "hh")))
			timeFormat = "hh:nn";
			else
			timeFormat = "hh:nn:ss";

			GetGranularity(ref GranularityPeriod, ref TTSType);
			//SLA: There is no seconds time informtaion on Absolute X axis if filter <60 seconds Dur
			//if any of the followings is true then display the time with seconds
			if (((m_MaxXVal - m_MinXVal) < 180 && m_MaxXVal != -1) || ((TTSType == groupbydata.TTimeScaleType.tsSeconds) && GranularityPeriod < 60))
			{
				if (Borland.Delphi.Units.System.Pos("ss", timeFormat) < 1)
				timeFormat = "hh:nn:ss";
			}

			// A relative end time is used as the span; with no monitor end time, the result's end
			// time is used.
			if (relativeEndTimeSeconds == -1)
			{
				relativeEndTimeSeconds = m_Result.EndTime.RelativeTime;
			}
			spanInSec = relativeEndTimeSeconds;
			// The date is appended once the span reaches a full day. For example, 90000 seconds
			// gives 1 whole day, so "dd/MM" is added when TimeFormatCode is 0 and "MM/dd"
			// otherwise.
			if( ((long)(spanInSec / 24 / 60 / 60)) > 0 )
			{
				if(m_Result.TimeFormatCode == 0)
				timeFormat = (timeFormat + " " + "dd/MM");
				else
				timeFormat = (timeFormat + " " + "MM/dd");
			}
		}
		Result = timeFormat;
		return Result;
	}

	public override void RemoveFromDataBase()
	{
		// Deleting also removes the count chart's table, which recurses through that chart.
		m_Lra_Data.DriverDataModule.DeleteGraphTable();
		if (m_CountChartData != null)
		{
			m_CountChartData.RemoveFromDataBase();
		}
	}

	public override void AdjustTables()
	{
		// m_bExisted is set whether or not an old table is pending.
		m_bExisted = true;
		if (!string.IsNullOrEmpty(m_OldGraphTableName))
		{
			// The data object is pointed at the old table only long enough to delete it, then
			// switched back, and the old name is cleared so it is not deleted twice.
			m_Lra_Data.SetTableName(m_OldGraphTableName, false);
			RemoveFromDataBase();
			m_Lra_Data.SetTableName(m_GraphTableName, false);
			m_OldGraphTableName = "";
		}
	}
	
	public override void SetDataBaseName()
	{
		m_Lra_Data.DriverDataModule.DatabaseDataModule = ((database.TLra_AdoNet_DatabaseDataModule) GetResultObj().GetDatabaseHandle());
	}
	
	public override void SetTableName(string TableName, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool IsNewTable)
	{
		// A new table stores the name returned by the data object, marks the data changed and
		// refreshes at once. Otherwise the given name is recorded as is.
		if (IsNewTable)
		{
			m_GraphTableName = m_Lra_Data.SetTableName(TableName, true);
			m_bNeedSecondTable = false;
			DataChanged = true;
			Refresh();
		}
		else
		{
			m_GraphTableName = TableName;
			m_Lra_Data.SetTableName(TableName, false);
		}
	}

	public override void CheckRemoveOldTable()
	{
		// Unlike AdjustTables, this leaves the data object on the old table name and keeps
		// m_OldGraphTableName.
		if (!string.IsNullOrEmpty(m_OldGraphTableName))
		{
			m_Lra_Data.SetTableName(m_OldGraphTableName, false);
			RemoveFromDataBase();
		}
	}
	

	public override int GetMinGranularity()
	{
		int Result;
		Result = m_MinGranularity;
		return Result;
	}
	
	public bool AddZeroes
	{
		get {
			bool Result;
			Result = m_AddZeroes;
			return Result;
		}
	}
	
	public bool AddValues
	{
		get {
			bool Result;
			Result = m_AddValues;
			return Result;
		}
	}
	
	public override bool TimeBasedXAxis()
	{
		bool Result;
		Result = m_TimeBasedXAxis;
		return Result;
	}
	
	public bool DisableFilter
	{
		get {
			bool Result;
			Result = m_DisableFilter;
			return Result;
		}
	}
	
	public bool UserGranularity
	{
		get {
			bool Result;
			Result = m_UserGranularity;
			return Result;
		}
	}
}

}
