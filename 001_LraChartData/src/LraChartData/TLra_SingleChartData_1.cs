/*
 * Saves, refreshes and filters one chart's definition and data, keeping an optional companion
 * count chart (m_CountChartData) in step with it. SaveToFile writes settings, select-string or
 * percentile data, filters, group-by, granularity, axis titles and alerts into named sections of a
 * memory INI file. When a count chart is present and not flagged m_CountChartDataOfOD, it is
 * written to a sibling "_Count.def" file. Refresh refreshes the count chart first, then loads
 * data, rejects empty or oversized results and recomputes alerts. The filter helpers copy outside
 * filter dimensions in only when this chart's metadata knows them, and set DataChanged so the next
 * Refresh reloads rather than reusing the old table.
 */
namespace LraChartData {
    using Borland.Delphi;
    using Borland.Vcl;
    using LogUtils;
    
    
    [Borland.Delphi.TUnitNameAttribute("LraChartData")]
    public partial class TLra_SingleChartData : TLra_ChartData {
        /// <summary>
        /// Saves the graph data object to file in TIniFile file format.
        /// This file is compatable to the object for understanding.
        /// </summary>
        /// <param name="SaveFile">TIniFile object of the file.</param>
        public override void SaveToFile(MyIniFiles.TMyMemIniFile SaveFile, bool UseIds) {
            int NumBasicFilters; // Integer;
            int NumAddFilters; // Integer;
            int ii; // Integer;
            int i1; // Integer;
            int i2; // Integer;
            string SelectStrObj = null; // String;
            analysis_server_driver.TAggMethod SelectAggMethod = default(analysis_server_driver.TAggMethod); // TAggMethod;
            analysis_server_driver.TAggResult SelectResultAggMethod = default(analysis_server_driver.TAggResult); // TAggResult;
            string SelectTitle = null; // String;
            selectstring.TSelectDefinedIn SelectStrDefinedIn = default(selectstring.TSelectDefinedIn);
            string XmlFileName; // String;
            bool ActiveState = false; // Boolean;
            int NumSelectStrings; // Integer;
            string GroupByData; // String;
            string CountFieldName = null; // String;
            string ValueFieldName = null; // String;
            string ResultSetColumnName = null; // String;
            string DivideInQuery = null; // String;
            string SectionName; // String;
            groupbydata.TLra_GroupByData AdditionalGroupByObj;
            MyIniFiles.TMyMemIniFile CountSaveFile;
            object CountChartDataSaved;
            
            // The Scale section is erased and this method writes nothing back to it, so any scale
            // entries from an earlier save are dropped.
            SaveFile.EraseSection("Scale");
            // The title is written only when the file holds no non-empty title yet, so a title
            // already in the file takes precedence over m_ChartTitle.
            if ((SaveFile.ReadString("BasicInfo", "Title", "") == "")) {
                SaveFile.WriteString("BasicInfo", "Title", this.m_ChartTitle);
            }
            SaveFile.WriteString("BasicInfo", "TemplateName", this.m_TemplateFileName);
            SaveFile.WriteString("Graph Definitions", "MainFactTableName", this.m_Lra_Data.MainFactTableName);
            SaveFile.WriteString("BasicInfo", "ChartGroup", this.m_ChartGroup);
            SaveFile.WriteString("BasicInfo", "PerformanceClass", PerformanceClass.TPerformanceClassHelper.ConvertToString(this.m_PerformanceClass));
            // The display type enum is cast to int and used as an index into DisplayTypeStrs, so
            // that table needs an entry for every display type value.
            SaveFile.WriteString("Graph Definitions", "DefaultDisplayType", LraConstants.Units.LraConstants.DisplayTypeStrs[((int)(this.m_BaseDisplayOptions.DisplayType))]);
            SaveFile.WriteBool("Graph Definitions", "UserGranularity", this.m_UserGranularity);
            SaveFile.WriteBool("Graph Definitions", "RoundBarValues", this.m_RoundBarValues);
            SaveFile.WriteString("Graph Definitions", "GraphDataCol1", this.m_FirstGDColName);
            SaveFile.WriteString("Graph Definitions", "TableName", this.m_GraphTableName);
            SaveFile.WriteString("Graph Definitions", "BasicTableName", this.m_BasicTableName);
            SaveFile.WriteBool("Graph Definitions", "AbsoluteTime", this.m_bAbsoluteTime);
            SaveFile.WriteBool("Graph Definitions", "DisableFilter", this.m_DisableFilter);
            SaveFile.WriteBool("Graph Definitions", "SetPieToPercent", this.m_DisplayPieAsPrecent);
            SaveFile.WriteBool("Graph Definitions", "DescFromFID", this.m_Lra_Data.DriverDataModule.bGetDescFromFID);
            // Only select strings defined for sdiToQueryDLL are counted. This count decides
            // between writing select-string sections and writing percentile information, and it
            // equals the number of SelectStringN sections the loop below writes.
            NumSelectStrings = this.m_Lra_Data.SelectStringObj.BasicSelectString.CountDefined(selectstring.TSelectDefinedIn.sdiToQueryDLL);
            SaveFile.WriteInteger("Graph Definitions", "NumSelectStrings", NumSelectStrings);
            SaveFile.WriteBool("Graph Definitions", "ProduceRealStatis", this.m_ProduceRealStatis);
            SaveFile.WriteBool("Graph Definitions", "CompleteMissingValuesWithZeroes", this.m_AddZeroes);
            SaveFile.WriteBool("Graph Definitions", "CompleteMissingValues", this.m_AddValues);
            SaveFile.WriteBool("Graph Definitions", "ForceCompleteValsOnArea", this.m_ForceCompleteValsOnArea);
            SaveFile.WriteBool("Graph Definitions", "IdsToStrs", this.m_IdsToStrs);
            SaveFile.WriteBool("Graph Definitions", "StdMonitor", this.m_StandradMonitor);
            // Save Select string
            if ((0 < NumSelectStrings)) {
                // Save Basic Selects string
                i2 = 0;
                // ii walks every select-string item, while i2 numbers only the written sections,
                // so they stay contiguous from 0. For example, items [query-DLL, other, query-DLL]
                // produce SelectString0 and SelectString1, with no gap for the skipped item.
                ii = 0;
                // i1 is first the last index. If the list is empty it is -1 and the loop is
                // skipped. Otherwise it is raised to the item count, so the do-while stops after
                // processing index count-1.
                i1 = (this.m_Lra_Data.SelectStringObj.BasicSelectString.SelectStringItemsCount - 1);
                if ((i1 >= ii)) {
                    i1++;
                    do {
                        this.m_Lra_Data.SelectStringObj.BasicSelectString.GetSelectStringItem(ii, ref SelectStrObj, ref SelectAggMethod, ref CountFieldName, ref ActiveState, ref SelectResultAggMethod, ref SelectTitle, ref SelectStrDefinedIn);
                        if ((SelectStrDefinedIn == selectstring.TSelectDefinedIn.sdiToQueryDLL)) {
                            SectionName = "SelectString" + Borland.Vcl.Units.SysUtils.IntToStr(i2);
                            SaveFile.WriteString(SectionName, "Dimension", SelectStrObj);
                            SaveFile.WriteString(SectionName, "CountField", CountFieldName);
                            // Both aggregation enums are cast to int and used to index
                            // AggMethodToStr and AggResultToStr, turning them into their stored
                            // string form.
                            SaveFile.WriteString(SectionName, "AggregateFunction", analysis_server_driver.Units.analysis_server_driver.AggMethodToStr[((int)(SelectAggMethod))]);
                            SaveFile.WriteString(SectionName, "ResultSetAggregateFunction", analysis_server_driver.Units.analysis_server_driver.AggResultToStr[((int)(SelectResultAggMethod))]);
                            SaveFile.WriteString(SectionName, "Title", SelectTitle);
                            SaveFile.WriteBool(SectionName, "ActiveState", ActiveState);
                            i2 = (i2 + 1);
                        }
                        ii = (ii + 1);
                    }
                    while ((ii != i1));
                }
            }
            else {
                // With no query-DLL select strings, the chart is saved as a percentile chart: a
                // Percentile flag plus a Percentile section filled from GetPercentileInformation.
                // CountFieldName is reused here as one of its output values.
                SaveFile.WriteBool("Graph Definitions", "Percentile", true);
                this.m_Lra_Data.GetPercentileInformation(ref ValueFieldName, ref ResultSetColumnName, ref DivideInQuery, ref CountFieldName);
                SaveFile.WriteString("Percentile", "ValueField", ValueFieldName);
                SaveFile.WriteString("Percentile", "ResultSetColumnName", ResultSetColumnName);
                SaveFile.WriteString("Percentile", "DivideInQuery", DivideInQuery);
                SaveFile.WriteString("Percentile", "CountField", CountFieldName);
            }
            SaveFile.WriteString("Graph Definitions", "HiddenFunctions", this.m_Lra_Data.HiddenFunctions);
            // The basic filter count uses NotEmptyDimensionCount, while the additional and
            // raw-data filters below use DimensionCount, so empty basic dimensions are not
            // counted.
            NumBasicFilters = this.m_Lra_Data.FilterObj.BasicFilter.NotEmptyDimensionCount;
            SaveFile.WriteInteger("Graph Definitions", "NumBasicFilters", NumBasicFilters);
            // Each filter writes itself under its own section name. Only the additional filter is
            // also given the "DimensionFunctions" section for its dimension functions.
            this.m_Lra_Data.FilterObj.BasicFilter.SaveToFile(SaveFile, "BasicFilter", "", UseIds);
            NumAddFilters = this.m_Lra_Data.FilterObj.AdditionalFilter.DimensionCount;
            SaveFile.WriteInteger("Graph Definitions", "NumAdditionalFilters", NumAddFilters);
            this.m_Lra_Data.FilterObj.AdditionalFilter.SaveToFile(SaveFile, "AdditionalFilter", "DimensionFunctions", UseIds);
            NumAddFilters = this.m_Lra_Data.FilterObj.RawDataFilter.DimensionCount;
            SaveFile.WriteInteger("Graph Definitions", "NumRawDataFilters", NumAddFilters);
            this.m_Lra_Data.FilterObj.RawDataFilter.SaveToFile(SaveFile, "RawDataFilter", "", UseIds);
            SaveFile.WriteString("Graph Definitions", "HiddenDimensions", this.m_AddHiddenDimes);
            SaveFile.WriteString("Graph Definitions", "BasicGroupBy", this.m_Lra_Data.GroupByObj.BasicGroupBy.GetGroupByAsString());
            AdditionalGroupByObj = this.m_Lra_Data.GroupByObj.AdditionalGroupBy;
            // An additional group-by with no items is stored as an explicit empty string rather
            // than whatever GetGroupByAsString returns for an empty list.
            if ((AdditionalGroupByObj.GroupByItemsCount > 0)) {
                GroupByData = AdditionalGroupByObj.GetGroupByAsString();
            }
            else {
                GroupByData = "";
            }
            SaveFile.WriteString("Graph Definitions", "AdditionalGroupBy", GroupByData);
            // Granularity is saved only when there is at least one additional granularity item and
            // the percentile stored-procedure flag is off. Otherwise only HasGranularity=false is
            // written, and this method leaves any Granularity section untouched.
            if (((this.m_Lra_Data.GranularityObj.AdditionalGranularity.GranularityItemsCount > 0) 
                        && !(this.m_Lra_Data.PercentileStoreProcedureFlag))) {
                SaveFile.WriteBool("Graph Definitions", "HasGranularity", true);
                this.m_Lra_Data.GranularityObj.AdditionalGranularity.SaveToFile(SaveFile, "Granularity");
                SaveFile.WriteString("Granularity", "BaseGranularityUIName", this.m_BaseGranularityUiName);
                SaveFile.WriteInteger("Granularity", "MinimumDefaultGranularity", this.m_MinGranularity);
            }
            else {
                SaveFile.WriteBool("Graph Definitions", "HasGranularity", false);
            }
            // The four AxesTitles slots map to keys as follows: 0 is the top X axis, 1 the bottom
            // X axis, 2 the left Y axis and 3 the right Y axis.
            SaveFile.WriteString("Graph Definitions", "YLeftAxisTitle", this.AxesTitles[2]);
            SaveFile.WriteString("Graph Definitions", "YRightAxisTitle", this.AxesTitles[3]);
            SaveFile.WriteBool("Graph Definitions", "TimeBasedXAxis", this.m_TimeBasedXAxis);
            SaveFile.WriteString("Graph Definitions", "XBottomAxisTitle", this.AxesTitles[1]);
            SaveFile.WriteString("Graph Definitions", "XTopAxisTitle", this.AxesTitles[0]);
            SaveFile.WriteBool("Graph Definitions", "DisplayAsStairs", this.fDisplayAsStairs);
            // The RawDataDimension key is always written, as an empty string when there is no
            // raw-data dimension, so an older value in the file is overwritten either way.
            if ((this.m_Lra_Data.RawDataDimension != null)) {
                SaveFile.WriteString("Graph Definitions", "RawDataDimension", this.m_Lra_Data.RawDataDimension.DimensionName);
            }
            else {
                SaveFile.WriteString("Graph Definitions", "RawDataDimension", "");
            }
            SaveFile.WriteBool("Graph Definitions", "Scaling", this.m_ScaleYAxis);
            SaveFile.WriteBool("Graph Definitions", "ZeroValue", this.m_AddZeroValue);
            SaveFile.WriteBool("Graph Definitions", "CompleteValFromLast", this.m_ComplitFromLastValue);
            SaveFile.WriteBool("Graph Definitions", "Stacked", this.m_Stacked);
            SaveFile.WriteBool("Graph Definitions", "BreakdownTree", this.m_BreakdownTree);
            SaveFile.WriteBool("Graph Definitions", "TransactionBreakdownGraph", this.m_TransactionBreakdownGraph);
            // BreakdownChartType is written only when non-empty, so an empty field leaves any
            // value already in the file unchanged.
            if ((this.m_BreakdownChartType != "")) {
                SaveFile.WriteString("Graph Definitions", "BreakdownChartType", this.m_BreakdownChartType);
            }
            if ((this.AlertsDataDoc != null)) {
                this.AlertsDataDoc.SaveToFile(SaveFile);
            }
            if (((this.m_CountChartData != null) 
                        && !(this.m_CountChartDataOfOD))) {
                // The count chart's file name comes from this file's name via
                // ChangeFileExtAndSuffix with "_Count.def".
                XmlFileName = Workarounds.Units.Workarounds.ChangeFileExtAndSuffix(SaveFile.FileName, "_Count.def");
                CountSaveFile = new MyIniFiles.TMyMemIniFile(XmlFileName, false);
                try {
                    // The count chart is saved with the same UseIds setting, and UpdateFile
                    // flushes the memory file to disk before the snapshot is replaced.
                    this.m_CountChartData.SaveToFile(CountSaveFile, UseIds);
                    CountSaveFile.UpdateFile();
                    // FreeAndNil takes its argument by ref as an object, so the field is routed
                    // through an object local and cast back; the old snapshot is released before a
                    // new one is built.
                    CountChartDataSaved = this.m_CountChartDataSaved;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref CountChartDataSaved);
                    this.m_CountChartDataSaved = CountChartDataSaved as TLra_SingleChartData;
                    // m_CountChartDataSaved becomes a new instance built from the count chart as
                    // it stands at this save.
                    this.m_CountChartDataSaved = new TLra_SingleChartData(this.m_CountChartData);
                }
                finally {
                    // The count file object is freed even if saving throws. In that case the
                    // snapshot replacement above does not take place.
                    CountSaveFile.Free();
                }
            }
        }
        
        /// <summary>
        /// Pushes this chart's additional filter, additional group-by, granularity, AbsoluteTime,
        /// DataChanged and FirstTime onto the count chart. Filter dimensions and group-by items are
        /// copied only when the count chart's metadata (Info) knows the name, so anything the count
        /// chart cannot query is dropped. m_CountChartData must be set before calling, because it
        /// is dereferenced without a check.
        /// </summary>
        public void CopySettingsToCount() {
            filterdata.TLra_FilterData FilterObj;
            dimension.TLra_Dimension Dim;
            groupbydata.TLra_GroupByData GroupObj;
            graphmetadatainfo.TLra_GraphMetaDataInfo Info;
            int i;
            string Gb = null;
            FilterObj = this.GetFilterObject();
            GroupObj = this.GetGroupByObject();
            Info = this.m_CountChartData.DataObj.GraphMetaDataInfoObj;
            // The count chart's filter is cleared first, so afterwards it holds exactly the
            // matching dimensions of this chart and nothing left over.
            this.m_CountChartData.GetFilterObject().ClearAll();
            i = 0;
            while ((i <= (FilterObj.DimensionCount - 1))) {
                Dim = FilterObj.GetDimensionObj(i);
                if ((Info.GetDimensionObj(Dim.DimensionName) != null)) {
                    this.m_CountChartData.GetFilterObject().AddDimension(Dim, true, false);
                }
                i = (i + 1);
            }
            // The count chart's group-by is cleared in the same way before the matching items are
            // added, in this chart's order.
            this.m_CountChartData.GetGroupByObject().ClearAll();
            i = 0;
            while ((i <= (GroupObj.GroupByItemsCount - 1))) {
                GroupObj.GetGroupByItem(i, ref Gb);
                if ((Info.GetDimensionObj(Gb) != null)) {
                    this.m_CountChartData.GetGroupByObject().AddGroupByItem(Gb);
                }
                i = (i + 1);
            }
            this.m_CountChartData.GetGranularityObject().Assign(this.GetGranularityObject());
            this.m_CountChartData.AbsoluteTime = this.AbsoluteTime;
            this.m_CountChartData.DataChanged = this.DataChanged;
            this.m_CountChartData.GetDataObj().FirstTime = this.m_Lra_Data.FirstTime;
        }
        
        /// <summary>
        /// Rebuilds this chart's basic group-by so that new items taken from the count chart come
        /// first, followed by the original items. For example, with original [A], DefinedDim
        /// listing A, and a count group-by of [A, B], B is added, DataChanged becomes true, and the
        /// result is [B, A].
        /// </summary>
        public void CopyCountGroupBy() {
            groupbydata.TLra_GroupByData OrigGroupObj;
            groupbydata.TLra_GroupByData TempGroupObj;
            groupbydata.TLra_GroupByData CountGroupObj;
            Borland.Vcl.TStringList DefinedDim;
            string ItemName = null;
            int i;
            
            // The defined-dimension list is taken before the basic group-by is cleared, so it
            // reflects the state before this call. It is freed in the finally block along with the
            // temporary copy.
            DefinedDim = this.GetGroupByList(true);
            TempGroupObj = new groupbydata.TLra_GroupByData();
            try {
                OrigGroupObj = this.m_Lra_Data.GroupByObj.BasicGroupBy;
                CountGroupObj = this.m_CountChartData.m_Lra_Data.GroupByObj.BasicGroupBy;
                // The original items are kept in TempGroupObj while OrigGroupObj is cleared, so
                // they can be appended back after the count chart's items.
                TempGroupObj.Assign(OrigGroupObj);
                OrigGroupObj.ClearAll();
                i = 0;
                while ((i <= (CountGroupObj.GroupByItemsCount - 1))) {
                    CountGroupObj.GetGroupByItem(i, ref ItemName);
                    // Only names absent from DefinedDim are added. Any addition marks the data as
                    // changed so the next Refresh queries again.
                    if ((DefinedDim.IndexOf(ItemName) < 0)) {
                        OrigGroupObj.AddGroupByItem(ItemName);
                        this.DataChanged = true;
                    }
                    i = (i + 1);
                }
                i = 0;
                // The original items are re-added in their old order after the new ones.
                // DataChanged is not touched here because these items were already present.
                while ((i <= (TempGroupObj.GroupByItemsCount - 1))) {
                    TempGroupObj.GetGroupByItem(i, ref ItemName);
                    OrigGroupObj.AddGroupByItem(ItemName);
                    i = (i + 1);
                }
            }
            finally {
                DefinedDim.Free();
                TempGroupObj.Free();
            }
        }
        
        public void FreeCountChartData() {
            // FreeAndNil needs an object variable by ref. The nilled local is cast back, so the
            // field ends up null after the free.
            object CountChartData = this.m_CountChartData;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref CountChartData);
            this.m_CountChartData = CountChartData as TLra_SingleChartData;
        }
        
        /// <summary>
        /// Returns the count chart's failure code if that refresh fails, eGraphDataNotFound when no
        /// usable data is found, eToManyValues for oversized Measure results, and otherwise eOk.
        /// The global query-masters flag is overridden for the duration of the call and restored in
        /// finally on every return path.
        /// </summary>
        public override LRTypes.TReturnCodes Refresh() {
            LRTypes.TReturnCodes Result_tmp;
            bool canUseQueryMasters;
            Analysis.ApiDL.DataTableHelper pQueryDataTable;
            bool UseExistingTable;
            bool LocalDataChanged;
            
            base.Refresh();
            if ((this.DataChanged && (this.AlertsDataDoc != null))) {
                this.AlertsDataDoc.ClearAll();
            }
            // The global flag is saved so the finally block can restore it; in between, this
            // chart's m_bCanUseQueryMasters decides its value.
            canUseQueryMasters = Lra_Functions.Units.Lra_Functions.g_bCanUseQueryMasters;
            if (this.m_bCanUseQueryMasters) {
                Lra_Functions.Units.Lra_Functions.g_bCanUseQueryMasters = true;
            }
            else {
                Lra_Functions.Units.Lra_Functions.g_bCanUseQueryMasters = false;
            }
            try {
                // NoData is set to true up front and cleared only on the success path, so every
                // early return leaves the chart marked as having no data.
                this.NoData = true;
                // In summary-data mode, a chart not enabled for it returns not-found without
                // querying anything.
                if ((this.m_Result.InSummaryDataMode && !(this.m_EnabledInSD))) {
                    Result_tmp = LRTypes.TReturnCodes.eGraphDataNotFound;
                    return Result_tmp;
                }
                // When data changed, a second table is needed, no old name is recorded yet and
                // m_bExisted is set, the current table name is kept in m_OldGraphTableName and a
                // new one is taken from SetTableName. Because m_OldGraphTableName is then
                // non-empty, later refreshes skip this switch.
                if ((this.DataChanged 
                            && ((this.m_bNeedSecondTable 
                            && ((this.m_OldGraphTableName == "") 
                            && this.m_bExisted))))) {
                    this.m_OldGraphTableName = this.m_GraphTableName;
                    this.m_GraphTableName = this.m_Lra_Data.SetTableName(this.m_GraphTableName, true);
                    TLog.Log(TLog.TLogCategory.lcChartData, " Refresh - 3.1");
                }
                this.m_bNeedSecondTable = true;
                this.ApplyDimeFuncs();
                // The count chart is refreshed first. Any non-eOk result is returned as is, before
                // this chart loads its own data.
                if ((this.m_CountChartData != null)) {
                    Result_tmp = this.m_CountChartData.Refresh();
                    TLog.Log(TLog.TLogCategory.lcChartData, " Refresh - 5.1");
                    if ((Result_tmp != LRTypes.TReturnCodes.eOk)) {
                        return Result_tmp;
                    }
                }
                // The existing table is reused only when nothing changed since the last load.
                UseExistingTable = !this.DataChanged;
                TLog.Log(TLog.TLogCategory.lcChartData, " Refresh - Start - GetData");
                //Refresh version
                this.m_RefreshVersion++;
                // GetData runs only when LoadDataFromBasicTable reports that it did not supply the
                // data.
                if (!this.LoadDataFromBasicTable()) {
                    this.m_Lra_Data.GetData(true, null, UseExistingTable);
                }
                else {
                    TLog.Log(TLog.TLogCategory.lcChartData, " Refresh - Read from BasicTable");
                }
                TLog.Log(TLog.TLogCategory.lcChartData, " Refresh - Finish - GetData");
                // A missing or unopened graph table causes the chart's stored data to be removed
                // and not-found to be returned.
                if (((this.m_Lra_Data.DriverDataModule.GraphTable == null) 
                            || !(this.m_Lra_Data.DriverDataModule.GraphTable.IsOpened()))) {
                    this.RemoveFromDataBase();
                    TLog.Log(TLog.TLogCategory.lcChartData, " Refresh - 7.1");
                    Result_tmp = LRTypes.TReturnCodes.eGraphDataNotFound;
                    return Result_tmp;
                }
                // For the Measure display, 0 rows gives not-found and more than 1000 rows gives
                // eToManyValues. For example, 1001 rows is rejected, while 1000 rows passes.
                if ((this.m_BaseDisplayOptions.DisplayType == LRTypes.TDisplayType.Measure)) {
                    if ((this.m_Lra_Data.DriverDataModule.GraphTable.Data.Rows.Count == 0)) {
                        this.RemoveFromDataBase();
                        Result_tmp = LRTypes.TReturnCodes.eGraphDataNotFound;
                        return Result_tmp;
                    }
                    if ((this.m_Lra_Data.DriverDataModule.GraphTable.Data.Rows.Count > 1000)) {
                        this.RemoveFromDataBase();
                        Result_tmp = LRTypes.TReturnCodes.eToManyValues;
                        return Result_tmp;
                    }
                    // With a sum aggregation and fewer than two group-by items in total, a null
                    // first cell is treated as no data. For example, one basic item and no
                    // additional items gives 1 < 2, so the check runs. An exception while reading
                    // the cell is only logged, and the refresh goes on.
                    if (this.m_Lra_Data.DriverDataModule.HasAggSumInSelectStrings()) {
                        if (((this.m_Lra_Data.GroupByObj.AdditionalGroupBy.GroupByItemsCount 
                                    + this.m_Lra_Data.GroupByObj.BasicGroupBy.GroupByItemsCount) 
                                    < 2)) {
                            try {
                                if ((this.m_Lra_Data.DriverDataModule.GraphTable != null)) {
                                    this.m_Lra_Data.DriverDataModule.GraphTable.Data.First();
                                    if ((this.m_Lra_Data.DriverDataModule.GraphTable.Data.Rows[0][0] == null)) {
                                        this.RemoveFromDataBase();
                                        Result_tmp = LRTypes.TReturnCodes.eGraphDataNotFound;
                                        return Result_tmp;
                                    }
                                }
                            }
                            catch (System.Exception e) {
                                TLog.Log(TLog.TLogCategory.lcChartData, Borland.Vcl.Units.SysUtils.Format("\"Total GB Count\" exception (%s): %s", new object[] {
                                                Borland.Delphi.TObjectHelper.ClassName(e),
                                                e.Message}));
                            }
                        }
                    }
                }
                // This empty-table check applies to every display type, not just Measure.
                pQueryDataTable = this.m_Lra_Data.DriverDataModule.GraphTable.Data;
                if ((pQueryDataTable.Rows.Count == 0)) {
                    this.RemoveFromDataBase();
                    TLog.Log(TLog.TLogCategory.lcChartData, " Refresh - 8.1");
                    Result_tmp = LRTypes.TReturnCodes.eGraphDataNotFound;
                    return Result_tmp;
                }
                this.InitRefTables();
                this.NoData = false;
                // DataChanged is captured and then cleared. Alerts are recomputed only when the
                // data had changed and the session's alert manager exists, needs alerts, requires
                // them and has a valid configuration. Recomputed alerts are then sorted and
                // adjacent ones merged.
                LocalDataChanged = this.DataChanged;
                this.DataChanged = false;
                if (((LocalDataChanged 
                            && ((SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager != null) 
                            && (SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.AlertsNeeded 
                            && (SessionMgr.Units.SessionMgr.GSessionMgr.IsAlertsRequired 
                            && SessionMgr.Units.SessionMgr.GSessionMgr.IsValidAlertsConfiguration)))))) {
                    this.GetAlerts();
                    this.AlertsDataDoc.AlertsDataCollection.SortAlerts();
                    this.AlertsDataDoc.AlertsDataCollection.MergeSubsequentAlerts();
                    TLog.Log(TLog.TLogCategory.lcChartData, " Refresh - 10.1");
                }
                this.DataChanged = false;
                Result_tmp = LRTypes.TReturnCodes.eOk;
                return Result_tmp;
            }
            finally {
                Lra_Functions.Units.Lra_Functions.g_bCanUseQueryMasters = canUseQueryMasters;
                TLog.Log(TLog.TLogCategory.lcChartData, "End of Refresh");
            }
        }
        
        public override void CleanOldData() {
            this.DataObj.DeleteOldData();
        }
        
        public override graphmetadatainfo.TLra_GraphMetaDataInfo GetDimensionInfo() {
            graphmetadatainfo.TLra_GraphMetaDataInfo Result_tmp;
            Result_tmp = this.m_Lra_Data.GraphMetaDataInfoObj;
            return Result_tmp;
        }
        
        /// <summary>
        /// Splits one point's measurement title from the first series info into "Dimension=value"
        /// strings, one per entry of GetGroupByList(true). The title is consumed from its end: each
        /// index above 0 takes the text after the last ':' and cuts it, with its colon, from the
        /// title, and index 0 takes what remains. DimValueList is cleared first and stays empty
        /// when Series or the series info is null.
        /// </summary>
        public void GetDimensionValueList(LraSeries.TLra_Series Series, int ValueIndex, Borland.Vcl.TStringList DimValueList, bool bRemoveNumOfYsStrPart = false, bool ReverseOrder = true) {
            int i;
            Borland.Vcl.TStringList TempList;
            string MeasurementTitle;
            string NewMeasurementTitle;
            string FName;
            LraSeries.TLra_SeriesInfo Info;
            string lps;
            string CompletedString;
            
            DimValueList.Clear();
            if ((Series != null)) {
                // to simplify - get series-info directly
                Info = this.GetOneSeriesInfo(0);
                if ((Info != null)) {
                    MeasurementTitle = Info.GetMeasurementTitleDimVals(Series, ValueIndex);
                    // With more than one Y value and bRemoveNumOfYsStrPart set, a trailing
                    // ".[...]" part is cut off. The text returned from ".[" is taken as the tail,
                    // and if the title ends in ']' that many characters are removed. For example,
                    // "h1:s1.[Avg]" becomes "h1:s1".
                    if (((this.GetNumOfYs(true) > 1) 
                                && (bRemoveNumOfYsStrPart && !string.IsNullOrEmpty(MeasurementTitle)))) {
                        lps = (Workarounds.Units.Workarounds.AnsiStrPos(MeasurementTitle, ".[") ?? "");
                        if ((lps != "")) {
                            if ((MeasurementTitle[((MeasurementTitle.Length - 1))] == ']')) {
                                MeasurementTitle = MeasurementTitle.Substring(0, (MeasurementTitle.Length - lps.Length));
                            }
                        }
                    }
                    TempList = this.GetGroupByList(true);
                    // Example: for group-by [Host, Script] and title "h1:s1", i=1 takes ":s1",
                    // gives Script=s1 and shortens the title to "h1". Then i=0 gives Host=h1. With
                    // ReverseOrder true the list reads Script=s1, Host=h1; with false, inserting
                    // at the front yields Host=h1, Script=s1.
                    i = (TempList.Count - 1);
                    while ((i >= 0)) {
                        FName = TempList.get_Strings(i);
                        if (i > 0) {
                            CompletedString = (Workarounds.Units.Workarounds.AnsiStrRScan(MeasurementTitle, ':') ?? "");
                            if (CompletedString != "") {
                                NewMeasurementTitle = CompletedString.Substring(1);
                                MeasurementTitle = MeasurementTitle.Substring(0, (MeasurementTitle.Length - (NewMeasurementTitle.Length + 1)));
                            }
                            else {
                                // When no ':' remains, this dimension gets the whole remaining
                                // title and the title is not shortened, so an earlier dimension
                                // gets the same text.
                                NewMeasurementTitle = MeasurementTitle;
                            }
                        }
                        else {
                            NewMeasurementTitle = MeasurementTitle;
                        }
                        CompletedString = (FName + ("=" + NewMeasurementTitle));
                        if (ReverseOrder) {
                            DimValueList.Add(CompletedString);
                        }
                        else {
                            DimValueList.Insert(0, CompletedString);
                        }
                        i = (i - 1);
                    }
                    TempList.Free();
                }
            }
        }
        
        public override void AddResultFilter() {
            dimension.TLra_Dimension DimObj;
            dimension.TLra_Dimension Dim;
            graphmetadatainfo.TLra_GraphMetaDataInfo MetaInfo;
            filterdata.TLra_FilterData filterObj;
            string ResultFile;
            string ResultName;
            
            // The result name is the text after the last backslash of ResultName. For example,
            // "C:\runs\res1" gives "res1".
            ResultFile = this.GetResultObj().ResultName;
            ResultName = Workarounds.Units.Workarounds.AnsiStrRScan(ResultFile, '\\');
            ResultName = (string.IsNullOrEmpty(ResultName) ? "" : ResultName.Substring(1));
            MetaInfo = this.GetDimensionInfo();
            Dim = MetaInfo.GetDimensionObj("Result Name");
            if ((Dim != null)) {
                filterObj = this.GetFilterObject();
                // A discrete copy of the metadata's "Result Name" dimension is cleared, set to IN,
                // given the single result name and added to the additional filter. The local copy
                // is freed in the finally block in every case.
                DimObj = new dimension.TLra_DiscreteDimension(Dim, true);
                try {
                    DimObj.ClearAll();
                    DimObj.EqualFlag = dimension.TEqualType.etIN;
                    DimObj.AddDimensionValue(ResultName);
                    filterObj.AddDimension(DimObj, true, false);
                }
                finally {
                    DimObj.Free();
                }
            }
        }
        
        /// <summary>
        /// Returns true only when it actually added "Result Name" to the group-by. It returns false
        /// when the metadata lacks that dimension or when the additional group-by string already
        /// contains that text anywhere, since the test is a substring search.
        /// </summary>
        public override bool AddResultGroupBy() {
            bool Result_tmp;
            graphmetadatainfo.TLra_GraphMetaDataInfo Info;
            dimension.TLra_Dimension Dim;
            string ab;
            groupbydata.TLra_GroupByData addGroupBy;
            
            Result_tmp = false;
            Info = this.GetDimensionInfo();
            Dim = Info.GetDimensionObj("Result Name");
            if ((Dim != null)) {
                addGroupBy = this.m_Lra_Data.GroupByObj.AdditionalGroupBy;
                ab = addGroupBy.GetGroupByAsString();
                if (string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(ab, "Result Name"))) {
                    this.AddGroupBy("Result Name", false);
                    Result_tmp = true;
                }
            }
            return Result_tmp;
        }
        
        public override bool IsOneSeriesPerResult() {
            bool Result_tmp;
            // Only the first entry of SeriesInfoArray is consulted.
            Result_tmp = this.IsOneSeriesPerResultInSeriesInfo(this.SeriesInfoArray[0]);
            return Result_tmp;
        }
        
        public override selectstring.TLra_SelectString GetSelectStringObject() {
            selectstring.TLra_SelectString Result_tmp;
            Result_tmp = this.m_Lra_Data.SelectStringObj;
            return Result_tmp;
        }
        
        /// <summary>
        /// The filter, group-by and granularity getters below all return the "Additional" part; the
        /// basic and raw-data parts are reached only through m_Lra_Data.
        /// </summary>
        public override filterdata.TLra_FilterData GetFilterObject() {
            filterdata.TLra_FilterData Result_tmp;
            Result_tmp = this.m_Lra_Data.FilterObj.AdditionalFilter;
            return Result_tmp;
        }
        
        /// The Additional Group By-Function
        public override groupbydata.TLra_GroupByData GetGroupByObject() {
            groupbydata.TLra_GroupByData Result_tmp;
            Result_tmp = this.m_Lra_Data.GroupByObj.AdditionalGroupBy;
            return Result_tmp;
        }
        
        public override groupbydata.TLra_GranularityData GetGranularityObject() {
            groupbydata.TLra_GranularityData Result_tmp;
            Result_tmp = this.m_Lra_Data.GranularityObj.AdditionalGranularity;
            return Result_tmp;
        }
        
        /// <summary>
        /// Only the first granularity item is changed, and DataChanged is set only when such an
        /// item exists. The count chart receives the same value either way.
        /// </summary>
        public override void ChangeGranularity(float nGranularity) {
            groupbydata.TLra_GranularityData GranularityObj;
            
            GranularityObj = this.m_Lra_Data.GranularityObj.AdditionalGranularity;
            if ((GranularityObj.GranularityItemsCount > 0)) {
                GranularityObj.ChangeGranularityValue(0, nGranularity);
                this.DataChanged = true;
            }
            if ((this.m_CountChartData != null)) {
                this.m_CountChartData.ChangeGranularity(nGranularity);
            }
        }
        
        public override void ApplyGlobalFilter() {
            bool SetFilterCancelFlag;
            
            // The ResetGraphsPriorFiltering setting defaults to false. Its negation selects
            // ApplyFilter's mode: unset means the comparing mode, set means plain adding of every
            // matching dimension.
            SetFilterCancelFlag = !(Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(false).ReadBool("GlobalFilter", "ResetGraphsPriorFiltering", false));
            this.ApplyFilter(this.m_Result.GlobalFilter, SetFilterCancelFlag);
        }
        
        /// <summary>
        /// Merges aFilter into the additional filter, skipping dimensions unknown to this chart's
        /// metadata. In the comparing mode, an empty outside dimension removes the local one, and a
        /// non-empty one is added only when it is absent locally or differs. DataChanged is set
        /// only on such changes. Otherwise every known dimension is added and DataChanged set. For
        /// example, a known empty Host removes a local Host filter, and an unknown Foo is ignored.
        /// </summary>
        public void ApplyFilter(filterdata.TLra_FilterData aFilter, bool aUseNewMode) {
            dimension.TLra_Dimension ExtFilterDim;
            dimension.TLra_Dimension LocalFilterDim;
            graphmetadatainfo.TLra_GraphMetaDataInfo MetaInfo;
            filterdata.TLra_FilterData LocalFilter;
            int i;
            bool Result_tmp = default(bool);
            MetaInfo = this.m_Lra_Data.GraphMetaDataInfoObj;
            LocalFilter = this.m_Lra_Data.FilterObj.AdditionalFilter;
            i = 0;
            while ((i <= (aFilter.DimensionCount - 1))) {
                ExtFilterDim = aFilter.GetDimensionObj(i);
                if ((MetaInfo.GetDimensionObj(ExtFilterDim.DimensionName) != null)) {
                    if (aUseNewMode) {
                        if (ExtFilterDim.IsEmpty()) {
                            LocalFilterDim = LocalFilter.GetDimensionObj(ExtFilterDim.DimensionName);
                            if ((LocalFilterDim != null)) {
                                LocalFilter.DeleteFilterDimension(ExtFilterDim.DimensionName);
                                this.DataChanged = true;
                            }
                        }
                        else {
                            LocalFilterDim = LocalFilter.GetDimensionObj(ExtFilterDim.DimensionName);
                            if (((LocalFilterDim == null) 
                                        || !(LocalFilterDim.IsEqual(ExtFilterDim)))) {
                                LocalFilter.AddDimension(ExtFilterDim, true, true);
                                this.DataChanged = true;
                            }
                        }
                    }
                    else {
                        LocalFilter.AddDimension(ExtFilterDim, true, false);
                        this.DataChanged = true;
                    }
                }
                i = (i + 1);
            }
            // Dimension functions are intersected with the chart's own metadata functions after
            // the dimension loop. A true result from AddIntersect also marks the data as changed.
            Result_tmp = LocalFilter.DimeFunction.AddIntersect(aFilter.DimeFunction, MetaInfo.DimeFunc);
            this.DataChanged = (this.DataChanged || Result_tmp);
        }
        
        /// <summary>
        /// The global filter is applied only to charts loaded from their original template.
        /// </summary>
        public override void ApplyGlobalFilterIfLoadedFromOriginalTemplate() {
            if (this.LoadedFromOriginalTemplate) {
                this.ApplyGlobalFilter();
            }
        }
        
        /// <summary>
        /// Returns true as soon as any dimension of AFilter is known to this chart's metadata,
        /// whatever its values. Otherwise it tests the dimension-function intersection on a copy,
        /// so this chart's own filter is left unchanged.
        /// </summary>
        public override bool IsDataChangedByFilter(filterdata.TLra_FilterData AFilter) {
            int i;
            dimension.TLra_Dimension Dim;
            dimension.TLra_DimeFuncList DimensionList;
            graphmetadatainfo.TLra_GraphMetaDataInfo MetaInfo;
            bool Result_tmp;
            MetaInfo = this.m_Lra_Data.GraphMetaDataInfoObj;
            i = 0;
            while ((i <= (AFilter.DimensionCount - 1))) {
                Dim = AFilter.GetDimensionObj(i);
                if ((MetaInfo.GetDimensionObj(Dim.DimensionName) != null)) {
                    Result_tmp = true;
                    return Result_tmp;
                }
                i = (i + 1);
            }
            DimensionList = new dimension.TLra_DimeFuncList();
            DimensionList.Assign(this.m_Lra_Data.FilterObj.AdditionalFilter.DimeFunction);
            Result_tmp = DimensionList.AddIntersect(AFilter.DimeFunction, MetaInfo.DimeFunc);
            return Result_tmp;
        }
        
        /// <summary>
        /// Applies the outside filter in plain-add mode, which sets DataChanged for every dimension
        /// the metadata knows, and always returns false.
        /// </summary>
        public override bool ApplyExternalFilter(filterdata.TLra_FilterData extFilterData) {
            bool Result_tmp;
            this.ApplyFilter(extFilterData, false);
            Result_tmp = false;
            return Result_tmp;
        }
    }
}
