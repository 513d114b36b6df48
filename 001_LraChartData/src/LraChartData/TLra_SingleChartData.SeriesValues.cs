/*
 * Converts chart series collections from one display type to another, resamples time series onto a
 * fixed granularity grid, and reads aggregated result columns into series. ConvertByDisplayOptions
 * either retypes over-time series in place or folds them into single-value bar/line series built
 * from per-display-value totals, and CanConvertByDisplayOptions decides which of these conversions
 * are allowed. ConvertToPerCount pairs the series with the count chart's series through
 * BuildSIBySICount and then copies axis and dimension settings. FillZeroes and FillValues build a
 * temporary series over the grid and copy it back with AssignValues. SetValuesForSeries reads one
 * Y column and then the statistic columns after it, moving the shared ColIndex forward for the
 * next series.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

using Analysis.ApiDL;

using ADODB;
using ADOInt;





using LraConstants;
using LRTypes;
using LraSeries;
using ValuesData;

namespace LraChartData
{
    public partial class TLra_SingleChartData : TLra_ChartData
    {
        /// <summary>
        /// Treats the display type's ordinal as a bit position in OverTimeDisplayTypes, so ordinal
        /// 3 tests the bit with value 8; ordinals of 16 or more return false before the shift is
        /// done.
        /// </summary>
        private static bool IsOverTimeDisplayType(TDisplayType DisplayType)
        {
            return (byte)DisplayType < 16 && ((int)LRTypes.Units.LRTypes.OverTimeDisplayTypes & (1 << (byte)DisplayType)) != 0;
        }

        /// <summary>
        /// Depends on the enum order: every type whose ordinal lies from BAR_DIAGRAM through
        /// LINE_DIAGRAM, both included, counts as single-value.
        /// </summary>
        private static bool IsSingleValueDisplayType(TDisplayType DisplayType)
        {
            return DisplayType >= TDisplayType.BAR_DIAGRAM && DisplayType <= TDisplayType.LINE_DIAGRAM;
        }

        /// <summary>
        /// DisplayValuesSet is narrowed to a byte, so only display values with ordinals 0 to 7 can
        /// ever test true; ordinal 2, for example, checks the bit with value 4.
        /// </summary>
        private static bool HasDisplayValue(TDisplayOptions DisplayOptions, TDisplayValues DisplayValue)
        {
            return ((byte)DisplayOptions.DisplayValuesSet & (1 << (byte)DisplayValue)) != 0;
        }

        /// <summary>
        /// Has three outcomes. If both types are over-time, the input is retyped in place and null
        /// is returned. If an over-time type goes to a single-value type, a new series info is
        /// returned. In every other case the result is null, so callers must check for null before
        /// using it.
        /// </summary>
        protected internal TLra_SeriesInfo ConvertByDisplayOptions(TLra_SeriesInfo InSeriesInfo, TDisplayOptions InDisplayOptions)
        {
            string ErrorMessage = null;
            TDisplayValues i;
            TLra_SeriesInfo ResultSeriesInfo;
            int Index;
            TLra_Series FromSeries, ToSeries;
            TColumnTypes Attribute;
            double YValueToAdd;
            bool BothOverTime, ToSingleValue;
            // Holds one slot per display value from S_TIME to OTHER_TIME, indexed by ordinal; only
            // the measure branch below uses it.
            TLra_Series[] ColumnArray = new TLra_Series[6];
            ResultSeriesInfo = null;
            TStringList SeriesOwnerMsrsList;
            // In this case no new objects are made: the options and each series' DisplayType are
            // overwritten on the input itself.
            BothOverTime = IsOverTimeDisplayType(InSeriesInfo.DisplayType) && IsOverTimeDisplayType(InDisplayOptions.DisplayType);
            if (BothOverTime)
            {
                InSeriesInfo.DisplayOptions = InDisplayOptions;
                int stop = InSeriesInfo.GetSeriesCount() - 1;
                for (Index = 0; Index <= stop; Index++)
                {
                    InSeriesInfo.GetSeries(Index).DisplayType = InDisplayOptions.DisplayType;
                }
            }
            // Excludes the BothOverTime case, so the two branches below can run only for an
            // over-time source with a single-value target.
            ToSingleValue = !BothOverTime && IsOverTimeDisplayType(InSeriesInfo.DisplayType) && IsSingleValueDisplayType(InDisplayOptions.DisplayType);
            // Non-measure layout: each input series becomes one output series, and each of its
            // points is the total of one selected display value.
            if (ToSingleValue && !InDisplayOptions.DisplayValIsMsr)
            {
                ResultSeriesInfo = new TLra_SeriesInfo();
                {
                    int stop = InSeriesInfo.GetSeriesCount() - 1;
                    for (Index = 0; Index <= stop; Index++)
                    {
                        FromSeries = InSeriesInfo.GetSeries(Index);
                        ToSeries = CreateSeries(InDisplayOptions.DisplayType);
                        ToSeries.Title = FromSeries.Title;
                        // The dimension values array is cloned so the new series does not share
                        // the same array instance with its source.
                        ToSeries.DimVals = (object[])FromSeries.DimVals.Clone();
                        ToSeries.ValTypeStr = FromSeries.ValTypeStr;
                        ToSeries.PathID = FromSeries.PathID;
                        ToSeries.SQLId = FromSeries.SQLId;
                        ToSeries.YValuesRepresent = TYValuesRepresent.Y_IS_OTHER;
                        // The new series points back to its source but is marked as not owning it,
                        // so the source stays with InSeriesInfo.
                        ToSeries.RefSeries = FromSeries;
                        ToSeries.OwnRefSeries = false;
                        ToSeries.MeasureDescribe = FromSeries.MeasureDescribe;
                        // Steps through the enum by casting to byte and adding one, because the
                        // loop variable is an enum.
                        for (i = TDisplayValues.S_TIME; i <= TDisplayValues.OTHER_TIME; i = (TDisplayValues)((byte)i + 1))
                        {
                            if (HasDisplayValue(InDisplayOptions, i))
                            {
                                Attribute = LraConstants.Units.LraConstants.FromDisplayValueToColumnType[(int)i];
                                // ErrorMessage is declared once for the whole method and is never
                                // cleared between calls; a total is added only while it is still
                                // null or empty after the call.
                                YValueToAdd = FromSeries.GetTotalValue(Attribute, ref ErrorMessage);

                                if (string.IsNullOrEmpty(ErrorMessage))
                                {
                                    // The point label is the display value's UI string, so the X
                                    // axis shows categories such as the time kinds rather than
                                    // time positions.
                                    ToSeries.Add(YValueToAdd, LraConstants.Units.LraConstants.DisplayValuesUIStrs[(int)i], TColor.clDefault, -2, -1);
                                }
                            }
                        }
                        ResultSeriesInfo.AddSeries(ToSeries);
                    }
                }
                // The result has no time-based X axis, and both axis titles are cleared because
                // the axes no longer show time against value.
                ResultSeriesInfo.HasTimeBasedXAxis = false;
                ResultSeriesInfo.SetAxisTitle(TAxes.GR_YAXIS, "");
                ResultSeriesInfo.SetAxisTitle(TAxes.GR_XAXIS, "");
                ResultSeriesInfo.SameValDims.Assign(InSeriesInfo.SameValDims);
                ResultSeriesInfo.EnableHostMonitor = InSeriesInfo.EnableHostMonitor;
                ResultSeriesInfo.GraphName = InSeriesInfo.GraphName;
                ResultSeriesInfo.OrginalGraphName = InSeriesInfo.OrginalGraphName;
                ResultSeriesInfo.NumberOfGroupBy = InSeriesInfo.NumberOfGroupBy;
                {
                    // Dimensions are copied one at a time from the source into the new series
                    // info.
                    int stop = InSeriesInfo.GetDimensionListCount() - 1;
                    for (Index = 0; Index <= stop; Index++)
                    {
                        ResultSeriesInfo.AddDimension(InSeriesInfo.GetDimension(Index));
                    }
                }
                ResultSeriesInfo.PathIdDimensionIndex = InSeriesInfo.PathIdDimensionIndex;
                ResultSeriesInfo.SQLIdDimensionIndex = InSeriesInfo.SQLIdDimensionIndex;
                ResultSeriesInfo.HasContinuousAxis = false;
                ResultSeriesInfo.DisplayOptions = InDisplayOptions;
                ResultSeriesInfo.AbosuteTime = false;
                ResultSeriesInfo.LineDimensionIndex = -1;
            }

            // Measure layout, which swaps series and points: one output series per selected
            // display value, with one point per input series labelled by that series' title.
            if (ToSingleValue && InDisplayOptions.DisplayValIsMsr)
            {
                ResultSeriesInfo = new TLra_SeriesInfo();
                // The group-by list becomes the legend only for line diagrams and is always used
                // for the point dimensions. It is freed right after Assign, which copies the
                // strings into the target lists.
                SeriesOwnerMsrsList = GetGroupByList(true);
                if (InDisplayOptions.DisplayType == TDisplayType.LINE_DIAGRAM)
                {
                    ResultSeriesInfo.LegendDims.Assign(SeriesOwnerMsrsList);
                }
                else
                {
                    ResultSeriesInfo.LegendDims.Clear();
                }
                ResultSeriesInfo.PointDims.Assign(SeriesOwnerMsrsList);
                SeriesOwnerMsrsList.Free();
                for (i = TDisplayValues.S_TIME; i <= TDisplayValues.OTHER_TIME; i = (TDisplayValues)((byte)i + 1))
                {
                    // Slots for display values that are not selected stay null, so the later loops
                    // skip them.
                    ColumnArray[(int)i] = null;
                    if (HasDisplayValue(InDisplayOptions, i))
                    {
                        ToSeries = CreateSeries(InDisplayOptions.DisplayType);
                        ColumnArray[(int)i] = ToSeries;
                        ToSeries.Title = LraConstants.Units.LraConstants.DisplayValuesUIStrs[(int)i];
                        ToSeries.YValuesRepresent = TYValuesRepresent.Y_IS_OTHER;
                        // When there is a legend, ValDescribes is resized to the number of input
                        // series, keeping any existing entries, so that the loop below can write
                        // describe number Index into slot Index.
                        if (ResultSeriesInfo.LegendDims.Count > 0)
                        {
                            TLra_MeasureDescribe[] OldValDescribes = ToSeries.ValDescribes;
                            TLra_MeasureDescribe[] NewValDescribes = new TLra_MeasureDescribe[System.Math.Max(InSeriesInfo.GetSeriesCount(), 0)];
                            if (OldValDescribes != null)
                            {
                                System.Array.Copy(OldValDescribes, NewValDescribes, System.Math.Min(OldValDescribes.Length, NewValDescribes.Length));
                            }
                            ToSeries.ValDescribes = NewValDescribes;
                        }
                    }
                }
                {
                    int stop = InSeriesInfo.GetSeriesCount() - 1;
                    for (Index = 0; Index <= stop; Index++)
                    {
                        FromSeries = InSeriesInfo.GetSeries(Index);
                        for (i = TDisplayValues.S_TIME; i <= TDisplayValues.OTHER_TIME; i = (TDisplayValues)((byte)i + 1))
                        {
                            // Each input series gives at most one point to each selected
                            // display-value series, and the display values are visited in enum
                            // order.
                            ToSeries = ColumnArray[(int)i];
                            if (ToSeries != null)
                            {
                                Attribute = LraConstants.Units.LraConstants.FromDisplayValueToColumnType[(int)i];
                                YValueToAdd = FromSeries.GetTotalValue(Attribute, ref ErrorMessage);

                                if (string.IsNullOrEmpty(ErrorMessage))
                                {
                                    ToSeries.Add(YValueToAdd, FromSeries.Title, TColor.clDefault, FromSeries.PathID, FromSeries.SQLId);
                                    // Count - 1 is the point just added, so the point's dimension
                                    // values and value type belong to the source series that
                                    // supplied its total.
                                    ToSeries.set_PtDimVals(ToSeries.Count - 1, (object[])FromSeries.DimVals.Clone());
                                    ToSeries.set_PtValTypeStr(ToSeries.Count - 1, FromSeries.ValTypeStr);
                                }

                                // The source is recorded even when its total could not be added.
                                // RefSeriesList therefore always has one entry per input series,
                                // while Count can be smaller.
                                ToSeries.RefSeriesList.Add(FromSeries);
                                if (ResultSeriesInfo.LegendDims.Count > 0)
                                {
                                    ToSeries.ValDescribes[Index] = FromSeries.MeasureDescribe;
                                }
                            }
                        }
                    }
                }
                // Output series are added in display-value order, and slots that are not selected
                // are left out.
                for (i = TDisplayValues.S_TIME; i <= TDisplayValues.OTHER_TIME; i = (TDisplayValues)((byte)i + 1))
                {
                    if (ColumnArray[(int)i] != null)
                    {
                        if (ResultSeriesInfo.LegendDims.Count > 0)
                        {
                            // Only series that got per-point measure describes are flagged to use
                            // them.
                            ColumnArray[(int)i].ValActivesUsed = true;
                        }
                        ResultSeriesInfo.AddSeries(ColumnArray[(int)i]);
                    }
                }
                ResultSeriesInfo.HasTimeBasedXAxis = false;
                ResultSeriesInfo.SetAxisTitle(TAxes.GR_YAXIS, "");
                ResultSeriesInfo.SetAxisTitle(TAxes.GR_XAXIS, "");
                ResultSeriesInfo.SameValDims.Assign(InSeriesInfo.SameValDims);
                ResultSeriesInfo.EnableHostMonitor = InSeriesInfo.EnableHostMonitor;
                ResultSeriesInfo.GraphName = InSeriesInfo.GraphName;
                ResultSeriesInfo.OrginalGraphName = InSeriesInfo.OrginalGraphName;
                ResultSeriesInfo.NumberOfGroupBy = InSeriesInfo.NumberOfGroupBy;
                {
                    int stop = InSeriesInfo.GetDimensionListCount() - 1;
                    for (Index = 0; Index <= stop; Index++)
                    {
                        ResultSeriesInfo.AddDimension(InSeriesInfo.GetDimension(Index));
                    }
                }
                ResultSeriesInfo.PathIdDimensionIndex = InSeriesInfo.PathIdDimensionIndex;
                ResultSeriesInfo.SQLIdDimensionIndex = InSeriesInfo.SQLIdDimensionIndex;
                ResultSeriesInfo.HasContinuousAxis = false;
                ResultSeriesInfo.DisplayOptions = InDisplayOptions;
                ResultSeriesInfo.AbosuteTime = false;
                // Uses -2 here and -1 in the non-measure branch, so callers can tell the two
                // layouts apart by this value.
                ResultSeriesInfo.LineDimensionIndex = -2;
            }
            return ResultSeriesInfo;
        }


        /// <summary>
        /// Builds a per-count view of InSeriesInfo by combining it with a freshly updated series
        /// info from m_CountChartData, using that chart's base display options, measure type code
        /// and event type.
        /// </summary>
        protected internal TLra_SeriesInfo ConvertToPerCount(TLra_SeriesInfo InSeriesInfo)
        {
            TLra_SeriesInfo ResultSeriesInfo;
            int Index;
            TLra_SeriesInfo TempSeriesInfo;
            string LabelFormatMask, XTitle;
            int OrginalY;
            TStringList LegendDims;
            TLra_SeriesInfo CountSeriesInfo = m_CountChartData.UpdateSeriesInfo(m_CountChartData.BaseDisplayOptions);
            // Legend names are built only when there is more than one Y column in either of the
            // two GetNumOfYs counts; otherwise null is passed to BuildSIBySICount.
            if (GetNumOfYs(true) > 1 || GetNumOfYs(false) > 1)
            {
                LegendDims = new TStringList();
                OrginalY = 0;
                {
                    int stop = GetNumOfYs(true);
                    // OrginalY starts at column 0 and GetNextYColumn moves it forward, so each
                    // pass takes the multi-dimension title of the next Y column.
                    for (Index = 1; Index <= stop; Index++)
                    {
                        LegendDims.Add(m_Lra_Data.GetMultiDimTitle(OrginalY));
                        GetNextYColumn(ref OrginalY);
                    }
                }
            }
            else
            {
                LegendDims = null;
            }
            ResultSeriesInfo = LraSeries.Units.LraSeries.BuildSIBySICount(InSeriesInfo, CountSeriesInfo, LegendDims, m_CountChartData.GetMsrTypeCode(), m_CountChartData.GetEventType());
            LegendDims.Free();
            ResultSeriesInfo.HasTimeBasedXAxis = InSeriesInfo.HasTimeBasedXAxis;
            ResultSeriesInfo.EnableHostMonitor = InSeriesInfo.EnableHostMonitor;
            ResultSeriesInfo.GraphName = m_ChartTitle;
            ResultSeriesInfo.OrginalGraphName = m_OrginalChartTitle;
            if (m_StandradMonitor)
            {
                // For a standard monitor the group-by count is the sum of the basic and additional
                // group-by items; otherwise the value set by BuildSIBySICount is kept.
                ResultSeriesInfo.NumberOfGroupBy = m_Lra_Data.GroupByObj.BasicGroupBy.GroupByItemsCount + m_Lra_Data.GroupByObj.AdditionalGroupBy.GroupByItemsCount;
            }
            // The time format has each "nn" replaced with "mm" before it is appended to the X-axis
            // title.
            LabelFormatMask = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(GetTimeFormatString(), "nn", "mm");
            // The title reads AbosuteTime as set by BuildSIBySICount, before it is forced to false
            // further down.
            if (ResultSeriesInfo.AbosuteTime)
            {
                XTitle = string.Concat(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ABSOLUTE_SCENARIO_TIME"), LabelFormatMask);
            }
            else
            {
                XTitle = string.Concat(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELAPSED_SCENARIO_TIME"), LabelFormatMask);
            }
            ResultSeriesInfo.SetAxisTitle(TAxes.GR_XAXIS, XTitle);
            ResultSeriesInfo.SetAxisTitle(TAxes.GR_YAXIS, InSeriesInfo.GetAxisTitle(TAxes.GR_YAXIS));
            {
                int stop = InSeriesInfo.GetDimensionListCount() - 1;
                for (Index = 0; Index <= stop; Index++)
                {
                    ResultSeriesInfo.AddDimension(InSeriesInfo.GetDimension(Index));
                }
            }
            ResultSeriesInfo.SameValDims.Assign(InSeriesInfo.SameValDims);
            ResultSeriesInfo.PathIdDimensionIndex = InSeriesInfo.PathIdDimensionIndex;
            ResultSeriesInfo.SQLIdDimensionIndex = InSeriesInfo.SQLIdDimensionIndex;
            // TempSeriesInfo is the same object as ResultSeriesInfo, so these settings apply to
            // the returned result.
            TempSeriesInfo = ResultSeriesInfo;
            TempSeriesInfo.LineDimensionIndex = -1;
            TempSeriesInfo.HasContinuousAxis = InSeriesInfo.HasContinuousAxis;
            TempSeriesInfo.DisplayOptions = InSeriesInfo.DisplayOptions;
            TempSeriesInfo.AbosuteTime = false;
            return ResultSeriesInfo;
        }


        /// <summary>
        /// Allows over-time to over-time only when both options agree on AbsoluteTime, and allows
        /// over-time to single-value with no such check. ConvertByDisplayOptions does not check
        /// AbsoluteTime, so this test is the one that enforces it.
        /// </summary>
        protected internal bool CanConvertByDisplayOptions(TDisplayOptions FromDisplayOptions, TDisplayOptions ToDisplayOptions)
        {
            bool CanConvertByDisplayOptionsRet;
            CanConvertByDisplayOptionsRet = IsOverTimeDisplayType(FromDisplayOptions.DisplayType) && IsOverTimeDisplayType(ToDisplayOptions.DisplayType) && FromDisplayOptions.AbsoluteTime == ToDisplayOptions.AbsoluteTime;
            if (!CanConvertByDisplayOptionsRet)
            {
                CanConvertByDisplayOptionsRet = IsOverTimeDisplayType(FromDisplayOptions.DisplayType) && IsSingleValueDisplayType(ToDisplayOptions.DisplayType);
            }
            return CanConvertByDisplayOptionsRet;
        }

        protected internal override data.TLra_Data GetDataObj()
        { data.TLra_Data TLra_SingleChartData_GetDataObjRet;
            TLra_SingleChartData_GetDataObjRet = m_Lra_Data;
            return TLra_SingleChartData_GetDataObjRet;
        }


        /// <summary>
        /// A null or empty m_FirstGDColName falls back to the measurement-column resource string.
        /// </summary>
        protected internal override string GetFirstDataColName()
        { string GetFirstDataColNameRet;
            if (!string.IsNullOrEmpty(m_FirstGDColName))
            {
                GetFirstDataColNameRet = m_FirstGDColName;
            }
            else
            {
                GetFirstDataColNameRet = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MEASUREMENT_COLUMN_NAME");
            }
            return GetFirstDataColNameRet;
        }


        /// <summary>
        /// Returns raw text unless m_IdsToStrs is set. Otherwise the checks run in order: the
        /// father field is looked up by name, the path ID dimension is turned into a tree path, and
        /// any other field with an entry in m_IdsDims is turned into a short name.
        /// </summary>
        protected internal string GetFieldText([In] object V, int FieldIndex)
        { string GetFieldTextRet = null;
            int IdValue;
            MsrsTree.TMsrTreeItem ThisMsrTreeItem;
            if (!m_IdsToStrs)
            {
                GetFieldTextRet = Borland.Vcl.Units.Variants.VarToStr(V);
            }
            else if (FieldIndex == m_BuildSeriesSpcialColumns.m_FatherFieldIndex)
            {
                // The value's text is used as a key in the name=value list of father names.
                GetFieldTextRet = m_FatherNames.get_Values(Borland.Vcl.Units.Variants.VarToStr(V));
            }
            else if (FieldIndex == m_BuildSeriesSpcialColumns.m_PathIdDimensionIndex)
            {
                IdValue = System.Convert.ToInt32(V);
                ThisMsrTreeItem = null;
                // Negative IDs skip the tree lookup, and an ID that is not found also gives an
                // empty string.
                if (IdValue >= 0)
                {
                    ThisMsrTreeItem = MsrsTree.Units.MsrsTree.GMsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(IdValue);
                }
                if (ThisMsrTreeItem != null)
                {
                    GetFieldTextRet = ThisMsrTreeItem.BuildPath(true);
                }
                else
                {
                    GetFieldTextRet = "";
                }
            }
            else
            {
                // m_IdsDims is indexed directly by FieldIndex, so it must have a slot for every
                // field index passed in.
                if (m_BuildSeriesSpcialColumns.m_IdsDims[FieldIndex] != null)
                {
                    IdValue = System.Convert.ToInt32(V);
                    if (!m_BuildSeriesSpcialColumns.m_IdsDims[FieldIndex].GetShortName(IdValue, ref GetFieldTextRet))
                    {
                        // When GetShortName reports failure, a resource text for a missing SQL
                        // dimension value is returned instead.
                        GetFieldTextRet = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_SQL_DIM_VAL");
                    }
                }
                else
                {
                    GetFieldTextRet = Borland.Vcl.Units.Variants.VarToStr(V);
                }
            }
            return GetFieldTextRet;
        }


        /// <summary>
        /// Reads the column value from aDataTable's current row and passes it to the overload
        /// above.
        /// </summary>
        protected internal string GetFieldText(DataTableHelper aDataTable, int FieldIndex)
        { string GetFieldTextRet;
            GetFieldTextRet = GetFieldText(aDataTable.GetColumnValue(FieldIndex), FieldIndex);
            return GetFieldTextRet;
        }



        /// <summary>
        /// Rebuilds Series on a grid of Count + 1 points from MinValue with step Granularity. For
        /// example, MinValue 0, MaxValue 10 and Granularity 2 give Count 5 and X values 0, 2, 4, 6,
        /// 8, 10. Grid points with no matching point get Y 0, and matching points are copied or
        /// rescaled for buckets that are cut short.
        /// </summary>
        protected internal void FillZeroes(TLra_Series Series, double MinValue, double MaxValue, double FilterMin, double FilterMax, [DefaultParameterValue(false)] bool AbsoluteTime)
        { 
            bool AddTime = true;
            float Granularity = 0;
            int I;
            double YValue, X, FromValue, ToValue;
            bool Found;
            int Count;
            TLra_Series Result = CreateSeries(Series.DisplayType);
            try
            {
                I = 0;
                GetGranularity(ref Granularity);
                Count = (int)System.Math.Round((MaxValue - MinValue) / Granularity);
                bool Sorted = Series.IsSortByX();
                // Per-point counts are kept only for average-type representations, from
                // Y_IS_AVERAGE through Y_IS_WEIGHTED_AVERAGE, and only when the source already has
                // them.
                Result.YCountExist = Series.YValuesRepresent >= TYValuesRepresent.Y_IS_AVERAGE && Series.YValuesRepresent <= TYValuesRepresent.Y_IS_WEIGHTED_AVERAGE && Series.YCountExist;
                LraTime.Units.LraTime.InitTimeStructureQuick();
                int TempBottomLine = 0;
                {
                    int stop = Count;
                    for (int J = TempBottomLine; J <= stop; J++)
                    {
                        X = (double)J * Granularity + MinValue;
                        // ToValue is the bucket length, cut short at MaxValue. With MinValue 0,
                        // MaxValue 9 and Granularity 2, the bucket at X 8 gets ToValue 1.
                        if (X + Granularity > MaxValue)
                        {
                            ToValue = MaxValue - X;
                        }
                        else
                        {
                            ToValue = Granularity;
                        }
                        // FromValue is the bucket length cut short at FilterMax, in the same way
                        // ToValue is cut at MaxValue.
                        if (X + Granularity > FilterMax)
                        {
                            FromValue = FilterMax - X;
                        }
                        else
                        {
                            FromValue = Granularity;
                        }
                        // For date-time series the grid X is converted with GetTimeStructureQuick
                        // before matching, offset by the result start time when AbsoluteTime is
                        // set. Series X values must therefore already be in those converted units.
                        if (Series.DateTime == AddTime)
                        {
                            if (AbsoluteTime)
                            {
                                X = (double)LraTime.Units.LraTime.GetTimeStructureQuick((float)X, (int)System.Math.Round((double)m_Result.StartTime.AbsoluteTime), false);
                            }
                            else
                            {
                                X = (double)LraTime.Units.LraTime.GetTimeStructureQuick((float)X, 0, false);
                            }
                        }
                        if (!Sorted)
                        {
                            I = 0;
                        }
                        Found = true;
                        // Points match when they are within 1e-7 of the grid X. Found stays true
                        // when no match is found, and a sorted scan stops as soon as it passes X.
                        while (I < Series.Count && Found)
                        {
                            if (Sorted && Series.XValues[I] > X + 0.0000001)
                                break;
                            if (System.Math.Abs(Series.XValues[I] - X) > 0.0000001)
                            {
                                I++;
                            }
                            else
                            {
                                Found = false;
                            }
                        }
                        if (Found)
                        {
                            // With no matching point, the grid point gets Y 0 and the bucket
                            // length is recorded as its count.
                            Result.AddXY(X, 0);
                            Result.UpdateCnt(ToValue);
                        }
                        else
                        {
                            if (Result.YCountExist)
                            {
                                // When counts exist, the point's stored count takes the place of
                                // the FilterMax-based length as the scale numerator.
                                FromValue = Series.YCountValues[I];
                            }
                            // Rescales for unequal lengths. For example, FromValue 2, ToValue 1
                            // and Y 10 give 20. A zero or equal length keeps Y unchanged.
                            if (FromValue != ToValue && FromValue > 0.0 && ToValue > 0.0)
                            {
                                YValue = FromValue / ToValue * Series.YValues[I];
                            }
                            else
                            {
                                YValue = Series.YValues[I];
                            }
                            Result.AddXY(X, YValue);
                            Result.UpdateCnt(ToValue);
                        }
                    }
                }
                // Series takes the grid values, and Result is freed in the finally block even if
                // an exception is thrown.
                Series.AssignValues(Result);
            }
            finally
            {
                Result.Free();
            }
        }


        /// <summary>
        /// Resamples Series onto Count + 1 grid points. A grid X outside the series' X range gets
        /// 0, an exact X match is copied, and any other point is linearly interpolated between its
        /// neighbours.
        /// </summary>
        protected internal void FillValues(TLra_Series Series, double MinValue, double MaxValue, [DefaultParameterValue(false)] bool AbsoluteTime)
        { 
            double X, BeforeX, AfterX, BeforeY, AfterY;
            float Granularity = 0;
            int I, Count;
            int BeforeIndex = 0, AfterIndex = 0;
            double CommonMinX, CommonMaxX;
            bool Found;
            TLra_Series Result = CreateSeries(Series.DisplayType);
            bool Sorted = Series.IsSortByX();
            try
            {
                GetGranularity(ref Granularity);
                I = 0;
                LraTime.Units.LraTime.InitTimeStructureQuick();
                // Starts from sentinels of ±2147483647. For an empty series the minimum stays
                // above the maximum, so every grid point falls outside the range and gets 0.
                CommonMinX = 2.147483647E+9;
                CommonMaxX = -2.147483647E+9;
                int TempBottomLine = 0;
                {
                    int stop = Series.Count - 1;
                    for (int J = TempBottomLine; J <= stop; J++)
                    {
                        if (Series.XValues[J] < CommonMinX)
                        {
                            CommonMinX = Series.XValues[J];
                        }
                        if (Series.XValues[J] > CommonMaxX)
                        {
                            CommonMaxX = Series.XValues[J];
                        }
                    }
                }
                
                Count = (int)System.Math.Round((MaxValue - MinValue) / Granularity);
                int OP;
                {
                    int stop = Count;
               
                    for (OP = 0; OP <= stop; OP++)
                    {
                        // Only date-time series get the MinValue offset and the time conversion;
                        // other series use plain multiples of Granularity starting from 0.
                        X = (double)OP * Granularity;
                        if (Series.DateTime)
                        {
                            X = X + MinValue;
                            if (AbsoluteTime)
                            {
                                X = (double)LraTime.Units.LraTime.GetTimeStructureQuick((float)X, (int)System.Math.Round((double)m_Result.StartTime.AbsoluteTime), false);
                            }
                            else
                            {
                                X = (double)LraTime.Units.LraTime.GetTimeStructureQuick((float)X, 0, false);
                            }
                        }
                        if (X < CommonMinX || X > CommonMaxX)
                        {
                            Result.AddXY(X, 0);
                        }
                        else
                        {
                            Found = true;
                            if (!Sorted)
                            {
                                I = 0;
                            }
                            while (I < Series.Count && Found)
                            {
                                // Uses exact equality, unlike the 1e-7 tolerance in FillZeroes. As
                                // there, Found being true means no match.
                                Found = !(Series.XValues[I] == X);
                                if (Sorted && Found && Series.XValues[I] > X)
                                    break;
                                if (Found)
                                {
                                    I++;
                                }
                            }
                            if (Found)
                            {
                                if (Sorted)
                                {
                                    // For a sorted series, walks back from I - 1 to the last X
                                    // strictly below the grid X, and the point after it becomes
                                    // the upper neighbour.
                                    BeforeIndex = I - 1;
                                    if (BeforeIndex >= 0)
                                    {
                                        while (!(Series.XValues[BeforeIndex] < X))
                                        {
                                            BeforeIndex--;
                                            if (BeforeIndex < 0)
                                                break;
                                        }
                                    }
                                    AfterIndex = BeforeIndex + 1;
                                }
                                else
                                {
                                    LocateBeforeAfter(Series, X, ref BeforeIndex, ref AfterIndex);
                                }
                                // A grid point without valid neighbours on both sides gets 0.
                                if (!(BeforeIndex >= 0 && AfterIndex >= 0 && AfterIndex < Series.Count))
                                {
                                    Result.AddXY(X, 0);
                                }
                                else
                                {
                                    BeforeX = Series.XValues[BeforeIndex];
                                    BeforeY = Series.YValues[BeforeIndex];
                                    AfterX = Series.XValues[AfterIndex];
                                    AfterY = Series.YValues[AfterIndex];
                                    // Example: neighbours (0, 10) and (4, 30) with X 1 give 10 +
                                    // 20 / 4 × 1 = 15. If the neighbours are within 1e-6 of each
                                    // other, or X is within 1e-6 of the lower one, no point is
                                    // added at all.
                                    if (System.Math.Abs(AfterX - BeforeX) > 0.000001 && X - BeforeX > 0.000001)
                                    {
                                        Result.AddXY(X, BeforeY + (AfterY - BeforeY) / (AfterX - BeforeX) * (X - BeforeX));
                                    }
                                }
                            }
                            else
                            {
                                // On an exact match the source point is copied as it is.
                                Result.AddXY(Series.XValues[I], Series.YValues[I]);
                            }
                        }
                    }
                }
                Series.AssignValues(Result);
            }
            finally
            {
                Result.Free();
            }
        }



        /// <summary>
        /// Moves ColIndex to the column after Y and reads the consecutive statistic columns into
        /// Series until it reaches NumValues or an aggregation not listed below. For example, with
        /// Y at 3, MIN at 4, MAX at 5 and a different column at 6, ColIndex ends at 6, ready for
        /// the next read.
        /// </summary>
        protected internal void UpdateRealStatisticValues(DataTableHelper aDataTable, ref int ColIndex, int NumValues, TLra_Series Series)
        {
            bool MustExit = false;
            ColIndex += 1;
            analysis_server_driver.TAggResult AggResult;
            double Value;
            selectstring.TLra_SelectStringData selectStringObj = m_Lra_Data.SelectStringObj.BasicSelectString;
            {
                while (ColIndex < NumValues && !MustExit)
                {
                    Value = aDataTable.AsDouble(ColIndex);
                    AggResult = selectStringObj.GetResultAgg(ColIndex);
                    switch (AggResult)
                    {
                        case analysis_server_driver.TAggResult.Y_MINIMUM:
                            Series.UpdateYMin(Value);
                            break;
                        case analysis_server_driver.TAggResult.Y_MAXIMUM:
                            Series.UpdateYMax(Value);
                            break;
                        case analysis_server_driver.TAggResult.Y_SUMMATION:
                            Series.UpdateSS(Value);
                            break;
                        case analysis_server_driver.TAggResult.Y_CNT:
                            Series.UpdateCnt(Value);
                            break;
                        case analysis_server_driver.TAggResult.MSR_ID:
                            // The measure ID arrives as a double and is rounded to an integer.
                            Series.MeasureDescribe.ID = (int)System.Math.Round(Value);
                            break;
                        default:
                            MustExit = true;
                            break;
                    }
                    if (!MustExit)
                    {
                        ColIndex += 1;
                    }
                }
            }
        }


        /// <summary>
        /// The column at ColIndex must not be a statistic column, that is Y_MINIMUM or any later
        /// aggregation in the enum; otherwise ELra_InvalidSelectOrder is thrown. ColIndex itself is
        /// not changed.
        /// </summary>
        protected internal void CheckSelectOrder(ref int ColIndex)
        {
            analysis_server_driver.TAggResult AggResult = m_Lra_Data.SelectStringObj.BasicSelectString.GetResultAgg(ColIndex);
            if (AggResult >= analysis_server_driver.TAggResult.Y_MINIMUM)
            {
                throw new ELra_InvalidSelectOrder(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FIRST_COLUMN_NOT_Y"));
            }
        }

        /// <summary>
        /// Numeric-X form: checks the column order, adds the point (X, Y) from the Y column, then
        /// reads the statistic columns after it.
        /// </summary>
        protected internal void SetValuesForSeries(DataTableHelper aDataTable, double X, object[] PtDimVals, string PtValTypeStr, TColor Color, ref int ColIndex, int NumValues, TLra_Series Series)
        {
            double Y;
            CheckSelectOrder(ref ColIndex);
            Y = aDataTable.AsDouble(ColIndex);
            Series.AddXY(X, Y);
            UpdateRealStatisticValues(aDataTable, ref ColIndex, NumValues, Series);
        }
        /// <summary>
        /// Label form: the point is added under label X with colour and measure IDs, then its
        /// dimension values and value type are set on the point just added at Count - 1, before the
        /// statistic columns are read.
        /// </summary>
        protected internal void SetValuesForSeries(DataTableHelper aDataTable, string X,  object[] PtDimVals, string PtValTypeStr, TColor Color, ref int ColIndex, int NumValues, TLra_Series Series, int MsrPathID, int MsrSQLID)
        {
            double Y;
            CheckSelectOrder(ref ColIndex);
            Y = aDataTable.AsDouble(ColIndex);
            Series.Add(Y, X, Color, MsrPathID, MsrSQLID);
            Series.set_PtDimVals(Series.Count - 1, PtDimVals);
            Series.set_PtValTypeStr(Series.Count - 1, PtValTypeStr);
            UpdateRealStatisticValues(aDataTable, ref ColIndex, NumValues, Series);
        }
    }
}
