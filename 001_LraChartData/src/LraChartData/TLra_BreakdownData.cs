/*
 * Combines several sub-chart data objects into one breakdown chart. Slot 0 holds the main chart
 * and slots 1 onward hold secondary charts that are narrowed by a tree path dimension. If slot 1's
 * filter has no component father tree path dimension, Refresh and GetSeriesInfoArray use slot 0
 * alone. BreakdownTransactionPages finds a path ID in the breakdown tree and filters by that
 * component and its whole subtree. It breaks the secondary charts down by the first "Page"
 * component it finds, then refreshes everything. The nested MetaClass exposes Create overloads
 * matching the four constructors.
 */
namespace LraChartData
{
    using Borland.Delphi;
    using Borland.Vcl;
    using groupbydata;
    using LraResult;
    using LraSeries;
    using LRTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using dimension;

    [TUnitNameAttribute("LraChartData")]
    public partial class TLra_BreakdownData : TLra_MainAndSecsData
    {
        /// <summary>
        /// Returns true only when slot 1's filter contains the component father tree path
        /// dimension, even for transaction breakdowns. It indexes slot 1 directly, so it needs at
        /// least two data objects.
        /// </summary>
        internal bool SecDocsHasData()
        {
            dimension.TLra_Dimension fatherPathDimension = ((TLra_MultiChartData)this).m_DataObjects[1].GetFilterObject().GetDimensionObj(LraConstants.Units.LraConstants.COMPONENT_FATHER_TREE_PATH_DIMENSION_NAME);
            return ((fatherPathDimension != null) ? true : false);
        }

        public override LRTypes.TReturnCodes Refresh()
        {
            // Cleared first so an earlier failure does not stick. Any non-Ok result sets it again,
            // and GetSeriesInfoArray then throws.
            this.NoData = false;
            // Without a path filter on the secondaries, only the main chart in slot 0 is
            // refreshed; otherwise the base multi-chart refresh runs.
            LRTypes.TReturnCodes result = this.SecDocsHasData() ? base.Refresh() : ((TLra_MultiChartData)this).m_DataObjects[0].Refresh();
            if (result != LRTypes.TReturnCodes.Ok)
            {
                this.NoData = true;
            }
            return result;
        }

        public override void GetPathIDFilterIfAny(ref int PathID, ref bool IsParent)
        {
            // These defaults are returned when the breakdown type matches neither string or the
            // path dimension is absent: PathID -2 and IsParent true.
            PathID = -2;
            IsParent = true;
            if (this.GetBreakdownType() == "Component Breakdown")
            {
                dimension.TLra_Dimension pathDimension = ((TLra_MultiChartData)this).m_DataObjects[1].GetFilterObject().GetDimensionObj(LraConstants.Units.LraConstants.COMPONENT_FATHER_TREE_PATH_DIMENSION_NAME);
                if (pathDimension != null)
                {
                    TLra_IdsDimension idsDimension = (TLra_IdsDimension) pathDimension;
                    if (idsDimension.IdsCount() > 0)
                    {
                        // Only the id at the iterator's start is used, even when the dimension
                        // holds several ids.
                        PathID = idsDimension.ItId(idsDimension.ItBegin());
                    }
                    // IsParent is copied from the dimension even when it holds no ids, in which
                    // case PathID stays -2.
                    IsParent = idsDimension.AsParent;
                }
            }
            else if (this.GetBreakdownType() == "Transaction Breakdown")
            {
                // Same as the component branch, but it looks up the transaction father tree path
                // dimension.
                dimension.TLra_Dimension pathDimension = ((TLra_MultiChartData)this).m_DataObjects[1].GetFilterObject().GetDimensionObj(LraConstants.Units.LraConstants.TRANSACTION_FATHER_TREE_PATH_DIMENSION_NAME);
                if (pathDimension != null)
                {
                    TLra_IdsDimension idsDimension = (TLra_IdsDimension) pathDimension;
                    if (idsDimension.IdsCount() > 0)
                    {
                        PathID = idsDimension.ItId(idsDimension.ItBegin());
                    }
                    IsParent = idsDimension.AsParent;
                }
            }
        }

        /// <summary>
        /// Refreshes the main chart first and breaks down the secondaries only when that succeeds.
        /// It returns the main chart's failure, the first failing secondary's code (later slots are
        /// skipped), or Ok.
        /// </summary>
        public override LRTypes.TReturnCodes BreakByPathID(int PathID, [Optional, DefaultParameterValue(true)] bool IsParent, [Optional, DefaultParameterValue("")] string BreakdownType)
        {
            ((TLra_MultiChartData)this).m_DataObjects[0].DataChanged = true;
            LRTypes.TReturnCodes result = ((TLra_SingleChartData)((TLra_MultiChartData)this).m_DataObjects[0]).Refresh();
            // Set whatever the outcome of the main refresh.
            this.DataChanged = true;
            if (result == LRTypes.TReturnCodes.Ok)
            {
                int first = 1;
                TLra_ChartData[] dataObjects = ((TLra_MultiChartData)this).m_DataObjects;
                // The loop end is length minus one, then made exclusive. With 4 objects, last goes
                // 3 → 4 and slots 1, 2, 3 are visited. With fewer than two objects the loop is
                // skipped.
                int last = ((dataObjects != null) ? dataObjects.Length : 0) - 1;
                int index = first;
                if (last >= index)
                {
                    last++;
                    do
                    {
                        TLra_SingleChartData childData = (TLra_SingleChartData) ((TLra_MultiChartData)this).m_DataObjects[index];
                        // The breakdown type passed on is the tree root's type, not the
                        // BreakdownType argument.
                        result = childData.BreakByPathID(PathID, IsParent, this.m_BDTree.Root.Get_Type);
                        if (result != LRTypes.TReturnCodes.Ok)
                        {
                            break;
                        }
                        index++;
                    }
                    while(index != last);
                }
            }
            return result;
        }

        public override LRTypes.TReturnCodes BreakdownTransactionPages(int PathID)
        {
            CheckBreakdownTree();
            PageSearchState state;
            // An unknown path ID returns Failed before any filter is touched.
            TBreakdownComponent component = this.m_BDTree.Root.GetComponentByPathID(PathID);
            if (component == null)
            {
                return LRTypes.TReturnCodes.Failed;
            }
            // The search state must be set before it is passed by ref. It stays null if the
            // subtree has no "Page" component.
            state.PageBDComp = null;
            // Removes the previous path filter so discrete values from an earlier breakdown do not
            // pile up with the new ones.
            this.ClearTreePathFilter();
            TLra_BreakdownData.AddPathFilters(this, ref state, component);
            if (state.PageBDComp != null)
            {
                // BreakByPathID's return code is discarded; the result of the final Refresh is
                // what gets returned.
                this.BreakByPathID(state.PageBDComp.PathID, true, "");
            }
            return this.Refresh();
        }

        public void ClearTreePathFilter()
        {
            // Selects index 0 before deleting the path dimension through this object's own filter.
            this.SetCurrentIndex(0);
            string str = this.m_BDTree.Root.Get_Type;
            // Any root type other than "Transaction Breakdown" removes the component path
            // dimension.
            if (str == "Transaction Breakdown")
            {
                ((TLra_MultiChartData)this).GetFilterObject().DeleteFilterDimension(LraConstants.Units.LraConstants.TRANSACTION_FATHER_TREE_PATH_DIMENSION_NAME);
            }
            else
            {
                ((TLra_MultiChartData)this).GetFilterObject().DeleteFilterDimension(LraConstants.Units.LraConstants.COMPONENT_FATHER_TREE_PATH_DIMENSION_NAME);
            }
        }

        /// <summary>
        /// For each secondary chart, clears its filter and group-by, then copies both from the main
        /// chart in slot 0. It rebuilds the group-by without the component father tree path
        /// dimension. The copied filter keeps that dimension; only the group-by drops it.
        /// </summary>
        public void CopyFilterGroupByFromFatherChart()
        {
            int first = 1;
            string dimensionName = null;
            TLra_ChartData[] dataObjects = ((TLra_MultiChartData)this).m_DataObjects;
            int last = ((dataObjects != null) ? dataObjects.Length : 0) - 1;
            int index = first;
            if (last >= index)
            {
                last++;
                do
                {
                    ((TLra_MultiChartData)this).m_DataObjects[index].ClearFilterAndGroupBy(false);
                    ((TLra_MultiChartData)this).m_DataObjects[index].GetFilterObject().Assign(this.DataObjects[0].GetFilterObject());
                    ((TLra_MultiChartData)this).m_DataObjects[index].GetGroupByObject().Assign(this.DataObjects[0].GetGroupByObject());
                    // Snapshots the copied group-by so the live one can be cleared and refilled in
                    // the same order. The snapshot is freed after the items are copied back.
                    groupbydata.TLra_GroupByData data = new groupbydata.TLra_GroupByData(this.DataObjects[index].GetGroupByObject());
                    this.DataObjects[index].GetGroupByObject().ClearAll();
                    int firstItem = 0;
                    int lastItem = data.GroupByItemsCount - 1;
                    int itemIndex = firstItem;
                    if (lastItem >= itemIndex)
                    {
                        lastItem++;
                        do
                        {
                            data.GetGroupByItem(itemIndex, ref dimensionName);
                            // For example, group-by items [A, path, B] become [A, B].
                            if (dimensionName != LraConstants.Units.LraConstants.COMPONENT_FATHER_TREE_PATH_DIMENSION_NAME)
                            {
                                this.DataObjects[index].GetGroupByObject().AddGroupByItem(dimensionName);
                            }
                            itemIndex++;
                        }
                        while(itemIndex != lastItem);
                    }
                    data.Free();
                    index++;
                }
                while(index != last);
            }
        }

        public override LraSeries.TLra_SeriesInfo[] GetSeriesInfoArray(LRTypes.TDisplayOptions InDisplayOptions)
        {
            // Cleared up front so old entries are gone even when the no-data exception is thrown.
            this.m_SIs.Clear();
            TLra_SeriesInfo[] resultArray = null;
            if (this.NoData)
            {
                // NoData comes from the last Refresh returning a non-Ok code.
                throw new ELra_NoDataException(LraConstants.Units.LraConstants.NO_DATA_TO_BE_DISPLAYED);
            }
            TLra_SeriesInfo[] infoArray = null;
            TLra_SeriesInfo[] overlayInfos = null;
            // With no path filter, returns a single series from the main chart and mirrors it into
            // m_SIs.
            if (!this.SecDocsHasData())
            {
                Array.Resize(ref infoArray, 1);
                try
                {
                    infoArray[0] = ((TLra_MultiChartData) this).m_DataObjects[0].UpdateSeriesInfo(InDisplayOptions);
                }
                catch (Exception)
                {
                    // A failing series is swallowed as a null entry, so positions still line up
                    // with m_SIs.
                    infoArray[0] = null;
                }
                resultArray = infoArray;
                this.m_SIs.Count = 1;
                this.m_SIs.SetSIs(0, infoArray[0], null);
                return resultArray;
            }
            int seriesCount = 0;
            int first = 0;
            TLra_ChartData[] dataObjects = ((TLra_MultiChartData)this).m_DataObjects;
            int last = ((dataObjects != null) ? dataObjects.Length : 0) - 1;
            int index = first;
            if (last >= index)
            {
                last++;
                do
                {
                    // An overlay contributes all of its series, appended in order. A null overlay
                    // result adds nothing and leaves seriesCount unchanged.
                    if (((TLra_MultiChartData)this).m_DataObjects[index] is TLra_OverlayData)
                    {
                        overlayInfos = (((TLra_MultiChartData)this).m_DataObjects[index] as TLra_OverlayData).GetSeriesInfoArray(InDisplayOptions);
                        int overlayCount = (overlayInfos != null) ? overlayInfos.Length : 0;
                        Array.Resize(ref infoArray, seriesCount + overlayCount);
                        int overlayIndex = 0;
                        int overlayEnd = overlayCount - 1;
                        if (overlayEnd >= overlayIndex)
                        {
                            overlayEnd++;
                            do
                            {
                                infoArray[overlayIndex + seriesCount] = overlayInfos[overlayIndex];
                                overlayIndex++;
                            }
                            while(overlayIndex != overlayEnd);
                        }
                        seriesCount += overlayCount;
                        overlayInfos = null;
                    }
                    else
                    {
                        Array.Resize(ref infoArray, seriesCount + 1);
                        TDisplayOptions options = InDisplayOptions;
                        // The display type depends on the slot index, not the series position: 1
                        // is percentage, 2 is list, 3 and 4 are various, and slot 0 and slots 5+
                        // keep the caller's type. With slots [main, overlay, X], X at slot 2 gets
                        // dtList, while the overlay in slot 1 is not affected.
                        switch (index)
                        {
                            case 1:
                                options.DisplayType = TDisplayType.dtPercentage;
                                break;

                            case 2:
                                options.DisplayType = TDisplayType.dtList;
                                break;

                            case 3:
                            case 4:
                                options.DisplayType = TDisplayType.dtVarious;
                                break;
                        }
                        try
                        {
                            infoArray[seriesCount] = ((TLra_MultiChartData) this).m_DataObjects[index].UpdateSeriesInfo(options);
                        }
                        catch (Exception)
                        {
                            infoArray[seriesCount] = null;
                        }
                        seriesCount++;
                    }
                    index++;
                }
                while(index != last);
            }
            resultArray = infoArray;
            int infoCount = (infoArray != null) ? infoArray.Length : 0;
            // m_SIs is resized to the total series count and filled with the same entries, null
            // ones included.
            this.m_SIs.Count = infoCount;
            int firstInfo = 0;
            int lastInfo = infoCount - 1;
            index = firstInfo;
            if (lastInfo >= index)
            {
                lastInfo++;
                do
                {
                    this.m_SIs.SetSIs(index, infoArray[index], null);
                    index++;
                }
                while(index != lastInfo);
            }
            return resultArray;
        }

        static TLra_BreakdownData()
        {
            // Forces the unit class's static constructor to run before this type is used.
            RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
        }

        public TLra_BreakdownData()
        {
        }

        public TLra_BreakdownData(TLra_ChartData SourceChartData) : base(SourceChartData)
        {
        }

        public TLra_BreakdownData(TLra_ChartData[] ChartArray) : base(ChartArray)
        {
        }

        public TLra_BreakdownData(LraResult.TLra_Result Result, string DefFileName, bool AApplyGlobalFilter) : base(Result, DefFileName, AApplyGlobalFilter)
        {
        }

        /// <summary>
        /// Walks the tree recursively, checking each component before its sons. It adds a discrete
        /// component path filter for every node visited, so the filter covers the component and all
        /// its descendants. The first "Page" component reached is recorded and later ones are
        /// ignored.
        /// </summary>
        private static void AddPathFilters(TLra_BreakdownData Self, ref PageSearchState state, TBreakdownComponent BDComp)
        {
            if ((state.PageBDComp == null) && (BDComp.Get_Type == "Page"))
            {
                state.PageBDComp = BDComp;
            }
            ((TLra_MultiChartData)Self).AddDiscreteFilter(LraConstants.Units.LraConstants.COMPONENT_FATHER_TREE_PATH_DIMENSION_NAME, BDComp.PathID, false, false);
            int first = 0;
            int last = BDComp.NumOfSons - 1;
            int index = first;
            if (last >= index)
            {
                last++;
                do
                {
                    AddPathFilters(Self, ref state, BDComp[index]);
                    index++;
                }
                while(index != last);
            }
        }

        /// <summary>
        /// Carries the first found "Page" component through the recursion by ref.
        /// </summary>
        public struct PageSearchState
        {
            public TBreakdownComponent PageBDComp;
        }

        /// <summary>
        /// Class reference for TLra_BreakdownData. Its parent class reference is the base class's
        /// MetaClass instance.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class MetaClass : TLra_MainAndSecsData.bc
        {
        public static new readonly MetaClass Instance;

            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(TLra_BreakdownData).TypeHandle;
                this.FClassParent = TLra_MainAndSecsData.bc.Instance;
            }

            static MetaClass()
            {
                // The singleton is created before the outer class's static constructor is forced
                // to run.
                Instance = new TLra_BreakdownData.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TLra_BreakdownData).TypeHandle);
            }

            /// <summary>
            /// Each Create overload forwards its arguments to the matching constructor and returns
            /// the new object as object.
            /// </summary>
            public override object Create(TLra_ChartData[] ChartArray)
            {
                object obj2 = new TLra_BreakdownData(ChartArray);
                return obj2;
            }

            public override object Create(TLra_ChartData SourceChartData)
            {
                object obj2 = new TLra_BreakdownData(SourceChartData);
                return obj2;
            }

            public override object Create(LraResult.TLra_Result Result, string DefFileName, bool AApplyGlobalFilter)
            {
                object obj2 = new TLra_BreakdownData(Result, DefFileName, AApplyGlobalFilter);
                return obj2;
            }

            public override object Create()
            {
                object obj2 = new TLra_BreakdownData();
                return obj2;
            }
        }
    }
}
