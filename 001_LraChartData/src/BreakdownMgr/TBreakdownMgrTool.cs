/*
 * Derives measurement-breakdown choices and measurement trees from a breakdown manager, and
 * applies them to charts. The constructor stores two template groups and indexes every breakdown
 * that has both a do and an undo UI item. AvailableBDs runs each stand-alone breakdown through
 * CollectBD and CollectUndoBD, which share one per-call context and follow OtherMsrBD fallbacks
 * through that index, to list the breakdowns and undoes that fit a chart series or point. BDSeries
 * and UndoBDSeries carry out one chosen entry, either on the current chart or on a chart newly
 * built from a template of the same group. CreateTreeOfMsrType copies the parts of the manager's
 * tree with chosen type codes, while CreateMsrsTreeForm and AvailableTrees pick tree
 * configurations for a series.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace BreakdownMgr
{
    [TUnitNameAttribute("BreakdownMgr")]
    public partial class TBreakdownMgrTool : global::System.IDisposable
    {
        /// <summary>
        /// Owner of the measurement tree (FMsrsTree) and the breakdown set (FMsrBDs) that
        /// everything here reads. The constructor sets it, and Dispose does not free it.
        /// </summary>
        internal TBreakdownMgr FBreakdownMgr;
        /// <summary>
        /// Template groups added by InitSameValTypeTemplates. BDSeries and UndoBDSeries look for
        /// the group that holds the source chart's template, then take the target template from
        /// that same group. Dispose frees this list.
        /// </summary>
        internal TList FListTemplates;
        /// <summary>
        /// One record per breakdown that has both a UIItem and a UIItemUndo, in hash-table
        /// iteration order. The position of each record is the value stored for its breakdown ID in
        /// FMsrBDIdToDataInd.
        /// </summary>
        internal TBDDirToData[] FBDDirToDatas;
        /// <summary>
        /// Maps a breakdown ID to its index in FBDDirToDatas. CollectBD and CollectUndoBD use it to
        /// reach an OtherMsrBD fallback, and they act only on a non-negative result.
        /// </summary>
        internal GeneralClasses.TMapIdToInd FMsrBDIdToDataInd;
        /// <summary>
        /// When true, CollectUndoBD offers an undo only if the chart's filter has no entry for the
        /// breakdown's ToBreakByDimension. When false, filtering plays no part.
        /// </summary>
        internal bool FBDUndoNotFiltered;
        /// <summary>
        /// Set by the first Dispose call, so that a second call does not free the lists again.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Returns a new tree holding every item of the manager's tree whose type code is among
        /// MsrTypeCodes, plus each ancestor needed to keep it at the same depth. Each copy carries
        /// PathId, MsrData, type code and ID, and points back to its source through RefItem. The
        /// caller owns the returned tree. With no codes, nothing matches and only the empty root
        /// comes back.
        /// </summary>
        internal MsrsTree.TMsrsTree CreateTreeOfMsrType(params int[] MsrTypeCodes)
        {
            if (MsrTypeCodes != null)
            {
                MsrTypeCodes = (int[])MsrTypeCodes.Clone();
            }
            MsrsTree.TMsrTreeItem MsrTreeItem;
            int I;
            MsrsTree.TMsrTreeItem ToMsrTreeItem;
            TList TreeItems;
            MsrsTree.TMsrsTree Result;
            TList MsrTreeItems;
            bool[] ToAdd = null;
            int J, K;
            bool InTypes;
            J = 0;
            // Turns the codes into a lookup table indexed by code, grown only when a larger code
            // appears and padded with false. Example: codes {0, 2} first resize the table to
            // length 1 and set [0], then to length 3 with [1] false and set [2], giving true,
            // false, true. An item with code 1 is then skipped.
            for (I = 0; I < (MsrTypeCodes != null ? MsrTypeCodes.Length : 0); I++)
            {
                if (MsrTypeCodes[I] >= J)
                {
                    global::System.Array.Resize(ref ToAdd, MsrTypeCodes[I] + 1);
                    for (K = J; K < ToAdd.Length; K++)
                    {
                        ToAdd[K] = false;
                    }
                    J = ToAdd.Length;
                }
                ToAdd[MsrTypeCodes[I]] = true;
            }
            Result = new MsrsTree.TMsrsTree();
            MsrTreeItems = new TList();
            TreeItems = new TList();
            try
            {
                // The walk starts at the first item after the source root and goes in depth-first
                // pre-order. TreeItems holds, per depth, the copy already made at that depth, or
                // null when there is none yet; slot 0 is the new root. Its last slot always stands
                // for the depth of the current source item.
                MsrTreeItem = FBreakdownMgr.FMsrsTree.Root.GetNext();
                TreeItems.Add(Result.Root);
                TreeItems.Add(null);
                if (MsrTreeItem != null)
                {
                    do
                    {
                        // A code at or beyond the lookup table's length counts as not wanted.
                        InTypes = (int)MsrTreeItem.MsrTypeCode < (ToAdd != null ? ToAdd.Length : 0) && ToAdd[(int)MsrTreeItem.MsrTypeCode];
                        if (InTypes)
                        {
                            // Finds the deepest depth whose copy already exists. Slot 0, the new
                            // root, always exists, so at worst the scan stops there.
                            I = TreeItems.Count - 2;
                            for (; I > 0 && TreeItems[I] == null; I--) ;
                            Workarounds.Units.Workarounds.SetListCount(MsrTreeItems, TreeItems.Count);
                            for (J = MsrTreeItems.Count - 1; J > I; J--)
                            {
                                MsrTreeItems[J] = MsrTreeItem;
                                MsrTreeItem = MsrTreeItem.Parent;
                            }
                            // Creates the missing copies top-down under the deepest existing one,
                            // storing each in TreeItems so that later matches below reuse it. The
                            // last pass reads back the deepest recorded item, so MsrTreeItem again
                            // points at the current item, which the stepping below relies on.
                            for (; I <= TreeItems.Count - 2; I++)
                            {
                                ToMsrTreeItem = (TreeItems[I] as MsrsTree.TMsrTreeItem).AddChild();
                                TreeItems[I + 1] = ToMsrTreeItem;
                                MsrTreeItem = MsrTreeItems[I + 1] as MsrsTree.TMsrTreeItem;
                                ToMsrTreeItem.PathId = MsrTreeItem.PathId;
                                ToMsrTreeItem.Loaded = true;
                                ToMsrTreeItem.MsrData.Assign(MsrTreeItem.MsrData);
                                ToMsrTreeItem.MsrTypeCode = MsrTreeItem.MsrTypeCode;
                                ToMsrTreeItem.MsrID = MsrTreeItem.MsrID;
                                ToMsrTreeItem.RefItem = MsrTreeItem;
                            }
                        }
                        // Steps to the next item in pre-order. It goes down to the first child and
                        // opens a new depth slot. Otherwise it climbs past every last child,
                        // dropping one slot per level, then moves across to the next sibling and
                        // clears that slot, since no copy exists there yet. Running out of parents
                        // ends the walk.
                        if ((MsrTreeItem.Items as TList).Count > 0)
                        {
                            MsrTreeItem = MsrTreeItem.Items[0];
                            TreeItems.Add(null);
                        }
                        else
                        {
                            while (MsrTreeItem.Parent != null && MsrTreeItem.Index >= MsrTreeItem.Parent.Items.Count - 1)
                            {
                                MsrTreeItem = MsrTreeItem.Parent;
                                TreeItems.Delete(TreeItems.Count - 1);
                            }
                            if (MsrTreeItem.Parent != null)
                            {
                                MsrTreeItem = MsrTreeItem.Parent.Items[MsrTreeItem.Index + 1];
                                TreeItems[TreeItems.Count - 1] = null;
                            }
                            else
                            {
                                MsrTreeItem = null;
                            }
                        }
                    } while (MsrTreeItem != null);
                }
            }
            finally
            {
                // Only the two work lists are freed; the copied items belong to Result.
                MsrTreeItems.Free();
                TreeItems.Free();
            }
            return Result;
        }
        /// <summary>
        /// Adds the template groups at positions 4 and 5 of the breakdown set's template groups, in
        /// that order. FListTemplates must exist before this runs.
        /// </summary>
        internal void InitSameValTypeTemplates()
        {
            MsrsGroups.TTemplateGroup TemplateGroup = FBreakdownMgr.FMsrBDs.TemplateGroups.get_MsrBDsBase(4) as MsrsGroups.TTemplateGroup;
            FListTemplates.Add(TemplateGroup);
            TemplateGroup = FBreakdownMgr.FMsrBDs.TemplateGroups.get_MsrBDsBase(5) as MsrsGroups.TTemplateGroup;
            FListTemplates.Add(TemplateGroup);
        }
        /// <summary>
        /// Image list of the breakdown set, exposed through UIItemsImageList.
        /// </summary>
        internal TImageList GetUIItemsImageList()
        {
            TImageList Result = FBreakdownMgr.FMsrBDs.ImageList;
            return Result;
        }
        public TBreakdownMgrTool(TBreakdownMgr ABreakdownMgr)
            : base()
        {
            // Both lists are created before the two Init calls, which add to FListTemplates and
            // fill FMsrBDIdToDataInd.
            FBreakdownMgr = ABreakdownMgr;
            FListTemplates = new TList();
            FMsrBDIdToDataInd = new GeneralClasses.TMapIdToInd();
            InitSameValTypeTemplates();
            InitBDDirToDatas();
        }
        public virtual void Dispose()
        {
            // Frees the two lists this object created. FBreakdownMgr and the FBDDirToDatas records
            // are left alone.
            if (!Disposed_)
            {
                FListTemplates.Free();
                FMsrBDIdToDataInd.Free();
                Disposed_ = true;
            }
        }
        public void InitBDDirToDatas()
        {
            // Rebuilds the array. Entries are appended one at a time, so their indices stay dense,
            // 0 to N-1, in iteration order.
            FBDDirToDatas = null;
            int I = 0;
            MsrsGroups.TMsrBD MsrBD;
            GeneralClasses.THashTableIter tempVar = FBreakdownMgr.FMsrBDs.MsrBDs.ItBegin();
            while (!FBreakdownMgr.FMsrBDs.MsrBDs.ItIsEnd(tempVar))
            {
                MsrBD = FBreakdownMgr.FMsrBDs.MsrBDs.ItMsrBDsBase(tempVar) as MsrsGroups.TMsrBD;
                // The iterator is advanced before the skip test, so the continue below still moves
                // on to the next breakdown.
                tempVar = FBreakdownMgr.FMsrBDs.MsrBDs.ItNext(tempVar);
                // A breakdown lacking either UI item gets no record and no ID mapping, so
                // AvailableBDs never offers it directly.
                if (MsrBD.UIItem == null || MsrBD.UIItemUndo == null)
                {
                    continue;
                }
                global::System.Array.Resize(ref FBDDirToDatas, I + 1);
                FBDDirToDatas[I] = new TBDDirToData();
                FBDDirToDatas[I].MsrBD = MsrBD;
                FBDDirToDatas[I].Action = null;
                FBDDirToDatas[I].ActionAnyWhere = null;
                FBDDirToDatas[I].ActionUndo = null;
                FBDDirToDatas[I].ActionUndoAnyWhere = null;
                // Records the breakdown's position so that an OtherMsrBD reference can be resolved
                // to its record.
                FMsrBDIdToDataInd.set_Inds(MsrBD.ID, I);
                I++;
            }
        }
        /// <summary>
        /// Per-call state that AvailableBDs sets up and passes by reference to CollectBD and
        /// CollectUndoBD, including through their recursive fallbacks. It holds the source chart
        /// data, its filter and basic group-by, the series info, the name=value list and raw values
        /// of the chosen series or point, and the sorted list UndoBreakFromDims that CollectUndoBD
        /// adds to.
        /// </summary>
        private struct TAvailableBDsContext
        {
            public LraSeries.TLra_Series Series;
            public LraSeries.TLra_SeriesInfo SeriesInfo;
            public LraChartData.TLra_SingleChartData FromChartData;
            public filterdata.TLra_FilterData AddFilter;
            public TStringList MsrDims;
            public TStringList UndoBreakFromDims;
            public object[] DimVals;
            public groupbydata.TLra_GroupByData BasicGroupBy;
        }
        /// <summary>
        /// Appends DataPtr to MsrBDs when its breakdown can be applied to the source chart and the
        /// chosen series or point. When it cannot, and the series does not already break by its
        /// ToBreakByDimension, it tries the breakdown's OtherMsrBD instead, recursively, through
        /// the ID index. A breakdown whose break-by dimension is already in the series adds nothing
        /// and tries no fallback.
        /// </summary>
        private static void CollectBD([global::System.Runtime.InteropServices.In] TBreakdownMgrTool Self, [global::System.Runtime.InteropServices.In] ref TBDDirToData[] MsrBDs, [global::System.Runtime.InteropServices.In] ref TAvailableBDsContext Context, TBDDirToData DataPtr)
        {
            MsrsGroups.TMsrBD MsrBD = DataPtr.MsrBD;
            bool UseByAdditional;
            bool Cond = false;
            UseByAdditional = false;
            dimension.TLra_Dimension Dim;
            int VIndex;
            int ToInd;
            int DimInd;
            string DimName = null, DimVal;
            string TooMsrItem = "";
            DimInd = -1;
            // Step one needs the source template to be among the breakdown's From templates. If
            // the series has the From dimension, its value is read from MsrDims at the index the
            // series info gives; it passes when the breakdown lists no allowed values or lists
            // this one. Without a series, the value tested is the empty string. An empty
            // FromDimensionName passes with no value.
            if (MsrBD.FromUseTemplates.IndexOfTemplateName(Context.FromChartData.GetTemplateFileName) >= 0)
            {
                VIndex = Context.SeriesInfo.GetDimIndex(MsrBD.FromDimensionName);
                if (VIndex >= 0)
                {
                    DimVal = "";
                    if (Context.Series != null)
                    {
                        Lra_Functions.Units.Lra_Functions.GetNameVal(Context.MsrDims[VIndex], ref DimName, ref DimVal, true);
                    }
                    if (MsrBD.FromDimensionValuesStrs.Count == 0 || MsrBD.FromDimensionValuesStrs.IndexOf(DimVal) >= 0)
                    {
                        TooMsrItem = DimVal;
                        DimInd = VIndex;
                        Cond = true;
                    }
                }
                // UseByAdditional marks that the series already carries the dimension this
                // breakdown would break by.
                UseByAdditional = Context.SeriesInfo.GetDimIndex(MsrBD.ToBreakByDimension) >= 0;
                if (string.IsNullOrEmpty(MsrBD.FromDimensionName))
                {
                    TooMsrItem = "";
                    DimInd = -1;
                    Cond = true;
                }
            }
            // A breakdown that breaks by the same dimension it comes from still counts as new when
            // its From and To template objects are not equal.
            if (VCLHack.Units.VCLHack.IsStringsEqu(MsrBD.ToBreakByDimension, MsrBD.FromDimensionName) && !object.Equals(MsrBD.FromUseTemplates, MsrBD.ToUseTemplates))
            {
                UseByAdditional = false;
            }
            if (Cond && !UseByAdditional)
            {
                // Step two applies only when the source template is not a To template and a To
                // dimension is named; the target dimension must then be known globally. Without a
                // series, it just has to be non-empty. A discrete dimension must hold the From
                // value string. For an ID dimension, the raw value at the From index must be
                // ordinal and an existing ID. Any other dimension kind fails.
                if (MsrBD.ToUseTemplates.IndexOfTemplateName(Context.FromChartData.GetTemplateFileName) < 0 && !string.IsNullOrEmpty(MsrBD.ToDimensionName))
                {
                    Dim = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata.GetAnyDimByName(MsrBD.ToDimensionName);
                    if (Context.Series == null)
                    {
                        Cond = Dim != null && !Dim.IsEmptyConsidered();
                    }
                    else if (Dim is dimension.TLra_DiscreteDimension)
                    {
                        Cond = (Dim as dimension.TLra_DiscreteDimension).HasDimensionValue(TooMsrItem);
                    }
                    else if (Dim is dimension.TLra_IdsDimension)
                    {
                        Cond = (DimInd >= 0 && DimInd <= (Context.DimVals != null ? Context.DimVals.Length : 0) - 1 && Borland.Vcl.Units.Variants.VarIsOrdinal(Context.DimVals[DimInd]) && (Dim as dimension.TLra_IdsDimension).IdExists(Convert.ToInt32(Context.DimVals[DimInd])));
                    }
                    else
                    {
                        Cond = false;
                    }
                }
                // Last check: the break-by dimension itself must be known globally and not be
                // considered empty.
                if (Cond)
                {
                    Dim = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata.GetAnyDimByName(MsrBD.ToBreakByDimension);
                    Cond = Dim != null && !Dim.IsEmptyConsidered();
                }
            }
            if (!UseByAdditional)
            {
                if (Cond)
                {
                    // Grows the caller's array by one and appends, keeping whatever the caller
                    // passed in.
                    global::System.Array.Resize(ref MsrBDs, (MsrBDs?.Length ?? 0) + 1);
                    MsrBDs[(MsrBDs?.Length ?? 0) - 1] = DataPtr;
                }
                else if (MsrBD.OtherMsrBD != null)
                {
                    // Fallback: a breakdown that does not fit hands the check to its OtherMsrBD,
                    // provided that one has a record.
                    ToInd = Self.FMsrBDIdToDataInd.get_Inds(MsrBD.OtherMsrBD.ID);
                    if (ToInd >= 0)
                    {
                        CollectBD(Self, ref MsrBDs, ref Context, Self.FBDDirToDatas[ToInd]);
                    }
                }
            }
        }
        /// <summary>
        /// Decides whether DataPtr belongs in the undo list MsrBDsBack for the chosen series. It
        /// also records the From dimensions of undoable breakdowns in Context.UndoBreakFromDims, so
        /// AvailableBDs can prune chained entries. Only a series that already carries the
        /// breakdown's ToBreakByDimension is considered. A breakdown that does not qualify passes
        /// on to its OtherMsrBD, as in CollectBD.
        /// </summary>
        private static void CollectUndoBD([global::System.Runtime.InteropServices.In] ref TBDDirToData[] MsrBDsBack, [global::System.Runtime.InteropServices.In] TBreakdownMgrTool Self, [global::System.Runtime.InteropServices.In] ref TAvailableBDsContext Context, TBDDirToData DataPtr)
        {
            MsrsGroups.TMsrBD MsrBD = DataPtr.MsrBD;
            bool AddToBack = false;
            bool Cond = false;
            bool IgnoreFromChart = false;
            bool ChartNotMain;
            int ToInd = Context.SeriesInfo.GetDimIndex(MsrBD.ToBreakByDimension);
            int FromInd;
            bool ToNotFiltered;
            if (ToInd >= 0)
            {
                // ChartNotMain is true when the basic group-by lacks the break-by dimension. A
                // dimension the chart groups by in its basic group-by is therefore never offered
                // for undo.
                ChartNotMain = !Context.BasicGroupBy.IsDimensionExists(MsrBD.ToBreakByDimension);
                FromInd = Context.SeriesInfo.GetDimIndex(MsrBD.FromDimensionName);
                ToNotFiltered = Context.AddFilter.GetDimensionObj(MsrBD.ToBreakByDimension) == null;
                // Cond needs the From dimension to be empty or present in the series, and the
                // source template to be among both the From and the To templates. Example: a From
                // list holding the chart's template with a To list not holding it gives Cond
                // false, so the fallback below runs.
                Cond = FromInd < 0 && !string.IsNullOrEmpty(MsrBD.FromDimensionName) ? false : true;
                Cond = Cond && MsrBD.FromUseTemplates.IndexOfTemplateName(Context.FromChartData.GetTemplateFileName) >= 0 && MsrBD.ToUseTemplates.IndexOfTemplateName(Context.FromChartData.GetTemplateFileName) >= 0;
                AddToBack = Cond && ChartNotMain && (!Self.FBDUndoNotFiltered || ToNotFiltered);
                if (!Cond && Context.SeriesInfo.GetDimensionListCount() == 1)
                {
                    IgnoreFromChart = MsrBD.FromUseTemplates.IndexOfTemplateName(Context.FromChartData.GetTemplateFileName) < 0;
                }
            }
            if (AddToBack)
            {
                global::System.Array.Resize(ref MsrBDsBack, (MsrBDsBack?.Length ?? 0) + 1);
                MsrBDsBack[(MsrBDsBack?.Length ?? 0) - 1] = DataPtr;
            }
            // These names let AvailableBDs drop an undo whose break-by dimension is itself the
            // From dimension of another undoable breakdown. Only breakdowns with an empty
            // BDPathName contribute.
            if (Cond && !IgnoreFromChart && !string.IsNullOrEmpty(MsrBD.FromDimensionName))
            {
                string tempVar = MsrBD.BDPathName;
                if ((tempVar?.Length ?? 0) == 0)
                {
                    Context.UndoBreakFromDims.Add(MsrBD.FromDimensionName);
                }
            }
            // Fallback as in CollectBD: only a breakdown that fails Cond passes the check to its
            // OtherMsrBD.
            if (!Cond && MsrBD.OtherMsrBD != null)
            {
                int OtherInd;
                OtherInd = Self.FMsrBDIdToDataInd.get_Inds(MsrBD.OtherMsrBD.ID);
                if (OtherInd >= 0)
                {
                    CollectUndoBD(ref MsrBDsBack, Self, ref Context, Self.FBDDirToDatas[OtherInd]);
                }
            }
        }
        /// <summary>
        /// Appends to MsrBDs the breakdowns and to MsrBDsBack the undoes that fit the chart in
        /// FromView and the given series: the whole series when ValueIndex is negative, else one
        /// point. Neither array is cleared first. A null Series skips the per-value checks. Work
        /// goes on only when the method ends up with a single chart data; otherwise it returns and
        /// leaves both arrays as passed in.
        /// </summary>
        public void AvailableBDs(LRView.TLra_ChartView FromView, int FromChartDataIndex, LraSeries.TLra_SeriesInfo SeriesInfo, LraSeries.TLra_Series Series, int ValueIndex, ref TBDDirToData[] MsrBDs, ref TBDDirToData[] MsrBDsBack)
        {
            TAvailableBDsContext Context = default(TAvailableBDsContext);
            Context.Series = Series;
            Context.SeriesInfo = SeriesInfo;
            int I, J, CountToAdd, ItemInd1, ItemInd2;
            LraChartData.TLra_ChartData tempVar4 = FromView.GetChartDocument().GetChartDataObject();
            if (tempVar4 is LraChartData.TLra_SingleChartData)
            {
                Context.FromChartData = (tempVar4 as LraChartData.TLra_SingleChartData);
            }
            else if (tempVar4 is LraChartData.TLra_OverlayData)
            {
                if (!(tempVar4 is LraChartData.TLra_MainAndSecsData || tempVar4 is LraChartData.TLra_MultiDispData || tempVar4 is LraChartData.TLra_OverlayData))
                {
                    Context.FromChartData = (tempVar4.GetObjectByIndex(FromChartDataIndex) as LraChartData.TLra_SingleChartData);
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
            Context.AddFilter = Context.FromChartData.GetFilterObject();
            Context.MsrDims = new TStringList();
            Context.UndoBreakFromDims = new TStringList();
            groupbydata.TLra_GroupByData usedGroupBy, GroupBy2;
            bool IgnoreBreak;
            TStringList TooDims = new TStringList();
            TStringList UsedGroupByItems = new TStringList();
            string TooMsrItem = null;
            // UndoBreakFromDims, TooDims and UsedGroupByItems are sorted for lookup. MsrDims keeps
            // the order GetDimensionValueList gives, which CollectBD reads by dimension index.
            Context.UndoBreakFromDims.Sorted = true;
            TooDims.Sorted = true;
            UsedGroupByItems.Sorted = true;
            try
            {
                if (Context.Series != null)
                {
                    // A negative ValueIndex takes the raw values of the whole series, otherwise
                    // those of one point.
                    if (ValueIndex < 0)
                    {
                        Context.DimVals = Context.Series.DimVals;
                    }
                    else
                    {
                        Context.DimVals = Context.Series.get_PtDimVals(ValueIndex);
                    }
                    Context.FromChartData.GetDimensionValueList(Context.Series, ValueIndex, Context.MsrDims, true, false);
                }
                Context.BasicGroupBy = Context.FromChartData.DataObj.GroupByObj.BasicGroupBy;
                GroupBy2 = Context.FromChartData.DataObj.GroupByObj.AdditionalGroupBy;
                // Only stand-alone breakdowns start a check; the others are reached only as an
                // OtherMsrBD fallback. Both lists are built in this one pass, so UndoBreakFromDims
                // is complete before the pruning below.
                for (I = 0; I < (FBDDirToDatas != null ? FBDDirToDatas.Length : 0); I++)
                {
                    if (FBDDirToDatas[I].MsrBD.StandAlone)
                    {
                        CollectBD(this, ref MsrBDs, ref Context, FBDDirToDatas[I]);
                        CollectUndoBD(ref MsrBDsBack, this, ref Context, FBDDirToDatas[I]);
                    }
                }
                UsedGroupByItems.Clear();
                // Gathers every item of the basic group-by and then of the additional group-by.
                for (I = 1; I <= 2; I++)
                {
                    if (I == 1)
                    {
                        usedGroupBy = Context.BasicGroupBy;
                    }
                    else
                    {
                        usedGroupBy = GroupBy2;
                    }
                    for (J = 0; J < usedGroupBy.GroupByItemsCount; J++)
                    {
                        usedGroupBy.GetGroupByItem(J, ref TooMsrItem);
                        UsedGroupByItems.Add(TooMsrItem);
                    }
                }
                // Prunes the undo list. An entry whose break-by dimension is a From dimension of
                // some undoable breakdown is dropped, unless a partner entry J has From and
                // break-by swapped, both From dimensions are group-by items, and I's index in
                // UsedGroupByItems is below J's. Dropped positions are kept as strings in TooDims.
                for (I = 0; I < (MsrBDsBack != null ? MsrBDsBack.Length : 0); I++)
                {
                    if (Context.UndoBreakFromDims.IndexOf(MsrBDsBack[I].MsrBD.ToBreakByDimension) >= 0)
                    {
                        IgnoreBreak = true;
                        for (J = 0; J < MsrBDsBack.Length; J++)
                        {
                            if (VCLHack.Units.VCLHack.IsStringsEqu(MsrBDsBack[I].MsrBD.FromDimensionName, MsrBDsBack[J].MsrBD.ToBreakByDimension) && VCLHack.Units.VCLHack.IsStringsEqu(MsrBDsBack[I].MsrBD.ToBreakByDimension, MsrBDsBack[J].MsrBD.FromDimensionName))
                            {
                                ItemInd1 = UsedGroupByItems.IndexOf(MsrBDsBack[I].MsrBD.FromDimensionName);
                                ItemInd2 = UsedGroupByItems.IndexOf(MsrBDsBack[J].MsrBD.FromDimensionName);
                                if (ItemInd1 < ItemInd2 && ItemInd1 != -1 && ItemInd2 != -1)
                                {
                                    IgnoreBreak = false;
                                }
                            }
                        }
                        if (IgnoreBreak)
                        {
                            TooDims.Add(Borland.Vcl.Units.SysUtils.IntToStr(I));
                        }
                    }
                }
                // Compacts MsrBDsBack in place while keeping order. Example: for entries a, b, c
                // with TooDims holding "1", a is copied to 0 and c to 1, and the resize leaves a,
                // c.
                CountToAdd = 0;
                for (I = 0; I < (MsrBDsBack != null ? MsrBDsBack.Length : 0); I++)
                {
                    if (TooDims.IndexOf(Borland.Vcl.Units.SysUtils.IntToStr(I)) == -1)
                    {
                        MsrBDsBack[CountToAdd] = MsrBDsBack[I];
                        CountToAdd++;
                    }
                }
                global::System.Array.Resize(ref MsrBDsBack, CountToAdd);
            }
            finally
            {
                (Context.MsrDims).Free();
                (Context.UndoBreakFromDims).Free();
                TooDims.Free();
                UsedGroupByItems.Free();
            }
        }
        /// <summary>
        /// Applies breakdown MsrBD to the chosen series or point, and does nothing when there is no
        /// main form. With UseCurrentChart, it edits the chart in FromView between BeforeAction(2)
        /// and AfterAction(2). Otherwise, it builds a new chart from a To template in the source
        /// template's group and opens it in a new tab. The target gets a filter for each dimension
        /// value of the point, with the From dimension renamed to the To dimension, and it groups
        /// by ToBreakByDimension.
        /// </summary>
        public void BDSeries(LRView.TLra_ChartView FromView, int FromChartDataIndex, LraSeries.TLra_Series Series, int ValueIndex, MsrsGroups.TMsrBD MsrBD, bool UseCurrentChart)
        {
            int J = 0;
            string ToItem = null;
            string DimVal = null;
            UIGeneralClasses.TEmulateModalRec ModalRec = default(UIGeneralClasses.TEmulateModalRec);
            if (MainUnitInf.Units.MainUnitInf.MainFormObj != null)
            {
                int I, ID;
                LraChart.TLra_Chart ToChart;
                LraChartData.TLra_ChartData tempVar;
                LraChartData.TLra_SingleChartData FromChartData, ToChartData;
                groupbydata.TLra_GroupByData BasicGroupBy, GroupBy2;
                TStringList ToTemplates, ToDims;
                dimension.TLra_Dimension Dim;
                string TemplateFileName;
                LRView.TLra_TabChartView ToView;
                ToTemplates = new TStringList();
                ToDims = new TStringList();
                // Modal emulation and the wait dialog start before the try. Every early return
                // inside it still passes through the finally, which ends both and frees the lists.
                UIGeneralClasses.Units.UIGeneralClasses.StartEmulateModal(ref ModalRec);
                UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(MsrBD.UIItem.Caption, "", "");
                try
                {
                    tempVar = FromView.GetChartDocument().GetChartDataObject();
                    if (tempVar is LraChartData.TLra_SingleChartData)
                    {
                        FromChartData = (tempVar as LraChartData.TLra_SingleChartData);
                    }
                    else if (tempVar is LraChartData.TLra_MultiChartData)
                    {
                        FromChartData = (tempVar.GetObjectByIndex(FromChartDataIndex) as LraChartData.TLra_SingleChartData);
                    }
                    else
                    {
                        return;
                    }
                    // ToTemplates gets the source chart's template names. A new chart's names are
                    // added later, and the check below looks for a To template among them.
                    FromView.GetChartDocument().GetChartDataObject().GetUsedTemplateNames(ToTemplates);
                    if (!UseCurrentChart)
                    {
                        I = 0;
                        // Finds the first stored template group that holds the source template; if
                        // there is none, the action is abandoned.
                        for (; I < FListTemplates.Count; I++)
                        {
                            if ((FListTemplates[I] as MsrsGroups.TTemplateGroup).IndexOfTemplateName(FromChartData.GetTemplateFileName) >= 0)
                            {
                                break;
                            }
                        }
                        if (I >= FListTemplates.Count)
                        {
                            return;
                        }
                        TemplateFileName = "";
                        // Takes the first To template of the breakdown that belongs to that group,
                        // and turns it into a file path under the data directory with the graph
                        // extension.
                        for (ID = 0; ID < MsrBD.ToUseTemplates.TemplatesCount; ID++)
                        {
                            if ((FListTemplates[I] as MsrsGroups.TTemplateGroup).IndexOfTemplateName(MsrBD.ToUseTemplates.get_Templates(ID).TemplateName) >= 0)
                            {
                                TemplateFileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + MsrBD.ToUseTemplates.get_Templates(ID).TemplateName + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
                                break;
                            }
                        }
                        ToChart = null;
                        if (!string.IsNullOrEmpty(TemplateFileName))
                        {
                            ToChart = MainUnitInf.Units.MainUnitInf.MainFormObj.ChartViewFactory.ChartFactory.CreateChart(TemplateFileName, MainUnitInf.Units.MainUnitInf.MainFormObj.GetResultArrayForCreateView(), true);
                        }
                        if (ToChart == null)
                        {
                            return;
                        }
                        ToChart.GetChartDataObject().GetUsedTemplateNames(ToTemplates);
                    }
                    else
                    {
                        ToChart = FromView.GetChartDocument();
                        (FromView as LraChartForm.TLra_ChartForm).BeforeAction(2);
                    }
                    // The target must use one of the breakdown's To templates, or nothing is
                    // changed.
                    ID = -1;
                    for (I = 0; I < MsrBD.ToUseTemplates.TemplatesCount; I++)
                    {
                        ID = ToTemplates.IndexOf(MsrBD.ToUseTemplates.get_Templates(I).TemplateName);
                        if (ID >= 0)
                        {
                            break;
                        }
                    }
                    if (ID < 0)
                    {
                        return;
                    }
                    tempVar = ToChart.GetChartDataObject();
                    if (tempVar is LraChartData.TLra_SingleChartData)
                    {
                        ToChartData = (tempVar as LraChartData.TLra_SingleChartData);
                    }
                    else
                    {
                        return;
                    }
                    // ToDims receives name=value pairs for the point from the source chart.
                    // Without a series it stays empty, so no filters are added below.
                    if (Series != null)
                    {
                        FromChartData.GetDimensionValueList(Series, ValueIndex, ToDims, true, false);
                    }
                    BasicGroupBy = ToChartData.DataObj.GroupByObj.BasicGroupBy;
                    GroupBy2 = ToChartData.DataObj.GroupByObj.AdditionalGroupBy;
                    if (!string.IsNullOrEmpty(MsrBD.FromDimensionName))
                    {
                        // Each source dimension is carried over, with the From dimension, compared
                        // case-insensitively, renamed to the To dimension. Dimensions unknown to
                        // the target are skipped.
                        for (I = 0; I < ToDims.Count; I++)
                        {
                            Lra_Functions.Units.Lra_Functions.GetNameVal(ToDims[I], ref ToItem, ref DimVal, true);
                            if (string.Compare(ToItem, MsrBD.FromDimensionName, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                ToItem = MsrBD.ToDimensionName;
                            }
                            Dim = ToChartData.DataObj.GraphMetaDataInfoObj.GetDimensionObj(ToItem);
                            if (Dim != null)
                            {
                                // A dimension that gets filtered is also grouped by: it is added
                                // to the additional group-by when neither group-by has it, and
                                // DataChanged is set.
                                if (!(BasicGroupBy.IsDimensionExists(ToItem) || GroupBy2.IsDimensionExists(ToItem)))
                                {
                                    GroupBy2.AddGroupByItem(ToItem);
                                    ToChartData.DataChanged = true;
                                }
                                // An ID dimension takes a filter on the numeric ID that
                                // GetValStrToId finds for the value string, after CheckVals. Tree
                                // ID dimensions, and values with no ID, get no filter. Other
                                // dimensions filter on the string itself.
                                if (Dim is dimension.TLra_IdsDimension)
                                {
                                    if (!(Dim as dimension.TLra_IdsDimension).IsTree)
                                    {
                                        (Dim as dimension.TLra_IdsDimension).CheckVals();
                                        if ((Dim as dimension.TLra_IdsDimension).GetValStrToId(DimVal, ref J))
                                        {
                                            ToChartData.AddDiscreteFilter(ToItem, J, true, false);
                                        }
                                    }
                                }
                                else
                                {
                                    ToChartData.AddDiscreteFilter(ToItem, DimVal, true, false);
                                }
                            }
                        }
                    }
                    // Adds the break-by dimension to the additional group-by when the target knows
                    // it and neither group-by has it yet.
                    Dim = ToChartData.DataObj.GraphMetaDataInfoObj.GetAnyDimByName(MsrBD.ToBreakByDimension);
                    if (Dim != null)
                    {
                        if (!BasicGroupBy.IsDimensionExists(MsrBD.ToBreakByDimension) && !GroupBy2.IsDimensionExists(MsrBD.ToBreakByDimension))
                        {
                            GroupBy2.AddGroupByItem(MsrBD.ToBreakByDimension);
                            ToChartData.DataChanged = true;
                        }
                    }
                    // A new chart becomes a view in a new tab. The current chart is refreshed
                    // together with its view, and AfterAction(2) closes the pair opened by
                    // BeforeAction(2).
                    if (!UseCurrentChart)
                    {
                        ToView = MainUnitInf.Units.MainUnitInf.MainFormObj.ChartViewFactory.CreateView(ToChart);
                        MainUnitInf.Units.MainUnitInf.MainFormObj.InserTab(ToView, true, true, null, true);
                    }
                    else
                    {
                        ToChart.Refresh();
                        FromView.Refresh();
                        (FromView as LraChartForm.TLra_ChartForm).AfterAction(2);
                    }
                }
                finally
                {
                    (ToTemplates).Free();
                    (ToDims).Free();
                    UIGeneralClasses.Units.UIGeneralClasses.EndEmulateModal(ref ModalRec);
                    UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                }
            }
        }
        /// <summary>
        /// Undoes breakdown MsrBD. It removes the filters on ToBreakByDimension and
        /// FromDimensionName, and drops ToBreakByDimension from the additional group-by. The source
        /// must be a single chart. UseCurrentChart is honoured only when the current chart can hold
        /// one of the breakdown's From templates. Otherwise a new chart is built from a From
        /// template of the source template's group and opened in a new tab.
        /// </summary>
        public void UndoBDSeries(LRView.TLra_ChartView FromView, int FromChartDataIndex, LraSeries.TLra_Series Series, int ValueIndex, MsrsGroups.TMsrBD MsrBD, bool UseCurrentChart)
        {
            UIGeneralClasses.TEmulateModalRec ModalRec = default(UIGeneralClasses.TEmulateModalRec);
            string TemplateFileName = null;
            if (MainUnitInf.Units.MainUnitInf.MainFormObj != null)
            {
                int I, ID;
                TStringList ToTemplates;
                LraChart.TLra_Chart ToChart;
                LraChartData.TLra_ChartData tempVar = FromView.GetChartDocument().GetChartDataObject();
                LraChartData.TLra_SingleChartData FromChartData;
                if (tempVar is LraChartData.TLra_SingleChartData)
                {
                    FromChartData = (tempVar as LraChartData.TLra_SingleChartData);
                }
                else
                {
                    return;
                }
                ToTemplates = new TStringList();
                UIGeneralClasses.Units.UIGeneralClasses.StartEmulateModal(ref ModalRec);
                UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(MsrBD.UIItemUndo.Caption, "", "");
                try
                {
                    FromView.GetChartDocument().GetChartDataObject().GetUsedTemplateNames(ToTemplates);
                    if (UseCurrentChart)
                    {
                        // The current chart qualifies in two ways. If its own template is a From
                        // template, ID takes FromChartDataIndex, so a negative index still rejects
                        // it. It also qualifies if any template it uses is a From template.
                        if (MsrBD.FromUseTemplates.IndexOfTemplateName(FromChartData.GetTemplateFileName) >= 0)
                        {
                            ID = FromChartDataIndex;
                        }
                        else
                        {
                            ID = -1;
                            for (I = 0; I < MsrBD.FromUseTemplates.TemplatesCount; I++)
                            {
                                ID = ToTemplates.IndexOf(MsrBD.FromUseTemplates.get_Templates(I).TemplateName);
                                if (ID >= 0)
                                {
                                    break;
                                }
                            }
                        }
                        UseCurrentChart = ID >= 0;
                    }
                    if (!UseCurrentChart)
                    {
                        // The source template name is read from the used-template list at
                        // FromChartDataIndex. An index at or past the list's count leaves it null.
                        if (FromChartDataIndex < ToTemplates.Count)
                        {
                            TemplateFileName = ToTemplates[FromChartDataIndex];
                        }
                        I = 0;
                        for (; I < FListTemplates.Count; I++)
                        {
                            if ((FListTemplates[I] as MsrsGroups.TTemplateGroup).IndexOfTemplateName(TemplateFileName) >= 0)
                            {
                                break;
                            }
                        }
                        if (I >= FListTemplates.Count)
                        {
                            return;
                        }
                        TemplateFileName = "";
                        // Takes the first From template in that group as the file for the new
                        // chart.
                        for (ID = 0; ID < MsrBD.FromUseTemplates.TemplatesCount; ID++)
                        {
                            if ((FListTemplates[I] as MsrsGroups.TTemplateGroup).IndexOfTemplateName(MsrBD.FromUseTemplates.get_Templates(ID).TemplateName) >= 0)
                            {
                                TemplateFileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + MsrBD.FromUseTemplates.get_Templates(ID).TemplateName + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
                                break;
                            }
                        }
                        ToChart = null;
                        if (!string.IsNullOrEmpty(TemplateFileName))
                        {
                            ToChart = MainUnitInf.Units.MainUnitInf.MainFormObj.ChartViewFactory.ChartFactory.CreateChart(TemplateFileName, MainUnitInf.Units.MainUnitInf.MainFormObj.GetResultArrayForCreateView(), true);
                        }
                        if (ToChart == null)
                        {
                            return;
                        }
                    }
                    else
                    {
                        ToChart = FromView.GetChartDocument();
                        (FromView as LraChartForm.TLra_ChartForm).BeforeAction(2);
                    }
                    if (!UseCurrentChart)
                    {
                        ToChart.GetChartDataObject().GetUsedTemplateNames(ToTemplates);
                        // The new chart must use one of the From templates; otherwise it is freed
                        // before returning.
                        ID = -1;
                        for (I = 0; I < MsrBD.FromUseTemplates.TemplatesCount; I++)
                        {
                            ID = ToTemplates.IndexOf(MsrBD.FromUseTemplates.get_Templates(I).TemplateName);
                            if (ID >= 0)
                            {
                                break;
                            }
                        }
                        if (ID < 0)
                        {
                            if (!UseCurrentChart)
                            {
                                object tempVar2 = (object)ToChart;
                                Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempVar2);
                                ToChart = (tempVar2 as LraChart.TLra_Chart);
                            }
                            return;
                        }
                    }
                    tempVar = ToChart.GetChartDataObject();
                    LraChartData.TLra_SingleChartData ToChartData;
                    if (tempVar is LraChartData.TLra_SingleChartData)
                    {
                        ToChartData = (tempVar as LraChartData.TLra_SingleChartData);
                    }
                    else
                    {
                        return;
                    }
                    groupbydata.TLra_GroupByData GroupBy2 = ToChartData.DataObj.GroupByObj.AdditionalGroupBy;
                    filterdata.TLra_FilterData ToFilter = ToChartData.GetFilterObject();
                    // Removes both filters and the break-by grouping from the additional group-by;
                    // the basic group-by is left as it is.
                    ToFilter.DeleteFilterDimension(MsrBD.ToBreakByDimension);
                    ToFilter.DeleteFilterDimension(MsrBD.FromDimensionName);
                    GroupBy2.DeleteGroupByDim(MsrBD.ToBreakByDimension);
                    ToChartData.DataChanged = true;
                    // Shown as in BDSeries: a new tab for a new chart, otherwise a refresh closed
                    // by AfterAction(2).
                    if (!UseCurrentChart)
                    {
                        LRView.TLra_TabChartView ToView = MainUnitInf.Units.MainUnitInf.MainFormObj.ChartViewFactory.CreateView(ToChart);
                        MainUnitInf.Units.MainUnitInf.MainFormObj.InserTab(ToView, true, true, null, true);
                    }
                    else
                    {
                        ToChart.Refresh();
                        FromView.Refresh();
                        (FromView as LraChartForm.TLra_ChartForm).AfterAction(2);
                    }
                }
                finally
                {
                    (ToTemplates).Free();
                    UIGeneralClasses.Units.UIGeneralClasses.EndEmulateModal(ref ModalRec);
                    UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                }
            }
        }
        /// <summary>
        /// Wraps a tree of type codes 0 and 2 in a TMsrInfosForMsrsTree. The tree is a fresh copy
        /// made by CreateTreeOfMsrType.
        /// </summary>
        public MsrInfo.IMsrInfos GetAllMsrsTree()
        {
            MsrsTree.TMsrInfosForMsrsTree Result = new MsrsTree.TMsrInfosForMsrsTree();
            int[] tempVar = {0, 2};
            Result.MsrsTree = CreateTreeOfMsrType(tempVar);
            return Result;
        }
        /// <summary>
        /// Returns a fresh copy holding the items of type code 0 and their ancestors; the caller
        /// owns it.
        /// </summary>
        public MsrsTree.TMsrsTree CreateTrxTree()
        {
            MsrsTree.TMsrsTree Result;
            int[] tempVar = {0};
            Result = CreateTreeOfMsrType(tempVar);
            return Result;
        }
        /// <summary>
        /// Returns a fresh copy holding the items of type codes 0 and 1 and their ancestors; the
        /// caller owns it.
        /// </summary>
        public MsrsTree.TMsrsTree CreateWebBkTree()
        {
            MsrsTree.TMsrsTree Result;
            int[] tempVar = {0, 1};
            Result = CreateTreeOfMsrType(tempVar);
            return Result;
        }
        /// <summary>
        /// Appends to MsrsTreeBuilds each tree-build component of the data module that fits the
        /// single chart in FromView. Its translated transaction dimension must be among the point's
        /// dimension names when a series is given, or among the chart's group-by items when not.
        /// The chart's template must also be among its ForTemplates. Any other chart data returns
        /// at once.
        /// </summary>
        public void AvailableTrees(LRView.TLra_ChartView FromView, int FromChartDataIndex, LraSeries.TLra_Series Series, int ValueIndex, ref Lra_MsrsGroup.TLra_MsrsTreeBuild[] MsrsTreeBuilds)
        {
            Lra_MsrsGroup.TLra_MsrsTreeBuild Build;
            int ComponentCount;
            int I;
            TStringList Dims;
            bool IsTemplate;
            TStringList Dims1, Dims2;
            LraChartData.TLra_SingleChartData FChartDat;
            LraChartData.TLra_ChartData tempVar = FromView.GetChartDocument().GetChartDataObject();
            if (tempVar is LraChartData.TLra_SingleChartData)
            {
                FChartDat = (tempVar as LraChartData.TLra_SingleChartData);
            }
            else
            {
                return;
            }
            Dims1 = new TStringList();
            // Dims2 comes from GetGroupByList and is freed in the finally together with Dims1,
            // even when a series is given and it goes unused.
            Dims2 = FChartDat.GetGroupByList(true);
            try
            {
                if (Series != null)
                {
                    FChartDat.GetDimensionValueList(Series, ValueIndex, Dims1, true, false);
                }
                if (Series != null)
                {
                    Dims = Dims1;
                }
                else
                {
                    Dims = Dims2;
                }
                // Components are read by index, so matches are appended in component order.
                ComponentCount = Borland.Vcl.TComponentHelper.get_ComponentCount(BreakdownMgrData.Units.BreakdownMgrData.BreakdownMgrDataModule);
                for (I = 0; I < ComponentCount; I++)
                {
                    if (Borland.Vcl.TComponentHelper.get_Components(BreakdownMgrData.Units.BreakdownMgrData.BreakdownMgrDataModule, I) is Lra_MsrsGroup.TLra_MsrsTreeBuild)
                    {
                        Build = (Borland.Vcl.TComponentHelper.get_Components(BreakdownMgrData.Units.BreakdownMgrData.BreakdownMgrDataModule, I) as Lra_MsrsGroup.TLra_MsrsTreeBuild);
                        // The two nested tests reduce to one per case. With a series, IndexOfName
                        // matches the name part of the name=value entries. Without one, IndexOf
                        // matches a group-by item exactly.
                        if (Series == null || Dims.IndexOfName(MsrsGroupsData.Units.MsrsGroupsData.TranslateDimName(Build.TrxDimName)) >= 0)
                        {
                            if (Series != null || Dims.IndexOf(MsrsGroupsData.Units.MsrsGroupsData.TranslateDimName(Build.TrxDimName)) >= 0)
                            {
                                IsTemplate = Build.ForTemplates.TemplateNames.IndexOf(FChartDat.GetTemplateFileName) >= 0;
                                if (IsTemplate)
                                {
                                    global::System.Array.Resize(ref MsrsTreeBuilds, (MsrsTreeBuilds?.Length ?? 0) + 1);
                                    MsrsTreeBuilds[(MsrsTreeBuilds?.Length ?? 0) - 1] = Build;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                (Dims1).Free();
                (Dims2).Free();
            }
        }
        /// <summary>
        /// Builds the measurement-tree config for the selected series or point of MsrsTreeBuild.
        /// The measurement type comes from the series' path in the session tree (walked up to the
        /// first J2EE or SARM item), or, for a series of a transaction, from the transaction's
        /// first J2EE or SARM item (a J2EE item holding a server request's data gives a server-request
        /// tree); the config gets a graph of the source's result by tree path
        /// (dat/MsrsTree.def), which it owns and frees. Returns null when the source is not a
        /// single chart or no type applies.
        /// </summary>
        public MsrInfo.IMsrInfosCfg CreateMsrsTreeForm(LRView.TLra_ChartView FromView, int FromChartDataIndex, LraSeries.TLra_SeriesInfo SeriesInfo, LraSeries.TLra_Series Series, int ValueIndex, Lra_MsrsGroup.TLra_MsrsTreeBuild MsrsTreeBuild, ref MsrInfo.TTreeProps TreeProps)
        {
            LraChartData.TLra_SingleChartData FromChartData;
            LraChartData.TLra_ChartData tempVar = FromView.GetChartDocument().GetChartDataObject();
            MsrsTree.TMsrTreeItem TI = null;
            // Multi chart data supplies the single chart at FromChartDataIndex; any other kind
            // ends with null.
            if (tempVar is LraChartData.TLra_SingleChartData)
                FromChartData = (tempVar as LraChartData.TLra_SingleChartData);
            else if (tempVar is LraChartData.TLra_MultiChartData)
                FromChartData = (tempVar.GetObjectByIndex(FromChartDataIndex) as LraChartData.TLra_SingleChartData);
            else
                return null;
            if (FromChartData == null || Series == null)
                return null;
            MsrsTree.TMsrsTree Tree = MsrsTree.Units.MsrsTree.GMsrsTree;
            Predicate<MsrsTree.TMsrTreeItem> Diagnosed = It => It.MsrTypeCode == MsrsTree.TMsrTypeCode.J2EEConnIdsTypeCode || It.MsrTypeCode == MsrsTree.TMsrTypeCode.SARMConnIdsTypeCode;
            // A null global tree leaves TI null here and skips the search below, so the method
            // returns null.
            if (Tree != null)
                TI = Tree.PathIDToMsrTreeItem.get_MsrTreeItem(Series.GetValuePathId(ValueIndex));
            // Climbing starts with the path item itself and stops at the first item that Diagnosed
            // accepts.
            while (TI != null && !Diagnosed(TI))
                TI = TI.Parent;
            // TreeProps is filled before the checks that can still return null, so the caller sees
            // the origin filter and the point's name=value list even then. OriginMsrDimVals is
            // cleared first, so entries from an earlier call do not remain.
            TreeProps.OriginFilter = FromChartData.GetFilterObject();
            TreeProps.OriginMsrDimVals.Clear();
            FromChartData.GetDimensionValueList(Series, ValueIndex, TreeProps.OriginMsrDimVals, true, false);
            // Without MsrsTreeBuild, TrxName keeps the value the caller put in TreeProps, and the
            // search below matches the path prefix against that value.
            if (MsrsTreeBuild != null)
                TreeProps.TrxName = TreeProps.OriginMsrDimVals.get_Values(MsrsGroupsData.Units.MsrsGroupsData.TranslateDimName(MsrsTreeBuild.TrxDimName));
            // A transaction's series carries no path: the transaction's first J2EE or SARM item.
            if (TI == null && Tree != null)
                for (MsrsTree.TMsrTreeItem It = Tree.TopItem(); It != null && TI == null; It = It.GetNext())
                    if (Diagnosed(It) && It.BuildPath(false).StartsWith(TreeProps.TrxName + "/"))
                        TI = It;
            if (TI == null)
                return null;
            LraChartData.TLra_ChartData[] ChartDatas = { new LraChartData.TLra_SingleChartData(FromChartData.GetResultObj(), Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MsrsTree" + LraConstants.Units.LraConstants.GRAPH_EXTENSION, true) };
            // Order of tests: a SARM item gives a SARM config, a J2EE item whose MsrData2 reports
            // a server-request type gives a server-request config, and every other J2EE item gives
            // a plain J2EE config. TreeProps.MsrType is set to match before each create call.
            if (TI.MsrTypeCode == MsrsTree.TMsrTypeCode.SARMConnIdsTypeCode)
            {
                TreeProps.MsrType = MsrInfo.TMsrType.MSRT_SARM;
                return SARMMsrInfo.Units.SARMMsrInfo.CreateSARMMsrInfosCfg(TreeProps, ChartDatas);
            }
            if (TI.MsrData2 != null && TI.MsrData2.GetMsrType() == MsrInfo.TMsrType.mtJ2EE_SR)
            {
                TreeProps.MsrType = MsrInfo.TMsrType.MSRT_J2EE_SR;
                return J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.CreateJ2EE_SR_MsrInfosCfg(TreeProps, ChartDatas);
            }
            TreeProps.MsrType = MsrInfo.TMsrType.MSRT_J2EE;
            return J2EEMsrInfo.Units.J2EEMsrInfo.CreateJ2EEMsrInfosCfg(TreeProps, ChartDatas);
        }
        /// <summary>
        /// Browsable(false) hides the property from design-time property browsing. The getter
        /// returns the breakdown set's image list through GetUIItemsImageList.
        /// </summary>
        [Browsable(false)]
        public TImageList UIItemsImageList
        {
            get
            {
                TImageList result = GetUIItemsImageList();
                return result;
            }
        }
    }
}
