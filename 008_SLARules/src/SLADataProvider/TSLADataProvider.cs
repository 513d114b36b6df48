/*
 * Supplies chart data and summary numbers for SLA rules from one analysis result object, which
 * Init stores and every later call reads. A measurement name is looked up in SLA_Identifiers.ini
 * in the dat directory to find its graph template and, for sub-measurements, the dimension to
 * filter on. GenerateBasicChartData is the shared path: it builds chart data from that template
 * and the stored result, then applies granularity, filter, refresh and point filling.
 * GetFixedValueByMsr sums that chart data through the driver data module, and the time-frame and
 * time-boundary methods merge the result's edge filter with a filter's time dimension. Each public
 * method other than the constructor catches any exception, logs it and rethrows it wrapped in a
 * TSLAException.
 */
namespace SLADataProvider {
    using analysis_server_driver;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using dimension;
    using filterdata;
    using graphmetadatainfo;
    using LraChart;
    using LraChartData;
    using LraChartFactory;
    using LRTypes;
    using LraResult;
    using LraSeries;
    using MyIniFiles;
    using PCLoggerFactory;
    using SLADataProviderInf;
    using SLAExceptions;
    using SLARulesInf;
    using StatisticClasses;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.InteropServices;
    using ValuesData;
    using ValuesPreProcess;
    using Math = System.Math;

    [Serializable()]
    [TUnitName("SLADataProvider")]
    public partial class TSLADataProvider : ISLADataProvider {

        /// <summary>
        /// The result object every query reads. It is marked NonSerialized, so a deserialized
        /// instance holds null here until Init is called again.
        /// </summary>
        [NonSerialized()]
        internal TLra_Result m_ResultObj;

        /// <summary>
        /// Reads the Template_Name key from the section named by the measurement in
        /// SLA_Identifiers.ini and appends the graph extension. A new ini reader is built on each
        /// call, so edits to the file are seen by the next lookup.
        /// </summary>
        internal string ConvertMsrToTemplateName(string msrName) {
            string ConvertMsrToTemplateName = default(string);
            try {
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, ("TSLADataProvider.ConvertMsrToTemplateName has started with measurement" + msrName), "", -1);
                string templateName;
                string FileName = Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "SLA_Identifiers.ini");
                TMyMemIniFile vIniFile = new TMyMemIniFile(FileName, false);
                // A section or key that is missing gives the empty default, so the result is the
                // bare extension and no error is raised here. For example, Template_Name "X" gives
                // "X" plus GRAPH_EXTENSION.
                templateName = (vIniFile.ReadString(msrName, "Template_Name", "") + LraConstants.Units.LraConstants.GRAPH_EXTENSION);
                ConvertMsrToTemplateName = templateName;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, ("TSLADataProvider.ConvertMsrToTemplateName has ended with measurement" + msrName), "", -1);
            } catch (Exception e) {
                Exception LException = e;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLADataProvider.ConvertMsrToTemplateName(). Throwing TSLAException.", LException);
                throw new TSLAException("TSLADataProvider.ConvertMsrToTemplateName terminated abnormally.", LException);
            }
            return ConvertMsrToTemplateName;
        }

        /// <summary>
        /// Reads the Dim_For_SubMsr key for the measurement, which names the dimension that
        /// GetChartDataForSubMsr narrows to one value.
        /// </summary>
        internal string GetDimensionNameByMsr(string msrName) {
            string GetDimensionNameByMsr = default(string);
            try {
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, ("TSLADataProvider.GetDimensionNameByMsr has started with measurement " + msrName), "", -1);
                string FileName = Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "SLA_Identifiers.ini");
                TMyMemIniFile vIniFile = new TMyMemIniFile(FileName, false);
                string dimensionName = vIniFile.ReadString(msrName, "Dim_For_SubMsr", "");
                // An absent or empty key counts as an error. The TSLAException thrown here is
                // caught just below and becomes the inner exception of the generic one, so callers
                // must look at the inner exception to find the formatted message.
                if ((dimensionName == null) || (dimensionName == "")) {
                    throw new TSLAException(SysUtils.Format(SLAConstants.Units.SLAConstants.SLA_INVALID_DIMENSION_SUPPLIED, new object[1] {
                                    msrName}));
                }
                GetDimensionNameByMsr = dimensionName;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, ("TSLADataProvider.ConvertMsrToTemplateName has ended with measurement " + msrName), "", -1);
            } catch (Exception e) {
                Exception LException = e;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLADataProvider.GetDimensionNameByMsr(). Throwing TSLAException.", LException);
                throw new TSLAException("TSLADataProvider.GetDimensionNameByMsr terminated abnormally.", LException);
            }
            return GetDimensionNameByMsr;
        }

        /// <summary>
        /// Returns false when the chart data, its DataObj or its DriverDataModule is null, and true
        /// otherwise. It checks each link in that order and never throws.
        /// </summary>
        internal bool CheckIfDataModuleExists(TLra_ChartData chartDataObject) {
            bool CheckIfDataModuleExists = true;
            if (((chartDataObject == null) || (chartDataObject.DataObj == null)) || (chartDataObject.DataObj.DriverDataModule == null)) {
                CheckIfDataModuleExists = false;
            }
            return CheckIfDataModuleExists;
        }

        /// <summary>
        /// Builds chart data for one measurement in a fixed order: create it from the template and
        /// the stored result, change granularity, apply the filter, refresh, set standard-graph
        /// series info, then fill in points. GetChartDataByMsr, GetChartDataForSubMsr and
        /// GetFixedValueByMsr all use this path.
        /// </summary>
        internal TLra_ChartData GenerateBasicChartData(string msrName, object filter, [DefaultParameterValue(-1)] int trackingPeriodInSec) {
            TLra_ChartData GenerateBasicChartData = default(TLra_ChartData);
            try {
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLADataProvider.GenerateChartData has started", "", -1);
                string templateName = this.ConvertMsrToTemplateName(msrName);
                // Unlike the ini lookups, which use Path.Combine, this path is joined by plain
                // concatenation, so the template is found only when the dat directory path ends in
                // a separator.
                string path = (Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + templateName);
                TLra_ChartTemplate template = new TLra_ChartTemplate(path);
                TLra_ChartFactory factory = new TLra_ChartFactory();
                TLra_FilterData filterData = filter as TLra_FilterData;
                TDisplayOptions displayOptions = new TDisplayOptions();
                // The factory takes an array of results, and here it gets a single entry holding
                // the result from Init, which is null if Init was not called.
                TLra_Result[] resultArr = new TLra_Result[1];
                resultArr[0] = this.m_ResultObj;
                factory = new TLra_ChartFactory();
                GenerateBasicChartData = factory.CreateChartData(template, resultArr, false, false);
                // The value -1, also the default, keeps the template's own granularity.
                if ((trackingPeriodInSec != -1)) {
                    GenerateBasicChartData.ChangeGranularity(trackingPeriodInSec);
                }
                // A filter that is not a TLra_FilterData reaches this call as null, because of the
                // "as" cast above.
                GenerateBasicChartData.ApplyExternalFilter(filterData);
                GenerateBasicChartData.Refresh();
                displayOptions.DisplayType = TDisplayType.STANDARD_GRAPH;
                GenerateBasicChartData.UpdateSeriesInfo(displayOptions);
                // Only the template whose name is exactly "VuserStateGraph" plus the extension
                // skips point filling. The comparison is ordinal and case-sensitive.
                if ((templateName.CompareTo(("VuserStateGraph" + LraConstants.Units.LraConstants.GRAPH_EXTENSION)) != 0)) {
                    this.FillInPoints(GenerateBasicChartData);
                }
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLADataProvider.GenerateChartData has ended", "", -1);
            } catch (Exception e) {
                Exception LException = e;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLADataProvider.GenerateChartData(). Throwing TSLAException.", LException);
                throw new TSLAException("TSLADataProvider.GenerateChartData terminated abnormally.", LException);
            }
            return GenerateBasicChartData;
        }

        /// <summary>
        /// Returns the length of the tested time span in relative time. The edge-filter window is
        /// taken first, and then any time dimension in the filter narrows it. For example, an edge
        /// window of 100–500 with a metadata end time of 400 gives 400−100=300. A filter range of
        /// 150.4–350.6 then gives max(150,100)=150 and min(351,400)=351, so the span is 201.
        /// </summary>
        internal double GetTestedTimeFrame(TLra_ChartData chartDataObject, object filter) {
            double GetTestedTimeFrame = default(double);
            try {
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLADataProvider.GetTestedTimeFrame has started", "", -1);
                bool wasFilter = false;
                double timeFrame = 1;
                // The value -1 marks a bound that is not set yet. It lets the filter step tell "no
                // edge filter" apart from a real bound.
                int fromRelative = -1;
                int toRelative = -1;
                TimeEdgeFilterRec filterInfo = chartDataObject.GetResultObj().TimeEdgeFilterInfo;
                if (filterInfo.bFilterEdges) {
                    fromRelative = filterInfo.FEStartTime;
                    // The edge end is capped at the metadata end time, so an open-ended edge
                    // filter cannot stretch the span past the recorded data.
                    toRelative = Math.Min(filterInfo.FEEndTime, chartDataObject.GetResultObj().GetMetadataHandle().EndTime);
                    // Only the edge filter set the frame so far; this span is floored at 1, so
                    // an edge end at or before its start still gives a positive frame.
                    timeFrame = Math.Max((toRelative - fromRelative), 1);
                    wasFilter = true;
                }
                TLra_FilterData filterData = filter as TLra_FilterData;
                if (((filterData != null) && (filterData.IsTimeFilterd() == true))) {
                    TLra_Dimension dimTime = filterData.GetDimensionObj(LraConstants.Units.LraConstants.TIME_DIM_NAME);
                    if ((dimTime != null)) {
                        wasFilter = true;
                        TRangePair range = default(TRangePair);
                        dimTime.GetDimensionValue(0, ref range);
                        // When an edge bound exists, the filter can only narrow it: the start
                        // takes the larger value and the end takes the smaller one. The rounded
                        // range values are compared as integers.
                        if ((fromRelative == -1)) {
                            fromRelative = ((int)(Math.Round(range.min)));
                        } else {
                            fromRelative = Math.Max(((int)(Math.Round(range.min))), fromRelative);
                        }
                        if ((toRelative == -1)) {
                            toRelative = ((int)(Math.Round(range.max)));
                        } else {
                            toRelative = Math.Min(((int)(Math.Round(range.max))), toRelative);
                        }
                        // As with the edge span, this is floored at 1, so a disjoint or inverted
                        // pair still gives a positive divisor for GetFixedValueByMsr.
                        timeFrame = Math.Max((toRelative - fromRelative), 1);
                    }
                }
                // With no edge filter and no time dimension, the span is the end time of the
                // owning result manager. The cast fails if Father is not a TLra_ResultMgr.
                if (!wasFilter) {
                    timeFrame = ((TLra_ResultMgr)(chartDataObject.GetResultObj().Father)).SEndTime.RelativeTime;
                }
                GetTestedTimeFrame = timeFrame;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLADataProvider.GetTestedTimeFrame has ended", "", -1);
            } catch (Exception e) {
                Exception LException = e;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLADataProvider.GetTestedTimeFrame. Throwing TSLAException.", LException);
                throw new TSLAException("TSLADataProvider.GetTestedTimeFrame terminated abnormally.", LException);
            }
            return GetTestedTimeFrame;
        }

        /// <summary>
        /// Resamples every series in place onto an evenly spaced grid from its first to its last X
        /// value, interpolating the missing points. The grid step comes from the chart's current
        /// granularity.
        /// </summary>
        internal void FillInPoints(TLra_ChartData ChartData) {
            TLra_Series sourceSeries;
            TLra_Series toSeries;
            int j;
            TLra_ValuesPreProcess valuesProcess;
            int i;
            float granulity = 0;
            double timeFrom;
            double timeTo;
            double step;
            TLra_SeriesInfo seriesInfo;
            ChartData.GetGranularity(ref granulity);
            TLra_SeriesInfo[] seriesInfoArray = ChartData.SeriesInfoArray;
            // A null series-info array counts as empty, so nothing is filled. The loop reads
            // entries through the ChartData indexer but takes its count from this array.
            int seriesInfoCount = (seriesInfoArray == null) ? 0 : seriesInfoArray.Length;
            for (i = 0; (i <= (seriesInfoCount - 1)); i++) {
                seriesInfo = ChartData[i];
                for (j = 0; (j <= (seriesInfo.GetSeriesCount() - 1)); j++) {
                    sourceSeries = seriesInfo.GetSeries(j);
                    toSeries = new TLra_Series();
                    valuesProcess = new TLra_ValuesPreProcess();
                    // Each series must hold at least one point. With a Count of 0, reading the
                    // first and last X values throws, and the exception propagates out of this
                    // method unwrapped.
                    timeFrom = sourceSeries.XValues[0];
                    timeTo = sourceSeries.XValues[(sourceSeries.Count - 1)];
                    // The granularity is divided by 86400 to match the series' X units. A
                    // granularity of 60 gives a step of 60/86400, about 0.000694.
                    step = (granulity / 86400.0);
                    valuesProcess.FillValues(sourceSeries, toSeries, timeFrom, timeTo, step, TLra_FillValuesKind.fvk_Interpolation);
                    // The interpolated values replace the source series' values, so the chart data
                    // the caller gets back holds the filled points.
                    sourceSeries.AssignValues(toSeries);
                }
            }
        }

        /// <summary>
        /// Fetches the logger instance registered under "Analysis". It is looked up on each call
        /// rather than stored in a field.
        /// </summary>
        protected internal TPCLoggerSingleton GetLogger() {
            TPCLoggerSingleton GetLogger = TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
            return GetLogger;
        }

        public TSLADataProvider() {
        }

        /// <summary>
        /// Must be called before any query method, because they all read m_ResultObj.
        /// GetTimeBounderies is the only method that checks it and reports a clear error.
        /// </summary>
        public void Init(object resultObj) {
            try {
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLADataProvider.Init has started", "", -1);
                // An object that is not a TLra_Result is stored as null and raises no error here;
                // the failure shows up in the first later query.
                this.m_ResultObj = (resultObj as TLra_Result);
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLADataProvider.Init has ended", "", -1);
            } catch (Exception e) {
                Exception LException = e;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLADataProvider.Init(). Throwing TSLAException.", LException);
                throw new TSLAException("TSLADataProvider.Init terminated abnormally.", LException);
            }
        }

        /// <summary>
        /// Each read goes through GetLogger, so the object keeps no logger state of its own.
        /// </summary>
        [Browsable(false)]
        public TPCLoggerSingleton Logger {
            get {
                TPCLoggerSingleton result = this.GetLogger();
                return result;
            }
        }

        /// <summary>
        /// Returns the GenerateBasicChartData result unchanged. A failure ends up wrapped twice,
        /// once by that method and once here.
        /// </summary>
        public object GetChartDataByMsr(string msrName, object filter, int trackingPeriodInSec) {
            object GetChartDataByMsr = default(object);
            try {
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, ("TSLADataProvider.GetChartDataByMsr has started with measurement" + msrName), "", -1);
                TLra_ChartData chartData = this.GenerateBasicChartData(msrName, filter, trackingPeriodInSec);
                GetChartDataByMsr = chartData;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, ("TSLADataProvider.GetChartDataByMsr has ended with measurement" + msrName), "", -1);
            } catch (Exception e) {
                Exception LException = e;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLADataProvider.GetChartDataByMsr(). Throwing TSLAException.", LException);
                throw new TSLAException("TSLADataProvider.GetChartDataByMsr terminated abnormally.", LException);
            }
            return GetChartDataByMsr;
        }

        /// <summary>
        /// Builds chart data for one value of the measurement's sub-measurement dimension. It
        /// replaces that dimension in a copy of the filter with a single-value dimension, but only
        /// when the caller's filter allows that value.
        /// </summary>
        public object GetChartDataForSubMsr(string msrName, object filter, int trackingPeriodInSec, string subMsr) {
            object GetChartDataForSubMsr = default(object);
            try {
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, (("TSLADataProvider.GetChartDataForSubMsr started with measurement:" + msrName) 
                                + (" and sub measurement:" + subMsr)), "", -1);
                string dimensionName = this.GetDimensionNameByMsr(msrName);
                // Works on a clone, so the caller's filter keeps its own dimension. A filter that
                // is not a TLra_FilterData gives null here, and the resulting exception is
                // wrapped.
                TLra_FilterData cloneFilter = (filter as TLra_FilterData).Clone();
                TLra_Dimension originalDim = cloneFilter.GetDimensionObj(dimensionName);
                // Needs Init to have stored a result whose Father is a TLra_ResultMgr. The
                // dimension template comes from the global metadata, not from the filter.
                TLra_Dimension dimByMetaData = (m_ResultObj.Father as TLra_ResultMgr).GlobalMetadata.GetAnyDimByName(dimensionName);
                if ((dimByMetaData == null)) {
                    GetChartDataForSubMsr = null;
                    this.Logger.Log(RCW_PCLogger.LogLevel.LogError, "Throwing an exception from within TSLADataProvider.GetChartDataForSubMsr with message: Problems encountered while trying to generate the required chart data according to the sub measurement. The measurement dimension does not exist in the global metadata.", "", -1);
                    throw new TSLAException(SLAConstants.Units.SLAConstants.SLA_SUB_MSR_DIMENSION_NOT_EXIST);
                }
                // Copies the dimension's definition without its values and adds only the requested
                // sub-measurement, giving a filter dimension with exactly one value.
                TLra_Dimension dimToFilter = dimByMetaData.CloneWithoutValues();
                dimToFilter.AddDimensionValue(subMsr);
                // Goes ahead when the filter does not constrain this dimension at all, or when its
                // existing values intersect the single requested value.
                if ((((originalDim == null) || ((originalDim != null) 
                            && originalDim.AreDimensionsIntersect(dimToFilter, dimByMetaData))))) {
                    // Deleting before adding keeps only the single-value dimension in the cloned
                    // filter, so the chart covers just that sub-measurement.
                    cloneFilter.DeleteFilterDimension(dimensionName);
                    cloneFilter.AddDimension(dimToFilter, true, false);
                    TLra_ChartData chartData = this.GenerateBasicChartData(msrName, cloneFilter, trackingPeriodInSec);
                    GetChartDataForSubMsr = chartData;
                } else {
                    GetChartDataForSubMsr = null;
                    this.Logger.Log(RCW_PCLogger.LogLevel.LogError, "Throwing an exception from within TSLADataProvider.GetChartDataForSubMsr with message: The required measurement data is empty. The measurement might be invalid or does not correspond with the supplied filter. Please check the required measurement and the supplied filter.", "", -1);
                    throw new TSLAException(SLAConstants.Units.SLAConstants.SLA_MSR_DATA_IS_EMPTY);
                }
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, (("TSLADataProvider.GetChartDataForSubMsr ended with measurement:" + msrName) 
                                + (" and sub measurement:" + subMsr)), "", -1);
            } catch (Exception e) {
                Exception LException = e;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLADataProvider.GetChartDataByMsr(). Throwing TSLAException.", LException);
                throw new TSLAException("TSLADataProvider.GetChartDataByMsr terminated abnormally.", LException);
            }
            return GetChartDataForSubMsr;
        }

        /// <summary>
        /// Returns a single number for a measurement. Total is the sum from the driver data
        /// module's graph query, and Average is that sum divided by the tested time span. Any other
        /// aggregation value returns 0.
        /// </summary>
        public double GetFixedValueByMsr(string msrName, object filter, object aggFunc) {
            double GetFixedValueByMsr = default(double);
            double chartValue;
            double tree;
            TLra_ChartData chartData;
            try {
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, ("TSLADataProvider.GetFixedValueByMsr has started with measurement" + msrName), "", -1);
                chartValue = 0;
                chartData = this.GenerateBasicChartData(msrName, filter, -1);
                // aggFunc must be a boxed value that unboxes to AggregationTypeEnum; otherwise the
                // cast throws and the catch wraps it.
                AggregationTypeEnum t = ((AggregationTypeEnum)(aggFunc));
                if ((t == AggregationTypeEnum.Average)) {
                    this.CheckIfDataModuleExists(chartData);
                    // The sum query runs on the chart's rounded bar values, after the filter and
                    // granularity that GenerateBasicChartData applied.
                    tree = chartData.DataObj.DriverDataModule.ExecGraphQuery(TAggMethod.amSum, "", "", chartData.RoundBarValues());
                    double testTime = this.GetTestedTimeFrame(chartData, filter);
                    // For example, a sum of 600 over a span of 300 gives 2. The span is at least 1
                    // whenever a filter sets it.
                    chartValue = (tree / testTime);
                } else {
                    // Only Average and Total are handled, so any other member leaves chartValue at
                    // 0.
                    if ((t == AggregationTypeEnum.Total)) {
                        this.CheckIfDataModuleExists(chartData);
                        tree = chartData.DataObj.DriverDataModule.ExecGraphQuery(TAggMethod.amSum, "", "", chartData.RoundBarValues());
                        chartValue = tree;
                    }
                }
                GetFixedValueByMsr = chartValue;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, ("TSLADataProvider.GetFixedValueByMsr has ended with measurement" + msrName), "", -1);
            } catch (Exception e) {
                Exception LException = e;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLADataProvider.GetFixedValueByMsr(). Throwing TSLAException.", LException);
                throw new TSLAException("TSLADataProvider.GetFixedValueByMsr terminated abnormally.", LException);
            }
            return GetFixedValueByMsr;
        }

        /// <summary>
        /// Lists the values of the transaction-name dimension from the global metadata, in
        /// dimension order.
        /// </summary>
        public ArrayList GetTxList() {
            ArrayList GetTxList = default(ArrayList);
            string txName = null;
            int i;
            try {
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLADataProvider.GetTxList has started", "", -1);
                ArrayList result = new ArrayList();
                GetTxList = result;
                TLra_Dimension txDim = (m_ResultObj.Father as TLra_ResultMgr).GlobalMetadata.GetAnyDimByName(LraConstants.Units.LraConstants.TRANSACTION_NAME_DIMENSION_NAME);
                // A missing dimension or one with no values returns the empty list that was
                // already created, so callers get an empty list, not null.
                if ((txDim == null) 
                            || (txDim.DimensionValuesCount <= 0)) {
                    return GetTxList;
                }
                for (i = 0; (i <= (txDim.DimensionValuesCount - 1)); i++) {
                    txDim.GetDimensionValue(i, ref txName);
                    result.Add(txName);
                }
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLADataProvider.GetTxList has ended", "", -1);
            } catch (Exception e) {
                Exception LException = e;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLADataProvider.GetTxList(). Throwing TSLAException.", LException);
                throw new TSLAException("TSLADataProvider.GetTxList terminated abnormally.", LException);
            }
            return GetTxList;
        }

        /// <summary>
        /// Returns the highest aggregation level among the result manager's aggregation MTD groups,
        /// counting only groups that are not empty in the stored result.
        /// </summary>
        public int GetMaxAggregation() {
            int GetMaxAggregation = default(int);
            int aggregationLevel;
            int maxAggregationLevel;
            int i;
            try {
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLADataProvider.GetMaxAggregation has started", "", -1);
                // Starts at 1, so the result is never below 1, even with no groups or only empty
                // ones. For example, a non-empty group at 3, another at 5 and an empty group at 10
                // give 5.
                maxAggregationLevel = 1;
                TStringList measurementList = (m_ResultObj.Father as TLra_ResultMgr).AggMTDGroups;
                TLra_Result resultObj = m_ResultObj;
                for (i = 0; (i <= (measurementList.Count - 1)); i++) {
                    if ((resultObj.IsEmptyMTDGroup(measurementList.get_Strings(i)) == false)) {
                        aggregationLevel = resultObj.GetMTDGroupAggregation(measurementList.get_Strings(i));
                        if ((aggregationLevel > maxAggregationLevel)) {
                            maxAggregationLevel = aggregationLevel;
                        }
                    }
                }
                GetMaxAggregation = maxAggregationLevel;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLADataProvider.GetMaxAggregation has started", "", -1);
            } catch (Exception e) {
                Exception LException = e;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLADataProvider.GetMaxAggregation(). Throwing TSLAException.", LException);
                throw new TSLAException("TSLADataProvider.GetMaxAggregation terminated abnormally.", LException);
            }
            return GetMaxAggregation;
        }

        /// <summary>
        /// Sets startTime and endTime to the tested window in relative time. It uses the same
        /// edge-filter and time-filter merge as GetTestedTimeFrame, but returns the bounds
        /// themselves rather than their difference.
        /// </summary>
        public void GetTimeBounderies(object filter, ref int startTime, ref int endTime) {
            try {
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLADataProvider.GetTimeBounderies has started", "", -1);
                bool wasFilter = false;
                startTime = -1;
                endTime = -1;
                // Both outputs are already -1 when this error is raised, and the catch then wraps
                // the exception.
                if ((m_ResultObj == null)) {
                    this.Logger.Log(RCW_PCLogger.LogLevel.LogError, "TSLADataProvider.GetTimeBounderies: Throwing an exception with message: Problem encountered while trying to fetch data from the data provider result object. The result object is empty <nil>.", "", -1);
                    throw new TSLAException(SLAConstants.Units.SLAConstants.SLA_DATA_PROVIDER_RESULT_OBJECT_IS_EMPTY);
                }
                TimeEdgeFilterRec filterInfo = m_ResultObj.TimeEdgeFilterInfo;
                if (filterInfo.bFilterEdges) {
                    startTime = filterInfo.FEStartTime;
                    endTime = Math.Min(filterInfo.FEEndTime, m_ResultObj.GetMetadataHandle().EndTime);
                    // An edge end before its start is pulled up to the start, giving a zero-length
                    // window rather than an inverted one.
                    if ((startTime > endTime)) {
                        endTime = startTime;
                    }
                    wasFilter = true;
                }
                TLra_FilterData filterData = filter as TLra_FilterData;
                if (((filterData != null) && (filterData.IsTimeFilterd() == true))) {
                    TLra_Dimension dimTime = filterData.GetDimensionObj(LraConstants.Units.LraConstants.TIME_DIM_NAME);
                    if ((dimTime != null)) {
                        wasFilter = true;
                        TRangePair range = default(TRangePair);
                        dimTime.GetDimensionValue(0, ref range);
                        // The -1 sentinel means no edge bound was set. Otherwise the filter range
                        // can only narrow the window.
                        if ((startTime == -1)) {
                            startTime = ((int)(Math.Round(range.min)));
                        } else {
                            startTime = Math.Max(((int)(Math.Round(range.min))), startTime);
                        }
                        if ((endTime == -1)) {
                            endTime = ((int)(Math.Round(range.max)));
                        } else {
                            endTime = Math.Min(((int)(Math.Round(range.max))), endTime);
                        }
                    }
                }
                // With no filter of either kind, the bounds are the stored result's own start and
                // end times, not the result manager's.
                if ((wasFilter == false)) {
                    startTime = m_ResultObj.StartTime.RelativeTime;
                    endTime = m_ResultObj.EndTime.RelativeTime;
                }
                this.Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLADataProvider.GetTimeBounderies has ended", "", -1);
            } catch (Exception e) {
                Exception LException = e;
                this.Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLADataProvider.GetTimeBounderies(). Throwing TSLAException.", LException);
                throw new TSLAException("TSLADataProvider.GetTimeBounderies terminated abnormally.", LException);
            }
        }
    }
}
