/*
 * Checks configured alert rules against chart data, split into fixed time buckets, and collects
 * the alerts that fire. CheckAlerts divides the requested time range into equal buckets and picks
 * the rules that fit the mode. For each measurement a rule's condition names, it builds or reuses
 * a cached chart, filters and groups it like the caller's view, and finds the matching series.
 * BuildAndEvaluateRule then puts those series values into the condition text for each bucket and
 * appends a report when the condition evaluates true. Charts are cached in m_chartDocsMap under a
 * key made from definition file, filters, group-bys and granularity; BeginCheckAlerts and
 * EndCheckAlerts decide how long they live. The special-rule methods compare the bucket set of a
 * series with those of transactions or servers to add more alert records, and PrintSeriesAlerts
 * writes the current buckets to a text file.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using Borland.Delphi;

namespace DiagAlerts
{
    [TUnitName("DiagAlerts")]
    public partial class TAlertManager : IDisposable
    {
        /// <summary>
        /// StringReplace flags that replace every occurrence and ignore case, so a placeholder such
        /// as "[M1]" also matches "[m1]" in a condition.
        /// </summary>
        private const Borland.Vcl.TReplaceFlags ReplaceAllIgnoreCase = Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase;

        /// <summary>
        /// Set true by the constructor; CheckSummaryAlerts sets it false only while its inner
        /// CheckAlerts call runs and then restores the earlier value.
        /// </summary>
        internal bool m_AlertsNeeded;

        /// <summary>
        /// Rule definitions; each element is freed in Dispose, including rules assigned through the
        /// Rules property.
        /// </summary>
        internal TRule[] m_rules;

        /// <summary>
        /// Held as object and cast to TLra_ChartFactory at each use, so any other object stored
        /// here makes those casts yield null.
        /// </summary>
        internal object m_chartFactory;

        /// <summary>
        /// Chart cache mapping a key from ProduceCashingKey to the chart object it built; charts
        /// stored here are freed by CheckAlerts on exit, EndCheckAlerts or Dispose, depending on
        /// m_bChartsReservation.
        /// </summary>
        internal Borland.Vcl.TStringList m_chartDocsMap;

        /// <summary>
        /// While true, CheckAlerts leaves its charts cached after it returns; while false, each
        /// CheckAlerts call frees them in its finally block.
        /// </summary>
        internal bool m_bChartsReservation;

        /// <summary>
        /// Per-rule measurement data, filled by CheckAlerts, read and rescaled by
        /// BuildAndEvaluateRule, then freed and set to null when that rule is done.
        /// </summary>
        internal TMeasurmentsDataSet[] m_MsrDataSet;

        /// <summary>
        /// Bucket array of the latest CheckAlerts or CreateDummySetOfBuckets call; each call
        /// replaces it.
        /// </summary>
        internal TAlertsBucket[] m_Buckets;

        /// <summary>
        /// Taken from the "SpecialRules" key of the "Alerts" section of the analysis ini file, with
        /// true as the default.
        /// </summary>
        internal bool m_CalculateSpecialRules;

        /// <summary>
        /// Set at the end of Dispose so that a second Dispose call does nothing.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Ordinal, case-sensitive comparison in which null counts as the empty string, so null and
        /// "" are equal and the call sites need no null checks.
        /// </summary>
        private static bool StrEquals(string left, string right)
        {
            return string.Equals(left ?? string.Empty, right ?? string.Empty, StringComparison.Ordinal);
        }

        /// <summary>
        /// Copies the caller's basic filter dimensions and then the additional ones into the
        /// chart's filter. Each copy replaces the values of a dimension the chart already filters
        /// on. A dimension the chart has no filter for is added only when isDimensionRelevent
        /// accepts it; any other is skipped. Each target is cleared before its values are copied,
        /// so a dimension present in both sets ends up with only the additional set's values.
        /// </summary>
        internal void AddFiltersToChartData(ref object currentChartData, filterdata.TLra_FilterData basicFilters, filterdata.TLra_FilterData additionalFilters)
        {
            string discreteValue = default;
            LRTypes.TRangePair rangeValue = default;
            LRTypes.TRelatedContinuousDimensionValue relatedValue = default;
            // Pass 0 reads the basic filters and pass 1 the additional ones; this order decides
            // which set wins for a shared dimension name.
            for (int pass = 0; pass < 2; pass++)
            {
                filterdata.TLra_FilterData filterData;
                if (pass == 0)
                {
                    filterData = basicFilters;
                }
                else
                {
                    filterData = additionalFilters;
                }
                int dimCount = filterData.DimensionCount;
                for (int dimIndex = 0; dimIndex < dimCount; dimIndex++)
                {
                    dimension.TLra_Dimension sourceDim = filterData.GetDimensionObj(dimIndex);
                    dimension.TLra_Dimension targetDim = null;
                    if (sourceDim != null)
                    {
                        // The same object is used both as TLra_ChartData and as
                        // TLra_SingleChartData below, and the target is looked up by dimension
                        // name, not by object.
                        targetDim = (currentChartData as LraChartData.TLra_ChartData).GetFilterObject().GetDimensionObj(sourceDim.DimensionName);
                    }
                    if (targetDim != null)
                    {
                        // The existing values are dropped so the copy replaces, rather than
                        // extends, the chart's own filter on this dimension.
                        targetDim.ClearAll();
                    }
                    else if ((currentChartData as LraChartData.TLra_SingleChartData).isDimensionRelevent(sourceDim.DimensionName))
                    {
                        // AddDimension returns the dimension the chart now holds; clearing it
                        // leaves only the values copied from the source below.
                        targetDim = (currentChartData as LraChartData.TLra_SingleChartData).GetDataObject().GetFilterObject().AddDimension(sourceDim, true, false);
                        targetDim.ClearAll();
                    }
                    else
                    {
                        // A dimension the chart cannot use is not copied at all, and the next one
                        // is checked.
                        continue;
                    }
                    int valueCount = sourceDim.DimensionValuesCount;
                    for (int valueIndex = 0; valueIndex < valueCount; valueIndex++)
                    {
                        // The equality flag is copied inside the value loop, so for a source
                        // dimension with no values this method never sets the target's flag.
                        targetDim.EqualFlag = sourceDim.EqualFlag;
                        // The value type follows the dimension class: discrete dimensions give
                        // strings, continuous ones give range pairs, and any other class is read
                        // as a related continuous value.
                        if (sourceDim is dimension.TLra_DiscreteDimension)
                        {
                            sourceDim.GetDimensionValue(valueIndex, ref discreteValue);
                            targetDim.AddDimensionValue(discreteValue);
                        }
                        else if (sourceDim is dimension.TLra_ContinuousDimension)
                        {
                            sourceDim.GetDimensionValue(valueIndex, ref rangeValue);
                            targetDim.AddDimensionValue(rangeValue);
                        }
                        else
                        {
                            sourceDim.GetDimensionValue(valueIndex, ref relatedValue);
                            targetDim.AddDimensionValue(relatedValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds to the chart's additional group-by each name in groupBys that the chart finds
        /// relevant and that is in neither its basic nor its additional group-by, keeping the order
        /// of groupBys; irrelevant names are ignored.
        /// </summary>
        internal void AddGroupBysToChartData(ref object currentChartData, Borland.Vcl.TStringList groupBys)
        {
            LraChartData.TLra_ChartData chartData = currentChartData as LraChartData.TLra_ChartData;
            groupbydata.TLra_GroupByData basicGroupBy = chartData.DataObj.GroupByObj.BasicGroupBy;
            groupbydata.TLra_GroupByData additionalGroupBy = chartData.DataObj.GroupByObj.AdditionalGroupBy;
            int count = groupBys.Count;
            for (int index = 0; index < count; index++)
            {
                string dimName = groupBys.get_Strings(index);
                // Checking both group-by sets keeps a dimension from being grouped twice; for
                // example, a name already in the basic group-by is not added to the additional
                // one.
                if (chartData.isDimensionRelevent(dimName) && !basicGroupBy.IsDimensionExists(dimName) && !additionalGroupBy.IsDimensionExists(dimName))
                {
                    additionalGroupBy.AddGroupByItem(dimName);
                }
            }
        }

        /// <summary>
        /// Returns the first series of chart part 0 whose dimension values agree with dimVals. It
        /// returns null when no series agrees, when the chart is null or when it has no series
        /// info. Only names present in both lists are compared. When the chart plots more than one
        /// Y value, the series must also match the measurement through CheckSeriesName.
        /// </summary>
        internal LraSeries.TLra_Series LocateRelevantSeries(ref object currentChartData, Borland.Vcl.TStringList dimVals, string measurment)
        {
            LraSeries.TLra_Series found = null;
            Borland.Vcl.TStringList seriesDimVals = new Borland.Vcl.TStringList();
            LraChartData.TLra_ChartData chartData = currentChartData as LraChartData.TLra_ChartData;
            if (currentChartData != null && chartData.SeriesInfoCount != 0)
            {
                // Only chart part 0 is searched; series in any further part are not considered.
                int seriesCount = chartData[0].GetSeriesCount();
                for (int seriesIndex = 0; seriesIndex < seriesCount; seriesIndex++)
                {
                    // The list is reused for every series, so it is emptied before
                    // GetDimensionValueList fills it with this series' name=value pairs.
                    seriesDimVals.Clear();
                    (currentChartData as LraChartData.TLra_SingleChartData).GetDimensionValueList(chartData[0].GetSeries(seriesIndex), -1, seriesDimVals, true, true);
                    bool matches = true;
                    if (dimVals != null)
                    {
                        int dimCount = dimVals.Count;
                        for (int dimIndex = 0; dimIndex < dimCount; dimIndex++)
                        {
                            // When the search for "=" in a dimVals entry returns an empty result,
                            // the current series is rejected. This happens for every series, so
                            // such an entry makes the method return null.
                            if (string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(dimVals.get_Strings(dimIndex), "=")))
                            {
                                matches = false;
                                break;
                            }
                            string dimName = dimVals.get_Names(dimIndex);
                            string dimValue = dimVals.get_Values(dimName);
                            // A dimension the series does not carry is skipped, so dimVals may
                            // name more dimensions than the series has without rejecting it.
                            int position = seriesDimVals.IndexOfName(dimName);
                            if (position != -1)
                            {
                                // Example: dimVals holds "Server=A" and the series list holds
                                // "Server=B"; the values differ ordinally and the series is
                                // rejected. With "Server=A" in both lists it stays a candidate.
                                string seriesValue = seriesDimVals.get_Values(seriesDimVals.get_Names(position));
                                if (!StrEquals(seriesValue, dimValue))
                                {
                                    matches = false;
                                    break;
                                }
                            }
                        }
                    }
                    if (matches)
                    {
                        // With several Y values per series, the first series whose dimension
                        // values match and whose name also fits the measurement is taken; with a
                        // single Y value the first dimension match wins.
                        if ((currentChartData as LraChartData.TLra_SingleChartData).GetNumOfYs(true) > 1)
                        {
                            if (CheckSeriesName(chartData[0].GetSeries(seriesIndex).ValTypeStr, seriesDimVals, measurment))
                            {
                                found = chartData[0].GetSeries(seriesIndex);
                                break;
                            }
                        }
                        else
                        {
                            found = chartData[0].GetSeries(seriesIndex);
                            break;
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// True when valTypeStr is exactly the measurement in square brackets, or when any value in
        /// dimVals equals the measurement. Example: measurement "Resp" matches valTypeStr "[Resp]",
        /// or a list holding "Kind=Resp". All comparisons are ordinal and case-sensitive.
        /// </summary>
        internal bool CheckSeriesName(string valTypeStr, Borland.Vcl.TStringList dimVals, string measurement)
        {
            if (StrEquals(valTypeStr, "[" + measurement + "]"))
            {
                return true;
            }
            int count = dimVals.Count;
            for (int index = 0; index < count; index++)
            {
                if (StrEquals(dimVals.get_Values(dimVals.get_Names(index)), measurement))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Evaluates one rule over every bucket, using the measurement series that CheckAlerts
        /// stored in m_MsrDataSet for this rule. A bucket is evaluated only when its start time is
        /// found in every measurement series. The bracketed ids in the condition text are then
        /// replaced by the Y values at that time and by the rule's constants. When the evaluator
        /// returns true, a report is appended to the bucket. With no measurements, each bucket is
        /// evaluated with constants only.
        /// </summary>
        internal void BuildAndEvaluateRule(int ruleIndex, TAlertTimePropertiesPackage timeProperties, Borland.Vcl.TStringList dimVals, filterdata.TLra_Filter filters)
        {
            string condition = m_rules[ruleIndex].Condition;
            int msrCount = m_MsrDataSet == null ? 0 : m_MsrDataSet.Length;
            int[] searchStarts = new int[msrCount];
            int[] foundIndexes = new int[msrCount];
            // searchStarts holds, per measurement, the position passed by reference to
            // FindElement; it is set to 0 once here and kept across buckets, not reset per bucket.
            for (int msrIndex = 0; msrIndex < msrCount; msrIndex++)
            {
                searchStarts[msrIndex] = 0;
                foundIndexes[msrIndex] = -1;
            }
            for (int msrIndex = 0; msrIndex < msrCount; msrIndex++)
            {
                // X values are rescaled in place: multiplied by 86400 and rounded to whole
                // numbers, the same conversion IsTimeValueExist applies, so they can be compared
                // with the integer bucket start times. Because of checked, a result too large for
                // long throws OverflowException, which ends rule checking in CheckAlerts.
                double[] xValues = m_MsrDataSet[msrIndex].XVal;
                int valueCount = xValues == null ? 0 : xValues.Length;
                for (int valueIndex = 0; valueIndex < valueCount; valueIndex++)
                {
                    m_MsrDataSet[msrIndex].XVal[valueIndex] = checked((long)Math.Round(m_MsrDataSet[msrIndex].XVal[valueIndex] * 86400.0));
                }
            }
            int bucketCount = Buckets == null ? 0 : Buckets.Length;
            for (int bucketIndex = 0; bucketIndex < bucketCount; bucketIndex++)
            {
                // Each bucket starts again from the unchanged condition text, so the values put in
                // for one bucket never carry over to the next.
                string expression = condition;
                bool allFound = true;
                int startTime = Buckets[bucketIndex].StartTime;
                for (int msrIndex = 0; msrIndex < msrCount; msrIndex++)
                {
                    // Reset first so that, when FindElement throws the out-of-range exception, the
                    // index stays -1, which means not found.
                    foundIndexes[msrIndex] = -1;
                    try
                    {
                        foundIndexes[msrIndex] = m_MsrDataSet[msrIndex].FindElement(ref searchStarts[msrIndex], startTime);
                    }
                    catch (DiagAlertsExceptions.TIndexOutOfBoundException)
                    {
                    }
                    // One missing measurement is enough to skip the bucket: the condition is
                    // evaluated only when every series has a point at the bucket's start time.
                    if (foundIndexes[msrIndex] == -1)
                    {
                        allFound = false;
                    }
                }
                if (allFound)
                {
                    for (int msrIndex = 0; msrIndex < msrCount; msrIndex++)
                    {
                        // Replaces every occurrence of "[id]", ignoring case, with the Y value
                        // formatted by FloatToStr. Example: the condition "[m1] > [c1]" with Y
                        // value 2.5 becomes "2.5 > [c1]" when the decimal separator is '.'.
                        expression = Borland.Vcl.Units.SysUtils.StringReplace(expression, "[" + m_MsrDataSet[msrIndex].ExpressionId + "]", Borland.Vcl.Units.SysUtils.FloatToStr(m_MsrDataSet[msrIndex].YVal[foundIndexes[msrIndex]]), ReplaceAllIgnoreCase);
                    }
                    TConditionElement[] conditionMap = Rules[ruleIndex].m_conditionMap;
                    int elementCount = conditionMap == null ? 0 : conditionMap.Length;
                    for (int elementIndex = 0; elementIndex < elementCount; elementIndex++)
                    {
                        TConstElement constElement = Rules[ruleIndex].m_conditionMap[elementIndex] as TConstElement;
                        if (constElement != null)
                        {
                            // Constants are stored with '.' as the decimal point. Changing it to
                            // the current DecimalSeparator gives them the same separator as the
                            // FloatToStr output above; for example, "0.8" becomes "0,8" where the
                            // separator is a comma.
                            string constValue = Borland.Vcl.Units.SysUtils.StringReplace(constElement.Value, ".", Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString(), ReplaceAllIgnoreCase);
                            expression = Borland.Vcl.Units.SysUtils.StringReplace(expression, "[" + constElement.Id + "]", constValue, ReplaceAllIgnoreCase);
                        }
                    }
                    // The expression is passed by reference and may be changed by the evaluator,
                    // so it is not reused; the next bucket starts again from condition.
                    if (Evaluator.Units.Evaluator.EvaluateExpression(ref expression))
                    {
                        TAlertReport report = new TAlertReport(Rules[ruleIndex].Name, Rules[ruleIndex].Description, Rules[ruleIndex].Recommendation, Rules[ruleIndex].GraphToOpen, Rules[ruleIndex].BMajor);
                        UpdateAlertContext(report.alertContext, dimVals, filters);
                        TAlertsBucket bucket = m_Buckets[bucketIndex];
                        TAlertReport[] alerts = bucket.m_Alerts;
                        int alertCount = alerts == null ? 0 : alerts.Length;
                        // The bucket's alert array grows by one for each rule that fires; a null
                        // array counts as empty, so the first report goes to index 0.
                        Array.Resize(ref alerts, alertCount + 1);
                        bucket.m_Alerts = alerts;
                        bucket.m_Alerts[alertCount] = report;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the transaction-name and server-name context of an alert to alertContext as
        /// name=value lines. For each of the two dimensions the source is chosen in this order: the
        /// values of a filter on it (basic filter first, then additional), then its value in
        /// dimVals, then the single value of the global metadata dimension. If none applies, a
        /// fixed placeholder is written, which ApplyContextToDimension later treats as no
        /// restriction. A filtered dimension adds one line per filter value.
        /// </summary>
        internal void UpdateAlertContext(Borland.Vcl.TStringList alertContext, Borland.Vcl.TStringList dimVals, filterdata.TLra_Filter filters)
        {
            string transactionName = default;
            string serverName = default;
            dimension.TLra_Dimension filterDim = null;
            if (filters != null)
            {
                // The basic filter is checked first; the additional filter is checked only when
                // the basic one does not carry this dimension.
                filterDim = filters.BasicFilter.GetDimensionObj("SAP Transaction Name");
                if (filterDim == null)
                {
                    filterDim = filters.AdditionalFilter.GetDimensionObj("SAP Transaction Name");
                }
            }
            if (filterDim == null)
            {
                int position = -1;
                if (dimVals != null)
                {
                    position = dimVals.IndexOfName("SAP Transaction Name");
                }
                if (position == -1)
                {
                    dimension.TLra_Dimension globalDim = ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata).GetAnyDimByName("SAP Transaction Name");
                    // Only a global dimension with exactly one value gives a concrete name; zero
                    // values, several values or a missing dimension give the all-transactions
                    // placeholder.
                    if (globalDim?.DimensionValuesCount == 1)
                    {
                        globalDim.GetDimensionValue(0, ref transactionName);
                        alertContext.Add("SAP Transaction Name=" + transactionName);
                    }
                    else
                    {
                        alertContext.Add("SAP Transaction Name=?All Transactions?");
                    }
                }
                else
                {
                    alertContext.Add("SAP Transaction Name=" + dimVals.get_Values(dimVals.get_Names(position)));
                }
            }
            else
            {
                int valueCount = filterDim.DimensionValuesCount;
                // Each value of the filter dimension becomes its own line, so alertContext may
                // hold the same name several times.
                for (int valueIndex = 0; valueIndex < valueCount; valueIndex++)
                {
                    filterDim.GetDimensionValue(valueIndex, ref transactionName);
                    alertContext.Add("SAP Transaction Name=" + transactionName);
                }
            }
            // Reset before the server lookup, because with null filters the transaction filter
            // dimension found above would otherwise be read as the server filter.
            filterDim = null;
            if (filters != null)
            {
                filterDim = filters.BasicFilter.GetDimensionObj("SAP Server Name");
                if (filterDim == null)
                {
                    filterDim = filters.AdditionalFilter.GetDimensionObj("SAP Server Name");
                }
            }
            if (filterDim == null)
            {
                int position = -1;
                if (dimVals != null)
                {
                    position = dimVals.IndexOfName("SAP Server Name");
                }
                if (position == -1)
                {
                    dimension.TLra_Dimension globalDim = ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata).GetAnyDimByName("SAP Server Name");
                    if (globalDim?.DimensionValuesCount == 1)
                    {
                        globalDim.GetDimensionValue(0, ref serverName);
                        alertContext.Add("SAP Server Name=" + serverName);
                    }
                    else
                    {
                        alertContext.Add("SAP Server Name=?All Servers?");
                    }
                }
                else
                {
                    alertContext.Add("SAP Server Name=" + dimVals.get_Values(dimVals.get_Names(position)));
                }
            }
            else
            {
                int valueCount = filterDim.DimensionValuesCount;
                for (int valueIndex = 0; valueIndex < valueCount; valueIndex++)
                {
                    filterDim.GetDimensionValue(valueIndex, ref serverName);
                    alertContext.Add("SAP Server Name=" + serverName);
                }
            }
        }

        /// <summary>
        /// Linear search for a time value that, multiplied by 86400 and rounded, equals startTime;
        /// a null array gives false. Example: with startTime 3600, the value 0.0416667 becomes
        /// 3600.003, rounds to 3600 and matches.
        /// </summary>
        internal bool IsTimeValueExist(double[] timeValues, int startTime)
        {
            int count = timeValues != null ? timeValues.Length : 0;
            for (int index = 0; index < count; index++)
            {
                if (startTime == checked((long)Math.Round(timeValues[index] * 86400.0)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the chart cache key by joining template, the additional filters' text, the
        /// group-by names and the granularity with commas. Example: template "a.def", no filters,
        /// group-bys A and B, and granularity 5 give "a.def,,A_B,5". Only the additional filter
        /// enters the key, so calls that differ only in their basic filters produce the same key.
        /// </summary>
        internal string ProduceCashingKey(string template, filterdata.TLra_Filter filters, Borland.Vcl.TStringList groupBys, int granu)
        {
            string filtersString = GetFiltersString(filters);
            string groupBysString = GetGroupBysString(groupBys);
            return template + "," + filtersString + "," + groupBysString + "," + Borland.Vcl.Units.SysUtils.IntToStr(granu);
        }

        /// <summary>
        /// Joins, for each additional-filter dimension, its dimension name, "_" and its filter
        /// statement, with no separator between dimensions; an absent filter or absent additional
        /// filter gives the empty string.
        /// </summary>
        internal string GetFiltersString(filterdata.TLra_Filter filters)
        {
            string result = "";
            if (filters != null && filters.AdditionalFilter != null)
            {
                filterdata.TLra_FilterData filterData = filters.AdditionalFilter;
                int dimCount = filterData.GetDimensionObjCount();
                for (int dimIndex = 0; dimIndex < dimCount; dimIndex++)
                {
                    dimension.TLra_Dimension dim = filterData.GetDimensionObj(dimIndex);
                    analysis_server_driver.TFilterStructure statement = dim.GetFilterStatement(false, true);
                    result = result + statement.Dimension + "_" + statement.Statement;
                }
            }
            return result;
        }

        /// <summary>
        /// Joins the group-by names with "_"; for example, A, B and C give "A_B_C", and a null or
        /// empty list gives the empty string.
        /// </summary>
        internal string GetGroupBysString(Borland.Vcl.TStringList groupBys)
        {
            string result = "";
            if (groupBys != null)
            {
                int count = groupBys.Count;
                for (int index = 0; index < count; index++)
                {
                    if (index == 0)
                    {
                        result = result + groupBys.get_Strings(index);
                    }
                    else
                    {
                        result = result + "_" + groupBys.get_Strings(index);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Restricts the chart's filter on dimName to dimVal, but only when the dimension exists in
        /// the global metadata and is relevant to the chart. The all-transactions and all-servers
        /// placeholders mean no restriction, so nothing is added for them. When the chart has no
        /// filter on the dimension, a new discrete filter dimension is built from the global one.
        /// Otherwise dimVal is appended, so repeated names in a context widen the filter.
        /// </summary>
        internal void ApplyContextToDimension(object chartData, string dimName, string dimVal, LraResult.TLra_ResultMgr resultMgr)
        {
            dimension.TLra_Dimension globalDim = ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)resultMgr.GlobalMetadata).GetDimensionObj(dimName);
            bool relevant = (chartData as LraChartData.TLra_SingleChartData).isDimensionRelevent(dimName);
            if (globalDim != null && relevant)
            {
                // These are the placeholder strings that UpdateAlertContext and
                // CheckAllTransactionSpecialAlerts write when no single value is known.
                bool specificValue = !(StrEquals(dimVal, "?All Transactions?") || StrEquals(dimVal, "?All Servers?"));
                if (specificValue)
                {
                    dimension.TLra_Dimension filterDim = (chartData as LraChartData.TLra_ChartData).GetFilterObject().GetDimensionObj(dimName);
                    if (filterDim == null)
                    {
                        filterDim = new dimension.TLra_DiscreteDimension(globalDim, true);
                        // Cleared so the new filter starts from dimVal alone, whatever the
                        // constructor took from the global dimension.
                        filterDim.ClearAll();
                        filterDim.AddDimensionValue(dimVal);
                        (chartData as LraChartData.TLra_ChartData).GetFilterObject().AddDimension(filterDim, true, false);
                    }
                    else
                    {
                        filterDim.AddDimensionValue(dimVal);
                    }
                }
            }
        }

        /// <summary>
        /// Extracts the first bracketed id from description: thresholdId gets the text between the
        /// first "[" and the first "]", and the result is that text with its brackets. AnsiPos is
        /// 1-based, hence the -1 offsets. Example: "over [T1] ms" gives openPos 6, closePos 9,
        /// thresholdId "T1" and result "[T1]". Without "[" and "]" in that order, the result is
        /// empty and thresholdId keeps the value it was passed.
        /// </summary>
        internal string GetThresholdStr(string description, ref string thresholdId)
        {
            string result = "";
            int openPos = Workarounds.Units.Workarounds.AnsiPos("[", description);
            int closePos = Workarounds.Units.Workarounds.AnsiPos("]", description);
            if (openPos != 0 && closePos != 0 && closePos > openPos)
            {
                thresholdId = description.Substring(openPos, closePos - openPos - 1);
                result = description.Substring(openPos - 1, closePos - openPos + 1);
            }
            return result;
        }

        /// <summary>
        /// Reads the special-rules switch from the analysis ini file, sets up the sorted chart
        /// cache and a chart factory, and loads the rule definitions through ReadConfigFiles. It
        /// then starts in chart-reserving mode, so charts built by CheckAlerts stay cached until
        /// EndCheckAlerts or Dispose.
        /// </summary>
        public TAlertManager(string alertsFileName, LraResult.TLra_Result[] results)
        {
            var iniFile = new MyIniFiles.TMyMemIniFile(LraConfigUtils.TConstUtil.Get_Ini_FileName(LraConfigUtils.TConstUtil.TIniFileType.iftAnalysis), false);
            m_CalculateSpecialRules = ((Borland.Vcl.TCustomIniFile)iniFile).ReadBool("Alerts", "SpecialRules", true);
            m_AlertsNeeded = true;
            m_chartDocsMap = new Borland.Vcl.TStringList();
            // Sorted with duplicates ignored, so lookups by key use the sorted search and adding a
            // key that is already present leaves the list unchanged.
            m_chartDocsMap.Sorted = true;
            m_chartDocsMap.Duplicates = Borland.Vcl.TDuplicates.dupIgnore;
            m_bChartsReservation = false;
            m_chartFactory = new LraChartFactory.TLra_ChartFactory();
            m_Results = results;
            ReadConfigFiles(1, alertsFileName);
            BeginCheckAlerts(true);
        }

        /// <summary>
        /// EndCheckAlerts runs first, while the cache map still exists, so reserved charts are
        /// freed before the map itself, and then the factory and each rule are freed.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                EndCheckAlerts();
                // FreeAndNil takes an object reference, so the field is passed through a local and
                // written back, which leaves it null.
                object docsMap = m_chartDocsMap;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref docsMap);
                m_chartDocsMap = docsMap as Borland.Vcl.TStringList;
                (m_chartFactory as LraChartFactory.TLra_ChartFactory).Free();
                if (m_rules != null)
                {
                    for (int ruleIndex = 0; ruleIndex < m_rules.Length; ruleIndex++)
                    {
                        m_rules[ruleIndex].Free();
                    }
                }
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Keeps the charts created while checking alerts cached when reserveCharts is set.
        /// </summary>
        public void BeginCheckAlerts(bool reserveCharts)
        {
            // While this is set, charts that CheckAlerts builds stay in m_chartDocsMap after it
            // returns, so later calls with the same cache key reuse them instead of building and
            // refreshing the chart again.
            m_bChartsReservation = reserveCharts;
        }

        /// <summary>
        /// Frees the charts cached since BeginCheckAlerts().
        /// </summary>
        public void EndCheckAlerts()
        {
            // Charts are freed here only in reserving mode; otherwise CheckAlerts empties the map
            // in its own finally block.
            if (m_bChartsReservation)
            {
                int count = m_chartDocsMap.Count;
                for (int index = 0; index < count; index++)
                {
                    Borland.Delphi.TObjectHelper.Free(m_chartDocsMap.get_Objects(index));
                    m_chartDocsMap.set_Objects(index, null);
                }
                m_chartDocsMap.Clear();
            }
            // Reservation ends with this call, so later CheckAlerts calls free their charts on
            // exit until BeginCheckAlerts(true) is called again.
            m_bChartsReservation = false;
        }

        /// <summary>
        /// Checks the alert rules relevant to the given view and series and returns the resulting buckets.
        /// When currentResults is null the manager's own results are used.
        /// </summary>
        public TAlertsBucket[] CheckAlerts(string view, string valTypeStr, Borland.Vcl.TStringList dimVals, filterdata.TLra_Filter filters, Borland.Vcl.TStringList groupBys, TAlertTimePropertiesPackage timeProperties, TAlertsMode mode, LraResult.TLra_Result[] currentResults)
        {
            try
            {
                try
                {
                    // A non-positive granularity or an empty or reversed time range gives null and
                    // leaves m_Buckets unchanged.
                    if (timeProperties.granu <= 0 || timeProperties.toTimeStamp - timeProperties.fromTimeStamp <= 0)
                    {
                        return null;
                    }
                    // Integer division drops any remainder: from 0 to 100 with granularity 30
                    // gives 3 buckets, 0–30, 30–60 and 60–90, and the last 10 time units get no
                    // bucket. A range shorter than one granularity gives an empty array.
                    int bucketCount = (timeProperties.toTimeStamp - timeProperties.fromTimeStamp) / timeProperties.granu;
                    m_Buckets = new TAlertsBucket[bucketCount];
                    if (bucketCount > 0)
                    {
                        Buckets[0] = new TAlertsBucket();
                        Buckets[0].StartTime = timeProperties.fromTimeStamp;
                        Buckets[0].EndTime = timeProperties.fromTimeStamp + timeProperties.granu;
                        for (int bucketIndex = 1; bucketIndex < bucketCount; bucketIndex++)
                        {
                            Buckets[bucketIndex] = new TAlertsBucket();
                            // Each bucket starts where the previous one ends, so buckets are
                            // contiguous; EndTime is computed from fromTimeStamp rather than by
                            // adding to the previous end.
                            Buckets[bucketIndex].StartTime = Buckets[bucketIndex - 1].EndTime;
                            Buckets[bucketIndex].EndTime = timeProperties.fromTimeStamp + ((bucketIndex + 1) * timeProperties.granu);
                        }
                    }
                    int ruleCount = m_rules == null ? 0 : m_rules.Length;
                    for (int ruleIndex = 0; ruleIndex < ruleCount; ruleIndex++)
                    {
                        bool allSeriesFound = true;
                        bool relevant = true;
                        // The mode decides which rules apply. Regular context takes enabled rules
                        // whose view and series match. The two summary modes take enabled major
                        // rules whose Context value is 1 or 3 for the transaction mode, or 2 for
                        // the server mode.
                        switch (mode)
                        {
                            case TAlertsMode.regularContext:
                                if (m_rules[ruleIndex].Enabled)
                                {
                                    bool viewMatches = VCLHack.Units.VCLHack.IsStringsEqu(m_rules[ruleIndex].View, view);
                                    bool allViews = VCLHack.Units.VCLHack.IsStringsEqu(m_rules[ruleIndex].View, "All");
                                    bool allSeries = VCLHack.Units.VCLHack.IsStringsEqu(m_rules[ruleIndex].Series, "All");
                                    bool seriesMatches = CheckSeriesName(valTypeStr, dimVals, m_rules[ruleIndex].Series);
                                    // In regular context a rule applies when its View matches or
                                    // is "All", and its Series matches or is "All".
                                    relevant = (viewMatches | allViews) && (seriesMatches | allSeries);
                                }
                                else
                                {
                                    relevant = false;
                                }
                                break;
                            case TAlertsMode.summaryTransactionContext:
                                relevant = m_rules[ruleIndex].Enabled && m_rules[ruleIndex].BMajor && (m_rules[ruleIndex].Context == 1 || m_rules[ruleIndex].Context == 3);
                                break;
                            case TAlertsMode.summaryServerContext:
                                relevant = m_rules[ruleIndex].Enabled && m_rules[ruleIndex].BMajor && m_rules[ruleIndex].Context == 2;
                                break;
                        }
                        if (relevant)
                        {
                            // An exception here ends the whole rule loop through the inner catch,
                            // so the remaining rules are not checked, while the finally block
                            // still frees this rule's measurement data.
                            try
                            {
                                try
                                {
                                    // msrCount counts the measurement elements met so far and sets
                                    // the size of m_MsrDataSet each time a series is stored.
                                    int msrCount = 0;
                                    if (m_rules[ruleIndex].m_conditionMap != null)
                                    {
                                        int elementCount = m_rules[ruleIndex].m_conditionMap.Length;
                                        for (int elementIndex = 0; elementIndex < elementCount; elementIndex++)
                                        {
                                            TMsrElement msrElement = m_rules[ruleIndex].m_conditionMap[elementIndex] as TMsrElement;
                                            if (msrElement != null)
                                            {
                                                msrCount++;
                                                string defFileName = msrElement.m_defFileName;
                                                // Charts are cached per definition file, filters,
                                                // group-bys and granularity, so several elements or
                                                // rules naming the same file in one call share one
                                                // refreshed chart.
                                                string cacheKey = ProduceCashingKey(defFileName, filters, groupBys, timeProperties.granu);
                                                LraChart.TLra_Chart chart;
                                                LraChartData.TLra_ChartData chartData;
                                                object chartDataObj;
                                                if (m_chartDocsMap.IndexOf(cacheKey) == -1)
                                                {
                                                    if (currentResults == null)
                                                    {
                                                        // Without explicit results, the manager's own
                                                        // results, set in the constructor, are charted.
                                                        chart = (m_chartFactory as LraChartFactory.TLra_ChartFactory).CreateChart(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + defFileName, m_Results, true);
                                                    }
                                                    else
                                                    {
                                                        chart = (m_chartFactory as LraChartFactory.TLra_ChartFactory).CreateChart(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + defFileName, currentResults, true);
                                                    }
                                                    chartData = chart.GetChartDataObject();
                                                    // Granularity is set before filters and group-bys,
                                                    // and the chart is refreshed only after all three
                                                    // are applied.
                                                    chartData.ChangeGranularity((float)timeProperties.granu);
                                                    if (filters != null)
                                                    {
                                                        chartDataObj = chartData;
                                                        AddFiltersToChartData(ref chartDataObj, filters.BasicFilter, filters.AdditionalFilter);
                                                        chartData = chartDataObj as LraChartData.TLra_ChartData;
                                                    }
                                                    if (groupBys != null)
                                                    {
                                                        chartDataObj = chartData;
                                                        AddGroupBysToChartData(ref chartDataObj, groupBys);
                                                        chartData = chartDataObj as LraChartData.TLra_ChartData;
                                                    }
                                                    // The chart is stored before Refresh, so a chart
                                                    // whose refresh fails is still in the map and is
                                                    // freed with it.
                                                    m_chartDocsMap.AddObject(cacheKey, chart);
                                                    chartData.DataChanged = true;
                                                    if (chartData.Refresh() != LRTypes.TReturnCodes.rcOK)
                                                    {
                                                        allSeriesFound = false;
                                                        // A failed refresh stops the scan of this rule's
                                                        // elements, and with allSeriesFound false the rule
                                                        // is not evaluated.
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    // A cached chart was already set up and refreshed
                                                    // under the same key, so it is used as it is.
                                                    int position = m_chartDocsMap.IndexOf(cacheKey);
                                                    chart = m_chartDocsMap.get_Objects(position) as LraChart.TLra_Chart;
                                                    chartData = chart.GetChartDataObject();
                                                }
                                                // Series info is updated from the display options
                                                // for new and cached charts alike before
                                                // LocateRelevantSeries reads it.
                                                chartData.UpdateSeriesInfo(chart.DisplayOptions);
                                                chartDataObj = chartData;
                                                LraSeries.TLra_Series series = LocateRelevantSeries(ref chartDataObj, dimVals, msrElement.Msrs);
                                                chartData = chartDataObj as LraChartData.TLra_ChartData;
                                                if (series != null)
                                                {
                                                    // The array is resized to the count so far, and the
                                                    // new data set, with the element's name, its
                                                    // condition id and the series' X and Y values, goes
                                                    // in the last slot.
                                                    Array.Resize(ref m_MsrDataSet, msrCount);
                                                    m_MsrDataSet[msrCount - 1] = new TMeasurmentsDataSet(msrElement.Name, m_rules[ruleIndex].m_conditionMap[elementIndex].Id, ((ValuesData.TLra_Values)series).GetValues(ValuesData.TLra_ValuesTypes.vtXValues), ((ValuesData.TLra_Values)series).GetValues(ValuesData.TLra_ValuesTypes.vtYValues));
                                                }
                                                else
                                                {
                                                    // The scan goes on past a missing series, but the
                                                    // rule will not be evaluated.
                                                    allSeriesFound = false;
                                                }
                                            }
                                        }
                                    }
                                    if (allSeriesFound)
                                    {
                                        BuildAndEvaluateRule(ruleIndex, timeProperties, dimVals, filters);
                                    }
                                }
                                catch (Exception)
                                {
                                    break;
                                }
                            }
                            finally
                            {
                                // Runs for each relevant rule, even after an exception, so every
                                // rule starts with no measurement data.
                                if (m_MsrDataSet != null)
                                {
                                    for (int msrIndex = 0; msrIndex < m_MsrDataSet.Length; msrIndex++)
                                    {
                                        m_MsrDataSet[msrIndex]?.Free();
                                    }
                                    m_MsrDataSet = null;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Whether or not an exception occurred above, when charts are not reserved, the
                // cached charts are freed and the map is emptied here, so they live only for this
                // call.
                if (!m_bChartsReservation && m_chartDocsMap != null)
                {
                    int count = m_chartDocsMap.Count;
                    for (int index = 0; index < count; index++)
                    {
                        Borland.Delphi.TObjectHelper.Free(m_chartDocsMap.get_Objects(index));
                    }
                    m_chartDocsMap.Clear();
                }
            }
            // Returns the shared m_Buckets, which the next CheckAlerts or CreateDummySetOfBuckets
            // call replaces; after an exception it may hold buckets that are missing alerts.
            return Buckets;
        }

        /// <summary>
        /// Checks the alert rules of the given summary mode against a single result.
        /// </summary>
        public TAlertsBucket[] CheckSummaryAlerts(Borland.Vcl.TStringList dimVals, filterdata.TLra_Filter filters, Borland.Vcl.TStringList groupBys, TAlertTimePropertiesPackage timeProperties, TAlertsMode mode, LraResult.TLra_Result currentResult)
        {
            // The earlier AlertsNeeded value is saved and restored in finally, so the flag is
            // false only while CheckAlerts runs, even if it throws.
            bool alertsNeeded = m_AlertsNeeded;
            TAlertsBucket[] buckets;
            LraResult.TLra_Result[] results = new LraResult.TLra_Result[1];
            try
            {
                m_AlertsNeeded = false;
                results[0] = currentResult;
                // The empty view and series names matter only in regular context, which the
                // summary modes do not use; the single result replaces the manager's own results
                // for chart creation.
                buckets = CheckAlerts("", "", dimVals, filters, groupBys, timeProperties, mode, results);
            }
            finally
            {
                m_AlertsNeeded = alertsNeeded;
            }
            return buckets;
        }

        /// <summary>
        /// Creates buckets for the given time range, each holding an alert for every major rule.
        /// </summary>
        public TAlertsBucket[] CreateDummySetOfBuckets(TAlertTimePropertiesPackage timeProperties)
        {
            // Uses the same partition as CheckAlerts: null for a bad granularity or range, and the
            // bucket count from integer division.
            if (timeProperties.granu <= 0 || timeProperties.toTimeStamp - timeProperties.fromTimeStamp <= 0)
            {
                return null;
            }
            int bucketCount = (timeProperties.toTimeStamp - timeProperties.fromTimeStamp) / timeProperties.granu;
            m_Buckets = new TAlertsBucket[bucketCount];
            for (int bucketIndex = 0; bucketIndex < bucketCount; bucketIndex++)
            {
                Buckets[bucketIndex] = new TAlertsBucket();
                if (bucketIndex == 0)
                {
                    Buckets[bucketIndex].StartTime = timeProperties.fromTimeStamp;
                }
                else
                {
                    Buckets[bucketIndex].StartTime = Buckets[bucketIndex - 1].EndTime;
                }
                Buckets[bucketIndex].EndTime = timeProperties.fromTimeStamp + ((bucketIndex + 1) * timeProperties.granu);
            }
            for (int bucketIndex = 0; bucketIndex < bucketCount; bucketIndex++)
            {
                // alertCount counts the major rules so far; each one grows this bucket's array by
                // one and fills its last slot.
                int alertCount = 0;
                int ruleCount = Rules != null ? Rules.Length : 0;
                for (int ruleIndex = 0; ruleIndex < ruleCount; ruleIndex++)
                {
                    if (Rules[ruleIndex].BMajor)
                    {
                        alertCount++;
                        TAlertsBucket bucket = m_Buckets[bucketIndex];
                        TAlertReport[] alerts = bucket.m_Alerts;
                        Array.Resize(ref alerts, alertCount);
                        bucket.m_Alerts = alerts;
                        TAlertReport report = new TAlertReport(Rules[ruleIndex].Name, Rules[ruleIndex].Description, Rules[ruleIndex].Recommendation, Rules[ruleIndex].GraphToOpen, Rules[ruleIndex].BMajor);
                        // With no dimension values or filters, the context comes from global
                        // metadata alone: a single known value or the placeholder.
                        UpdateAlertContext(report.alertContext, null, null);
                        m_Buckets[bucketIndex].m_Alerts[alertCount - 1] = report;
                    }
                }
            }
            return Buckets;
        }

        /// <summary>
        /// Reports an 'All Transactions' alert of the series when every relevant transaction that is
        /// alive in the same bucket raised the same alert.
        ///
        /// For example: series 1 has buckets in the 'All Transactions' context and the transactions
        /// 'Logon' and 'VA01' are relevant, so series 1[Logon] and series 1[VA01] are checked.
        /// </summary>
        public void CheckAllTransactionSpecialAlerts(TAlertsDataDoc alertsDataDoc, string seriesTitle, TAlertsBucket[] seriesSetOfBuckets, TAllTransactionsAlertsBuckets[] relevantTransactionsBuckets, params Borland.Vcl.TStringList[] transactionsLivenessCollection)
        {
            string transactionName = default;
            int bucketCount = seriesSetOfBuckets != null ? seriesSetOfBuckets.Length : 0;
            for (int bucketIndex = 0; bucketIndex < bucketCount; bucketIndex++)
            {
                if (seriesSetOfBuckets[bucketIndex] == null)
                {
                    continue;
                }
                TAlertReport[] alerts = seriesSetOfBuckets[bucketIndex].Alerts;
                int alertCount = alerts != null ? alerts.Length : 0;
                for (int alertIndex = 0; alertIndex < alertCount; alertIndex++)
                {
                    bool raisedByAll = true;
                    int liveCount = 0;
                    int transactionCount = relevantTransactionsBuckets != null ? relevantTransactionsBuckets.Length : 0;
                    // A transaction counts only if it is live in this bucket, that is, listed in
                    // the bucket's liveness list. The liveness lists and each transaction's
                    // Buckets are indexed by the series bucket index, so they need at least as
                    // many entries.
                    for (int transactionIndex = 0; transactionIndex < transactionCount; transactionIndex++)
                    {
                        if (transactionsLivenessCollection[bucketIndex] != null && relevantTransactionsBuckets[transactionIndex] != null && transactionsLivenessCollection[bucketIndex].IndexOf(relevantTransactionsBuckets[transactionIndex].Transaction) != -1)
                        {
                            liveCount++;
                            // Alerts are matched by name, and the first live transaction without
                            // the alert ends the check for that alert.
                            if (!relevantTransactionsBuckets[transactionIndex].Buckets[bucketIndex].isAlertExistInBucket(seriesSetOfBuckets[bucketIndex].Alerts[alertIndex].name))
                            {
                                raisedByAll = false;
                                break;
                            }
                        }
                    }
                    // liveCount > 0 stops an alert from being reported when no relevant
                    // transaction was live, since raisedByAll stays true in that case.
                    if (raisedByAll && liveCount > 0)
                    {
                        // A new report is built from the series' alert, and its transaction
                        // context is then rewritten.
                        TAlertReport report = new TAlertReport(seriesSetOfBuckets[bucketIndex].Alerts[alertIndex]);
                        int position = report.alertContext.IndexOfName("SAP Transaction Name");
                        dimension.TLra_Dimension globalDim = ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata).GetAnyDimByName("SAP Transaction Name");
                        // An existing transaction line is overwritten in place, otherwise one is
                        // added; in both cases the value is the single global transaction name or
                        // the all-transactions placeholder.
                        if (position != -1)
                        {
                            if (globalDim?.DimensionValuesCount == 1)
                            {
                                globalDim.GetDimensionValue(0, ref transactionName);
                                report.alertContext.set_Values(report.alertContext.get_Names(position), transactionName);
                            }
                            else
                            {
                                report.alertContext.set_Values(report.alertContext.get_Names(position), "?All Transactions?");
                            }
                        }
                        else if (globalDim?.DimensionValuesCount == 1)
                        {
                            globalDim.GetDimensionValue(0, ref transactionName);
                            report.alertContext.Add("SAP Transaction Name=" + transactionName);
                        }
                        else
                        {
                            report.alertContext.Add("SAP Transaction Name=?All Transactions?");
                        }
                        // The record gets the series title, the value 1 and the time range of the
                        // series bucket.
                        TFullAlertDataRec alertRec = new TFullAlertDataRec(seriesTitle, 1, seriesSetOfBuckets[bucketIndex].StartTime, seriesSetOfBuckets[bucketIndex].EndTime, report);
                        alertsDataDoc.AlertsDataCollection.AddAlert(alertRec);
                    }
                }
            }
        }

        /// <summary>
        /// Reports every alert found in the specific server buckets that is missing from the
        /// matching bucket of the series.
        /// </summary>
        public void CheckSpecificServerSpecialAlerts(TAlertsDataDoc alertsDataDoc, string seriesTitle, TAlertsBucket[] seriesSetOfBuckets, params TAlertsBucket[][] SpecificServerSetOfBuckets)
        {
            int serverCount = SpecificServerSetOfBuckets != null ? SpecificServerSetOfBuckets.Length : 0;
            for (int serverIndex = 0; serverIndex < serverCount; serverIndex++)
            {
                TAlertsBucket[] serverBuckets = SpecificServerSetOfBuckets[serverIndex];
                int bucketCount = serverBuckets != null ? serverBuckets.Length : 0;
                for (int bucketIndex = 0; bucketIndex < bucketCount; bucketIndex++)
                {
                    // Each server bucket is compared with the series bucket at the same index, so
                    // seriesSetOfBuckets needs at least as many buckets as each server set.
                    TAlertReport[] alerts = SpecificServerSetOfBuckets[serverIndex][bucketIndex].Alerts;
                    int alertCount = alerts != null ? alerts.Length : 0;
                    for (int alertIndex = 0; alertIndex < alertCount; alertIndex++)
                    {
                        // Only alerts that the series bucket lacks by name are reported; for
                        // example, a server bucket with alerts X and Y against a series bucket
                        // holding X adds one record, for Y.
                        if (!seriesSetOfBuckets[bucketIndex].isAlertExistInBucket(SpecificServerSetOfBuckets[serverIndex][bucketIndex].Alerts[alertIndex].name))
                        {
                            TAlertReport report = new TAlertReport(SpecificServerSetOfBuckets[serverIndex][bucketIndex].Alerts[alertIndex]);
                            // These records get the value 2 and the time range of the series
                            // bucket, not of the server bucket.
                            TFullAlertDataRec alertRec = new TFullAlertDataRec(seriesTitle, 2, seriesSetOfBuckets[bucketIndex].StartTime, seriesSetOfBuckets[bucketIndex].EndTime, report);
                            alertsDataDoc.AlertsDataCollection.AddAlert(alertRec);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds transactions other than originalTrans that have data in a bucket of the series,
        /// using the chart of the fixed virtual-transaction definition file at currentGranu on the
        /// manager's own results. Each such transaction is added to relevantTransactions and to the
        /// liveness list of that bucket, which is created on first use. Callers must size
        /// transactionsLivenessCollection to the bucket count. Nothing is added when the chart
        /// fails to refresh or has fewer than two series.
        /// </summary>
        public void UpdateRelevantTransactionsList(string originalTrans, Borland.Vcl.TStringList relevantTransactions, ref Borland.Vcl.TStringList[] transactionsLivenessCollection, TAlertsBucket[] seriesSetOfBuckets, int currentGranu)
        {
            LraChart.TLra_Chart chart;
            LraChartData.TLra_ChartData chartData;
            // The key has empty filter and group-by parts, ending for example in ",,,5" for
            // granularity 5, so calls with the same granularity share one cached chart.
            string cacheKey = ProduceCashingKey("SapTx_VirtualTx.def", null, null, currentGranu);
            if (m_chartDocsMap.IndexOf(cacheKey) == -1)
            {
                chart = (m_chartFactory as LraChartFactory.TLra_ChartFactory).CreateChart(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "SapTx_VirtualTx" + ".def", m_Results, true);
                chartData = chart.GetChartDataObject();
                chartData.ChangeGranularity((float)currentGranu);
                chartData.DataChanged = true;
                if (chartData.Refresh() != LRTypes.TReturnCodes.rcOK)
                {
                    return;
                }
                // Unlike in CheckAlerts, the chart is cached only after a successful refresh.
                m_chartDocsMap.AddObject(cacheKey, chart);
            }
            else
            {
                int position = m_chartDocsMap.IndexOf(cacheKey);
                chart = m_chartDocsMap.get_Objects(position) as LraChart.TLra_Chart;
                chartData = chart.GetChartDataObject();
            }
            chartData.UpdateSeriesInfo(chart.DisplayOptions);
            int seriesCount = chartData[0].GetSeriesCount();
            if (seriesCount > 1)
            {
                // The dimension name=value list of every series is built once here and reused for
                // each bucket below.
                Borland.Vcl.TStringList[] seriesDimVals = new Borland.Vcl.TStringList[seriesCount];
                for (int seriesIndex = 0; seriesIndex < seriesCount; seriesIndex++)
                {
                    seriesDimVals[seriesIndex] = new Borland.Vcl.TStringList();
                    LraSeries.TLra_Series series = chartData[0].GetSeries(seriesIndex);
                    (chartData as LraChartData.TLra_SingleChartData).GetDimensionValueList(series, -1, seriesDimVals[seriesIndex], true, true);
                }
                int bucketCount = seriesSetOfBuckets == null ? 0 : seriesSetOfBuckets.Length;
                for (int bucketIndex = 0; bucketIndex < bucketCount; bucketIndex++)
                {
                    // Buckets without alerts need no liveness data and are skipped.
                    if (seriesSetOfBuckets[bucketIndex].Alerts == null)
                    {
                        continue;
                    }
                    for (int seriesIndex = 0; seriesIndex < seriesCount; seriesIndex++)
                    {
                        int position = seriesDimVals[seriesIndex].IndexOfName("SAP Transaction Name");
                        if (position == -1)
                        {
                            continue;
                        }
                        string transaction = seriesDimVals[seriesIndex].get_Values(seriesDimVals[seriesIndex].get_Names(position));
                        // The original transaction's series is left out; series without a
                        // transaction dimension were skipped just above.
                        if (!StrEquals(transaction, originalTrans))
                        {
                            LraSeries.TLra_Series series = chartData[0].GetSeries(seriesIndex);
                            // A transaction is live in a bucket when its series has an X value
                            // that, after IsTimeValueExist's scaling and rounding, equals the
                            // bucket's start time.
                            if (IsTimeValueExist(((ValuesData.TLra_Values)series).GetValues(ValuesData.TLra_ValuesTypes.vtXValues), seriesSetOfBuckets[bucketIndex].StartTime))
                            {
                                // The name is added once for each bucket in which the transaction
                                // is live, so relevantTransactions may receive it several times.
                                relevantTransactions.Add(transaction);
                                if (transactionsLivenessCollection[bucketIndex] == null)
                                {
                                    transactionsLivenessCollection[bucketIndex] = new Borland.Vcl.TStringList();
                                }
                                transactionsLivenessCollection[bucketIndex].Add(transaction);
                            }
                        }
                    }
                }
                // The temporary per-series dimension lists are freed; the chart itself stays in
                // the cache.
                for (int seriesIndex = 0; seriesIndex < seriesCount; seriesIndex++)
                {
                    object dimList = seriesDimVals[seriesIndex];
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref dimList);
                    seriesDimVals[seriesIndex] = dimList as Borland.Vcl.TStringList;
                }
            }
        }

        /// <summary>
        /// Writes the current buckets and their alerts to the given file.
        /// </summary>
        public void PrintSeriesAlerts(string alertsFileName, string seriesTitle, string view)
        {
            // An existing file is appended to and a missing one is created; the text is written
            // with Encoding.Default.
            bool append = Borland.Vcl.Units.SysUtils.FileExists(alertsFileName);
            using (StreamWriter writer = new StreamWriter(alertsFileName, append, Encoding.Default))
            {
                writer.WriteLine("");
                writer.WriteLine("******* Alerts Report for series: " + seriesTitle + "     View:" + view + " *******");
                writer.WriteLine("");
                if (Buckets != null)
                {
                    int bucketCount = Buckets.Length;
                    for (int bucketIndex = 0; bucketIndex < bucketCount; bucketIndex++)
                    {
                        // Buckets are numbered from 1; a null bucket prints only its number line,
                        // and a bucket without alerts prints only its start time as well.
                        writer.WriteLine("Bucket number " + Borland.Vcl.Units.SysUtils.IntToStr(bucketIndex + 1) + " Data:");
                        if (Buckets[bucketIndex] == null)
                        {
                            continue;
                        }
                        writer.WriteLine("Bucket start time: " + Borland.Vcl.Units.SysUtils.IntToStr(Buckets[bucketIndex].StartTime));
                        if (Buckets[bucketIndex].m_Alerts == null)
                        {
                            continue;
                        }
                        writer.WriteLine("The following alerts have been found:");
                        TAlertReport[] alerts = Buckets[bucketIndex].m_Alerts;
                        for (int alertIndex = 0; alertIndex < alerts.Length; alertIndex++)
                        {
                            TAlertReport alert = Buckets[bucketIndex].m_Alerts[alertIndex];
                            writer.WriteLine("   Alert number " + Borland.Vcl.Units.SysUtils.IntToStr(alertIndex + 1));
                            writer.WriteLine("     Name: " + alert.name);
                            writer.WriteLine("     Description: " + alert.description);
                            writer.WriteLine("     Recommended step: " + alert.recommendedStep);
                            if (alert.isMajorAlert)
                            {
                                writer.WriteLine("     Major Alert: Yes");
                            }
                            else
                            {
                                writer.WriteLine("     Major Alert: No");
                            }
                            writer.WriteLine("     Context:");
                            if (alert.alertContext != null)
                            {
                                int contextCount = alert.alertContext.Count;
                                for (int contextIndex = 0; contextIndex < contextCount; contextIndex++)
                                {
                                    // Each context line is printed by name and its value is looked
                                    // up by that name, so repeated names print the first such
                                    // line's value each time.
                                    string name = alert.alertContext.get_Names(contextIndex);
                                    writer.WriteLine("       " + name + " = " + alert.alertContext.get_Values(name));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies each name=value line of context to the chart through ApplyContextToDimension, in
        /// list order; lines whose name is missing from the global metadata or irrelevant to the
        /// chart, or whose value is a placeholder, change nothing.
        /// </summary>
        public void ApplyContextToChartData(object chartData, Borland.Vcl.TStringList context, LraResult.TLra_ResultMgr resultMgr)
        {
            int count = context.Count;
            for (int index = 0; index < count; index++)
            {
                string dimName = context.get_Names(index);
                // get_ValueFromIndex reads the value of this exact line, so repeated names each
                // add their own value to the filter.
                ApplyContextToDimension(chartData, dimName, context.get_ValueFromIndex(index), resultMgr);
            }
        }

        /// <summary>
        /// Rules exposes the array that Dispose frees element by element, so rules assigned here
        /// are freed there too.
        /// </summary>
        [Browsable(false)]
        public TRule[] Rules
        {
            get
            {
                return m_rules;
            }

            set
            {
                m_rules = value;
            }
        }

        /// <summary>
        /// Buckets is the same array that CheckAlerts and CreateDummySetOfBuckets build and return,
        /// and that PrintSeriesAlerts writes out.
        /// </summary>
        [Browsable(false)]
        public TAlertsBucket[] Buckets
        {
            get
            {
                return m_Buckets;
            }

            set
            {
                m_Buckets = value;
            }
        }

        [Browsable(false)]
        public bool AlertsNeeded
        {
            get
            {
                return m_AlertsNeeded;
            }

            set
            {
                m_AlertsNeeded = value;
            }
        }

        [Browsable(false)]
        public bool CalculateSpecialRules
        {
            get
            {
                return m_CalculateSpecialRules;
            }

            set
            {
                m_CalculateSpecialRules = value;
            }
        }

        /// <summary>
        /// These results are charted by CheckAlerts when no explicit results are passed, and by
        /// UpdateRelevantTransactionsList in every call.
        /// </summary>
        [Browsable(false)]
        public LraResult.TLra_Result[] Results
        {
            get
            {
                return m_Results;
            }

            set
            {
                m_Results = value;
            }
        }

        /// <summary>
        /// Each use casts the factory to TLra_ChartFactory, and Dispose frees it, so an object
        /// assigned here is also freed there.
        /// </summary>
        [Browsable(false)]
        public object ChartFactory
        {
            get
            {
                return m_chartFactory;
            }

            set
            {
                m_chartFactory = value;
            }
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
    }
}
