/*
 * Abstract base for chart data objects. It owns a group of series infos, an optional breakdown
 * tree, correlation settings with their matrix, an alerts document and four axis titles.
 * Subclasses must supply the filter, group-by, granularity, data and dimension-metadata objects;
 * the base versions throw. Every constructor allocates the axis titles, runs the persistent
 * helper, calls CreateVirtual to reset all state and increments a shared instance counter, which
 * Dispose decrements once. GetLegendArr builds a string matrix that the bitmap and HTML legend
 * builders render. The time helpers combine the filter range with result times and snap start
 * times to the granularity grid.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using LraChartData.Units;
namespace LraChartData
{
    [TUnitNameAttribute("LraChartData")]
    public abstract partial class TLra_ChartData : System.MarshalByRefObject, System.IDisposable, Borland.Vcl.IPersistentVirtuals
    {
        /// <summary>
        /// Counts the series infos held in m_SIs, whether or not each one has been filled.
        /// </summary>
        internal int GetSeriesInfoCount()
        {
            int result;
            result = this.m_SIs.Count;
            return result;
        }
        
        /// <summary>
        /// Returns null instead of throwing when Index is outside 0..Count-1, so callers such as
        /// GetLegendArr can test the result for null.
        /// </summary>
        internal LraSeries.TLra_SeriesInfo GetOneSeriesInfo(int Index)
        {
            LraSeries.TLra_SeriesInfo result;
            // Both bounds are checked, so a negative index or one equal to Count falls through to
            // null.
            if (Index > -1 && Index < this.m_SIs.Count) {
                result = this.m_SIs[Index];
            } else {
                result = null;
            }
            return result;
        }
        
        /// <summary>
        /// Writes only slot 0. An empty group is grown to one entry first; otherwise slot 0 is
        /// overwritten and any later entries stay as they are.
        /// </summary>
        internal void SetOneSeriesInfo(LraSeries.TLra_SeriesInfo inSeriesInfo)
        {
            if (this.m_SIs.Count == 0) {
                this.m_SIs.Count = 1;
            }
            this.m_SIs[0] = inSeriesInfo;
        }
        
        /// <summary>
        /// Hands back the array that the series-info group exposes; callers index it directly and
        /// read its Length.
        /// </summary>
        internal LraSeries.TLra_SeriesInfo[] GetSeriesInfoArray()
        {
            LraSeries.TLra_SeriesInfo[] result;
            result = this.m_SIs.SeriesInfoArray;
            return result;
        }
        
        /// <summary>
        /// Backs the DataChanged property. Setting true also raises m_OldSIs; setting false clears
        /// only the changed flag and leaves m_OldSIs as it was.
        /// </summary>
        internal void SetDataChanged([System.Runtime.InteropServices.InAttribute()] bool Value)
        {
            this.m_DataChanged = Value;
            if (Value) {
                this.m_OldSIs = true;
            }
        }
        
        /// <summary>
        /// Creates an empty series whose only configured property is the given display type.
        /// </summary>
        protected internal LraSeries.TLra_Series CreateSeries(LRTypes.TDisplayType DisplayType)
        {
            LraSeries.TLra_Series result;
            result = new LraSeries.TLra_Series();
            result.DisplayType = DisplayType;
            return result;
        }
        
        /// <summary>
        /// The base version only empties the list. GetDetails passes in a fresh list and appends
        /// whatever overrides leave in it.
        /// </summary>
        protected internal virtual void GetTypeSpecificInfo(ref Borland.Vcl.TStringList StringList)
        {
            StringList.Clear();
        }
        
        /// <summary>
        /// Null means there is no filter or group-by section. GetDetails frees a non-null result
        /// after copying it, so overrides must return a new list that the caller owns.
        /// </summary>
        protected internal virtual Borland.Vcl.TStringList GetFilterAndGroupByInfo()
        {
            Borland.Vcl.TStringList result = default(Borland.Vcl.TStringList);
            result = null;
            return result;
        }
        
        /// <summary>
        /// Subclasses must override this. DataObj, GetDescrsList, CreateBreakdownTree and the
        /// correlation DB methods all reach it.
        /// </summary>
        protected internal virtual data.TLra_Data GetDataObj()
        {
            throw new System.Exception("TLra_ChartData.GetDataObj - Function not implemented in child class");
        }
        
        /// <summary>
        /// The default first data column name is the localized measurement column name taken from
        /// the constants resources.
        /// </summary>
        protected internal virtual string GetFirstDataColName()
        {
            string result;
            result = (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MEASUREMENT_COLUMN_NAME");
            return result;
        }
        
        /// <summary>
        /// Finds the result a series belongs to by reading the segment of its colon-separated title
        /// that sits at the position of the "Result Name" dimension. Returns null when the series
        /// info has no such dimension. Example: dimensions [Host, Result Name] and title
        /// "web1:run2:x" skip one segment to "run2:x", then cut at the next colon to "run2", which
        /// GetResultForName looks up.
        /// </summary>
        protected internal LraResult.TLra_Result GetResultForSeries(LraSeries.TLra_SeriesInfo SeriesInfo, LraSeries.TLra_Series Series)
        {
            int i;
            bool Found = false;
            i = 0;
            // Stops at the first "Result Name" dimension; i is then its position, and it equals
            // the count when no match exists.
            while (i < SeriesInfo.GetDimensionListCount() && !Found) {
                if (System.String.Compare(SeriesInfo.GetDimension(i), "Result Name") == 0) {
                    Found = true;
                } else {
                    i++;
                }
            }
            int I;
            LraResult.TLra_Result result;
            string tmpStr;
            string OutStr = default(string);
            string tmpStr1;
            if (!Found) {
                result = null;
            } else {
                tmpStr = Series.Title;
                // Each pass drops one leading segment. The Copy from position 2 removes the colon
                // that heads the tail found by AnsiStrPos. An empty string stays empty, so later
                // passes do nothing.
                for (I = i - 1; I >= 0; I--) {
                    if (!string.IsNullOrEmpty(tmpStr)) {
                        tmpStr = Borland.Delphi.Units.System.Copy(Workarounds.Units.Workarounds.AnsiStrPos(tmpStr, ":"), 2, System.Int32.MaxValue);
                    }
                }
                // If the title ran out of segments, OutStr keeps its default value and the lookup
                // below searches for that value.
                if (!string.IsNullOrEmpty(tmpStr)) {
                    tmpStr1 = Workarounds.Units.Workarounds.AnsiStrPos(tmpStr, ":");
                    // The length of the tail that starts at the next colon is subtracted, which
                    // keeps only the text before that colon; without a colon the whole remainder
                    // is used.
                    if (!string.IsNullOrEmpty(tmpStr1)) {
                        OutStr = Borland.Delphi.Units.System.Copy(tmpStr, 0, tmpStr.Length - tmpStr1.Length);
                    } else {
                        OutStr = Borland.Delphi.Units.System.Copy(tmpStr, 0, tmpStr.Length);
                    }
                }
                result = GetResultForName(OutStr);
            }
            return result;
        }
        
        /// <summary>
        /// Searches the result manager that owns GetResultObj() for a result whose name, after its
        /// last backslash, equals InResName exactly (case-sensitive). The first match wins and null
        /// means no match.
        /// </summary>
        protected internal LraResult.TLra_Result GetResultForName(string InResName)
        {
            LraResult.TLra_Result result;
            int i;
            // The as-cast gives null if the owner is not a TLra_ResultMgr, and the loop below then
            // fails on first use. The owner must therefore be a result manager.
            LraResult.TLra_ResultMgr ResultMgr = this.GetResultObj().Father as LraResult.TLra_ResultMgr;
            i = 0;
            bool Found = false;
            while (i < ResultMgr.GetResultCount() && !Found) {
                string TmpStr;
                string TmpStr1;
                TmpStr = ResultMgr.GetResult(i).ResultName;
                // Takes the text after the last backslash, so a result named "runs\res1" is
                // compared as "res1". The Copy from 2 drops the backslash that heads the scanned
                // tail.
                TmpStr1 = Borland.Delphi.Units.System.Copy(Workarounds.Units.Workarounds.AnsiStrRScan(TmpStr, '\\'), 2, System.Int32.MaxValue);
                if (System.String.Compare(TmpStr1, InResName) == 0) {
                    Found = true;
                } else {
                    i++;
                }
            }
            if (Found) {
                result = ResultMgr.GetResult(i);
            } else {
                result = null;
            }
            return result;
        }
        
        /// <summary>
        /// Starts from m_Result's relevant time range and widens it so that it covers every result
        /// named in the "Result Name" filter values. Example: own range 10..50 and a filtered
        /// result at 5..40 give 5..50. Names with no matching result are skipped.
        /// </summary>
        protected internal void GetResultsTimes(ref int RangeMin, ref int RangeMax)
        {
            LraResult.TLra_Result Result;
            int i;
            Borland.Vcl.TStringList ResNamesList = new Borland.Vcl.TStringList();
            string ResName;
            int ResultMin = default(int);
            int ResultMax = default(int);
            try {
                // The list holds the result names the filter leaves in effect; see
                // GetFilterValueList for how equal and not-equal filters are resolved.
                this.GetFilterValueList("Result Name", ResNamesList);
                m_Result.GetRelevantTime(ref RangeMin, ref RangeMax);
                for (i = 0; i <= ResNamesList.Count - 1; i++) {
                    ResName = ResNamesList.get_Strings(i);
                    Result = GetResultForName(ResName);
                    if (Result != null) {
                        Result.GetRelevantTime(ref ResultMin, ref ResultMax);
                        // Only widening happens here; a result whose range lies inside the current
                        // one changes nothing.
                        if (RangeMin > ResultMin) {
                            RangeMin = ResultMin;
                        }
                        if (RangeMax < ResultMax) {
                            RangeMax = ResultMax;
                        }
                    }
                }
            } finally {
                // The list is local to this call and is freed even when a lookup throws.
                ResNamesList.Free();
            }
        }
        
        /// <summary>
        /// Fills ValueList with the values of a discrete dimension that remain after the current
        /// filter is applied. An "equal to" filter gives its own values; a "not equal to" filter
        /// gives the metadata values that are not excluded; no filter gives every metadata value. A
        /// non-discrete filter dimension, or a dimension that is missing from the metadata, leaves
        /// the list empty.
        /// </summary>
        protected internal void GetFilterValueList(string DimeName, Borland.Vcl.TStringList ValueList)
        {
            // Cleared first so that each early exit below leaves an empty list rather than stale
            // entries.
            ValueList.Clear();
            dimension.TLra_DiscreteDimension FilterDimension;
            dimension.TLra_DiscreteDimension NewDimension;
            dimension.TLra_Dimension TempDim;
            int j;
            filterdata.TLra_FilterData Filter = GetFilterObject();
            TempDim = Filter.GetDimensionObj(DimeName);
            string TmpStr = default(string);
            // A filter dimension of some other kind, such as continuous, skips the whole block.
            if (TempDim == null || (TempDim is dimension.TLra_DiscreteDimension)) {
                FilterDimension = (TempDim as dimension.TLra_DiscreteDimension);
                graphmetadatainfo.TLra_GraphMetaDataInfo MDInfo = GetDimensionInfo();
                // The full set of possible values comes from the graph metadata, which must be the
                // dimension metadata info type for this cast.
                TempDim = ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)MDInfo).GetDimensionObj(DimeName);
                if (TempDim != null && (TempDim is dimension.TLra_DiscreteDimension)) {
                    NewDimension = (TempDim as dimension.TLra_DiscreteDimension);
                    // Equal-to filter: its values are the answer, copied in filter order.
                    if (FilterDimension != null && FilterDimension.EqualFlag == dimension.TEqualType.etEqualTo) {
                        for (j = 0; j <= FilterDimension.DimensionValuesCount - 1; j++) {
                            FilterDimension.GetDimensionValue(j, ref TmpStr);
                            ValueList.Add(TmpStr);
                        }
                    } else if (FilterDimension == null || FilterDimension.EqualFlag == dimension.TEqualType.etNotEqualTo) {
                        for (j = 0; j <= NewDimension.DimensionValuesCount - 1; j++) {
                            NewDimension.GetDimensionValue(j, ref TmpStr);
                            if (FilterDimension == null || FilterDimension.GetDimensionValueIndex(TmpStr) == -1) {
                                ValueList.Add(TmpStr);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Finds the index of the nearest X strictly below Value and the nearest X strictly above
        /// it, scanning the whole series, so it need not be sorted. Points equal to Value are
        /// ignored. Example: XValues 1,3,5 with Value 3 give Before=0 and After=2. Each index stays
        /// -1 when no point lies on that side.
        /// </summary>
        protected internal void LocateBeforeAfter(LraSeries.TLra_Series Series, double Value, ref int BeforeIndex, ref int AfterIndex)
        {
            double CurXValue;
            int j;
            double BeforeXValue = 0;
            double AfterXValue = 0;
            BeforeIndex = -1;
            AfterIndex = -1;
            for (j = 0; j <= Series.Count - 1; j++) {
                CurXValue = Series.XValues[j];
                if (CurXValue < Value) {
                    // The -1 test accepts the first candidate on each side; after that only a
                    // closer X replaces it.
                    if (BeforeIndex == -1 || BeforeXValue < CurXValue) {
                        BeforeIndex = j;
                        BeforeXValue = CurXValue;
                    }
                } else if (CurXValue > Value) {
                    if (AfterIndex == -1 || AfterXValue > CurXValue) {
                        AfterIndex = j;
                        AfterXValue = CurXValue;
                    }
                }
            }
        }
        
        /// <summary>
        /// Looks for an X equal to XValue within 1e-6 and returns whether one was found. Index is
        /// set to where the scan stopped: the match, the first X past XValue on the sorted path, or
        /// Series.Count after a full scan without a match.
        /// </summary>
        protected internal bool LocateXInSeries(LraSeries.TLra_Series Series, double XValue, bool SortAsc, ref int Index)
        {
            bool result;
            bool check;
            int i;
            double tempXValue;
            check = false;
            // Ascending path: resume from the caller's Index, so repeated lookups with rising
            // XValue each continue where the last one stopped. Stop early once X passes XValue
            // plus the tolerance. If Index is already at or past Count, the loop does not run and
            // Index comes back unchanged with false.
            if (SortAsc) {
                for (i = Index; i <= Series.Count - 1; i++) {
                    tempXValue = Series.XValues[i];
                    if (tempXValue > (XValue + 1.0E-06)) {
                        break;
                    }
                    check = System.Math.Abs(tempXValue - XValue) < 1.0E-06;
                    if (check) {
                        break;
                    }
                }
            } else {
                // Unsorted path: ignores the incoming Index and scans from the start.
                for (i = 0; i <= Series.Count - 1; i++) {
                    check = System.Math.Abs(Series.XValues[i] - XValue) < 1.0E-06;
                    if (check) {
                        break;
                    }
                }
            }
            Index = i;
            result = check;
            return result;
        }
        
        /// <summary>
        /// Virtual, so the bCanUseQueryMasters setter lets subclasses react; the base only stores
        /// the flag.
        /// </summary>
        protected internal virtual void SetbCanUseQueryMasters(bool inbCanUseQueryMasters)
        {
            m_bCanUseQueryMasters = inbCanUseQueryMasters;
        }
        
        /// <summary>
        /// Resets every field to its starting state. All three constructors call it, after the
        /// persistent helper and before the instance counter is raised. Overrides that add state
        /// should still run this reset.
        /// </summary>
        protected internal virtual void CreateVirtual()
        {
            m_NoData = true;
            m_ComplitFromLastValue = false;
            m_DataChanged = true;
            m_ScaleYAxis = false;
            m_GraphTableName = "";
            m_OldGraphTableName = "";
            m_bNeedSecondTable = false;
            m_bExisted = false;
            m_IsPrecintile = false;
            // The group is created with true; Assign checks OwnsSIs on it to choose between a deep
            // copy and a resize.
            m_SIs = new LraSeries.TLra_SeriesInfosGroup(true);
            // Starts out marked as changed, matching the DataChanged rule that a true changed flag
            // also raises m_OldSIs.
            m_OldSIs = true;
            m_Stacked = false;
            m_BreakdownTree = false;
            m_TransactionBreakdownGraph = false;
            m_BDTree = null;
            m_BreakdownChartType = "";
            m_StandardizedBool = false;
            m_SmartCorrBool = false;
            // Smart-correlation defaults: no matrix, no base series (-1), a good value of 0.5, the
            // top 5 measurements and a selected granularity of 5.
            m_CorrData.CorrMat = null;
            m_CorrData.SmartCorrBase = -1;
            m_CorrData.SmartCorrBaseTitle = "";
            m_CorrData.SmartCorrGoodValue = 0.5;
            m_CorrData.SmartCorrTopMeasurements = 5;
            m_CorrData.SmartCorrUseBaseGraph = false;
            m_CorrData.NumOfSeriesInfosInSmartCorrBaseGraph = 1;
            m_CorrData.SmartCorrSelectedGranularity = 5;
            m_bRefreshCorrMat = true;
            m_bCanUseQueryMasters = true;
            // Each chart owns its own alerts document; Dispose clears and frees it.
            m_AlertsDataDoc = new DiagAlerts.TAlertsDataDoc();
        }
        
        /// <summary>
        /// The setter goes through the virtual SetbCanUseQueryMasters; InsertCorrMatData turns the
        /// flag off.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool bCanUseQueryMasters
        {
            get
            {
                bool result;
                result = m_bCanUseQueryMasters;
                return result;
            }
            set
            {
                SetbCanUseQueryMasters(value);
            }
        }
        
        /// <summary>
        /// While true, GetLegendArr returns null, so every legend builder produces nothing.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool NoData
        {
            get
            {
                bool result;
                result = m_NoData;
                return result;
            }
            set
            {
                m_NoData = value;
            }
        }
        
        /// <summary>
        /// Reports the breakdown path id held in the filter for the current breakdown type. It
        /// returns PathID -2 and IsParent true when there is no component or transaction breakdown
        /// tree, or when the filter lacks the father-path dimension.
        /// </summary>
        public virtual void GetPathIDFilterIfAny(ref int PathID, ref bool IsParent)
        {
            PathID = -2;
            IsParent = true;
            dimension.TLra_IdsDimension IdsDimension;
            string DimName;
            // The breakdown type is compared twice because GetBreakdownType reads the tree root
            // each time; any other type, including an empty one when no tree exists, leaves the
            // defaults.
            if (System.String.Compare(GetBreakdownType(), "Component Breakdown") == 0) {
                DimName = (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COMPONENT_FATHER_TREE_PATH_DIMENSION_NAME");
            } else if (System.String.Compare(GetBreakdownType(), "Transaction Breakdown") == 0) {
                DimName = (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TRANSACTION_FATHER_TREE_PATH_DIMENSION_NAME");
            } else {
                return;
            }
            if (GetFilterObject().GetDimensionObj(DimName) != null) {
                IdsDimension = (dimension.TLra_IdsDimension)GetFilterObject().GetDimensionObj(DimName);
                // PathID takes the first id in the dimension; an empty id set keeps -2, but
                // IsParent is still copied from the dimension.
                if (IdsDimension.IdsCount() > 0) {
                    PathID = IdsDimension.ItId(IdsDimension.ItBegin());
                }
                IsParent = IdsDimension.AsParent;
            }
        }
        
        /// <summary>
        /// Returns the first value of the component-name or transaction-name filter dimension,
        /// depending on the breakdown type. It returns an empty string when there is no matching
        /// tree type or no such filter dimension.
        /// </summary>
        public virtual string GetEventNameFilterIfAny()
        {
            string result;
            string EventName = default(string);
            string DimName;
            result = "";
            if (System.String.Compare(GetBreakdownType(), "Component Breakdown") == 0) {
                DimName = (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COMPONENT_NAME_DIMENSION_NAME");
            } else if (System.String.Compare(GetBreakdownType(), "Transaction Breakdown") == 0) {
                DimName = (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TRANSACTION_NAME_DIMENSION_NAME");
            } else {
                return result;
            }
            if (GetFilterObject().GetDimensionObj(DimName) != null) {
                (GetFilterObject().GetDimensionObj(DimName) as dimension.TLra_DiscreteDimension).GetDimensionValue(0, ref EventName);
                result = EventName;
            }
            return result;
        }
        
        /// <summary>
        /// Default for charts that do not round bar values; subclasses may return true.
        /// </summary>
        public virtual bool RoundBarValues()
        {
            bool result;
            result = false;
            return result;
        }
        
        /// <summary>
        /// Read-only view; use AttachDBTree or ReleaseBDTree to change who owns the tree.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public TBreakdownTree BDTree
        {
            get
            {
                TBreakdownTree result;
                result = m_BDTree;
                return result;
            }
        }
        
        /// <summary>
        /// Hands the tree to the caller and clears the field, so a later AttachDBTree, Assign or
        /// CreateBreakdownTree here will not free it.
        /// </summary>
        public TBreakdownTree ReleaseBDTree()
        {
            TBreakdownTree result;
            result = m_BDTree;
            m_BDTree = null;
            return result;
        }
        
        /// <summary>
        /// Frees the tree held now and takes ownership of ADBTree. The caller must not pass the
        /// tree already attached, since it is freed before it is stored.
        /// </summary>
        public void AttachDBTree(TBreakdownTree ADBTree)
        {
            object OldTree = m_BDTree;
            SysUtils.FreeAndNil(ref OldTree);
            m_BDTree = ADBTree;
        }
        
        /// <summary>
        /// Plain flag, false after CreateVirtual and not copied by Assign.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool Stacked
        {
            get
            {
                bool result;
                result = m_Stacked;
                return result;
            }
            set
            {
                m_Stacked = value;
            }
        }
        
        /// <summary>
        /// Free-form chart type text, empty after CreateVirtual.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public string BreakdownChartType
        {
            get
            {
                string result;
                result = m_BreakdownChartType;
                return result;
            }
            set
            {
                m_BreakdownChartType = value;
            }
        }
        
        /// <summary>
        /// Plain flag, false after CreateVirtual; separate from the BDTree object itself.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool BreakdownTree
        {
            get
            {
                bool result;
                result = m_BreakdownTree;
                return result;
            }
            set
            {
                m_BreakdownTree = value;
            }
        }
        
        /// <summary>
        /// Plain flag, false after CreateVirtual and not copied by Assign.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool TransactionBreakdownGraph
        {
            get
            {
                bool result;
                result = m_TransactionBreakdownGraph;
                return result;
            }
            set
            {
                m_TransactionBreakdownGraph = value;
            }
        }
        
        /// <summary>
        /// Parameterless constructor. The axis titles are allocated before CreateVirtual so that
        /// SetAxisTitle works straight after construction.
        /// </summary>
        public TLra_ChartData()
        {
            this.m_AxesTitles = new string[4];
            Borland.Vcl.TPersistentHelper.Create(this);
            CreateVirtual();
            // The shared counter tracks live instances; Dispose lowers it once per object.
            LraChartData.Units.LraChartData.Lra_ChartData_Count++;
        }
        
        /// <summary>
        /// Runs the same initialization as the parameterless constructor and also logs the runtime
        /// type name and live count at CallTrace level.
        /// </summary>
        public TLra_ChartData(TLra_ChartData SourceChartData)
        {
            this.m_AxesTitles = new string[4];
            Borland.Vcl.TPersistentHelper.Create(this);
            CreateVirtual();
            LraChartData.Units.LraChartData.Lra_ChartData_Count++;
            LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.CallTrace, "Create Lra_ChartData = " + this.GetType().Name + ", Count = " + SysUtils.IntToStr(LraChartData.Units.LraChartData.Lra_ChartData_Count));
        }
        
        /// <summary>
        /// Same initialization and logging as the other constructors; the result, file name and
        /// filter flag arguments are left for subclass constructors to use.
        /// </summary>
        public TLra_ChartData(LraResult.TLra_Result Result, string DefFileName, bool AApplyGlobalFilter)
        {
            this.m_AxesTitles = new string[4];
            Borland.Vcl.TPersistentHelper.Create(this);
            CreateVirtual();
            LraChartData.Units.LraChartData.Lra_ChartData_Count++;
            LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.CallTrace, "Create Lra_ChartData = " + this.GetType().Name + ", Count = " + SysUtils.IntToStr(LraChartData.Units.LraChartData.Lra_ChartData_Count));
        }
        
        /// <summary>
        /// Guarded by Disposed_, so a second call does nothing and the instance counter is lowered
        /// only once.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_) {
                LraChartData.Units.LraChartData.Lra_ChartData_Count--;
                // The series infos are cleared before the group itself is freed below.
                m_SIs.Clear();
                object TempObj;
                // The alerts document is emptied, then freed, and the field is nulled so later
                // access sees null rather than a freed object.
                if (m_AlertsDataDoc != null) {
                    m_AlertsDataDoc.ClearAll();
                    TempObj = m_AlertsDataDoc;
                    SysUtils.FreeAndNil(ref TempObj);
                    m_AlertsDataDoc = null;
                }
                TempObj = m_SIs;
                SysUtils.FreeAndNil(ref TempObj);
                m_SIs = null;
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Builds a readable granularity label such as "1" plus the singular seconds suffix, or
        /// "0.5" plus the seconds suffix for 500 ms. Returns null when the X axis is not
        /// time-based. If GetGranularity throws the chart-data exception, the not-available text is
        /// returned.
        /// </summary>
        public string GetGranularityString()
        {
            string result = default(string);
            string tmpTitle;
            int OutGran = default(int);
            groupbydata.TTimeScaleType OutTimeScale = default(groupbydata.TTimeScaleType);
            if (TimeBasedXAxis()) {
                try {
                    GetGranularity(ref OutGran, ref OutTimeScale);
                    // Start with the bare number, which is kept as-is for any time scale not
                    // listed in the switch.
                    tmpTitle = SysUtils.IntToStr(OutGran);
                    switch (OutTimeScale) {
                    case groupbydata.TTimeScaleType.Mili_Second:
                        // Milliseconds are shown as fractional seconds: 250 ms gives "0.25"
                        // followed by the plural seconds suffix.
                        tmpTitle = SysUtils.FloatToStr(OutGran / 1000.0) + (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_SEC");
                        break;
                    case groupbydata.TTimeScaleType.Second:
                        // Each unit uses the singular suffix only when the count is exactly 1.
                        if (OutGran == 1) {
                            tmpTitle = tmpTitle + (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_SEC1");
                        } else {
                            tmpTitle = tmpTitle + (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_SEC");
                        }
                        break;
                    case groupbydata.TTimeScaleType.Minute:
                        if (OutGran == 1) {
                            tmpTitle = tmpTitle + (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_MINUTE");
                        } else {
                            tmpTitle = tmpTitle + (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_MINUTES");
                        }
                        break;
                    case groupbydata.TTimeScaleType.Hour:
                        if (OutGran == 1) {
                            tmpTitle = tmpTitle + (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_HOUER");
                        } else {
                            tmpTitle = tmpTitle + (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_HOUERS");
                        }
                        break;
                    }
                } catch (ELra_ChartDataException) {
                    tmpTitle = (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NA_STR");
                }
                result = tmpTitle;
            }
            return result;
        }
        
        /// <summary>
        /// The base only logs the call and returns the default return code; subclasses do the real
        /// reload.
        /// </summary>
        public virtual LRTypes.TReturnCodes Refresh()
        {
            LRTypes.TReturnCodes result = default(LRTypes.TReturnCodes);
            LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.CallTrace, "Start TLra_ChartData.Refresh");
            return result;
        }
        
        /// <summary>
        /// Adds the display values offered by each series-info pair, preferring the base series
        /// info over the current one when both exist. DisplayValues is not cleared, so values
        /// accumulate onto what the caller passed in.
        /// </summary>
        public void GetAvialbleDisplayVals(ref LRTypes.TDisplayValuesSet DisplayValues)
        {
            int I;
            LraSeries.TLra_SeriesInfo CurrentSeriesInfo = default(LraSeries.TLra_SeriesInfo);
            LraSeries.TLra_SeriesInfo BaseSeriesInfo = default(LraSeries.TLra_SeriesInfo);
            for (I = 0; I <= m_SIs.Count - 1; I++) {
                m_SIs.GetSIs(I, ref CurrentSeriesInfo, ref BaseSeriesInfo);
                if (BaseSeriesInfo != null) {
                    BaseSeriesInfo.GetAvialbleDisplayVals(ref DisplayValues);
                } else {
                    if (CurrentSeriesInfo != null) {
                        CurrentSeriesInfo.GetAvialbleDisplayVals(ref DisplayValues);
                    }
                }
            }
        }
        
        /// <summary>
        /// Fills in description text for the measure describes of every series in SerList. It
        /// gathers each describe with its ID, sorts them by ID, and merge-joins them with the data
        /// object's description reader, which must return rows ordered by ascending ID in column 0
        /// with the text in column 1.
        /// </summary>
        public void GetDescrsList(LraSeries.TLra_SeriesList SerList)
        {
            int i;
            LraSeries.TLra_Series Series;
            int k;
            int j;
            Analysis.ApiDL.DbReaderHelper DataSet2;
            bool B;
            int[] ValKeys;
            double[] ValIds;
            LraSeries.TLra_MeasureDescribe[] ValDescribes;
            double Id1;
            double Id2;
            LraSeries.TLra_MeasureDescribe TempDescribe;
            // First pass sizes the arrays: a series without ValDescribes contributes one slot (its
            // MeasureDescribe) and any other series contributes one slot per entry.
            i = 0;
            for (j = 0; j <= SerList.Count - 1; j++) {
                Series = SerList[j];
                if ((Series.ValDescribes != null ? Series.ValDescribes.Length : 0) == 0) {
                    i = i + 1;
                } else {
                    i = i + Series.ValDescribes.Length;
                }
            }
            // With no describes at all, the data object is never queried.
            if (i != 0) {
                ValKeys = new int[i];
                ValIds = new double[i];
                ValDescribes = new LraSeries.TLra_MeasureDescribe[i];
                i = 0;
                for (j = 0; j <= SerList.Count - 1; j++) {
                    Series = SerList[j];
                    if ((Series.ValDescribes != null ? Series.ValDescribes.Length : 0) == 0) {
                        // ValKeys starts as the identity mapping so that, after sorting,
                        // ValKeys[j] still points at the describe that owns ValIds[j].
                        ValKeys[i] = i;
                        ValIds[i] = Series.MeasureDescribe.ID;
                        ValDescribes[i] = Series.MeasureDescribe;
                        i++;
                    } else {
                        for (k = 0; k <= Series.ValDescribes.Length - 1; k++) {
                            ValKeys[i] = i;
                            ValIds[i] = Series.ValDescribes[k].ID;
                            ValDescribes[i] = Series.ValDescribes[k];
                            i++;
                        }
                    }
                }
                // Sorts ValIds ascending and applies the same permutation to ValKeys, which keeps
                // the ID-to-describe mapping intact.
                Lra_Functions.Units.Lra_Functions.MergeSortWithIndexes(ValIds, 0, ValIds.Length - 1, ValKeys);
                DataSet2 = GetDataObj().GetAllDescriptions();
                try {
                    j = 0;
                    // An empty or missing reader returns here, inside the try, so the finally
                    // block still runs.
                    if (DataSet2 == null || !(DataSet2.Read()) || j >= ValIds.Length) {
                        return;
                    }
                    B = false;
                    // Merge step. On equal IDs the describe is filled and only j advances, so
                    // duplicate IDs all take the same row. If the row ID is smaller, the next row
                    // is read; if it is larger, the ID has no row and is skipped. Example: ids
                    // 3,3,7 and rows 3,5,8 fill both 3s, read past 5 to 8, then skip 7.
                    do {
                        Id1 = DataSet2.AsDouble(0);
                        Id2 = ValIds[j];
                        if (Id1 == Id2) {
                            TempDescribe = ValDescribes[ValKeys[j]];
                            TempDescribe.Setted = true;
                            TempDescribe.Text = DataSet2.AsString(1);
                            j++;
                        } else if (Id1 < Id2) {
                            // B records that the reader is exhausted, which ends the loop even if
                            // IDs remain.
                            B = !(DataSet2.Read());
                        } else {
                            j++;
                        }
                        if (B) {
                            break;
                        }
                    } while (j < ValIds.Length);
                } finally {
                    Borland.Delphi.TObjectHelper.Free(DataSet2);
                }
            }
        }
        
        /// <summary>
        /// Subclasses must override; the base always throws.
        /// </summary>
        public virtual LraSeries.TLra_SeriesInfo BuildSeriesInfo()
        {
            throw new System.Exception("BuildSeriesInfo function not implemented");
        }
        
        /// <summary>
        /// Subclasses must override; the base always throws.
        /// </summary>
        public virtual LraSeries.TLra_SeriesInfo UpdateSeriesInfo(LRTypes.TDisplayOptions InDisplayOptions)
        {
            throw new System.Exception("UpdateSeriesInfo function not implemented");
        }
        
        /// <summary>
        /// Subclasses must override; the base always throws.
        /// </summary>
        public virtual void UpdateSeriesInfo(LRTypes.TDisplayOptions InDisplayOptions, ref LraSeries.TLra_SeriesInfo SI, ref LraSeries.TLra_SeriesInfo BaseSI)
        {
            throw new System.Exception("UpdateSeriesInfo function not implemented");
        }
        
        /// <summary>
        /// Throws the chart-data exception type, which the granularity text paths catch; subclasses
        /// must override.
        /// </summary>
        public virtual selectstring.TLra_SelectString GetSelectStringObject()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }
        
        /// <summary>
        /// Base throws the chart-data exception; most filter helpers here call this and need an
        /// override.
        /// </summary>
        public virtual filterdata.TLra_FilterData GetFilterObject()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }
        
        /// <summary>
        /// Base throws the chart-data exception; subclasses with grouping override.
        /// </summary>
        public virtual groupbydata.TLra_GroupByData GetGroupByObject()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }
        
        /// <summary>
        /// Base throws the chart-data exception; subclasses with granularity override.
        /// </summary>
        public virtual groupbydata.TLra_GranularityData GetGranularityObject()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }
        
        /// <summary>
        /// Base throws the chart-data exception; isDimensionRelevent catches it and reports false.
        /// </summary>
        public virtual graphmetadatainfo.TLra_GraphMetaDataInfo GetDimensionInfo()
        {
            throw new ELra_ChartDataException("Function not implemented in child class");
        }
        
        /// <summary>
        /// Describes one series info only when it reports describes still needed, collecting its
        /// series into a temporary list for GetDescrsList.
        /// </summary>
        public void GetDescriptions(LraSeries.TLra_SeriesInfo SeriesInfo)
        {
            if (SeriesInfo.NumNeedDescribes() > 0) {
                LraSeries.TLra_SeriesList SerList = new LraSeries.TLra_SeriesList(false);
                try {
                    SeriesInfo.AddSeriesesToList(SerList);
                    GetDescrsList(SerList);
                } finally {
                    SerList.Free();
                }
            }
        }
        
        /// <summary>
        /// Array form: no NumNeedDescribes check. A null or empty array yields an empty list, and
        /// GetDescrsList then does nothing.
        /// </summary>
        public void GetDescriptions(LraSeries.TLra_SeriesInfo[] SeriesInfos)
        {
            int i;
            LraSeries.TLra_SeriesList SerList = new LraSeries.TLra_SeriesList(false);
            try {
                for (i = 0; i <= (SeriesInfos != null ? SeriesInfos.Length : 0) - 1; i++) {
                    SeriesInfos[i].AddSeriesesToList(SerList);
                }
                GetDescrsList(SerList);
            } finally {
                SerList.Free();
            }
        }
        
        /// <summary>
        /// Compares two filters dimension by dimension in index order, so the same dimensions in a
        /// different order count as unequal.
        /// </summary>
        public bool AreTwoFiltersEqual(filterdata.TLra_FilterData FilterObj1, filterdata.TLra_FilterData FilterObj2)
        {
            bool result;
            int i;
            if (FilterObj1.DimensionCount != FilterObj2.DimensionCount) {
                result = false;
                return result;
            }
            for (i = 0; i <= FilterObj1.DimensionCount - 1; i++) {
                if (!AreTwoDimentionsEqual(FilterObj1.GetDimensionObj(i), FilterObj2.GetDimensionObj(i))) {
                    result = false;
                    return result;
                }
            }
            result = true;
            return result;
        }
        
        /// <summary>
        /// Two dimensions are equal when value count, name, runtime type name and equal flag match
        /// and then the type-specific values match position by position. An ids dimension instead
        /// returns the result of its own IsEqual straight away.
        /// </summary>
        public bool AreTwoDimentionsEqual(dimension.TLra_Dimension DimObj1, dimension.TLra_Dimension DimObj2)
        {
            bool result;
            int i;
            string AValue1 = default(string);
            string AValue2 = default(string);
            LRTypes.TRangePair RangePair1 = default(LRTypes.TRangePair);
            LRTypes.TRangePair RangePair2 = default(LRTypes.TRangePair);
            LRTypes.TRelatedContinuousDimensionValue RelatedValue1 = default(LRTypes.TRelatedContinuousDimensionValue);
            LRTypes.TRelatedContinuousDimensionValue RelatedValue2 = default(LRTypes.TRelatedContinuousDimensionValue);
            // The header check runs first, so the per-type loops below can index both dimensions
            // with the same range.
            if (DimObj1.DimensionValuesCount != DimObj2.DimensionValuesCount || System.String.Compare(DimObj1.DimensionName, DimObj2.DimensionName) != 0 || System.String.Compare(DimObj1.GetType().Name, DimObj2.GetType().Name) != 0 || DimObj1.EqualFlag != DimObj2.EqualFlag) {
                result = false;
                return result;
            }
            if (DimObj1 is dimension.TLra_DiscreteDimension) {
                // Discrete values are compared as case-sensitive strings in order.
                for (i = 0; i <= DimObj1.DimensionValuesCount - 1; i++) {
                    DimObj1.GetDimensionValue(i, ref AValue1);
                    DimObj2.GetDimensionValue(i, ref AValue2);
                    if (System.String.Compare(AValue1, AValue2) != 0) {
                        result = false;
                        return result;
                    }
                }
            }
            if (DimObj1 is dimension.TLra_IdsDimension) {
                result = DimObj1.IsEqual(DimObj2);
                return result;
            }
            // Continuous values compare both ends of each range pair exactly, with no tolerance.
            if (DimObj1 is dimension.TLra_ContinuousDimension) {
                for (i = 0; i <= DimObj1.DimensionValuesCount - 1; i++) {
                    DimObj1.GetDimensionValue(i, ref RangePair1);
                    DimObj2.GetDimensionValue(i, ref RangePair2);
                    if (RangePair1.min != RangePair2.min || RangePair1.max != RangePair2.max) {
                        result = false;
                        return result;
                    }
                }
            }
            if (DimObj1 is dimension.TLra_RelatedContinuousDimension) {
                for (i = 0; i <= DimObj1.DimensionValuesCount - 1; i++) {
                    DimObj1.GetDimensionValue(i, ref RelatedValue1);
                    DimObj2.GetDimensionValue(i, ref RelatedValue2);
                    // Related continuous values must match on both range ends and on the base
                    // dimension value text.
                    if (RelatedValue1.Value.min != RelatedValue2.Value.min || RelatedValue1.Value.max != RelatedValue2.Value.max || System.String.Compare(RelatedValue1.BaseDimensionValue, RelatedValue2.BaseDimensionValue) != 0) {
                        result = false;
                        return result;
                    }
                }
            }
            result = true;
            return result;
        }
        
        /// <summary>
        /// Subclasses must override; the base always throws.
        /// </summary>
        public virtual void AddResultFilter()
        {
            throw new System.Exception("Function not implemented in child class");
        }
        
        /// <summary>
        /// Default reports that no result group-by was added.
        /// </summary>
        public virtual bool AddResultGroupBy()
        {
            bool result;
            result = false;
            return result;
        }
        
        /// <summary>
        /// Default is false; see IsOneSeriesPerResultInSeriesInfo for a per-series-info check.
        /// </summary>
        public virtual bool IsOneSeriesPerResult()
        {
            bool result;
            result = false;
            return result;
        }
        
        /// <summary>
        /// Returns false as soon as two series in the series info map to the same result name.
        /// Series with no result share the empty name, so two unresolved series also give false.
        /// Example: series of results r1, r2, r1 give false at the third series.
        /// </summary>
        public bool IsOneSeriesPerResultInSeriesInfo(LraSeries.TLra_SeriesInfo SeriesInfo)
        {
            bool result;
            LraResult.TLra_Result Result;
            Borland.Vcl.TStringList ResultNameList = new Borland.Vcl.TStringList();
            int i;
            string ResultName;
            try {
                for (i = 0; i <= SeriesInfo.GetSeriesCount() - 1; i++) {
                    Result = GetResultForSeries(SeriesInfo, SeriesInfo.GetSeries(i));
                    if (Result != null) {
                        ResultName = Result.ResultName;
                    } else {
                        ResultName = "";
                    }
                    // IndexOf on the list is a linear search; the return inside try still frees
                    // the list in finally.
                    if (ResultNameList.IndexOf(ResultName) >= 0) {
                        result = false;
                        return result;
                    }
                    ResultNameList.Add(ResultName);
                }
            } finally {
                ResultNameList.Free();
            }
            result = true;
            return result;
        }
        
        /// <summary>
        /// Copies chart state from another chart data object and throws for any other source type.
        /// </summary>
        public virtual void Assign(System.MarshalByRefObject Source)
        {
            if (!(Source is TLra_ChartData)) {
                throw new System.Exception("Internal error. Assigning to ChartData an object that is not ChartData");
            }
            TLra_ChartData SourceChartData = (TLra_ChartData)Source;
            m_ChartTitle = SourceChartData.m_ChartTitle;
            m_ScaleYAxis = SourceChartData.m_ScaleYAxis;
            m_ComplitFromLastValue = SourceChartData.m_ComplitFromLastValue;
            m_NoData = SourceChartData.m_NoData;
            m_DataChanged = SourceChartData.m_DataChanged;
            m_ScaleYAxis = SourceChartData.m_ScaleYAxis;
            m_StandardizedBool = SourceChartData.StandardizedBool;
            m_SmartCorrBool = SourceChartData.SmartCorrBool;
            m_bCanUseQueryMasters = SourceChartData.m_bCanUseQueryMasters;
            // An owning group deep-copies the source series infos; a non-owning group is cleared
            // and only resized to the source count.
            if (m_SIs.OwnsSIs) {
                m_SIs.Assign(SourceChartData.m_SIs);
            } else {
                m_SIs.Clear();
                m_SIs.Count = SourceChartData.m_SIs.Count;
            }
            m_OldSIs = SourceChartData.m_OldSIs;
            // The current tree is freed and replaced by a new tree assigned from the source, so
            // both objects never share a tree.
            object OldTree = m_BDTree;
            SysUtils.FreeAndNil(ref OldTree);
            m_BDTree = null;
            if (SourceChartData.m_BDTree != null) {
                m_BDTree = new TBreakdownTree();
                m_BDTree.Assign(SourceChartData.m_BDTree);
            }
            // The source alerts are added to this object's alerts document, which is not cleared
            // first, so repeated Assign calls accumulate alerts.
            if (SourceChartData != null && SourceChartData.AlertsDataDoc != null) {
                AlertsDataDoc.AddDataCollection(SourceChartData.AlertsDataDoc.AlertsDataCollection);
            }
        }
        
        /// <summary>
        /// Title text; GetDetails prints it on its first line.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public string ChartTitle
        {
            get
            {
                string result;
                result = m_ChartTitle;
                return result;
            }
            set
            {
                m_ChartTitle = value;
            }
        }
        
        /// <summary>
        /// Rebuilds StringList as a details report: the title line, type-specific lines from the
        /// override, a blank line, then any filter and group-by lines, and finally a granularity
        /// line when the X axis is time-based.
        /// </summary>
        public void GetDetails(ref Borland.Vcl.TStringList StringList)
        {
            StringList.Clear();
            StringList.Add((string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_TITLE") + ":" + "\t\t" + m_ChartTitle);
            Borland.Vcl.TStringList TempList = new Borland.Vcl.TStringList();
            try {
                // A fresh list is passed so the override cannot disturb the report built so far.
                GetTypeSpecificInfo(ref TempList);
                if (TempList.Count > 0) {
                    StringList.AddStrings(TempList);
                }
            } finally {
                TempList.Free();
            }
            StringList.Add("");
            // TempList now holds the override's own list, which is freed after copying; the
            // earlier list was already freed.
            TempList = GetFilterAndGroupByInfo();
            if (TempList != null) {
                StringList.AddStrings(TempList);
                TempList.Free();
            }
            string TempStr;
            int OutGran = default(int);
            groupbydata.TTimeScaleType OutTimeScale = default(groupbydata.TTimeScaleType);
            // Same unit formatting as GetGranularityString; a chart-data exception prints the
            // not-available text instead.
            if (TimeBasedXAxis()) {
                try {
                    GetGranularity(ref OutGran, ref OutTimeScale);
                    TempStr = SysUtils.IntToStr(OutGran);
                    switch (OutTimeScale) {
                    case groupbydata.TTimeScaleType.Mili_Second:
                        TempStr = SysUtils.FloatToStr(OutGran / 1000.0) + (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_SEC");
                        break;
                    case groupbydata.TTimeScaleType.Second:
                        if (OutGran == 1) {
                            TempStr = TempStr + (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_SEC1");
                        } else {
                            TempStr = TempStr + (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_SEC");
                        }
                        break;
                    case groupbydata.TTimeScaleType.Minute:
                        if (OutGran == 1) {
                            TempStr = TempStr + (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_MINUTE");
                        } else {
                            TempStr = TempStr + (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_MINUTES");
                        }
                        break;
                    case groupbydata.TTimeScaleType.Hour:
                        if (OutGran == 1) {
                            TempStr = TempStr + (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_HOUER");
                        } else {
                            TempStr = TempStr + (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_HOUERS");
                        }
                        break;
                    }
                } catch (ELra_ChartDataException) {
                    TempStr = (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NA_STR");
                }
                StringList.Add((string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_GRAN") + "\t" + TempStr);
            }
        }
        
        /// <summary>
        /// Base throws the chart-data exception; subclasses that support grouping override.
        /// </summary>
        public virtual Borland.Vcl.TStringList GetAvailableGroupBy()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }
        
        /// <summary>
        /// The setter routes through SetDataChanged, so setting true also raises m_OldSIs.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool DataChanged
        {
            get
            {
                bool result;
                result = m_DataChanged;
                return result;
            }
            [param: System.Runtime.InteropServices.InAttribute()]
            set
            {
                SetDataChanged(value);
            }
        }
        
        /// <summary>
        /// Marks the data changed before Refresh so the refresh rebuilds the series instead of
        /// reusing them.
        /// </summary>
        public virtual void ApplyGranularityChange()
        {
            this.DataChanged = true;
            Refresh();
        }
        
        /// <summary>
        /// Exposes the Y-axis scaling flag under a different name; Assign copies it.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool DoScaling
        {
            get
            {
                bool result;
                result = m_ScaleYAxis;
                return result;
            }
            set
            {
                m_ScaleYAxis = value;
            }
        }
        
        /// <summary>
        /// Read-only here; CreateVirtual sets it false and Assign copies it from the source.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool ComplitFromLastValue
        {
            get
            {
                bool result;
                result = m_ComplitFromLastValue;
                return result;
            }
        }
        
        /// <summary>
        /// Forwards to GetDataObj, so reading it on the base class throws.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public data.TLra_Data DataObj
        {
            get
            {
                data.TLra_Data result;
                result = GetDataObj();
                return result;
            }
        }
        
        /// <summary>
        /// Plain stored name, empty after CreateVirtual.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public string OldGraphTableName
        {
            get
            {
                string result;
                result = m_OldGraphTableName;
                return result;
            }
            set
            {
                m_OldGraphTableName = value;
            }
        }
        
        /// <summary>
        /// When the flag actually changes, swaps the elapsed-time and absolute-time wording in the
        /// bottom X axis title. The title is only rewritten if the old wording occurs in it. The
        /// flag is stored in every case, and a multi-chart passes it on to each child.
        /// </summary>
        public virtual void SetAbsoluteTime(bool inAbsoluteTime)
        {
            string TmpTitle;
            int i;
            if (m_bAbsoluteTime != inAbsoluteTime) {
                TmpTitle = GetXAxisTitle();
                if (inAbsoluteTime == true) {
                    // Switching to absolute: replace the first elapsed-time wording with the
                    // absolute-time wording; if the title has none, the axis title is left alone.
                    if (ModifyTransTypeStrings((string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELAPSED_SCENARIO_TIME"), (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ABSOLUTE_SCENARIO_TIME"), ref TmpTitle) == true) {
                        SetAxisTitle(LRTypes.TDocAxes.taXbottom, TmpTitle);
                    }
                } else if (ModifyTransTypeStrings((string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ABSOLUTE_SCENARIO_TIME"), (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ELAPSED_SCENARIO_TIME"), ref TmpTitle) == true) {
                    SetAxisTitle(LRTypes.TDocAxes.taXbottom, TmpTitle);
                }
            }
            m_bAbsoluteTime = inAbsoluteTime;
            // Children are set through their AbsoluteTime property, so each one runs this same
            // method and updates its own axis title.
            if (this is TLra_MultiChartData) {
                TLra_ChartData[] DataObjects = (this as TLra_MultiChartData).DataObjects;
                for (i = 0; i <= (DataObjects != null ? DataObjects.Length : 0) - 1; i++) {
                    (this as TLra_MultiChartData).DataObjects[i].AbsoluteTime = inAbsoluteTime;
                }
            }
        }
        
        /// <summary>
        /// The setter goes through SetAbsoluteTime so axis titles and children stay in step.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool AbsoluteTime
        {
            get
            {
                bool result;
                result = m_bAbsoluteTime;
                return result;
            }
            set
            {
                SetAbsoluteTime(value);
            }
        }
        
        /// <summary>
        /// Plain flag, false after CreateVirtual.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool IsPrecintile
        {
            get
            {
                bool result;
                result = m_IsPrecintile;
                return result;
            }
            set
            {
                m_IsPrecintile = value;
            }
        }
        
        /// <summary>
        /// A single chart counts as one base object.
        /// </summary>
        public virtual int GetNumBaseObjects()
        {
            int result;
            result = 1;
            return result;
        }
        
        /// <summary>
        /// A single chart is its own data object; SaveCorrMatToDB and LoadCorrMatToFile read the
        /// graph table name through it.
        /// </summary>
        public virtual TLra_ChartData GetDataObject()
        {
            TLra_ChartData result;
            result = this;
            return result;
        }
        
        /// <summary>
        /// A single chart holds one data object.
        /// </summary>
        public virtual int GetNumOfDataObjects()
        {
            int result;
            result = 1;
            return result;
        }
        
        /// <summary>
        /// The base GetDataObject and GetObjectByIndex ignore this index; SaveCorrMatToDB and
        /// LoadCorrMatFromDB pin it to 0 around their work.
        /// </summary>
        public void SetCurrentIndex(int CurrentIndex)
        {
            m_CurrentIndex = CurrentIndex;
        }
        
        public int GetCurrentIndex()
        {
            int result;
            result = m_CurrentIndex;
            return result;
        }
        
        /// <summary>
        /// Returns this for any index.
        /// </summary>
        public virtual TLra_ChartData GetObjectByIndex(int Index)
        {
            TLra_ChartData result;
            result = this;
            return result;
        }
        
        /// <summary>
        /// Opaque text stored for callers; not read elsewhere in this class.
        /// </summary>
        public string GetCustomData()
        {
            string result;
            result = m_CustomData;
            return result;
        }
        
        public void SetCustomData(string inCustomData)
        {
            m_CustomData = inCustomData;
        }
        
        /// <summary>
        /// No-op in the base.
        /// </summary>
        public virtual void SetChartType(string ChartType)
        {
        }
        
        /// <summary>
        /// Same array as GetSeriesInfoArray; may be null, and callers here guard its Length.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public LraSeries.TLra_SeriesInfo[] SeriesInfoArray
        {
            get
            {
                LraSeries.TLra_SeriesInfo[] result;
                result = GetSeriesInfoArray();
                return result;
            }
        }
        
        /// <summary>
        /// Number of series infos in m_SIs.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public int SeriesInfoCount
        {
            get
            {
                int result;
                result = GetSeriesInfoCount();
                return result;
            }
        }
        
        /// <summary>
        /// Exposed as the SeriesInfo indexer; out-of-range indexes give null instead of throwing.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("SeriesInfo")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public LraSeries.TLra_SeriesInfo this[int Index]
        {
            get
            {
                LraSeries.TLra_SeriesInfo result;
                result = GetOneSeriesInfo(Index);
                return result;
            }
        }
        
        /// <summary>
        /// Renders the legend as a bitmap by laying out labels on a hidden borderless form and
        /// capturing its image. DesiredWidth -1 uses stored column widths; any other value measures
        /// the text and stretches or shrinks the measurement column to fit. Returns null when there
        /// is no legend.
        /// </summary>
        public Borland.Vcl.TBitmap GetLegendBMP([System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int DesiredWidth)
        {
            Borland.Vcl.TBitmap result;
            int i;
            int j;
            int NumCols;
            int NumRows;
            int ColWidth;
            int TotalWidth;
            int FlexColumn;
            int[] ColumnWidthArray;
            Borland.Vcl.TLabel[][] Labels;
            Borland.Vcl.TLabel TempLabel;
            // One pixel is taken off the requested width before layout.
            if (DesiredWidth != -1) {
                DesiredWidth = DesiredWidth - 1;
            }
            // Headers are excluded from the matrix; the header row is drawn from series info 0
            // instead.
            string[][] LegendArr = GetLegendArr(false, -1);
            if (LegendArr == null) {
                result = null;
                return result;
            }
            NumCols = (LegendArr[0] != null ? LegendArr[0].Length : 0);
            NumRows = LegendArr.Length;
            LraBaseForm.TAForm TempForm = new LraBaseForm.TAForm(null);
            try {
                TempForm.BorderStyle = Borland.Vcl.TFormBorderStyle.bsNone;
                TempForm.BorderWidth = 1;
                // Rows are 16 pixels apart (shift by 4), with one extra row for headers plus 2.
                // Example: 3 legend rows give 4*16+2 = 66.
                TempForm.Height = ((NumRows + 1) << 4) + 2;
                TempForm.Color = (Borland.Vcl.TColor)0xC0C0C0;
                ColumnWidthArray = new int[NumCols];
                // Measured mode: an auto-sized scratch label measures each header and cell. Column
                // 0 uses the series info's stored width instead of text, because its cells hold a
                // colour number rather than visible text.
                if (DesiredWidth != -1) {
                    TempLabel = new Borland.Vcl.TLabel(null);
                    TempLabel.AutoSize = true;
                    for (i = 0; i <= NumCols - 1; i++) {
                        TempLabel.Caption = GetOneSeriesInfo(0).GetColumnHeader(i);
                        ColWidth = TempLabel.Width;
                        for (j = 0; j <= NumRows - 1; j++) {
                            TempLabel.Caption = LegendArr[j][i];
                            if (i > 0) {
                                ColWidth = global::System.Math.Max(ColWidth, TempLabel.Width);
                            } else {
                                ColWidth = global::System.Math.Max(ColWidth, GetOneSeriesInfo(0).GetColumnWidth(i));
                            }
                        }
                        // One pixel of padding is added to each measured column.
                        ColumnWidthArray[i] = ColWidth + 1;
                    }
                    TempLabel.Free();
                } else {
                    for (i = 0; i <= NumCols - 1; i++) {
                        ColumnWidthArray[i] = GetOneSeriesInfo(0).GetColumnWidth(i);
                    }
                }
                TotalWidth = 0;
                for (i = 0; i <= NumCols - 1; i++) {
                    // Each column also uses a 1-pixel gap, so the total is the sum of width+1.
                    TotalWidth = TotalWidth + (ColumnWidthArray[i] + 1);
                }
                // Only the measurement column absorbs the difference. Example: widths 20,100,60
                // give a total of 183; a desired width of 150 removes 33, leaving that column at
                // 67. A shrink is skipped if it would leave the column at 38 or less.
                if (DesiredWidth != -1) {
                    FlexColumn = GetOneSeriesInfo(0).FindColumnIndexForColumnType(LRTypes.TColumnTypes.ctMeasurement);
                    if (TotalWidth > DesiredWidth) {
                        if (ColumnWidthArray[FlexColumn] - (TotalWidth - DesiredWidth) > 38) {
                            ColumnWidthArray[FlexColumn] = ColumnWidthArray[FlexColumn] - (TotalWidth - DesiredWidth);
                        }
                    } else if (TotalWidth < DesiredWidth) {
                        ColumnWidthArray[FlexColumn] = ColumnWidthArray[FlexColumn] + (DesiredWidth - TotalWidth);
                    }
                }
                // Recomputed after the flex adjustment so the form width matches the final
                // columns.
                TotalWidth = 0;
                for (i = 0; i <= NumCols - 1; i++) {
                    TotalWidth = TotalWidth + (ColumnWidthArray[i] + 1);
                }
                TempForm.Width = TotalWidth + 1;
                // In natural-width mode a legend narrower than the shared image width is padded by
                // widening the last column, so the form is exactly that width.
                if (DesiredWidth == -1 && TempForm.Width < Lra_Functions.Units.Lra_Functions.g_ImgWidth) {
                    if (NumCols > 0) {
                        ColumnWidthArray[NumCols - 1] = ColumnWidthArray[NumCols - 1] + (Lra_Functions.Units.Lra_Functions.g_ImgWidth - TempForm.Width);
                    }
                    TempForm.Width = Lra_Functions.Units.Lra_Functions.g_ImgWidth;
                }
                // One extra label row holds the headers.
                Labels = new Borland.Vcl.TLabel[NumRows + 1][];
                for (i = 0; i <= Labels.Length - 1; i++) {
                    Labels[i] = new Borland.Vcl.TLabel[NumCols];
                }
                for (i = 0; i <= NumRows + 1 - 1; i++) {
                    for (j = 0; j <= NumCols - 1; j++) {
                        Labels[i][j] = new Borland.Vcl.TLabel(null);
                        // Every label gets the same fixed tag value and belongs to the temporary
                        // form.
                        Labels[i][j].Tag = -13;
                        Labels[i][j].Parent = TempForm;
                        Labels[i][j].AutoSize = false;
                        Labels[i][j].Height = 15;
                        Labels[i][j].Width = ColumnWidthArray[j];
                        if (i == 0) {
                            Labels[i][j].Top = 0;
                        } else {
                            // Row i sits at i*16 pixels; labels are 15 high, which leaves a
                            // 1-pixel line between rows.
                            Labels[i][j].Top = i << 4;
                        }
                        if (j == 0) {
                            Labels[i][j].Left = 1;
                        } else {
                            // Each label starts 1 pixel after the right edge of its left
                            // neighbour.
                            Labels[i][j].Left = Labels[i][j - 1].Left + Labels[i][j - 1].Width + 1;
                        }
                        if (i == 0) {
                            Labels[i][j].Color = (Borland.Vcl.TColor)0xD4D4D4;
                            // The font colour is picked by comparing the label's background
                            // against a threshold.
                            if (Labels[i][j].Color >= (Borland.Vcl.TColor)0xD4D4D4) {
                                Labels[i][j].Font.Color = (Borland.Vcl.TColor)0;
                            } else {
                                Labels[i][j].Font.Color = (Borland.Vcl.TColor)0xFFFFFF;
                            }
                            Labels[i][j].Caption = GetOneSeriesInfo(0).GetColumnHeader(j);
                        } else if (j == 0) {
                            // Column 0 is a colour swatch: the legend cell text is parsed as an
                            // integer and used as the background, so a non-numeric value makes
                            // StrToInt raise.
                            Labels[i][j].Color = (Borland.Vcl.TColor)SysUtils.StrToInt(LegendArr[i - 1][0]);
                        } else {
                            Labels[i][j].Color = (Borland.Vcl.TColor)0xFFFFFF;
                            if (Labels[i][j].Color >= (Borland.Vcl.TColor)0xC0C0C0) {
                                Labels[i][j].Font.Color = (Borland.Vcl.TColor)0;
                            } else {
                                Labels[i][j].Font.Color = (Borland.Vcl.TColor)0xFFFFFF;
                            }
                            // Legend row i-1 goes on label row i because row 0 holds the headers.
                            Labels[i][j].Caption = LegendArr[i - 1][j];
                        }
                    }
                }
                // The form is shown before capture so the labels are painted into the image.
                TempForm.callDoShow();
                result = TempForm.GetFormImage();
                // Labels were created without an owner, so each one is freed here explicitly; the
                // form itself is freed in finally.
                for (i = 0; i <= Labels.Length - 1; i++) {
                    for (j = 0; j <= (Labels[i] != null ? Labels[i].Length : 0) - 1; j++) {
                        Borland.Delphi.TObjectHelper.Free(Labels[i][j]);
                    }
                }
                Labels = null;
                for (i = 0; i <= LegendArr.Length - 1; i++) {
                    LegendArr[i] = null;
                }
                LegendArr = null;
                ColumnWidthArray = null;
            } finally {
                TempForm.Free();
            }
            return result;
        }
        
        /// <summary>
        /// Same rendering as GetLegendBMP, but for a slice of rows. StartRow and EndRow count the
        /// header as row 0: StartRow 0 draws the header and then data rows 0..EndRow-1; StartRow 2
        /// with EndRow 4 draws data rows 1..3. An out-of-range request shows a message box and
        /// returns null.
        /// </summary>
        public Borland.Vcl.TBitmap GetLegendBMPByRows(int StartRow, int EndRow, [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int DesiredWidth)
        {
            Borland.Vcl.TBitmap result;
            int NumCols;
            int NumRows;
            int i;
            int j;
            int TotalWidth;
            int FlexColumn;
            int[] ColumnWidthArray;
            Borland.Vcl.TLabel[][] Labels;
            string DataStr;
            if (DesiredWidth != -1) {
                DesiredWidth = DesiredWidth - 1;
            }
            string[][] LegendArr = GetLegendArr(false, -1);
            if (LegendArr == null) {
                result = null;
                return result;
            }
            NumCols = (LegendArr[0] != null ? LegendArr[0].Length : 0);
            NumRows = LegendArr.Length;
            // Rejects EndRow beyond the data row count or a reversed range before any form is
            // created.
            if (EndRow > NumRows || StartRow > EndRow) {
                Borland.Vcl.Units.Forms.Application.MessageBox((string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:LEGEND_TABLE_TOO_BIG"), Borland.Vcl.Units.Forms.Application.Title, 0);
                result = null;
                return result;
            }
            LraBaseForm.TAForm TempForm = new LraBaseForm.TAForm(null);
            try {
                TempForm.BorderStyle = Borland.Vcl.TFormBorderStyle.bsNone;
                TempForm.BorderWidth = 1;
                // Height covers only the requested rows: rows*16+2.
                TempForm.Height = ((EndRow - StartRow + 1) << 4) + 2;
                TempForm.Color = (Borland.Vcl.TColor)0xC0C0C0;
                ColumnWidthArray = new int[NumCols];
                if (DesiredWidth != -1) {
                    // The measuring label is parented to the form so that its canvas can measure
                    // text; it is freed in its own finally.
                    Borland.Vcl.TLabel TempLabel = new Borland.Vcl.TLabel(null);
                    try {
                        TempLabel.Parent = TempForm;
                        for (i = 0; i <= NumCols - 1; i++) {
                            DataStr = GetOneSeriesInfo(0).GetColumnHeader(i);
                            // Measured mode uses canvas text widths; column 0 again takes the
                            // stored width because it holds colour numbers.
                            ColumnWidthArray[i] = TempLabel.Canvas.TextWidth(DataStr);
                            for (j = 0; j <= NumRows - 1; j++) {
                                DataStr = LegendArr[j][i];
                                if (i > 0) {
                                    ColumnWidthArray[i] = global::System.Math.Max(ColumnWidthArray[i], TempLabel.Canvas.TextWidth(DataStr));
                                } else {
                                    ColumnWidthArray[i] = global::System.Math.Max(ColumnWidthArray[i], GetOneSeriesInfo(0).GetColumnWidth(i));
                                }
                            }
                            ColumnWidthArray[i] = ColumnWidthArray[i] + 1;
                        }
                    } finally {
                        TempLabel.Free();
                    }
                } else {
                    for (i = 0; i <= NumCols - 1; i++) {
                        ColumnWidthArray[i] = GetOneSeriesInfo(0).GetColumnWidth(i);
                    }
                }
                TotalWidth = 0;
                for (i = 0; i <= NumCols - 1; i++) {
                    TotalWidth = TotalWidth + (ColumnWidthArray[i] + 1);
                }
                // Same flex rule as GetLegendBMP: only the measurement column changes, and a
                // shrink must leave it above 38.
                if (DesiredWidth != -1) {
                    FlexColumn = GetOneSeriesInfo(0).FindColumnIndexForColumnType(LRTypes.TColumnTypes.ctMeasurement);
                    if (TotalWidth > DesiredWidth) {
                        if (ColumnWidthArray[FlexColumn] - (TotalWidth - DesiredWidth) > 38) {
                            ColumnWidthArray[FlexColumn] = ColumnWidthArray[FlexColumn] - (TotalWidth - DesiredWidth);
                        }
                    } else if (TotalWidth < DesiredWidth) {
                        ColumnWidthArray[FlexColumn] = ColumnWidthArray[FlexColumn] + (DesiredWidth - TotalWidth);
                    }
                }
                TotalWidth = 0;
                for (i = 0; i <= NumCols - 1; i++) {
                    TotalWidth = TotalWidth + (ColumnWidthArray[i] + 1);
                }
                TempForm.Width = TotalWidth + 1;
                if (DesiredWidth == -1 && TempForm.Width < Lra_Functions.Units.Lra_Functions.g_ImgWidth) {
                    if (NumCols > 0) {
                        ColumnWidthArray[NumCols - 1] = ColumnWidthArray[NumCols - 1] + (Lra_Functions.Units.Lra_Functions.g_ImgWidth - TempForm.Width);
                    }
                    TempForm.Width = Lra_Functions.Units.Lra_Functions.g_ImgWidth;
                }
                // NumRows now means the number of label rows to draw, not the legend length.
                NumRows = EndRow - StartRow + 1;
                Labels = new Borland.Vcl.TLabel[NumRows + 1][];
                for (i = 0; i <= Labels.Length - 1; i++) {
                    Labels[i] = new Borland.Vcl.TLabel[NumCols];
                }
                for (i = 0; i <= NumRows - 1; i++) {
                    for (j = 0; j <= NumCols - 1; j++) {
                        Labels[i][j] = new Borland.Vcl.TLabel(null);
                        Labels[i][j].Tag = -13;
                        Labels[i][j].Parent = TempForm;
                        Labels[i][j].AutoSize = false;
                        // Bounds are gathered first and applied in one SetBounds call instead of
                        // four property writes.
                        int NewHeight = 15;
                        int NewWidth = ColumnWidthArray[j];
                        int NewTop;
                        if (i == 0) {
                            NewTop = 0;
                        } else {
                            NewTop = i << 4;
                        }
                        int NewLeft;
                        if (j == 0) {
                            NewLeft = 1;
                        } else {
                            NewLeft = Labels[i][j - 1].Left + Labels[i][j - 1].Width + 1;
                        }
                        Labels[i][j].SetBounds(NewLeft, NewTop, NewWidth, NewHeight);
                        // Headers appear only on the first label row of a slice that starts at row
                        // 0; any other slice fills row 0 with data.
                        if (i == 0 && StartRow == 0) {
                            Labels[i][j].Color = (Borland.Vcl.TColor)0xD4D4D4;
                            if (Labels[i][j].Color >= (Borland.Vcl.TColor)0xD4D4D4) {
                                Labels[i][j].Font.Color = (Borland.Vcl.TColor)0;
                            } else {
                                Labels[i][j].Font.Color = (Borland.Vcl.TColor)0xFFFFFF;
                            }
                            Labels[i][j].Caption = GetOneSeriesInfo(0).GetColumnHeader(j);
                        } else if (j == 0) {
                            // Label row i maps to legend row StartRow+i-1, which matches the
                            // header counting as row 0.
                            Labels[i][j].Color = (Borland.Vcl.TColor)SysUtils.StrToInt(LegendArr[StartRow + i - 1][0]);
                        } else {
                            Labels[i][j].Color = (Borland.Vcl.TColor)0xFFFFFF;
                            if (Labels[i][j].Color >= (Borland.Vcl.TColor)0xC0C0C0) {
                                Labels[i][j].Font.Color = (Borland.Vcl.TColor)0;
                            } else {
                                Labels[i][j].Font.Color = (Borland.Vcl.TColor)0xFFFFFF;
                            }
                            Labels[i][j].Caption = LegendArr[StartRow + i - 1][j];
                        }
                    }
                }
                TempForm.callDoShow();
                result = TempForm.GetFormImage();
                for (i = 0; i <= Labels.Length - 1; i++) {
                    for (j = 0; j <= (Labels[i] != null ? Labels[i].Length : 0) - 1; j++) {
                        Borland.Delphi.TObjectHelper.Free(Labels[i][j]);
                    }
                }
                Labels = null;
                for (i = 0; i <= LegendArr.Length - 1; i++) {
                    LegendArr[i] = null;
                }
                LegendArr = null;
                ColumnWidthArray = null;
            } finally {
                TempForm.Free();
            }
            return result;
        }
        
        /// <summary>
        /// Builds the legend as an HTML table string: a header row from series info 0's column
        /// headers, then one row per legend row. The first cell of each row is a blank cell
        /// coloured from the row's colour number. Returns an empty string when there is no legend
        /// or it has no rows or columns.
        /// </summary>
        public string GetLegendAsHtmlTable()
        {
            string result;
            System.Text.StringBuilder SB;
            int numCols;
            int numRows;
            int r;
            int c;
            LraSeries.TLra_SeriesInfo SeriesInfo;
            int colorVal;
            string startRowAsString;
            string[][] LegendArr = GetLegendArr(false, -1);
            result = "";
            if (LegendArr != null) {
                numCols = (LegendArr[0] != null ? LegendArr[0].Length : 0);
                numRows = LegendArr.Length;
                if (numCols == 0 || numRows == 0) {
                    return result;
                }
                SB = new System.Text.StringBuilder();
                SB.AppendLine("<table width=\"100%\" border=\"1\" frame=\"box\" rules=\"all\" cellpadding=\"1\" cellspacing=\"0\" class=\"legendTable\">");
                SB.AppendLine("<tr class=\"legendHeader\">");
                SeriesInfo = GetOneSeriesInfo(0);
                for (c = 0; c <= numCols - 1; c++) {
                    SB.AppendLine("<td>");
                    SB.AppendLine(SeriesInfo.GetColumnHeader(c));
                    SB.AppendLine("</td>");
                }
                SB.AppendLine("</tr>");
                for (r = 0; r <= numRows - 1; r++) {
                    SB.AppendLine("<tr class=\"legendRow\">");
                    // The colour number is read as a Windows COLORREF, whose low byte is red.
                    // Example: 255 gives background #FF0000. A value that does not parse yields a
                    // plain cell.
                    if (System.Int32.TryParse(LegendArr[r][0], out colorVal)) {
                        startRowAsString = System.String.Format("<td style=\"background-color: #{0:X2}{1:X2}{2:X2};\">", Borland.Vcl.Units.Windows.GetRValue((uint)colorVal), Borland.Vcl.Units.Windows.GetGValue((uint)colorVal), Borland.Vcl.Units.Windows.GetBValue((uint)colorVal));
                    } else {
                        startRowAsString = "<td>";
                    }
                    SB.AppendLine(startRowAsString);
                    SB.AppendLine("&nbsp;");
                    SB.AppendLine("</td>");
                    // Data cells start at column 1 because column 0 is the swatch; cell text is
                    // appended as-is.
                    for (c = 1; c <= numCols - 1; c++) {
                        SB.AppendLine("<td>");
                        SB.AppendLine(LegendArr[r][c]);
                        SB.AppendLine("</td>");
                    }
                    SB.AppendLine("</tr>");
                }
                SB.AppendLine("</table>");
                result = SB.ToString();
            }
            return result;
        }
        
        /// <summary>
        /// Builds the legend as rows of column strings, optionally starting with a header row. A
        /// valid nUseOnlyOneSeriesInfoIndex limits it to that series info; otherwise all series
        /// infos are used, except that main-and-secondary and multi-display charts use only the
        /// first. Returns null when NoData is set or the starting series info is missing.
        /// </summary>
        public string[][] GetLegendArr([System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool bIncludeHeaders, [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int nUseOnlyOneSeriesInfoIndex)
        {
            string[][] result = default(string[][]);
            string[][] TempStrArr;
            int i;
            int j;
            int k;
            LraSeries.TLra_Series CurSeries;
            LraSeries.TLra_SeriesInfo CurSeriesInfo;
            int SISeriesCount;
            int First_i;
            int LastSIIndex;
            int Result_i;
            int RowCount;
            int SIIndex;
            TempStrArr = null;
            int StartSIIndex;
            if (nUseOnlyOneSeriesInfoIndex >= 0 && nUseOnlyOneSeriesInfoIndex < (SeriesInfoArray != null ? SeriesInfoArray.Length : 0)) {
                StartSIIndex = nUseOnlyOneSeriesInfoIndex;
            } else {
                StartSIIndex = 0;
            }
            // result is still null here, so these early exits return null.
            if (NoData || GetOneSeriesInfo(StartSIIndex) == null) {
                return result;
            }
            // The column count comes from the starting series info and is applied to every row,
            // even rows from later series infos.
            SISeriesCount = GetOneSeriesInfo(StartSIIndex).LegendNumOfColumns;
            RowCount = 0;
            if (bIncludeHeaders == true) {
                TempStrArr = new string[1][];
                TempStrArr[0] = new string[SISeriesCount];
                for (j = 0; j <= SISeriesCount - 1; j++) {
                    TempStrArr[0][j] = GetOneSeriesInfo(StartSIIndex).GetColumnHeader(j);
                }
                RowCount = 1;
            }
            if (nUseOnlyOneSeriesInfoIndex >= 0 && nUseOnlyOneSeriesInfoIndex < (SeriesInfoArray != null ? SeriesInfoArray.Length : 0)) {
                First_i = nUseOnlyOneSeriesInfoIndex;
                LastSIIndex = nUseOnlyOneSeriesInfoIndex;
            } else {
                First_i = 0;
                if (this is TLra_MainAndSecsData || this is TLra_MultiDispData) {
                    LastSIIndex = 0;
                } else {
                    LastSIIndex = (SeriesInfoArray != null ? SeriesInfoArray.Length : 0) - 1;
                }
            }
            // i is the next output row; it starts after the header row when headers are included.
            i = RowCount;
            for (SIIndex = First_i; SIIndex <= LastSIIndex; SIIndex++) {
                CurSeriesInfo = SeriesInfoArray[SIIndex];
                // Rows are added per series info by its active series count; Array.Resize keeps
                // the rows already filled.
                RowCount = RowCount + SeriesInfoArray[SIIndex].GetActiveSeriesCount();
                System.Array.Resize(ref TempStrArr, RowCount);
                for (Result_i = 0; Result_i <= RowCount - 1; Result_i++) {
                    // Every row is resized, including rows filled earlier (their contents are
                    // kept) and new rows (which become fresh arrays).
                    System.Array.Resize(ref TempStrArr[Result_i], SISeriesCount);
                }
                // k indexes the series info's own matrix, which has a row for every series or
                // Gantt label. It advances past inactive series and inactive labels too, so output
                // rows stay aligned with that matrix.
                k = 0;
                for (j = 0; j <= SeriesInfoArray[SIIndex].GetSeriesCount() - 1; j++) {
                    CurSeries = CurSeriesInfo.GetSeries(j);
                    if (!(CurSeries.Active)) {
                        k = k + 1;
                        continue;
                    }
                    if (CurSeries.DisplayType != LRTypes.TDisplayType.dtGanttChart) {
                        for (Result_i = 0; Result_i <= SISeriesCount - 1; Result_i++) {
                            TempStrArr[i][Result_i] = CurSeriesInfo.GetMatrixValue(k, Result_i);
                        }
                        i = i + 1;
                        k = k + 1;
                    } else {
                        // Gantt series give one row per X label; when ValActivesUsed is set, only
                        // labels flagged active are written.
                        for (int LabelIndex = 0; LabelIndex <= CurSeries.XLabel.Count - 1; LabelIndex++) {
                            if (!CurSeries.ValActivesUsed || CurSeries.get_ValActives(LabelIndex)) {
                                for (Result_i = 0; Result_i <= SISeriesCount - 1; Result_i++) {
                                    TempStrArr[i][Result_i] = CurSeriesInfo.GetMatrixValue(k, Result_i);
                                }
                                i = i + 1;
                                k = k + 1;
                            } else {
                                k = k + 1;
                            }
                        }
                    }
                }
            }
            result = TempStrArr;
            return result;
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool IsExisted
        {
            get
            {
                bool result;
                result = m_bExisted;
                return result;
            }
            set
            {
                m_bExisted = value;
            }
        }
        
        /// <summary>
        /// Forwards to the virtual GetFirstDataColName, which gives the localized measurement
        /// column name by default.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public string FirstGraphDataColumnName
        {
            get
            {
                string result;
                result = GetFirstDataColName();
                return result;
            }
        }
        
        /// <summary>
        /// Empty when no tree exists; otherwise the root's type text, which CreateBreakdownTree
        /// sets to "Component Breakdown" or "Transaction Breakdown".
        /// </summary>
        public string GetBreakdownType()
        {
            string result;
            result = "";
            if (m_BDTree != null) {
                result = m_BDTree.Root.Get_Type;
            }
            return result;
        }
        
        /// <summary>
        /// Builds the tree on first use only; an existing tree is kept even if the data has changed
        /// since.
        /// </summary>
        public void CheckBreakdownTree()
        {
            if (m_BDTree == null) {
                CreateBreakdownTree();
            }
        }
        
        /// <summary>
        /// Rebuilds the breakdown tree from the measurement tree made by the session breakdown
        /// manager. The main fact table selects a component root or a transaction root, together
        /// with the measurement type codes allowed to attach under a parent. Any other table
        /// returns early and leaves a new, unpopulated tree. After the walk, page flags are
        /// computed bottom-up, children are sorted and the page list is rebuilt.
        /// </summary>
        public void CreateBreakdownTree()
        {
            TLra_ChartData.CreateBreakdownTree_Context Context = default(TLra_ChartData.CreateBreakdownTree_Context);
            MsrsTree.TMsrsTree TmpMsrsTree;
            BreakdownMgr.TBreakdownMgrTool TmpBDMgr;
            data.TLra_Data DataObj;
            // The old tree is freed before the new one is created, so BDTree never points at a
            // freed tree.
            object OldTree = m_BDTree;
            SysUtils.FreeAndNil(ref OldTree);
            m_BDTree = new TBreakdownTree();
            TmpBDMgr = new BreakdownMgr.TBreakdownMgrTool(SessionMgr.Units.SessionMgr.GSessionMgr.BreakdownMgr);
            TmpMsrsTree = null;
            Context.FloatingBD = new Borland.Vcl.TObjectList();
            try {
                DataObj = GetDataObj();
                // Breakdown meter data: component root, and items with type codes 0 and 1 may
                // attach to a parent.
                if (System.String.Compare(DataObj.MainFactTableName, "Breakdown_meter") == 0) {
                    m_BDTree.FRoot.Free();
                    m_BDTree.FRoot = new TBreakdownComponent(null, -1, (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COMPONENT_BREAKDOWN_TITLE"), "Component Breakdown", "");
                    m_BDTree.FRoot.m_BDTree = m_BDTree;
                    m_BDTree.FByPathID.Clear();
                    // The path-id index is reset so that it holds only the new root.
                    m_BDTree.FByPathID[m_BDTree.FRoot.PathID] = m_BDTree.FRoot;
                    Context.MsrTypeCodes = new bool[2];
                    Context.MsrTypeCodes[0] = true;
                    Context.MsrTypeCodes[1] = true;
                } else if (System.String.Compare(DataObj.MainFactTableName, "Event_meter") == 0) {
                    m_BDTree.FRoot.Free();
                    m_BDTree.FRoot = new TBreakdownComponent(null, -1, (string)Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TRANSACTION_BREAKDOWN_TITLE"), "Transaction Breakdown", "");
                    m_BDTree.FRoot.m_BDTree = m_BDTree;
                    m_BDTree.FByPathID.Clear();
                    m_BDTree.FByPathID[m_BDTree.FRoot.PathID] = m_BDTree.FRoot;
                    Context.MsrTypeCodes = new bool[1];
                    Context.MsrTypeCodes[0] = true;
                } else {
                    // Returning inside try still frees the helpers, but it skips the sorting and
                    // page retrieval after the finally block.
                    return;
                }
                TmpMsrsTree = TmpBDMgr.CreateWebBkTree();
                Context.BDComp = m_BDTree.Root;
                Context.MsrTreeItem = TmpMsrsTree.Root;
                // Each measurement tree item keeps its breakdown component in Data; DoStep reads
                // the parent item's Data to find where a new component attaches.
                Context.MsrTreeItem.Data = Context.BDComp;
                // DoStep builds one component per call and returns false once GetNext runs out of
                // items.
                while (CreateBreakdownTree_Context_DoStep(ref Context)) {
                }
                // Page flags need every component to exist, so they are assigned only after the
                // walk ends.
                CreateBreakdownTree_Context_AssignPages(TmpMsrsTree.Root);
            } finally {
                TmpBDMgr.Free();
                if (TmpMsrsTree != null) {
                    TmpMsrsTree.Free();
                }
                // Components created without a parent were collected in FloatingBD, which is freed
                // here with the other helpers.
                Context.FloatingBD.Free();
            }
            // Sorting and page retrieval run only when the tree was built, since the early return
            // skips them.
            m_BDTree.Root.SortSonsByPreDefinedOrder();
            m_BDTree.FPages.Clear();
            m_BDTree.RetrievePagesForItem(m_BDTree.Root);
        }
        
        /// <summary>
        /// Empties the series-info group but keeps the group object.
        /// </summary>
        public void ClearSeriesInfos()
        {
            m_SIs.Clear();
        }
        
        /// <summary>
        /// Base reports success with no data; subclasses that break transactions into pages
        /// override it.
        /// </summary>
        public virtual LRTypes.TReturnCodes BreakdownTransactionPages(int PathID)
        {
            LRTypes.TReturnCodes result = default(LRTypes.TReturnCodes);
            result = LRTypes.TReturnCodes.rcSuccessNoDataFound;
            return result;
        }
        
        /// <summary>
        /// Finds the breakdown components named TransName that have transactions with pages. Text
        /// from the last colon on is dropped first, so "Login:2" is looked up as "Login". With
        /// FillArray false it returns true at the first hit without building the array.
        /// </summary>
        public bool CheckWebPageBreakdownForTransaction(string TransName, ref TBreakdownComponent[] BreakdownComponentArray, [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool FillArray)
        {
            bool result = default(bool);
            int i;
            bool found;
            CheckBreakdownTree();
            BreakdownComponentArray = null;
            string TmpStr = Workarounds.Units.Workarounds.AnsiStrRScan(TransName, ':');
            if (!string.IsNullOrEmpty(TmpStr)) {
                // The kept length is the full length minus the tail starting at the last colon:
                // "Login:2" (7) minus ":2" (2) keeps "Login".
                TransName = Borland.Delphi.Units.System.Copy(TransName, 1, (TransName != null ? TransName.Length : 0) - TmpStr.Length);
            }
            TBreakdownComponent[] BDComps = null;
            m_BDTree.Root.GetAllComponentsByName(TransName, ref BDComps);
            found = false;
            for (i = 0; i <= (BDComps != null ? BDComps.Length : 0) - 1; i++) {
                if (BDComps[i].TrxWithPages) {
                    if (!FillArray) {
                        result = true;
                        return result;
                    }
                    found = true;
                    // The array grows by one for each hit, keeping matches in tree order.
                    System.Array.Resize(ref BreakdownComponentArray, (BreakdownComponentArray != null ? BreakdownComponentArray.Length : 0) + 1);
                    BreakdownComponentArray[BreakdownComponentArray.Length - 1] = BDComps[i];
                }
            }
            result = found;
            return result;
        }
        
        /// <summary>
        /// Yes/no form; no component array is built.
        /// </summary>
        public bool CheckWebPageBreakdownForTransaction(string TransName)
        {
            bool result;
            TBreakdownComponent[] BreakdownComponentArray = null;
            result = CheckWebPageBreakdownForTransaction(TransName, ref BreakdownComponentArray, false);
            return result;
        }
        
        /// <summary>
        /// Reads the time range from the first time-based continuous dimension in the filter and
        /// returns true when one exists. Otherwise it fills the session start and end relative
        /// times and returns false. Both outputs are set on every path.
        /// </summary>
        public bool GetTimeFilter(ref double FilterMin, ref double FilterMax)
        {
            bool result;
            dimension.TLra_Dimension CurDim;
            int i;
            LRTypes.TRangePair Rng = default(LRTypes.TRangePair);
            filterdata.TLra_FilterData Filter = GetFilterObject();
            result = false;
            for (i = 0; i <= Filter.GetDimensionObjCount() - 1 && !result; i++) {
                CurDim = Filter.GetDimensionObj(i);
                if (CurDim is dimension.TLra_ContinuousDimension && (CurDim as dimension.TLra_ContinuousDimension).IsTimeBased) {
                    (CurDim as dimension.TLra_ContinuousDimension).GetDimensionValue(0, ref Rng);
                    result = true;
                }
            }
            // The result object's owner must be a TLra_ResultMgr.
            LraResult.TLra_ResultMgr ResMgr = GetResultObj().Father as LraResult.TLra_ResultMgr;
            if (!result) {
                FilterMin = ResMgr.SStartTime.RelativeTime;
                FilterMax = ResMgr.SEndTime.RelativeTime;
            } else {
                FilterMin = Rng.min;
                FilterMax = Rng.max;
            }
            return result;
        }
        
        /// <summary>
        /// Intersects the filter time range with the span of the filtered results, then snaps the
        /// start to the granularity grid. Example: filter 0..300 and results 20..250 give 20..250
        /// before snapping.
        /// </summary>
        public void GetGraphTime(ref double FilterMin, ref double FilterMax)
        {
            int Min = default(int);
            int Max = default(int);
            GetTimeFilter(ref FilterMin, ref FilterMax);
            GetResultsTimes(ref Min, ref Max);
            if (FilterMin < Min) {
                FilterMin = Min;
            }
            if (FilterMax > Max) {
                FilterMax = Max;
            }
            AdjustTimes(ref FilterMin, ref FilterMax);
        }
        
        /// <summary>
        /// Moves STime onto the granularity grid anchored at the filter start, or at 0 when there
        /// is no time filter. Example: base 10, granularity 5 and STime 23 give 10+4*5 = 30? No:
        /// Int(13/5)=2, so 10+2*5 = 20. Int truncates toward zero, so a start below the base moves
        /// up toward it; STime 7 gives 10.
        /// </summary>
        public void AdjustTimes(ref double STime, ref double ETime)
        {
            double TempBaseTime = 0;
            double TempEndTime = 0;
            if (GetTimeFilter(ref TempBaseTime, ref TempEndTime) == false) {
                TempBaseTime = 0.0;
            }
            float OutGran = default(float);
            GetGranularity(ref OutGran);
            STime = TempBaseTime + Borland.Delphi.Units.System.Int((STime - TempBaseTime) / OutGran) * OutGran;
        }
        
        /// <summary>
        /// Integer form of the same snapping, truncated to an int after the grid arithmetic.
        /// </summary>
        public void AdjustTimes(ref int STime, ref int ETime)
        {
            double TempBaseTime = 0;
            double TempEndTime = 0;
            if (GetTimeFilter(ref TempBaseTime, ref TempEndTime) == false) {
                TempBaseTime = 0.0;
            }
            float OutGran = default(float);
            GetGranularity(ref OutGran);
            STime = (int)(Borland.Delphi.Units.System.Int(TempBaseTime + Borland.Delphi.Units.System.Int((STime - TempBaseTime) / OutGran) * OutGran));
        }
        
        /// <summary>
        /// Finds the first series whose title equals Title. Gantt series infos are matched by X
        /// label instead, which also sets IndexInSeries. All outputs are zeroed first, so they read
        /// 0 when nothing is found.
        /// </summary>
        public bool FindSeriesInfoByTitle(string Title, ref int SeriesInfoNum, ref int SeriesNum, ref int IndexInSeries)
        {
            bool result;
            bool found;
            int i;
            int j;
            int k;
            SeriesInfoNum = 0;
            SeriesNum = 0;
            IndexInSeries = 0;
            found = false;
            for (i = 0; i <= m_SIs.Count - 1; i++) {
                for (j = 0; j <= m_SIs[i].GetSeriesCount() - 1; j++) {
                    // The display type is checked on the series info, so all series in one info
                    // are searched the same way.
                    if (m_SIs[i].DisplayType != LRTypes.TDisplayType.dtGanttChart) {
                        if (System.String.Compare(m_SIs[i].GetSeries(j).Title, Title) == 0) {
                            SeriesInfoNum = i;
                            SeriesNum = j;
                            found = true;
                            break;
                        }
                    } else {
                        for (k = 0; k <= m_SIs[i].GetSeries(j).Count - 1; k++) {
                            if (System.String.Compare(m_SIs[i].GetSeries(j).XLabel.get_Strings(k), Title) == 0) {
                                SeriesInfoNum = i;
                                SeriesNum = j;
                                IndexInSeries = k;
                                found = true;
                                break;
                            }
                        }
                        // The found flag carries each break out through the enclosing loops.
                        if (found) {
                            break;
                        }
                    }
                }
                if (found) {
                    break;
                }
            }
            result = found;
            return result;
        }
        
        /// <summary>
        /// Virtual read of the standardized flag; StandardizedBool goes through it.
        /// </summary>
        public virtual bool GetStandardizedMode()
        {
            bool result;
            result = m_StandardizedBool;
            return result;
        }
        
        /// <summary>
        /// Virtual write of the flag only; it does not change the series.
        /// </summary>
        public virtual void SetStandardizedMode(bool inStandardized)
        {
            m_StandardizedBool = inStandardized;
        }
        
        /// <summary>
        /// Routes through the virtual get and set pair, so overrides apply.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool StandardizedBool
        {
            get
            {
                bool result;
                result = GetStandardizedMode();
                return result;
            }
            set
            {
                SetStandardizedMode(value);
            }
        }
        
        /// <summary>
        /// Default keeps the standardize option disabled.
        /// </summary>
        public virtual bool CheckIfToEnableStandardize()
        {
            bool result;
            result = false;
            return result;
        }
        
        /// <summary>
        /// Standardizes every series in every series info and raises the flag. Pie charts are left
        /// untouched, and the flag stays as it was for them.
        /// </summary>
        public virtual void Standardize()
        {
            int i;
            if (this.BaseDisplayOptions.DisplayType == LRTypes.TDisplayType.dtPieChart) {
                return;
            }
            for (i = 0; i <= m_SIs.Count - 1; i++) {
                m_SIs[i].StandardizeAllSeries();
            }
            m_StandardizedBool = true;
        }
        
        /// <summary>
        /// Reverses standardization on all series infos; unlike Standardize, there is no pie-chart
        /// check.
        /// </summary>
        public virtual void UnStandardize()
        {
            int i;
            for (i = 0; i <= m_SIs.Count - 1; i++) {
                m_SIs[i].UnStandardizeAllSeries();
            }
            m_StandardizedBool = false;
        }
        
        /// <summary>
        /// No-op in the base.
        /// </summary>
        public virtual void DeactivateAllBut(string SSTitles)
        {
        }
        
        /// <summary>
        /// No-op in the base; the list is left as passed.
        /// </summary>
        public virtual void GetActiveTitles(Borland.Vcl.TStringList SSTitleList)
        {
        }
        
        /// <summary>
        /// No-op in the base.
        /// </summary>
        public virtual void SetActiveTitles(Borland.Vcl.TStringList SSTitleList)
        {
        }
        
        /// <summary>
        /// Virtual read of the smart correlation flag; SmartCorrBool goes through it.
        /// </summary>
        public virtual bool GetSmartCorrMode()
        {
            bool result;
            result = m_SmartCorrBool;
            return result;
        }
        
        /// <summary>
        /// Virtual write of the flag only.
        /// </summary>
        public virtual void SetSmartCorrMode(bool inSmartCorr)
        {
            m_SmartCorrBool = inSmartCorr;
        }
        
        /// <summary>
        /// Default keeps the find-correlation option disabled.
        /// </summary>
        public virtual bool CheckIfToEnableFindCorr()
        {
            bool result;
            result = false;
            return result;
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool SmartCorrBool
        {
            get
            {
                bool result;
                result = GetSmartCorrMode();
                return result;
            }
            set
            {
                SetSmartCorrMode(value);
            }
        }
        
        /// <summary>
        /// The whole correlation settings block; the properties below read and write its parts one
        /// by one.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public TCorrData CorrData
        {
            get
            {
                TCorrData result;
                result = m_CorrData;
                return result;
            }
            set
            {
                m_CorrData = value;
            }
        }
        
        /// <summary>
        /// Correlation matrix; BuildCorrVector reads the row at SmartCorrBase and the r of each
        /// entry.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public StatisticClasses.TLra_CorrRate[][] CorrMat
        {
            get
            {
                StatisticClasses.TLra_CorrRate[][] result;
                result = m_CorrData.CorrMat;
                return result;
            }
            set
            {
                m_CorrData.CorrMat = value;
            }
        }
        
        /// <summary>
        /// Flat index of the base series across all series infos, -1 after CreateVirtual.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public int SmartCorrBase
        {
            get
            {
                int result;
                result = m_CorrData.SmartCorrBase;
                return result;
            }
            set
            {
                m_CorrData.SmartCorrBase = value;
            }
        }
        
        /// <summary>
        /// Title of the base series, filled by InsertCorrMatData.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public string SmartCorrBaseTitle
        {
            get
            {
                string result;
                result = m_CorrData.SmartCorrBaseTitle;
                return result;
            }
            set
            {
                m_CorrData.SmartCorrBaseTitle = value;
            }
        }
        
        /// <summary>
        /// Stored setting, 0.5 after CreateVirtual.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public double SmartCorrGoodValue
        {
            get
            {
                double result;
                result = m_CorrData.SmartCorrGoodValue;
                return result;
            }
            set
            {
                m_CorrData.SmartCorrGoodValue = value;
            }
        }
        
        /// <summary>
        /// Stored setting, 5 after CreateVirtual.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public int SmartCorrTopMeasurements
        {
            get
            {
                int result;
                result = m_CorrData.SmartCorrTopMeasurements;
                return result;
            }
            set
            {
                m_CorrData.SmartCorrTopMeasurements = value;
            }
        }
        
        /// <summary>
        /// Stored setting, false after CreateVirtual.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool SmartCorrUseBaseGraph
        {
            get
            {
                bool result;
                result = m_CorrData.SmartCorrUseBaseGraph;
                return result;
            }
            set
            {
                m_CorrData.SmartCorrUseBaseGraph = value;
            }
        }
        
        /// <summary>
        /// Stored setting, 1 after CreateVirtual.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public int NumOfSeriesInfosInSmartCorrBaseGraph
        {
            get
            {
                int result;
                result = m_CorrData.NumOfSeriesInfosInSmartCorrBaseGraph;
                return result;
            }
            set
            {
                m_CorrData.NumOfSeriesInfosInSmartCorrBaseGraph = value;
            }
        }
        
        /// <summary>
        /// Stored setting, 5 after CreateVirtual.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public int SmartCorrSelectedGranularity
        {
            get
            {
                int result;
                result = m_CorrData.SmartCorrSelectedGranularity;
                return result;
            }
            set
            {
                m_CorrData.SmartCorrSelectedGranularity = value;
            }
        }
        
        /// <summary>
        /// Plain flag, true after CreateVirtual.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool bRefreshCorrMat
        {
            get
            {
                bool result;
                result = m_bRefreshCorrMat;
                return result;
            }
            set
            {
                m_bRefreshCorrMat = value;
            }
        }
        
        /// <summary>
        /// Gives each series info its slice of the base row of the matrix, in the flat order of
        /// series across series infos. Example: infos with 2 and 3 series take entries 0..1 and
        /// 2..4. Does nothing without a matrix.
        /// </summary>
        public virtual void CopyCorrMatToSeriesInfos()
        {
            int StartIndex;
            int J;
            double[] CorrVect;
            if (this.CorrMat != null) {
                StartIndex = 0;
                for (J = 0; J <= (SeriesInfoArray != null ? SeriesInfoArray.Length : 0) - 1; J++) {
                    this.GetOneSeriesInfo(J).SmartCorrVect = BuildCorrVector(this, StartIndex, J);
                    CorrVect = GetOneSeriesInfo(J).SmartCorrVect;
                    // The offset advances by the vector length, which always equals that info's
                    // series count even if the row ran short.
                    StartIndex = StartIndex + (CorrVect != null ? CorrVect.Length : 0);
                }
            }
        }
        
        /// <summary>
        /// Installs a correlation matrix with its base series. It disables query masters, turns
        /// smart correlation on, stores the matrix, looks up the base series title by flat index,
        /// then spreads the base row over the series infos.
        /// </summary>
        public void InsertCorrMatData(StatisticClasses.TLra_CorrRate[][] inCorrMat, int inSmartCorrBase)
        {
            bCanUseQueryMasters = false;
            m_SmartCorrBool = true;
            this.CorrMat = inCorrMat;
            // Cleared first so the title stays empty if inSmartCorrBase is past the last series.
            m_CorrData.SmartCorrBaseTitle = "";
            int I;
            int j;
            int LoopIndex = 0;
            bool Exit = false;
            for (I = 0; I <= this.SeriesInfoCount - 1; I++) {
                for (j = 0; j <= GetOneSeriesInfo(I).GetSeriesCount() - 1; j++) {
                    // LoopIndex counts series across all infos in order, matching the flat order
                    // CopyCorrMatToSeriesInfos uses.
                    if (LoopIndex == inSmartCorrBase) {
                        m_CorrData.SmartCorrBaseTitle = GetOneSeriesInfo(I).GetSeries(j).Title;
                        Exit = true;
                        break;
                    }
                    LoopIndex++;
                }
                if (Exit) {
                    break;
                }
            }
            this.SmartCorrBase = inSmartCorrBase;
            // Runs last, because the vectors read SmartCorrBase and CorrMat set above.
            CopyCorrMatToSeriesInfos();
        }
        
        /// <summary>
        /// Collects graph templates that can join smart correlation. Groups listed in the general
        /// settings are read in order; "excluded" groups are skipped and "unchecked" groups are
        /// queued after the checked ones. Each template file must pass the filters below. Returns
        /// false when CorrMons.txt is missing. nCheckedTemplates counts the accepted templates from
        /// checked groups.
        /// </summary>
        public bool GetCandidateMonsForSmartCorr(ref int nCheckedTemplates, Borland.Vcl.TStringList CandidateMonsForSmartCorr_Templates, Borland.Vcl.TStringList CandidateMonsForSmartCorr_Titles)
        {
            bool result;
            result = false;
            nCheckedTemplates = 0;
            string CorrMonsFileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "CorrMons.txt";
            if (SysUtils.FileExists(CorrMonsFileName)) {
                string CheckTemplate;
                string MonTitle;
                string EventType;
                string ChartType;
                string DefaultDisplayType;
                bool Include;
                Borland.Vcl.TStringList CorrExceptions = new Borland.Vcl.TStringList();
                Borland.Vcl.TStringList ListOfGroups = new Borland.Vcl.TStringList();
                Borland.Vcl.TStringList UsedTemplates = new Borland.Vcl.TStringList();
                Borland.Vcl.TStringList CheckedNamesFromGroup;
                Borland.Vcl.TStringList CheckedNamesFromGroup1 = new Borland.Vcl.TStringList();
                Borland.Vcl.TStringList UnCheckedNamesFromGroup1 = new Borland.Vcl.TStringList();
                int TemplateType;
                int GroupIndex;
                int CheckedNameIndex;
                int NumGraphs;
                int GraphIndex;
                try {
                    GetUsedTemplateNames(UsedTemplates);
                    MyIniFiles.TMyMemIniFile CorrMonsIniFile = new MyIniFiles.TMyMemIniFile(CorrMonsFileName, false);
                    try {
                        // The exceptions section maps a group name to "excluded" or "unchecked";
                        // any other or missing value counts as checked.
                        CorrMonsIniFile.ReadSectionValues("Correlation Group Exceptions", CorrExceptions);
                    } finally {
                        CorrMonsIniFile.Free();
                    }
                    Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(false);
                    string groupNames = Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.ReadString("UIGroups", "GroupNames", "");
                    // Group names come as one comma-separated settings value.
                    Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(groupNames, ListOfGroups, false);
                    for (GroupIndex = 0; GroupIndex <= ListOfGroups.Count - 1; GroupIndex++) {
                        bool checkfirst;
                        if (System.String.Compare(CorrExceptions.get_Values(ListOfGroups.get_Strings(GroupIndex)), "excluded") != 0) {
                            checkfirst = System.String.Compare(CorrExceptions.get_Values(ListOfGroups.get_Strings(GroupIndex)), "unchecked") != 0;
                            // Each group lists NumGraphs templates under the keys Graph0, Graph1,
                            // and so on.
                            NumGraphs = Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.ReadInteger(ListOfGroups.get_Strings(GroupIndex), "NumGraphs", 0);
                            for (GraphIndex = 0; GraphIndex <= NumGraphs - 1; GraphIndex++) {
                                CheckTemplate = Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.ReadString(ListOfGroups.get_Strings(GroupIndex), "Graph" + SysUtils.IntToStr(GraphIndex), "");
                                if (checkfirst) {
                                    CheckedNamesFromGroup1.Add(CheckTemplate);
                                } else {
                                    UnCheckedNamesFromGroup1.Add(CheckTemplate);
                                }
                            }
                        }
                    }
                    // Pass 1 handles checked groups and pass 2 unchecked ones, so checked
                    // templates come first in both output lists.
                    for (TemplateType = 1; TemplateType <= 2; TemplateType++) {
                        if (TemplateType == 1) {
                            CheckedNamesFromGroup = CheckedNamesFromGroup1;
                        } else {
                            CheckedNamesFromGroup = UnCheckedNamesFromGroup1;
                        }
                        for (CheckedNameIndex = 0; CheckedNameIndex <= CheckedNamesFromGroup.Count - 1; CheckedNameIndex++) {
                            CheckTemplate = CheckedNamesFromGroup.get_Strings(CheckedNameIndex);
                            // Empty names and templates already used by this chart are skipped.
                            if (string.IsNullOrEmpty(CheckTemplate) || UsedTemplates.IndexOf(CheckTemplate) != -1) {
                                continue;
                            }
                            string MonFileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + CheckTemplate + global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
                            if (!(SysUtils.FileExists(MonFileName))) {
                                continue;
                            }
                            MyIniFiles.TMyMemIniFile MonIniFile = new MyIniFiles.TMyMemIniFile(MonFileName, false);
                            try {
                                Include = true;
                                EventType = MonIniFile.ReadString("BasicInfo", "EventType", "");
                                if (!string.IsNullOrEmpty(EventType)) {
                                    // A template tied to an event type is kept only if the result
                                    // metadata has data for that event.
                                    Include = GetResultObj().GetMetadataHandle().CheckIfDataExistForEvent(EventType, "");
                                }
                                if (!Include) {
                                    // continue inside try still frees the template file in
                                    // finally.
                                    continue;
                                }
                                MonTitle = MonIniFile.ReadString("BasicInfo", "Title", "");
                                ChartType = MonIniFile.ReadString("BasicInfo", "ChartType", "");
                                DefaultDisplayType = SysUtils.LowerCase(MonIniFile.ReadString("Graph Definitions", "DefaultDisplayType", "Line"));
                                // Only Simple, Overlay and ExtDepend chart types qualify; default
                                // pie or bar display does not.
                                if (System.String.Compare(ChartType, "Simple") != 0 && System.String.Compare(ChartType, "Overlay") != 0 && System.String.Compare(ChartType, "ExtDepend") != 0) {
                                    Include = false;
                                }
                                if (Include) {
                                    if (System.String.Compare(DefaultDisplayType, "pie") == 0 || System.String.Compare(DefaultDisplayType, "bar") == 0) {
                                        Include = false;
                                    }
                                }
                                if (Include) {
                                    // Each of these three settings defaults to true, so a template
                                    // that omits them stays eligible.
                                    Include = MonIniFile.ReadBool("Graph Definitions", "TimeBasedXAxis", true);
                                }
                                if (Include) {
                                    Include = MonIniFile.ReadBool("Graph Definitions", "HasGranularity", true);
                                }
                                if (Include) {
                                    Include = MonIniFile.ReadBool("Graph Definitions", "IncludeInAutoCorr", true);
                                }
                                // Both lists grow together, so index n in the titles list matches
                                // index n in the templates list.
                                if (Include && !string.IsNullOrEmpty(CheckTemplate) && !string.IsNullOrEmpty(MonTitle)) {
                                    CandidateMonsForSmartCorr_Templates.Add(CheckTemplate);
                                    CandidateMonsForSmartCorr_Titles.Add(MonTitle);
                                    if (TemplateType == 1) {
                                        nCheckedTemplates++;
                                    }
                                }
                            } finally {
                                MonIniFile.Free();
                            }
                        }
                    }
                } finally {
                    CorrExceptions.Free();
                    ListOfGroups.Free();
                    UsedTemplates.Free();
                    CheckedNamesFromGroup1.Free();
                    UnCheckedNamesFromGroup1.Free();
                }
                // Counts the whole templates list, including anything the caller put in it before.
                result = CandidateMonsForSmartCorr_Templates.Count > 0;
            }
            return result;
        }
        
        /// <summary>
        /// Saves the correlation matrix to the table named after the graph table plus "_corr". The
        /// current index is pinned to 0 so the data object is the first one, and restored in
        /// finally even on early return. Returns false when there is no data object, smart
        /// correlation is off, or no matrix exists.
        /// </summary>
        public bool SaveCorrMatToDB()
        {
            bool result;
            data.TLra_Data DataObj;
            result = false;
            int OldIndex = GetCurrentIndex();
            SetCurrentIndex(0);
            try {
                DataObj = GetDataObj();
                if (DataObj == null || !m_SmartCorrBool || m_CorrData.CorrMat == null) {
                    return result;
                }
                result = DataObj.SaveCorrMatToDB(m_CorrData.CorrMat, GetDataObject().m_GraphTableName + "_corr");
            } finally {
                SetCurrentIndex(OldIndex);
            }
            return result;
        }
        
        /// <summary>
        /// Writes the matrix in binary: a dimensions header (row count, row 0 length) and then each
        /// entry's raw structure bytes, row by row. Nothing is written when smart correlation is
        /// off or there is no matrix. Loading reads row-0-length entries per row, so every row must
        /// match row 0's length to read back the same.
        /// </summary>
        public void SaveCorrMatToFile(string FileName)
        {
            System.IO.BinaryWriter BR;
            int i;
            int j;
            System.IO.FileStream FS;
            byte[] Bytes;
            TRecDims Dims = default(TRecDims);
            StatisticClasses.TLra_CorrRate[] CorrMat_;
            if (!(m_SmartCorrBool) || m_CorrData.CorrMat == null) {
                return;
            }
            FS = new System.IO.FileStream(FileName, System.IO.FileMode.OpenOrCreate);
            BR = new System.IO.BinaryWriter(FS);
            Dims.x = m_CorrData.CorrMat.Length;
            Dims.y = (m_CorrData.CorrMat[0] != null ? m_CorrData.CorrMat[0].Length : 0);
            Bytes = WinUtils.StructureToBytes(Dims);
            BR.Write(Bytes);
            for (i = 0; i <= m_CorrData.CorrMat.Length - 1; i++) {
                CorrMat_ = m_CorrData.CorrMat[i];
                for (j = 0; j <= (CorrMat_ != null ? CorrMat_.Length : 0) - 1; j++) {
                    Bytes = WinUtils.StructureToBytes(CorrMat_[j]);
                    BR.Write(Bytes);
                }
            }
            BR.Close();
            FS.Close();
        }
        
        /// <summary>
        /// Loads the matrix from the graph table plus "_corr" table into m_CorrData, pinning the
        /// current index to 0 like SaveCorrMatToDB.
        /// </summary>
        public bool LoadCorrMatFromDB()
        {
            bool result;
            data.TLra_Data DataObj;
            result = false;
            int OldIndex = GetCurrentIndex();
            SetCurrentIndex(0);
            try {
                DataObj = GetDataObj();
                if (DataObj == null) {
                    return result;
                }
                result = DataObj.LoadCorrMatFromDB(ref m_CorrData.CorrMat, GetDataObject().m_GraphTableName + "_corr");
            } finally {
                SetCurrentIndex(OldIndex);
            }
            return result;
        }
        
        /// <summary>
        /// Reads a matrix written by SaveCorrMatToFile, replacing the current one. Negative
        /// dimensions become 0. Each entry is read as the raw size of the rate structure. Returns
        /// false only when the file does not exist; the smart correlation flag is not changed.
        /// </summary>
        public unsafe bool LoadCorrMatToFile(string FileName)
        {
            int i;
            int j;
            System.IO.BinaryReader BR;
            bool result;
            System.IO.FileStream FS;
            byte[] bytes;
            TRecDims Dims = default(TRecDims);
            StatisticClasses.TLra_CorrRate[] CorrMat_;
            result = false;
            if (SysUtils.FileExists(FileName)) {
                FS = new System.IO.FileStream(FileName, System.IO.FileMode.Open);
                BR = new System.IO.BinaryReader(FS);
                bytes = BR.ReadBytes(sizeof(TRecDims));
                Dims = (TRecDims)WinUtils.BytesToStructure(bytes, Dims.GetType());
                m_CorrData.CorrMat = new StatisticClasses.TLra_CorrRate[System.Math.Max(Dims.x, 0)][];
                for (i = 0; i <= m_CorrData.CorrMat.Length - 1; i++) {
                    m_CorrData.CorrMat[i] = new StatisticClasses.TLra_CorrRate[System.Math.Max(Dims.y, 0)];
                    CorrMat_ = m_CorrData.CorrMat[i];
                    for (j = 0; j <= CorrMat_.Length - 1; j++) {
                        bytes = BR.ReadBytes(sizeof(StatisticClasses.TLra_CorrRate));
                        CorrMat_[j] = (StatisticClasses.TLra_CorrRate)WinUtils.BytesToStructure(bytes, CorrMat_[j].GetType());
                    }
                }
                BR.Close();
                FS.Close();
                result = true;
            }
            return result;
        }
        
        public void RemoveCorrMatFromDB()
        {
            // Deletion goes through the data object's driver module, so this needs a subclass with
            // a data object.
            GetDataObj().DriverDataModule.DeleteCorrTable();
        }
        
        /// <summary>
        /// Runs a smart correlation of this chart in a temporary analysis document and returns its
        /// matrix. The matrix is taken before the document is freed. Lines without enough data come
        /// back in outInSufficientDataLines.
        /// </summary>
        public StatisticClasses.TLra_CorrRate[][] GoCorrelateAndGetCorrMat(ref Borland.Vcl.TStringList outInSufficientDataLines)
        {
            SmartAnalysisDocument.TSmartAnalysisDoc CorrDoc;
            StatisticClasses.TLra_CorrRate[][] result = default(StatisticClasses.TLra_CorrRate[][]);
            result = null;
            CorrDoc = new SmartAnalysisDocument.TSmartAnalysisDoc();
            try {
                CorrDoc.GoCorrelate(this, false, ref outInSufficientDataLines);
                result = CorrDoc.OutCorrMat;
            } finally {
                CorrDoc.Free();
            }
            return result;
        }
        
        /// <summary>
        /// Write-only; the value goes straight to SetNotIndependent.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool Independent
        {
            set
            {
                SetNotIndependent(value);
            }
        }
        
        /// <summary>
        /// Copies the matrix and all smart correlation settings to another chart and returns true.
        /// With no matrix, nothing is copied and false is returned. The target's smart correlation
        /// flag is not changed.
        /// </summary>
        public bool CopyCorrDataToTraget(TLra_ChartData CharTarget)
        {
            bool result;
            result = false;
            if (this.CorrMat != null) {
                StatisticClasses.Units.StatisticClasses.CopyCorrMat(this.CorrMat, ref CharTarget.m_CorrData.CorrMat);
                CharTarget.m_CorrData.SmartCorrBase = this.SmartCorrBase;
                CharTarget.m_CorrData.SmartCorrBaseTitle = this.SmartCorrBaseTitle;
                CharTarget.m_CorrData.SmartCorrGoodValue = this.SmartCorrGoodValue;
                CharTarget.m_CorrData.SmartCorrTopMeasurements = this.SmartCorrTopMeasurements;
                CharTarget.m_CorrData.SmartCorrUseBaseGraph = this.SmartCorrUseBaseGraph;
                CharTarget.m_CorrData.NumOfSeriesInfosInSmartCorrBaseGraph = this.NumOfSeriesInfosInSmartCorrBaseGraph;
                CharTarget.m_CorrData.SmartCorrSelectedGranularity = this.SmartCorrSelectedGranularity;
                result = true;
            }
            return result;
        }
        
        /// <summary>
        /// Forwards to GetBaseDisplayOptions; Standardize reads its display type.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public LRTypes.TDisplayOptions BaseDisplayOptions
        {
            get
            {
                LRTypes.TDisplayOptions result;
                result = GetBaseDisplayOptions();
                return result;
            }
        }
        
        /// <summary>
        /// Default is not to force filling values.
        /// </summary>
        public virtual bool WillForceFillValues()
        {
            bool result;
            result = false;
            return result;
        }
        
        /// <summary>
        /// Stored scale array, not touched by CreateVirtual.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public LraSeries.TScaleStruct[] OldVersionScaleArray
        {
            get
            {
                LraSeries.TScaleStruct[] result;
                result = m_OldVersionScaleArray;
                return result;
            }
            set
            {
                m_OldVersionScaleArray = value;
            }
        }
        
        /// <summary>
        /// No-op in the base.
        /// </summary>
        public virtual void SetFirstTime(bool bFirstTime)
        {
        }
        
        /// <summary>
        /// True when the dimension metadata knows DimensionName. Any exception, such as the base
        /// GetDimensionInfo throwing, gives false, so the base class treats every dimension as
        /// irrelevant.
        /// </summary>
        public bool isDimensionRelevent([System.Runtime.InteropServices.InAttribute()] string DimensionName)
        {
            bool result;
            graphmetadatainfo.TLra_GraphMetaDataInfo MDInfo;
            result = false;
            try {
                MDInfo = GetDimensionInfo();
                if (MDInfo != null) {
                    result = ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)MDInfo).GetDimensionObj(DimensionName) != null;
                }
            } catch (System.Exception) {
            }
            return result;
        }
        
        /// <summary>
        /// The axis enum's ordinal indexes the four-slot title array.
        /// </summary>
        public void SetAxisTitle(LRTypes.TDocAxes axis, string value)
        {
            m_AxesTitles[(System.Int32)axis] = value;
        }
        
        /// <summary>
        /// Returns a copy, so callers cannot change the stored titles through it.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public string[] AxesTitles
        {
            get
            {
                string[] result;
                result = new string[4];
                System.Array.Copy(m_AxesTitles, result, 4);
                return result;
            }
        }
        
        /// <summary>
        /// Default shows every data object on the legend.
        /// </summary>
        public virtual bool IsShowAllDataObjectsOnLegend()
        {
            bool result;
            result = true;
            return result;
        }
        
        /// <summary>
        /// The setter replaces the reference without freeing the old document; Dispose frees only
        /// the one held at that time.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public DiagAlerts.TAlertsDataDoc AlertsDataDoc
        {
            get
            {
                DiagAlerts.TAlertsDataDoc result;
                result = m_AlertsDataDoc;
                return result;
            }
            set
            {
                m_AlertsDataDoc = value;
            }
        }
        
        /// <summary>
        /// Copies filter values into this chart's filter in two passes. First, each relevant,
        /// non-ignored source dimension is added unless DimVals overrides it. Then each name=value
        /// entry in DimVals for a relevant, non-ignored discrete dimension either sets the filter
        /// to that single value or deletes it when the value is empty. Example: "Host=web1" sets
        /// Host to {web1}; "Host=" removes Host. Both the data object and this chart are then
        /// marked changed.
        /// </summary>
        public void CopyFilterVals(filterdata.TLra_FilterData srcFilter, [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool bClearExistingVals, [System.Runtime.InteropServices.DefaultParameterValueAttribute(null)] Borland.Vcl.TStringList DimVals, [System.Runtime.InteropServices.DefaultParameterValueAttribute(null)] Borland.Vcl.TStringList IgnoreDims)
        {
            int iDimInd;
            dimension.TLra_Dimension srcDimension;
            int iDataInd;
            dimension.TLra_Dimension resDimension;
            dimension.TLra_Dimension AFilterDimension;
            for (iDimInd = 0; iDimInd <= srcFilter.DimensionCount - 1; iDimInd++) {
                srcDimension = srcFilter.GetDimensionObj(iDimInd);
                string SrcDimName = srcDimension.DimensionName;
                if (isDimensionRelevent(SrcDimName)) {
                    if (IgnoreDims == null || IgnoreDims.IndexOf(SrcDimName) == -1) {
                        // IndexOfName matches the name part of a name=value entry, so dimensions
                        // named in DimVals are left for the second pass.
                        if (DimVals == null || DimVals.IndexOfName(SrcDimName) == -1) {
                            GetFilterObject().AddDimension(srcDimension, true, bClearExistingVals);
                        }
                    }
                }
            }
            if (DimVals != null) {
                for (iDataInd = 0; iDataInd <= DimVals.Count - 1; iDataInd++) {
                    string ADimName = DimVals.get_Names(iDataInd);
                    string ADimValue = DimVals.get_Values(ADimName);
                    if (isDimensionRelevent(ADimName)) {
                        if (IgnoreDims == null || IgnoreDims.IndexOf(ADimName) == -1) {
                            // Dimension definitions come from the session's global metadata, not
                            // from the source filter.
                            resDimension = ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata).GetDimensionObj(ADimName);
                            if (resDimension is dimension.TLra_DiscreteDimension) {
                                if (!string.IsNullOrEmpty(ADimValue)) {
                                    AFilterDimension = GetFilterObject().AddDimension(resDimension, false, false);
                                    // Existing values are cleared so that the filter holds exactly
                                    // the one value from DimVals.
                                    AFilterDimension.ClearAll();
                                    AFilterDimension.AddDimensionValue(DimVals.get_Values(ADimName));
                                } else {
                                    GetFilterObject().DeleteFilterDimension(ADimName);
                                }
                            }
                        }
                    }
                }
            }
            // Both objects are flagged; for a single chart they are the same object.
            GetDataObject().DataChanged = true;
            this.DataChanged = true;
        }
        
        /// <summary>
        /// Default: not grouped, with empty group-by names and filter text.
        /// </summary>
        public virtual LRTypes.TGroupedStateRec GetGroupedStateRec()
        {
            LRTypes.TGroupedStateRec result = default(LRTypes.TGroupedStateRec);
            result.bIsGroupedState = false;
            result.sGroupedByDimName = "";
            result.sGroupedByFilterStr = "";
            return result;
        }
        
        /// <summary>
        /// No-op in the base.
        /// </summary>
        public virtual void SetGroupedStateRec(LRTypes.TGroupedStateRec inGroupedStateRec)
        {
        }
        
        /// <summary>
        /// Default says the series infos do not match the latest refresh.
        /// </summary>
        public virtual bool SeriesInfoCorrespondsToLatestRefresh()
        {
            bool result;
            result = false;
            return result;
        }
        
        /// <summary>
        /// Returns the min and max X of the first series titled aSeriesName, and throws when no
        /// series has that title.
        /// </summary>
        public LRTypes.TRangePair GetSeriesDuration([System.Runtime.InteropServices.InAttribute()] string aSeriesName)
        {
            LRTypes.TRangePair result = default(LRTypes.TRangePair);
            LraSeries.TLra_Series Series;
            Series = GetSeriesByName(aSeriesName);
            if (Series != null) {
                result.min = Series.MinXValue();
                result.max = Series.MaxXValue();
            } else {
                throw new System.Exception(SysUtils.Format("Series with name %s not found!", new object[] {aSeriesName}));
            }
            return result;
        }
        
        /// <summary>
        /// Case-sensitive title search across series infos in order; the first match wins and null
        /// means none.
        /// </summary>
        public LraSeries.TLra_Series GetSeriesByName([System.Runtime.InteropServices.InAttribute()] string aSeriesName)
        {
            LraSeries.TLra_Series result = default(LraSeries.TLra_Series);
            LraSeries.TLra_Series Series;
            int i;
            int j;
            result = null;
            for (i = 0; i <= this.SeriesInfoCount - 1; i++) {
                for (j = 0; j <= this[i].GetSeriesCount() - 1; j++) {
                    Series = this[i].GetSeries(j);
                    if (System.String.Compare(Series.Title, aSeriesName) == 0) {
                        result = Series;
                        return result;
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Queries the earliest and latest end times of the named transaction event for a result,
        /// using the session's first result when none is given. Returns -1,-1 when the reader
        /// yields no row.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static LRTypes.TRangePair GetAbsoluteTransactionDuration(TLra_ChartData.MetaTLra_ChartData Self, string aSeriesName, [System.Runtime.InteropServices.DefaultParameterValueAttribute(null)] LraResult.TLra_Result aResult)
        {
            LRTypes.TRangePair result = default(LRTypes.TRangePair);
            
            System.Data.Common.DbCommand Command = null;
            Analysis.ApiDL.DbReaderHelper DataSet;
            if (aResult == null) {
                aResult = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetResult(0);
            }
            try {
                // Values go in as parameters; the SQL text holds only their placeholder names.
                System.Data.Common.DbParameter P_EventName = ((database.TLra_AdoNet_DatabaseDataModule)SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.DBHandle).CreateParameter("EventName", aSeriesName);
                System.Data.Common.DbParameter P_ResultID = ((database.TLra_AdoNet_DatabaseDataModule)SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.DBHandle).CreateParameter("ResultID", aResult.ResIdInDB);
                Command = ((database.TLra_AdoNet_DatabaseDataModule)SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.DBHandle).CreateCommand(System.String.Format("select min( [End Time] ) as [Begin],\r       max( [End Time] ) as [End]\r" + "from\r  Event_meter,\r  Event_map\r" + "where\r  Event_meter.[Event ID] = Event_map.[Event ID]\r  and Event_map.[Event Name] = {0} \r" + "  and Event_map.[Event Type] = 'Transaction' \r  and [Result ID] = {1} ", P_EventName.ParameterName, P_ResultID.ParameterName));
                Command.Parameters.Add(P_EventName);
                Command.Parameters.Add(P_ResultID);
                // The reader helper closes the reader when it owns it; both helper and command are
                // freed in finally blocks.
                DataSet = new Analysis.ApiDL.DbReaderHelper(Command.ExecuteReader(), Analysis.ApiDL.DbReaderOwnerCloseMode.IfReaderOwner);
                try {
                    if (DataSet.Read()) {
                        result.min = DataSet.AsDouble("Begin");
                        result.max = DataSet.AsDouble("End");
                    } else {
                        result.min = -1;
                        result.max = -1;
                    }
                } finally {
                    Borland.Delphi.TObjectHelper.Free(DataSet);
                }
            } finally {
                Borland.Delphi.TObjectHelper.Free(Command);
            }
            return result;
        }
        
        /// <summary>
        /// The persistence hooks below delegate to the persistent helper. The explicit interface
        /// versions forward to the virtual methods, so subclass overrides are reached through the
        /// interface too.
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
        
        public virtual string GetNamePath()
        {
            return Borland.Vcl.TPersistentHelper.GetNamePath(this);
        }
        
        public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
        {
            return Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
        }
        
        /// <summary>
        /// Frees through the object helper rather than calling Dispose directly.
        /// </summary>
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
        
        /// <summary>
        /// Returns true and replaces aSearch with aReplace when the title contains it; otherwise
        /// the title is unchanged. With no flags set, StringReplace replaces only the first
        /// case-sensitive match.
        /// </summary>
        private static bool ModifyTransTypeStrings([System.Runtime.InteropServices.InAttribute()] string aSearch, [System.Runtime.InteropServices.InAttribute()] string aReplace, ref string aTitle)
        {
            bool result;
            result = Borland.Delphi.Units.System.Pos(aSearch, aTitle) > 0;
            if (result) {
                aTitle = SysUtils.StringReplace(aTitle, aSearch, aReplace, default(Borland.Vcl.TReplaceFlags));
            }
            return result;
        }
        
        /// <summary>
        /// Advances the measurement tree walk by one item and creates its breakdown component. The
        /// component attaches under the parent item's component unless the item's type code is not
        /// allowed for this tree, or it is a transaction-coded item whose first data string is not
        /// "Transaction". Returns false when no items remain.
        /// </summary>
        private static bool CreateBreakdownTree_Context_DoStep(ref TLra_ChartData.CreateBreakdownTree_Context Context)
        {
            bool result;
            bool IsTransaction;
            string ExtraInfo = default(string);
            Context.MsrTreeItem = Context.MsrTreeItem.GetNext();
            result = Context.MsrTreeItem != null;
            if (result) {
                Context.BDComp = Context.MsrTreeItem.Parent.Data as TBreakdownComponent;
                // A type code outside the allowed table, or marked false in it, detaches the new
                // component from any parent.
                if ((int)Context.MsrTreeItem.MsrTypeCode >= (Context.MsrTypeCodes != null ? Context.MsrTypeCodes.Length : 0) || !Context.MsrTypeCodes[(int)Context.MsrTreeItem.MsrTypeCode]) {
                    Context.BDComp = null;
                }
                IsTransaction = Context.MsrTreeItem.MsrData.Count >= 1 && System.String.Compare(Context.MsrTreeItem.MsrData.get_Strings(0), "Transaction") == 0;
                if (Context.BDComp != null && Context.MsrTreeItem.MsrTypeCode == MsrsTree.TMsrTypeCode.mtcTransaction && !IsTransaction) {
                    Context.BDComp = null;
                }
                // Only page items with at least three data strings carry extra info.
                if (Context.MsrTreeItem.MsrTypeCode == MsrsTree.TMsrTypeCode.mtcPage && Context.MsrTreeItem.MsrData.Count >= 3) {
                    ExtraInfo = Context.MsrTreeItem.MsrData.get_Strings(2);
                }
                // With two or more data strings, the name comes from entry 1 and the type from
                // entry 0; otherwise a nameless Transaction or Page component is made from the
                // type code.
                if (Context.MsrTreeItem.MsrData.Count >= 2) {
                    Context.BDComp = new TBreakdownComponent(Context.BDComp, Context.MsrTreeItem.PathId, Context.MsrTreeItem.MsrData.get_Strings(1), Context.MsrTreeItem.MsrData.get_Strings(0), ExtraInfo);
                } else if (Context.MsrTreeItem.MsrTypeCode == MsrsTree.TMsrTypeCode.mtcTransaction) {
                    Context.BDComp = new TBreakdownComponent(Context.BDComp, Context.MsrTreeItem.PathId, "", "Transaction", ExtraInfo);
                } else {
                    Context.BDComp = new TBreakdownComponent(Context.BDComp, Context.MsrTreeItem.PathId, "", "Page", ExtraInfo);
                }
                // Storing the component on the item lets the item's children find their parent
                // component.
                Context.MsrTreeItem.Data = Context.BDComp;
                // Parentless components are kept in FloatingBD so that CreateBreakdownTree frees
                // them.
                if (Context.BDComp.Parent == null) {
                    Context.FloatingBD.Add(Context.BDComp);
                }
            }
            return result;
        }
        
        /// <summary>
        /// Sets page flags bottom-up: children are processed before their flags are read.
        /// Transaction or untyped components, except "concurrent group", get TrxWithPages when any
        /// child has either flag. Other components get WebBDWithPages when any child has it or
        /// their name contains "(main URL)". Example: a transaction whose page child is named with
        /// "(main URL)" gets TrxWithPages.
        /// </summary>
        private static void CreateBreakdownTree_Context_AssignPages(MsrsTree.TMsrTreeItem Item)
        {
            TBreakdownComponent SonComp;
            int i;
            bool SonsTrxWithPages = false;
            bool SonsWebBDWithPages = false;
            TBreakdownComponent ItemComp = Item.Data as TBreakdownComponent;
            for (i = 0; i <= Item.Items.Count - 1; i++) {
                SonComp = Item.Items.get_Items(i).Data as TBreakdownComponent;
                // The recursive call must come before the child's flags are read, or they would
                // still hold their old values.
                CreateBreakdownTree_Context_AssignPages(Item.Items.get_Items(i));
                SonsTrxWithPages = SonsTrxWithPages || SonComp.TrxWithPages;
                SonsWebBDWithPages = SonsWebBDWithPages || SonComp.WebBDWithPages;
            }
            if ((System.String.Compare(ItemComp.Get_Type, "Transaction") == 0 || string.IsNullOrEmpty(ItemComp.Get_Type)) && System.String.Compare(ItemComp.FullName, "concurrent group") != 0) {
                ItemComp.m_TrxWithPages = SonsTrxWithPages | SonsWebBDWithPages;
                // A transaction-level component never reports web pages itself, so a parent sees
                // its pages only through TrxWithPages.
                ItemComp.m_WebBDWithPages = false;
                return;
            }
            ItemComp.m_TrxWithPages = false;
            ItemComp.m_WebBDWithPages = SonsWebBDWithPages || Workarounds.Units.Workarounds.AnsiPos("(main URL)", ItemComp.Name) >= 1;
        }
        
        /// <summary>
        /// Builds one series info's correlation vector from the base row, starting at flat offset
        /// aCounter, with one entry per series. Entries past the end of the row stay 0. Example:
        /// offset 3 and 2 series read row entries 3 and 4.
        /// </summary>
        private static double[] BuildCorrVector([System.Runtime.InteropServices.InAttribute()] TLra_ChartData Self, int aCounter, int aSeriesIndex)
        {
            double[] result;
            int i;
            int MatIndex;
            int BaseIndex = Self.m_CorrData.SmartCorrBase;
            StatisticClasses.TLra_CorrRate[] BaseRow;
            result = new double[System.Math.Max(Self.GetOneSeriesInfo(aSeriesIndex).GetSeriesCount(), 0)];
            for (i = 0; i <= result.Length - 1; i++) {
                MatIndex = aCounter + i;
                BaseRow = Self.m_CorrData.CorrMat[BaseIndex];
                if (MatIndex >= (BaseRow != null ? BaseRow.Length : 0)) {
                    break;
                }
                result[i] = Self.m_CorrData.CorrMat[BaseIndex][MatIndex].r;
            }
            return result;
        }
        
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTLra_ChartData : Borland.Delphi.TClass
        {
            public MetaTLra_ChartData()
            : base()
            {
                // The metaclass records TLra_ChartData's type handle as the instance type it
                // describes.
                FInstanceTypeHandle = typeof(TLra_ChartData).TypeHandle;
            }
        }
    }
}
