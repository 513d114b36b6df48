/*
 * Builds and fills the series, select-string columns and dimension ranges of a single chart from
 * the data object created in Init, and loads, copies and frees that chart's setup. The data object
 * and the result set in Init are used by almost every method, so Init, or a constructor that calls
 * it, must run before the rest. For each value column, RealStatisForColumn appends minimum,
 * maximum, count and sum-of-squares columns right after it. SetInitialForSeries and GetNextYColumn
 * later find a column's Y meaning from those trailing columns by walking forward over them.
 * ReadStandartFilterAndGroupBy stores the template's filter and group-by strings, and
 * CanLoadFromBasicTable compares the current settings against them before LoadDataFromBasicTable
 * copies a prepared table.
 */
namespace LraChartData
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using Analysis.ApiDL;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    
    using data;
    using dimension;
    using filterdata;
    using groupbydata;
    
    using TelraVia;
    using LraResult;
    using LRTypes;
    
    
    using MyIniFiles;
    
    using selectstring;
    
    
    
    
    using ValuesData;

    [TUnitName("LraChartData")]
    public partial class TLra_SingleChartData : TLra_ChartData
    {
        /// <summary>
        /// Sets a series up from the value column at ColIndex in the basic select string. It copies
        /// the title and ids, maps the column's aggregate method to YValuesRepresent, then walks
        /// the columns after it and sets a flag for each trailing statistic column. For example,
        /// with columns [value, min, max, count, value], ColIndex 0 and NumValues 5, columns 1 to 3
        /// set YMinExist, YMaxExist and YCountExist, and column 4 stops the walk. ColIndex is a
        /// value parameter, so the caller's index does not move.
        /// </summary>
        protected internal void SetInitialForSeries(LraSeries.TLra_Series Series, bool IsXY, string Title, object[] SeriesDimVals, string ValTypeStr, int ColIndex, int NumValues, int MsrPathID, int MsrSQLID)
        {
            selectstring.TLra_SelectStringData tLra_SelectStringData;
            bool res;
            tLra_SelectStringData = m_Lra_Data.SelectStringObj.BasicSelectString;
            Series.Title = Title;
            if (SeriesDimVals == null)
            {
                Series.DimVals = null;
            }
            else
            {
                // The array is cloned so the series does not keep a reference to the caller's
                // array; a null input leaves DimVals null.
                Series.DimVals = (object[])SeriesDimVals.Clone();
            }
            Series.ValTypeStr = ValTypeStr;
            Series.PathID = MsrPathID;
            Series.SQLId = MsrSQLID;
            // DateTime is only ever set to true here, never back to false, so a series reused from
            // a time-based chart keeps the flag.
            if (this.m_TimeBasedXAxis)
            {
                Series.DateTime = true;
            }
            Series.Stairs = this.fDisplayAsStairs;
            {
                float tmp;
                tmp = 0;
                // OneInterval is written only when additional granularity items exist; otherwise
                // the series keeps whatever value it already had.
                if (this.m_Lra_Data.GranularityObj.AdditionalGranularity.GranularityItemsCount > 0)
                {
                    this.GetGranularity(ref tmp);
                    Series.OneInterval = tmp;
                }
            }
            // Only these five methods get a specific meaning; any other aggregate method, such as
            // min or max, becomes Y_IS_OTHER.
            switch (tLra_SelectStringData.GetAggFunction(ColIndex))
            {
                case analysis_server_driver.TAggMethod.agMethAvg:
                    Series.YValuesRepresent = LraSeries.TYValuesRepresent.Y_IS_AVG;
                    break;
                case analysis_server_driver.TAggMethod.agMethSum:
                    Series.YValuesRepresent = LraSeries.TYValuesRepresent.Y_IS_SUM;
                    break;
                case analysis_server_driver.TAggMethod.agMethNone:
                    Series.YValuesRepresent = LraSeries.TYValuesRepresent.Y_IS_ACTUAL;
                    break;
                case analysis_server_driver.TAggMethod.agMethSumPerTime:
                    Series.YValuesRepresent = LraSeries.TYValuesRepresent.Y_IS_SUM_PER_TIME;
                    break;
                case analysis_server_driver.TAggMethod.agMethCountPerTime:
                    Series.YValuesRepresent = LraSeries.TYValuesRepresent.Y_IS_COUNT_PER_TIME;
                    break;
                default:
                    Series.YValuesRepresent = LraSeries.TYValuesRepresent.Y_IS_OTHER;
                    break;
            }
            // The walk starts on the column after the value column and ends at NumValues or at the
            // first column that is not a statistic.
            ColIndex++;
            res = false;
            while (ColIndex < NumValues && !res)
            {
                switch (tLra_SelectStringData.GetResultAgg(ColIndex))
                {
                    case analysis_server_driver.TAggResult.agResMin:
                        // A statistic column is skipped whether or not its flag is set, because
                        // res stays false. With real statistics off, the walk still passes over
                        // min, max and sum-of-squares columns, and only the flags stay unset.
                        if (this.m_RealStatOptions.m_UseRealStat)
                        {
                            Series.YMinExist = true;
                        }
                        break;
                    case analysis_server_driver.TAggResult.agResMax:
                        if (this.m_RealStatOptions.m_UseRealStat)
                        {
                            Series.YMaxExist = true;
                        }
                        break;
                    case analysis_server_driver.TAggResult.agResSSqr:
                        if (this.m_RealStatOptions.m_UseRealStat)
                        {
                            Series.YSqrExist = true;
                        }
                        break;
                    case analysis_server_driver.TAggResult.agResCount:
                        // Unlike the other statistics, the count flag can also be turned on by
                        // m_YCountExist alone, without full real statistics.
                        if (this.m_RealStatOptions.m_UseRealStat || this.m_RealStatOptions.m_YCountExist)
                        {
                            Series.YCountExist = true;
                        }
                        break;
                    default:
                        res = true;
                        break;
                }
                if (!res)
                {
                    ColIndex++;
                }
            }
        }

        /// <summary>
        /// For each series in the list, either pads it with zeroes or fills it with values over the
        /// graph time window, then sorts it by X and hands it to SeriesInfo. AddZeroes is tested
        /// first, so when both options are on only zeroes are filled. An empty list adds nothing.
        /// </summary>
        protected internal void FillAndAddSerieses(LraSeries.TLra_SeriesInfo SeriesInfo, LraSeries.TLra_SeriesList SeriesList, LRTypes.TDisplayType DisplayType)
        {
            double FromTime;
            double UntilTime;
            double GraphFromTime;
            double GraphUntilTime;
            int i;
            int n;
            int iMinX;
            int iMaxX;
            float rMinX;
            float rMaxX;
            // On a stacked area chart with m_ForceCompleteValsOnArea, value filling is switched
            // on. The field stays true after this call returns.
            if ((DisplayType == LRTypes.TDisplayType.TYPE_AREA) && this.m_Stacked && this.m_ForceCompleteValsOnArea)
            {
                this.m_AddValues = true;
            }
            GraphFromTime = 0;
            GraphUntilTime = 0;
            // The graph window is read once and used as the outer bound for every series.
            this.GetGraphTime(ref GraphFromTime, ref GraphUntilTime);
            iMinX = 0;
            iMaxX = 0;
            n = SeriesList.Count - 1;
            i = 0;
            if (n >= i)
            {
                n = n + 1;
                do
                {
                    if (this.AddZeroes)
                    {
                        LraResult.TLra_Result theResult;
                        theResult = null;
                        // A per-series result is looked up only in cross mode; otherwise theResult
                        // stays null and each series uses the whole graph window.
                        if (this.GetResultObj().InCrossMode)
                        {
                            theResult = this.GetResultForSeries(SeriesInfo, SeriesList[i]);
                        }
                        FromTime = GraphFromTime;
                        UntilTime = GraphUntilTime;
                        if (theResult != null)
                        {
                            // The result's relevant range is adjusted and then intersected with
                            // the graph window. For example, a graph window of 0..100 and a
                            // relevant range of 20..150 give FromTime 20 and UntilTime 100.
                            theResult.GetRelevantTime(ref iMinX, ref iMaxX);
                            this.AdjustTimes(ref iMinX, ref iMaxX);
                            FromTime = global::System.Math.Max(GraphFromTime, (double)iMinX);
                            UntilTime = global::System.Math.Min(GraphUntilTime, (double)iMaxX);
                        }
                        // In relative time, the origin X bounds on SeriesInfo are overwritten for
                        // each series, so after the loop they hold the last series' window.
                        // Casting to float can give infinity for large values, for example 1e39.
                        // Infinity or NaN throws OverflowException instead of storing a bad bound.
                        if (!this.m_bAbsoluteTime)
                        {
                            rMinX = (float)FromTime;
                            if (!System.Single.IsInfinity(rMinX) && !System.Single.IsNaN(rMinX))
                            {
                                SeriesInfo.MinOriginXVal = rMinX;
                            }
                            else
                            {
                                throw new System.OverflowException();
                            }
                            rMaxX = (float)UntilTime;
                            if (!System.Single.IsInfinity(rMaxX) && !System.Single.IsNaN(rMaxX))
                            {
                                SeriesInfo.MaxOriginXVal = rMaxX;
                            }
                            else
                            {
                                throw new System.OverflowException();
                            }
                        }
                        // FillZeroes gets both the series' own window and the full graph window,
                        // plus the time mode.
                        this.FillZeroes(SeriesList[i], FromTime, UntilTime, GraphFromTime, GraphUntilTime, this.m_bAbsoluteTime);
                    }
                    else if (this.AddValues)
                    {
                        this.FillValues(SeriesList[i], GraphFromTime, GraphUntilTime, this.m_bAbsoluteTime);
                    }
                    // Every series is sorted and added, including those that were neither zero-
                    // nor value-filled.
                    SeriesList[i].SortByX();
                    SeriesInfo.AddSeries(SeriesList[i]);
                    i = i + 1;
                } while (i != n);
            }
        }

        /// <summary>
        /// Reads one select column from section "SelectString" followed by the number; SelectNum 3,
        /// for example, reads "SelectString3". It appends that column to the basic select string as
        /// defined for the query DLL. Missing keys default to an empty dimension, title and count
        /// field, active state true, the string of agMethNone for the aggregate function and the
        /// string of agResSum for the result aggregate.
        /// </summary>
        protected internal void GetOneSelectFromFile(MyIniFiles.TMyMemIniFile IniFile, int SelectNum)
        {
            analysis_server_driver.TAggResult AggResult;
            analysis_server_driver.TAggMethod AggMethod;
            selectstring.TLra_SelectStringData tLra_SelectStringData;
            bool Check;
            string Dimension;
            string valueM;
            string Title;
            string CountField;
            string SelectStr;
            SelectStr = "SelectString" + SysUtils.IntToStr(SelectNum);
            Dimension = IniFile.ReadString(SelectStr, "Dimension", "");
            valueM = IniFile.ReadString(SelectStr, "AggregateFunction", analysis_server_driver.Units.analysis_server_driver.AggMethodToStr[(int)analysis_server_driver.TAggMethod.agMethNone]);
            AggMethod = analysis_server_driver.Units.analysis_server_driver.AggMethodFromStr(valueM);
            valueM = IniFile.ReadString(SelectStr, "ResultSetAggregateFunction", analysis_server_driver.Units.analysis_server_driver.AggResultToStr[(int)analysis_server_driver.TAggResult.agResSum]);
            AggResult = analysis_server_driver.Units.analysis_server_driver.AggResultFromStr(valueM);
            // A stored result aggregate of none is replaced by sum, so a column loaded here never
            // carries agResNone.
            if (AggResult == analysis_server_driver.TAggResult.agResNone)
            {
                AggResult = analysis_server_driver.TAggResult.agResSum;
            }
            Check = IniFile.ReadBool(SelectStr, "ActiveState", true);
            Title = IniFile.ReadString(SelectStr, "Title", "");
            CountField = IniFile.ReadString(SelectStr, "CountField", "");
            tLra_SelectStringData = m_Lra_Data.SelectStringObj.BasicSelectString;
            tLra_SelectStringData.AddSelectStringItem(Dimension, AggMethod, CountField, Check, AggResult, Title, selectstring.TSelectDefinedIn.sdiToQueryDLL);
        }

        /// <summary>
        /// Inspects the select item added last to SelectData, so it is meant to be called right
        /// after a value column is appended, and it expects at least one item. If that column
        /// averages, sums or works per time, has result sum, and real statistics are produced and
        /// not suppressed, the matching statistic columns are appended after it. Then an optional
        /// Describe ID column may be appended.
        /// </summary>
        protected internal void RealStatisForColumn(selectstring.TLra_SelectStringData SelectData, TLra_ColumnsInfo ColsInfo)
        {
            int J;
            int LastIndex;
            bool NoAvg;
            groupbydata.TLra_GroupByData tLra_GroupByData;
            string StName;
            analysis_server_driver.TAggMethod TmpMethod;
            analysis_server_driver.TAggResult TmpRes;
            string TmpAlias;
            selectstring.TSelectDefinedIn selectKind;
            string TmpCount;
            bool check;
            bool GetDescr;
            bool AvgColumnFound;
            string ColName;
            analysis_server_driver.TSelectStringStructure SelectStr;
            analysis_server_driver.TGroupByStructure GroupBy;
            string DimStr;
            StName = "";
            TmpMethod = default(analysis_server_driver.TAggMethod);
            TmpRes = default(analysis_server_driver.TAggResult);
            TmpAlias = "";
            selectKind = default(selectstring.TSelectDefinedIn);
            TmpCount = "";
            check = false;
            SelectData.GetSelectStringItem(SelectData.SelectStringItemsCount - 1, ref StName, ref TmpMethod, ref TmpCount, ref check, ref TmpRes, ref TmpAlias, ref selectKind);
            // The alias falls back to the statement name. A leading '!' sends the alias through
            // RemoveChar for '!', '[' and ']' before it is used in the titles of the added
            // columns.
            if (string.IsNullOrEmpty(TmpAlias))
            {
                TmpAlias = StName;
            }
            if (!string.IsNullOrEmpty(TmpAlias))
            {
                if (TmpAlias[0] == '!')
                {
                    TmpAlias = Lra_Functions.Units.Lra_Functions.RemoveChar(TmpAlias, '!');
                    TmpAlias = Lra_Functions.Units.Lra_Functions.RemoveChar(TmpAlias, '[');
                    TmpAlias = Lra_Functions.Units.Lra_Functions.RemoveChar(TmpAlias, ']');
                }
            }
            // Per-time methods set NoAvg, which rules out the min, max, count and sum-of-squares
            // columns and allows only the interval column.
            NoAvg = (TmpMethod == analysis_server_driver.TAggMethod.agMethCountPerTime) || (TmpMethod == analysis_server_driver.TAggMethod.agMethSumPerTime);
            AvgColumnFound = (TmpMethod == analysis_server_driver.TAggMethod.agMethAvg) || (TmpMethod == analysis_server_driver.TAggMethod.agMethSum) || NoAvg;
            AvgColumnFound = AvgColumnFound && (TmpRes == analysis_server_driver.TAggResult.agResSum) && this.m_ProduceRealStatis && !this.m_NotApplyRealStatis;
            if (AvgColumnFound)
            {
                SelectStr = SelectData.GetSelectStringStatement(SelectData.SelectStringItemsCount - 1);
                ColName = this.m_Lra_Data.ReplaceNames(SelectStr.Statement);
                // When ColsInfo knows the column, each GetParam call selects the Min_, Max_,
                // Count_ or SSqr_ entry, and its field, method and count field define the new
                // column. All four are added in the order min, max, count, sum of squares. They
                // copy the value column's active state and are marked as defined by real
                // statistics.
                if (ColsInfo.GotoVal(ColName) && !NoAvg)
                {
                    ColsInfo.GetParam("Min_");
                    SelectData.AddSelectStringItem(ColsInfo.FieldVal, ColsInfo.AggMethod, ColsInfo.CountField, check, analysis_server_driver.TAggResult.agResMin, "Minimum - " + TmpAlias, selectstring.TSelectDefinedIn.sdByReal);
                    ColsInfo.GetParam("Max_");
                    SelectData.AddSelectStringItem(ColsInfo.FieldVal, ColsInfo.AggMethod, ColsInfo.CountField, check, analysis_server_driver.TAggResult.agResMax, "Maximum - " + TmpAlias, selectstring.TSelectDefinedIn.sdByReal);
                    ColsInfo.GetParam("Count_");
                    SelectData.AddSelectStringItem(ColsInfo.FieldVal, ColsInfo.AggMethod, ColsInfo.CountField, check, analysis_server_driver.TAggResult.agResCount, "Count of - " + TmpAlias, selectstring.TSelectDefinedIn.sdByReal);
                    ColsInfo.GetParam("SSqr_");
                    SelectData.AddSelectStringItem(ColsInfo.FieldVal, ColsInfo.AggMethod, ColsInfo.CountField, check, analysis_server_driver.TAggResult.agResSSqr, "SSqr - " + TmpAlias, selectstring.TSelectDefinedIn.sdByReal);
                }
                else if (!string.IsNullOrEmpty(TmpCount) && !NoAvg)
                {
                    SelectData.AddSelectStringItem(StName, analysis_server_driver.TAggMethod.agMethMinVal, "", check, analysis_server_driver.TAggResult.agResMin, "Minimum - " + TmpAlias, selectstring.TSelectDefinedIn.sdByReal);
                    SelectData.AddSelectStringItem(StName, analysis_server_driver.TAggMethod.agMethMaxVal, "", check, analysis_server_driver.TAggResult.agResMax, "Maxsimum - " + TmpAlias, selectstring.TSelectDefinedIn.sdByReal);
                    SelectData.AddSelectStringItem(TmpCount, analysis_server_driver.TAggMethod.agMethSum, "", check, analysis_server_driver.TAggResult.agResCount, "Count of - " + TmpAlias, selectstring.TSelectDefinedIn.sdByReal);
                    SelectData.AddSelectStringItem(StName, analysis_server_driver.TAggMethod.agMethSSqrVal, TmpCount, check, analysis_server_driver.TAggResult.agResSSqr, "SSqr - " + TmpAlias, selectstring.TSelectDefinedIn.sdByReal);
                }
                else if (string.IsNullOrEmpty(TmpCount) && !NoAvg)
                {
                    SelectData.AddSelectStringItem(StName, analysis_server_driver.TAggMethod.agMethMinVal, "", check, analysis_server_driver.TAggResult.agResMin, "Minimum - " + TmpAlias, selectstring.TSelectDefinedIn.sdByReal);
                    SelectData.AddSelectStringItem(StName, analysis_server_driver.TAggMethod.agMethMaxVal, "", check, analysis_server_driver.TAggResult.agResMax, "Maxsimum - " + TmpAlias, selectstring.TSelectDefinedIn.sdByReal);
                    SelectData.AddSelectStringItem(StName, analysis_server_driver.TAggMethod.agMethCountVal, "", check, analysis_server_driver.TAggResult.agResCount, "Count of - " + TmpAlias, selectstring.TSelectDefinedIn.sdByReal);
                    SelectData.AddSelectStringItem(StName, analysis_server_driver.TAggMethod.agMethSSqrVal, "", check, analysis_server_driver.TAggResult.agResSSqr, "SSqr - " + TmpAlias, selectstring.TSelectDefinedIn.sdByReal);
                }
                else if ((TmpMethod == analysis_server_driver.TAggMethod.agMethCountPerTime) || (TmpMethod == analysis_server_driver.TAggMethod.agMethSumPerTime))
                {
                    SelectData.AddSelectStringItem("1", analysis_server_driver.TAggMethod.agMethCount, "", check, analysis_server_driver.TAggResult.agResCount, "Interval - " + TmpAlias, selectstring.TSelectDefinedIn.sdByReal);
                }
            }
            // The Describe ID column is considered when the driver asks for descriptions or
            // statistic columns were just added. It is never added while the percentile procedure
            // is in use or real statistics are suppressed.
            GetDescr = (m_Lra_Data.DriverDataModule.bGetDescFromFID == true) || AvgColumnFound;
            if (!m_Lra_Data.PercentileStoreProcedureFlag && !m_NotApplyRealStatis)
            {
                if (GetDescr)
                {
                    tLra_GroupByData = m_Lra_Data.GroupByObj.BasicGroupBy;
                    LastIndex = tLra_GroupByData.GroupByItemsCount - 1;
                    J = 0;
                    if (J <= LastIndex)
                    {
                        do
                        {
                            GroupBy = tLra_GroupByData.GetGroupByStatement(J);
                            DimStr = this.m_Lra_Data.ReplaceNames(GroupBy.Dimension);
                            // Only the first group-by item whose name resolves to "[Event Name]"
                            // adds a column, and the break limits this to one Describe ID column
                            // per call.
                            if (DimStr == "[Event Name]")
                            {
                                SelectData.AddSelectStringItem("Describe ID", analysis_server_driver.TAggMethod.agMethDescribe, "", check, analysis_server_driver.TAggResult.agResSample, TmpAlias + " - Describe ID", selectstring.TSelectDefinedIn.sdByReal);
                                break;
                            }
                            J++;
                        } while (J != LastIndex + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Builds dimension ranges for the related continuous dimensions used in grouping. It walks
        /// the basic group-by first and then the additional one. For each item whose dimension has
        /// a related dimension at index 0 of continuous type, it creates one ranges object. That
        /// object lists one min/max range for each value of the related dimension and is passed to
        /// the data object's ranges list. Items without such a dimension are skipped.
        /// </summary>
        protected internal void SetRanges()
        {
            LRTypes.TRelatedContinuousDimensionValue ResultRange;
            string DimName;
            dimension.TLra_Dimension Dim;
            int i;
            int n;
            int LastItem;
            int LastValue;
            analysis_server_driver.TDimensionRanges DRange;
            analysis_server_driver.TDimensionRangesList DimRangesList;
            dimension.TLra_RelatedContinuousDimension RelDim;
            graphmetadatainfo.TLra_GlobalMetaDataInfo GlobalMetadata;
            groupbydata.TLra_GroupByData GroupBy;
            string FieldName;
            analysis_server_driver.TGroupByStructure DimensionInfo;
            int Cnt1;
            ResultRange = default(LRTypes.TRelatedContinuousDimensionValue);
            DimName = "";
            DimRangesList = this.m_Lra_Data.DimensionRangesList;
            GlobalMetadata = this.m_Result.GlobalMetadata;
            Cnt1 = 0;
            while (Cnt1 < 2)
            {
                GroupBy = null;
                switch (Cnt1)
                {
                    case 0:
                        GroupBy = this.m_Lra_Data.GroupByObj.BasicGroupBy;
                        break;
                    case 1:
                        GroupBy = this.m_Lra_Data.GroupByObj.AdditionalGroupBy;
                        break;
                }
                // An empty group-by list gives LastItem -1 and its loop is skipped.
                LastItem = GroupBy.GroupByItemsCount - 1;
                i = 0;
                if (i <= LastItem)
                {
                    do
                    {
                        GroupBy.GetGroupByItem(i, ref DimName);
                        Dim = GlobalMetadata.GetDimensionObj(DimName);
                        if (Dim != null)
                        {
                            Dim = GlobalMetadata.GetRelatedDimension(Dim, 0);
                            if ((Dim != null) && Dim is dimension.TLra_RelatedContinuousDimension)
                            {
                                RelDim = Dim as dimension.TLra_RelatedContinuousDimension;
                                // The range is keyed by the group-by field of item i.
                                DimensionInfo = GroupBy.GetGroupByStatement(i);
                                FieldName = DimensionInfo.Dimension;
                                // DimName is reused to hold the encoded related name; the next
                                // GetGroupByItem call overwrites it again.
                                DimName = Dim.GetEncodeDimensionName();
                                DRange = new analysis_server_driver.TDimensionRanges(FieldName);
                                DRange.ApplicableForFields.Add(DimName);
                                LastValue = RelDim.DimensionValuesCount - 1;
                                n = 0;
                                if (n <= LastValue)
                                {
                                    do
                                    {
                                        // ResultRange is refilled by reference for each value n
                                        // before its min and max are added.
                                        RelDim.GetDimensionValue(n, ref ResultRange);
                                        DRange.AddRange(ResultRange.BaseDimensionValue, ResultRange.Value.min, ResultRange.Value.max, 0.0001);
                                        n++;
                                    } while (n != LastValue + 1);
                                }
                                DimRangesList.OwnDimension(DRange);
                            }
                        }
                        i++;
                    } while (i != LastItem + 1);
                }
                Cnt1++;
            }
        }

        /// <summary>
        /// Appends the raw value column, with no aggregation, active and with result sum, titled
        /// with the result set column name. It then adds a "RecordCount" granularity of 1 in user
        /// seconds. Calling it twice appends both again.
        /// </summary>
        protected internal void SetPercentileDataInfo(string ValueField, string ResultSetColumnName)
        {
            this.m_Lra_Data.SelectStringObj.BasicSelectString.AddSelectStringItem(ValueField, analysis_server_driver.TAggMethod.agMethNone, "", true, analysis_server_driver.TAggResult.agResSum, ResultSetColumnName, selectstring.TSelectDefinedIn.sdByReal);
            this.AddGranularity("RecordCount", 1f, groupbydata.TTimeScaleType.tmUserSeconds);
        }

        /// <summary>
        /// A column counts as a Y value when its result aggregate comes before agResMin in the
        /// enumeration; min and every later result kind count as statistics.
        /// </summary>
        protected internal bool IsYValueColumn(selectstring.TLra_SelectStringData SelectValues, int ColIndex)
        {
            analysis_server_driver.TAggResult AggRes;
            bool Result;
            AggRes = SelectValues.GetResultAgg(ColIndex);
            Result = AggRes < analysis_server_driver.TAggResult.agResMin;
            return Result;
        }

        /// <summary>
        /// With no data, this reports true. Otherwise the expected count is values plus continuous
        /// axes plus dimensions. For example, 2 + 1 + 3 must match a graph table with 6 columns.
        /// The graph table is opened if needed and stays open afterwards.
        /// </summary>
        protected internal bool IsSameColumns()
        {
            Analysis.ApiDL.DbTableHelper GraphTable;
            bool Result;
            Result = true;
            if (!this.NoData)
            {
                int ColsCount;
                ColsCount = this.m_Lra_Data.ValuesCount + this.m_Lra_Data.ContinuousAxisCount + this.m_Lra_Data.DimensionsCount;
                if (!this.m_Lra_Data.DriverDataModule.GraphTable.IsOpened())
                {
                    this.m_Lra_Data.DriverDataModule.GraphTable.Open();
                }
                GraphTable = this.m_Lra_Data.DriverDataModule.GraphTable;
                try
                {
                    if (GraphTable != null)
                    {
                        Result = ColsCount == GraphTable.Data.Columns.Count;
                    }
                }
                finally
                {
                    GraphTable = null;
                }
            }
            return Result;
        }

        /// <summary>
        /// In standard monitor mode, the highest end time is rounded with Math.Round, which sends
        /// halves to the even neighbour, so 2.5 gives 2 and 3.5 gives 4. The checked cast to long
        /// throws OverflowException for values beyond long range. Otherwise -1 is passed as the
        /// duration.
        /// </summary>
        protected internal void GetDefaultTimeGranularity(ref int Gran, ref groupbydata.TTimeScaleType TimeScale)
        {
            int TotalDuration;
            if (this.m_StandradMonitor)
            {
                TotalDuration = (int)checked((long)System.Math.Round(this.m_Result.GlobalMetadata.HighestEndTime));
            }
            else
            {
                TotalDuration = -1;
            }
            this.m_Result.GetDefaultTimeGranularity(ref Gran, ref TimeScale, TotalDuration);
        }

        protected internal override LRTypes.TDisplayOptions GetBaseDisplayOptions()
        {
            LRTypes.TDisplayOptions Result;
            Result = this.m_BaseDisplayOptions;
            return Result;
        }

        /// <summary>
        /// Moves iColNumber from one Y column to the next, skipping columns whose result lies from
        /// agResMin through agResSample. The starting column must itself be a Y column or
        /// ELra_InvalidSelectOrder is thrown. When no later Y column exists, iColNumber ends at
        /// ValuesCount, one past the last column, so callers must check it against that bound.
        /// </summary>
        protected internal void GetNextYColumn(ref int iColNumber)
        {
            bool Found;
            analysis_server_driver.TAggResult AggRes;
            selectstring.TLra_SelectStringData tLra_SelectStringData;
            int TotalItems;
            tLra_SelectStringData = this.m_Lra_Data.SelectStringObj.BasicSelectString;
            AggRes = tLra_SelectStringData.GetResultAgg(iColNumber);
            if (AggRes >= analysis_server_driver.TAggResult.agResMin)
            {
                throw new ELra_InvalidSelectOrder(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FIRST_COLUMN_NOT_Y"));
            }
            TotalItems = this.m_Lra_Data.ValuesCount;
            Found = false;
            iColNumber = iColNumber + 1;
            while (iColNumber < TotalItems && !Found)
            {
                AggRes = tLra_SelectStringData.GetResultAgg(iColNumber);
                Found = (AggRes < analysis_server_driver.TAggResult.agResMin) || (AggRes > analysis_server_driver.TAggResult.agResSample);
                if (!Found)
                {
                    iColNumber = iColNumber + 1;
                }
            }
        }

        /// <summary>
        /// Creates the data object on the result's database handle and the raw data object on top
        /// of it; later setup methods read both.
        /// </summary>
        protected internal override void Init(LraResult.TLra_Result Result)
        {
            this.m_Result = Result;
            this.m_Lra_Data = new data.TLra_Data(this.m_Result.GetDatabaseHandle());
            this.m_RawData = new TelraVia.TLra_RawData(this.m_Lra_Data);
        }

        /// <summary>
        /// Keeps the count chart, when one exists, on the same query-master setting as this chart.
        /// </summary>
        protected internal override void SetbCanUseQueryMasters(bool inbCanUseQueryMasters)
        {
            base.SetbCanUseQueryMasters(inbCanUseQueryMasters);
            if (this.m_CountChartData != null)
            {
                this.m_CountChartData.bCanUseQueryMasters = inbCanUseQueryMasters;
            }
        }

        /// <summary>
        /// Resets every option to its default after the base setup. The father-name list is sorted,
        /// and a father field index of -1 means no "Father ID" column has been found yet.
        /// </summary>
        protected internal override void CreateVirtual()
        {
            base.CreateVirtual();
            this.fDisplayAsStairs = false;
            this.m_ScaleXAxis = false;
            this.m_Result = null;
            this.m_TimeBasedXAxis = false;
            this.m_AddZeroValue = false;
            this.m_TemplateFileName = "";
            this.m_bAbsoluteTime = false;
            this.m_AddZeroes = false;
            this.m_AddValues = false;
            this.m_BaseGranularityUiName = "";
            this.m_MinGranularity = 1;
            this.m_UserGranularity = true;
            this.m_ProduceRealStatis = false;
            this.m_NotApplyRealStatis = false;
            this.m_RoundBarValues = false;
            this.m_FatherNames = new Borland.Vcl.TStringList();
            this.m_FatherNames.Sorted = true;
            this.m_BuildSeriesSpcialColumns.m_FatherFieldIndex = -1;
            this.m_MinXVal = 0;
            this.m_MaxXVal = 0;
            this.m_RealStatOptions.m_UseRealStat = false;
            this.m_RealStatOptions.m_YCountExist = false;
            this.m_StandradMonitor = false;
            this.m_Independent = true;
            this.m_IdsToStrs = true;
            this.m_LoadedFromOriginalTemplate = false;
            this.m_RefreshVersion = 0;
            // The series-info version starts at -1 while the refresh version starts at 0, so the
            // two differ from the start.
            this.m_SeriesInfoRefreshVersion = -1;
            this.m_BaseSettings = new TLra_ChartDataBaseSettings();
        }

        /// <summary>
        /// Loads the template's additional filter, raw data filter and additional group-by, and
        /// keeps their string forms for CanLoadFromBasicTable. The folder of aIniFile and the data
        /// directory are compared upper-cased with a trailing delimiter. When they differ, the
        /// template named under BasicInfo/TemplateName plus the graph extension is opened from the
        /// data directory instead. The path used is the upper-cased one.
        /// </summary>
        protected internal void ReadStandartFilterAndGroupBy(MyIniFiles.TMyMemIniFile aIniFile)
        {
            MyIniFiles.TMyMemIniFile tmpIni;
            filterdata.TLra_FilterData TmpAdditionalFilter;
            filterdata.TLra_FilterData TmpRawDataFilter;
            int Count;
            string TmpTemplateFile;
            string TmpTemplatePath;
            string TemplateName;
            groupbydata.TLra_GroupByData TmpAdditionalGroupBy;
            TmpAdditionalFilter = null;
            TmpRawDataFilter = null;
            TmpAdditionalGroupBy = null;
            tmpIni = aIniFile;
            try
            {
                TmpAdditionalFilter = new filterdata.TLra_FilterData();
                TmpRawDataFilter = new filterdata.TLra_FilterData();
                TmpAdditionalGroupBy = new groupbydata.TLra_GroupByData();
                TmpTemplatePath = SysUtils.ExtractFilePath(tmpIni.FileName);
                TmpTemplatePath = Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(TmpTemplatePath).ToUpper();
                TmpTemplateFile = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath();
                TmpTemplateFile = Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(TmpTemplateFile).ToUpper();
                if (TmpTemplatePath != TmpTemplateFile)
                {
                    TemplateName = tmpIni.ReadString("BasicInfo", "TemplateName", "") + global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
                    tmpIni = new MyIniFiles.TMyMemIniFile(TmpTemplateFile + TemplateName, false);
                }
                Count = (int)tmpIni.ReadInteger("Graph Definitions", "NumAdditionalFilters", 0);
                TmpAdditionalFilter.ReadFromFile(tmpIni, Count, "AdditionalFilter", "DimensionFunctions");
                Count = (int)tmpIni.ReadInteger("Graph Definitions", "NumRawDataFilters", 0);
                TmpRawDataFilter.ReadFromFile(tmpIni, Count, "RawDataFilter", "");
                m_StandartGroupBy = tmpIni.ReadString("Graph Definitions", "AdditionalGroupBy", "");
                m_StandartFilter = TmpAdditionalFilter.ToString();
                m_StandartRawDataFilter = TmpRawDataFilter.ToString();
            }
            finally
            {
                // Only an ini opened here is freed; the caller's aIniFile stays with the caller.
                // The temporary filter and group-by objects are freed in all cases.
                if (!object.Equals(tmpIni, aIniFile))
                {
                    tmpIni.Free();
                }
                TmpAdditionalFilter.Free();
                TmpAdditionalGroupBy.Free();
                TmpRawDataFilter.Free();
            }
        }

        /// <summary>
        /// Copying from the basic table is allowed only when a basic table name is set, the current
        /// additional group-by, additional filter and raw data filter strings all equal the stored
        /// standard ones, and the table exists. Null counts as empty in each comparison. An empty
        /// additional group-by compares as an empty string. The existence check runs last and only
        /// when all strings match.
        /// </summary>
        protected internal bool CanLoadFromBasicTable()
        {
            bool Result;
            Result = !string.IsNullOrEmpty(m_BasicTableName);
            if (Result)
            {
                groupbydata.TLra_GroupByData tLra_GroupByData;
                string TmpStr;
                tLra_GroupByData = this.m_Lra_Data.GroupByObj.AdditionalGroupBy;
                if (tLra_GroupByData.GroupByItemsCount > 0)
                {
                    TmpStr = tLra_GroupByData.GetGroupByAsString();
                }
                else
                {
                    TmpStr = "";
                }
                Result = ((TmpStr ?? "") == (m_StandartGroupBy ?? ""))
                    && ((this.m_Lra_Data.FilterObj.AdditionalFilter.ToString() ?? "") == (m_StandartFilter ?? ""))
                    && ((this.m_Lra_Data.FilterObj.RawDataFilter.ToString() ?? "") == (m_StandartRawDataFilter ?? ""))
                    && this.m_Lra_Data.CheckIfTableExist(m_BasicTableName);
            }
            return Result;
        }

        /// <summary>
        /// Points the data object at the graph table name and deletes the graph table, then copies
        /// the basic table and reads the data. Deleting comes before copying. Returns false and
        /// changes nothing when CanLoadFromBasicTable fails.
        /// </summary>
        protected internal bool LoadDataFromBasicTable()
        {
            bool Result;
            if (this.CanLoadFromBasicTable())
            {
                this.m_Lra_Data.SetTableName(m_GraphTableName, false);
                this.m_Lra_Data.DriverDataModule.DeleteGraphTable();
                this.m_Lra_Data.CopyFromTable(m_BasicTableName);
                this.m_Lra_Data.GetData(true, null, true);
                Result = true;
            }
            else
            {
                Result = false;
            }
            return Result;
        }

        public TLra_SingleChartData()
        {
            this.m_BuildSeriesSpcialColumns.__Initialize__();
        }

        /// <summary>
        /// Init must run before LoadFromFile, because loading works through the data object that
        /// Init creates; the global filter is applied last, only when requested.
        /// </summary>
        public TLra_SingleChartData(LraResult.TLra_Result Result, string DefFileName, bool AApplyGlobalFilter)
        {
            this.m_BuildSeriesSpcialColumns.__Initialize__();
            this.Init(Result);
            this.LoadFromFile(DefFileName);
            if (AApplyGlobalFilter)
            {
                this.ApplyGlobalFilter();
            }
        }

        /// <summary>
        /// Copies its setup from another chart through Assign instead of loading a file.
        /// </summary>
        public TLra_SingleChartData(TLra_ChartData SourceChartData)
        {
            this.m_BuildSeriesSpcialColumns.__Initialize__();
            this.Assign(SourceChartData);
        }

        /// <summary>
        /// Disposed_ makes repeat calls do nothing. The saved count chart and the base settings are
        /// freed through object locals, and the casts write back the cleared references, so both
        /// fields end up null.
        /// </summary>
        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                this.m_RawData.Free();
                this.m_Lra_Data.Free();
                this.m_Result = null;
                this.m_FatherNames.Free();
                this.FreeCountChartData();
                {
                    object listIndex;
                    listIndex = this.m_CountChartDataSaved;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref listIndex);
                    this.m_CountChartDataSaved = listIndex as TLra_SingleChartData;
                }
                {
                    object listIndex;
                    listIndex = this.m_BaseSettings;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref listIndex);
                    this.m_BaseSettings = listIndex as TLra_ChartDataBaseSettings;
                }
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        public override bool RoundBarValues()
        {
            bool Result;
            Result = this.m_RoundBarValues;
            return Result;
        }

        [Browsable(false)]
        public bool StandradMonitor
        {
            get
            {
                bool Result;
                Result = this.m_StandradMonitor;
                return Result;
            }
        }

        /// <summary>
        /// The list always ends with exactly one entry, this chart's template file name, even when
        /// that name is empty.
        /// </summary>
        public override void GetUsedTemplateNames(Borland.Vcl.TStringList UsedTemplateNames)
        {
            UsedTemplateNames.Clear();
            UsedTemplateNames.Add(this.m_TemplateFileName);
        }

        /// <summary>
        /// Finds the first graph table column named "Father ID" and loads all event names into the
        /// sorted father-name list. The names come from "Breakdown_map" for a breakdown tree that
        /// is not a transaction breakdown, and from "Event_map" otherwise. The column's index is
        /// recorded. Without such a column, the list stays empty and the index stays -1.
        /// </summary>
        public void InitRefTables()
        {
            int ColIndex;
            int LastColumn;
            string EventsTable;
            this.m_FatherNames.Clear();
            this.m_BuildSeriesSpcialColumns.m_FatherFieldIndex = -1;
            LastColumn = this.m_Lra_Data.DriverDataModule.GraphTable.Data.Columns.Count - 1;
            ColIndex = 0;
            if (ColIndex <= LastColumn)
            {
                do
                {
                    if (this.m_Lra_Data.DriverDataModule.GraphTable.Data.Columns[ColIndex].ColumnName == "Father ID")
                    {
                        if ((this.m_BreakdownTree) && (!this.m_TransactionBreakdownGraph))
                        {
                            EventsTable = "Breakdown_map";
                        }
                        else
                        {
                            EventsTable = "Event_map";
                        }
                        this.m_Lra_Data.GetAllDBEventsNames(EventsTable, ref this.m_FatherNames, true);
                        this.m_BuildSeriesSpcialColumns.m_FatherFieldIndex = ColIndex;
                        break;
                    }
                    ColIndex++;
                } while (ColIndex != LastColumn + 1);
            }
        }
    }
}
