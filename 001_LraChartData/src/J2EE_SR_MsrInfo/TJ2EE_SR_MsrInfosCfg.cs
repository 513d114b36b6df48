/*
 * Builds an in-memory tree of J2EE method measurements from chart data series, optionally reshapes
 * it around one root method, and stamps each node with percentage shares. Refresh drives
 * everything: for each chart in FChartDatas it applies the tree props' filters through
 * SetChartDataSettings and reads the series. Each point value is a path ID; the matching branch of
 * the global tree is copied in, with its data converted by ConvertTreeItemFromJ2EEToJ2EE_SR, and
 * the point's statistics are filled in. When RootMethodID is not negative,
 * ConvertToMethodChainCalls or ConvertToMethodCallStack then replaces the tree, and SetPercents
 * runs last. SetTreeProps and Clone both end in Refresh, and FMsrInfos and FMsrInfosForMsrsTree
 * are the same object, so the tree they expose changes with each refresh.
 */
namespace J2EE_SR_MsrInfo
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;

    [TUnitName("J2EE_SR_MsrInfo")]
    public partial class TJ2EE_SR_MsrInfosCfg : IJ2EE_SR_MsrInfosCfg, MsrInfo.IMsrInfosCfg, global::System.IDisposable
    {
        /// <summary>
        /// Holder of the tree being built; Refresh clears its MsrsTree, and the two conversion
        /// methods swap in a new tree.
        /// </summary>
        internal MsrsTree.TMsrInfosForMsrsTree FMsrInfosForMsrsTree;
        /// <summary>
        /// Set in the constructor to the same object as FMsrInfosForMsrsTree; this is what
        /// GetMsrInfos and the MsrInfos property hand out.
        /// </summary>
        internal MsrInfo.IMsrInfos FMsrInfos;
        /// <summary>
        /// Settings that drive Refresh: origin filter and dimension values, the time window ForX
        /// and Gran, RootMethodID and CallType.
        /// </summary>
        internal MsrInfo.TTreeProps FTreeProps;
        /// <summary>
        /// Set by Dispose so that repeated calls do nothing.
        /// </summary>
        protected internal bool Disposed_;
        
        /// <summary>
        /// Pushes the tree's origin filter onto one chart and aligns its time filter with the
        /// window ForX to ForX + Gran; Refresh calls it for each chart before that chart's data is
        /// checked and read.
        /// </summary>
        internal void SetChartDataSettings(LraChartData.TLra_ChartData ChartData)
        {
            TStringList JustMsrDims;
            
            JustMsrDims = new TStringList();
            JustMsrDims.Add(LraConstants.Units.LraConstants.J2EE_SERVER_DIM_NAME);
            JustMsrDims.Add(LraConstants.Units.LraConstants.J2EE_VM_DIM_NAME);
            JustMsrDims.Add(LraConstants.Units.LraConstants.J2EE_LAYER_DIM_NAME);
            JustMsrDims.Add(LraConstants.Units.LraConstants.J2EE_CLASS_DIM_NAME);
            JustMsrDims.Add(LraConstants.Units.LraConstants.J2EE_METHOD_DIM_NAME);
            ChartData.CopyFilterVals(FTreeProps.OriginFilter, true, FTreeProps.OriginMsrDimVals, null);
            JustMsrDims.Free();
            double TimeFrom = 0, TimeTo = 0;
            // The time filter is rewritten only when either bound differs; e.g. ForX 100 and Gran
            // 60 need the window 100 to 160, and a chart already set to exactly that is left
            // alone.
            ChartData.GetTimeFilter(ref TimeFrom, ref TimeTo);
            if ((FTreeProps.ForX != TimeFrom) | (FTreeProps.ForX + FTreeProps.Gran != TimeTo))
            {
                ChartData.SetTimeFilter(FTreeProps.ForX, FTreeProps.ForX + FTreeProps.Gran, true);
            }
        }
        
        /// <summary>
        /// Used for the caller call type: every occurrence of the root method that is not nested in
        /// another is merged into one top item, and the subtrees below those occurrences are merged
        /// path by path beneath it.
        /// </summary>
        internal void ConvertToMethodChainCalls()
        {
            MsrsTree.TMsrTreeItem MsrTreeItem, pMsrTreeItem, ChildItem;
            int I;
            MsrsTree.TMsrsTree NewMsrsTree;
            
            // The result grows in a fresh tree that is swapped in at the end, so the source tree
            // stays intact while it is being walked.
            NewMsrsTree = new MsrsTree.TMsrsTree();
            MsrTreeItem = FMsrInfosForMsrsTree.MsrsTree.TopItem();
            MsrsTree.TMsrTreeItem RootMsrTreeItem = null;
            // pMsrTreeItem is the cursor in the new tree that mirrors the walk's position inside
            // the current root occurrence; null means the walk is outside any occurrence and
            // nothing is copied.
            pMsrTreeItem = null;
            MsrsTree.TMsrTreeItem NewRootItem = null;
            if (MsrTreeItem != null)
            {
                do
                {
                    // An occurrence is taken only while the walk is outside another one, so calls
                    // of the root method inside its own subtree are copied as ordinary
                    // descendants.
                    if (
                     (pMsrTreeItem == null) &&
                     (MsrTreeItem.MsrID == FTreeProps.RootMethodID) && (MsrTreeItem.MsrTypeCode == MsrsTree.TMsrTypeCode.mtcMsr)
                    )
                    {
                        RootMsrTreeItem = MsrTreeItem;
                        // The first occurrence creates the top item with AssignBasicMsrTreeItem;
                        // later ones merge their values into it with AddValMsrTreeItem.
                        if (NewRootItem == null)
                        {
                            NewRootItem = NewMsrsTree.Root.AddChild();
                            // New items take the current count of the new tree's
                            // PathIDToMsrTreeItem map as their PathId.
                            NewRootItem.PathId = NewMsrsTree.PathIDToMsrTreeItem.Count;
                            J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.AssignBasicMsrTreeItem(NewRootItem, MsrTreeItem);
                        }
                        else
                        {
                            J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.AddValMsrTreeItem(NewRootItem, MsrTreeItem);
                        }
                        pMsrTreeItem = NewRootItem;
                    }
                    // Pre-order step: descend to the first child. The cursor stays where it is,
                    // and the block at the end finds or creates the matching child under it.
                    if (MsrTreeItem.Items.Count > 0)
                    {
                        MsrTreeItem = MsrTreeItem.Items[0];
                    }
                    else
                    {
                        if (MsrTreeItem != null)
                        {
                            do
                            {
                                // Leaving the root occurrence itself clears the cursor, even when
                                // that occurrence has a next sibling, so the items walked next are
                                // not grafted into the new tree.
                                if (global::System.Object.Equals(MsrTreeItem, (object)RootMsrTreeItem))
                                {
                                    RootMsrTreeItem = null;
                                    pMsrTreeItem = null;
                                }
                                // Stops at the first item on the way up that has a next sibling;
                                // each level climbed also moves the cursor up one level.
                                if (
                                 (MsrTreeItem.Parent != null) && (MsrTreeItem.Index < MsrTreeItem.Parent.Items.Count - 1)
                                )
                                    break;
                                MsrTreeItem = MsrTreeItem.Parent;
                                if (pMsrTreeItem != null)
                                {
                                    pMsrTreeItem = pMsrTreeItem.Parent;
                                }
                            }
                            while (MsrTreeItem != null);
                        }
                        if (MsrTreeItem != null)
                        {
                            // The next sibling sits at the level of the item just left, so the
                            // cursor climbs once more to that item's mirrored parent before the
                            // step.
                            if (pMsrTreeItem != null)
                            {
                                pMsrTreeItem = pMsrTreeItem.Parent;
                            }
                            MsrTreeItem = MsrTreeItem.Parent.Items[MsrTreeItem.Index + 1];
                        }
                    }
                    // Children are matched by MsrID and MsrTypeCode, so one callee reached along
                    // several paths merges into one node; e.g. root M called from A and from B,
                    // with child X both times, yields one M with a single X.
                    if (pMsrTreeItem != null)
                    {
                        ChildItem = null;
                        for (I = 0; I < pMsrTreeItem.Items.Count; I++)
                        {
                            ChildItem = pMsrTreeItem.Items[I];
                            if ((ChildItem.MsrID == MsrTreeItem.MsrID) && (ChildItem.MsrTypeCode == MsrTreeItem.MsrTypeCode))
                                break;
                        }
                        // When the search runs to the end without a break, ChildItem still holds
                        // the last child, so it is cleared here to force creation.
                        if (I >= pMsrTreeItem.Items.Count)
                        {
                            ChildItem = null;
                        }
                        if (ChildItem != null)
                        {
                            pMsrTreeItem = ChildItem;
                            J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.AddValMsrTreeItem(pMsrTreeItem, MsrTreeItem);
                        }
                        else
                        {
                            ChildItem = pMsrTreeItem.AddChild();
                            pMsrTreeItem = ChildItem;
                            pMsrTreeItem.PathId = NewMsrsTree.PathIDToMsrTreeItem.Count;
                            J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.AssignBasicMsrTreeItem(pMsrTreeItem, MsrTreeItem);
                        }
                    }
                }
                while (MsrTreeItem != null);
            }
            FMsrInfosForMsrsTree.MsrsTree = NewMsrsTree;
        }
        
        /// <summary>
        /// Used for the other call type: one top item for the root method, with the chain of its
        /// callers under it, each caller level holding values taken from the root method's
        /// occurrences.
        /// </summary>
        internal void ConvertToMethodCallStack()
        {
            MsrsTree.TMsrTreeItem MsrTreeItem, pMsrTreeItem, LastParentItem;
            int I;
            MsrsTree.TMsrsTree NewMsrsTree;
            
            NewMsrsTree = new MsrsTree.TMsrsTree();
            MsrsTree.TMsrTreeItem NewRootItem = null;
            // LastParentItem is the parent of the last occurrence whose caller chain was built; an
            // occurrence with the same parent skips the chain walk and only merges into the top
            // item.
            LastParentItem = null;
            MsrTreeItem = FMsrInfosForMsrsTree.MsrsTree.TopItem();
            if (MsrTreeItem != null)
            {
                do
                {
                    // Unlike the caller conversion, every occurrence counts here, including those
                    // nested under another occurrence.
                    if ((MsrTreeItem.MsrID == FTreeProps.RootMethodID) && (MsrTreeItem.MsrTypeCode == MsrsTree.TMsrTypeCode.mtcMsr))
                    {
                        if (NewRootItem == null)
                        {
                            NewRootItem = NewMsrsTree.Root.AddChild();
                            NewRootItem.PathId = NewMsrsTree.PathIDToMsrTreeItem.Count;
                            J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.AssignBasicMsrTreeItem(NewRootItem, MsrTreeItem);
                        }
                        else
                        {
                            J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.AddValMsrTreeItem(NewRootItem, MsrTreeItem);
                        }
                        MsrsTree.TMsrTreeItem pMsrTreeItemFrom = NewRootItem;
                        if (!global::System.Object.Equals(MsrTreeItem.Parent, LastParentItem))
                        {
                            LastParentItem = MsrTreeItem.Parent;
                            // Climbs the source ancestors, starting at the direct caller, until
                            // one whose PathId is -1, and nests each one a level deeper; e.g. A
                            // calls B, which calls M, giving M, then B under it, then A under B.
                            for (MsrsTree.TMsrTreeItem StackMsr = LastParentItem; (StackMsr.PathId != -1); StackMsr = StackMsr.Parent)
                            {
                                pMsrTreeItem = null;
                                for (I = 0; I < pMsrTreeItemFrom.Items.Count; I++)
                                {
                                    pMsrTreeItem = pMsrTreeItemFrom.Items[I];
                                    if ((pMsrTreeItem.MsrID == StackMsr.MsrID) && (pMsrTreeItem.MsrTypeCode == StackMsr.MsrTypeCode))
                                        break;
                                }
                                if (I >= pMsrTreeItemFrom.Items.Count)
                                {
                                    pMsrTreeItem = null;
                                }
                                // A new level takes its identity from the ancestor but its values
                                // from the root occurrence through AssignValMsrTreeItem; an
                                // existing level merges the occurrence's values through
                                // AddValMsrTreeItem.
                                if (pMsrTreeItem == null)
                                {
                                    pMsrTreeItem = pMsrTreeItemFrom.AddChild();
                                    pMsrTreeItem.PathId = NewMsrsTree.PathIDToMsrTreeItem.Count;
                                    J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.AssignBasicMsrTreeItem(pMsrTreeItem, StackMsr);
                                    J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.AssignValMsrTreeItem(pMsrTreeItem, MsrTreeItem);
                                }
                                else
                                {
                                    J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.AddValMsrTreeItem(pMsrTreeItem, MsrTreeItem);
                                }
                                pMsrTreeItemFrom = pMsrTreeItem;
                            }
                        }
                    }
                    if (MsrTreeItem.Items.Count > 0)
                    {
                        MsrTreeItem = MsrTreeItem.Items[0];
                    }
                    else
                    {
                        // Climbs while the item has no parent or is its parent's last child, then
                        // steps to the next sibling; climbing past a parentless item leaves null
                        // and ends the walk.
                        for (; (MsrTreeItem != null) && ((MsrTreeItem.Parent == null) || (MsrTreeItem.Index >= MsrTreeItem.Parent.Items.Count - 1)); MsrTreeItem = MsrTreeItem.Parent)
                        {
                        }
                        if (MsrTreeItem != null)
                        {
                            MsrTreeItem = MsrTreeItem.Parent.Items[MsrTreeItem.Index + 1];
                        }
                    }
                }
                while (MsrTreeItem != null);
            }
            FMsrInfosForMsrsTree.MsrsTree = NewMsrsTree;
        }
        
        /// <summary>
        /// Two passes in GetNext order from the tree root. The first gives each node its share of
        /// its parent and of the first node with data, and records on each parent its largest child
        /// share. The second marks the nodes on maximum-share paths that start at that first node.
        /// </summary>
        internal void SetPercents()
        {
            MsrsTree.TMsrTreeItem MsrTreeItem;
            MsrsTree.TMsrTreeItem ParentItem;
            IJ2EE_SR_MsrData Root = null;
            IJ2EE_SR_MsrData ParentData;
            IJ2EE_SR_MsrData J2EE_SR_Data;
            J2EEMsrInfo.TJ2EEValStats RootVal = new J2EEMsrInfo.TJ2EEValStats();
            J2EEMsrInfo.TJ2EEValStats NewParentVal, ParentVal;
            MsrsTree.TMsrTreeItem pMsrTreeItem;
            
            MsrTreeItem = FMsrInfosForMsrsTree.MsrsTree.Root;
            if (MsrTreeItem != null)
            {
                do
                {
                    if (MsrTreeItem.MsrData2 != null)
                    {
                        J2EE_SR_Data = (IJ2EE_SR_MsrData)(MsrTreeItem.MsrData2);
                        // The first item with data is the reference for PercentRoot, so its own
                        // share comes out as 100, unless its value is at or below -1e100.
                        if (Root == null)
                        {
                            Root = J2EE_SR_Data;
                            RootVal = Root.Val;
                        }
                        // A parent without MsrData2 counts as no parent, which gives PercentParent
                        // 0.
                        if (MsrTreeItem.Parent != null && MsrTreeItem.Parent.MsrData2 != null)
                        {
                            ParentData = (IJ2EE_SR_MsrData)(MsrTreeItem.Parent.MsrData2);
                        }
                        else
                        {
                            ParentData = null;
                        }
                        NewParentVal = J2EE_SR_Data.Val;
                        // The flags and the running maximum are cleared on each refresh so the
                        // second pass starts from a clean state.
                        NewParentVal.IsMaxFromParent = false;
                        NewParentVal.HasMaxFromParent = false;
                        NewParentVal.MaxChildPercentParent = 0f;
                        if (ParentData != null)
                        {
                            ParentVal = ParentData.Val;
                            // e.g. child Val 4 with Count 2 under a parent with Val 10 and Count 1
                            // gives 4*2 / (10*1) * 100 = 80.
                            NewParentVal.PercentParent = Calc_Percent(NewParentVal.Val, NewParentVal.Count, ParentVal.Val, ParentVal.Count);
                            // Because of >=, a child whose share ties the running maximum still
                            // writes it; the second pass compares each child against this final
                            // maximum.
                            if (NewParentVal.PercentParent >= ParentVal.MaxChildPercentParent)
                            {
                                ParentVal.MaxChildPercentParent = NewParentVal.PercentParent;
                                ParentData.Val = ParentVal;
                            }
                        }
                        else
                        {
                            NewParentVal.PercentParent = 0f;
                        }
                        NewParentVal.PercentRoot = Calc_Percent(NewParentVal.Val, NewParentVal.Count, RootVal.Val, RootVal.Count);
                        J2EE_SR_Data.Val = NewParentVal;
                    }
                    MsrTreeItem = MsrTreeItem.GetNext();
                }
                while (MsrTreeItem != null);
            }
            MsrTreeItem = FMsrInfosForMsrsTree.MsrsTree.Root;
            // pMsrTreeItem now marks the first node with data, where the maximum-share paths
            // begin.
            pMsrTreeItem = null;
            Root = null;
            if (MsrTreeItem != null)
            {
                do
                {
                    if (MsrTreeItem.MsrData2 != null)
                    {
                        J2EE_SR_Data = (IJ2EE_SR_MsrData)(MsrTreeItem.MsrData2);
                        if (Root == null)
                        {
                            pMsrTreeItem = MsrTreeItem;
                            Root = J2EE_SR_Data;
                            RootVal = Root.Val;
                        }
                        ParentItem = MsrTreeItem.Parent;
                        if (ParentItem != null && MsrTreeItem.Parent.MsrData2 != null)
                        {
                            ParentData = (IJ2EE_SR_MsrData)(ParentItem.MsrData2);
                        }
                        else
                        {
                            ParentData = null;
                        }
                        NewParentVal = J2EE_SR_Data.Val;
                        if (ParentData != null)
                        {
                            ParentVal = ParentData.Val;
                            // A node is marked when its share equals its parent's largest child
                            // share and the parent is the first data node or is marked itself;
                            // tied children are all marked. E.g. children at 80 and 20 under the
                            // first node: only the 80 one is marked.
                            if (NewParentVal.PercentParent >= ParentVal.MaxChildPercentParent)
                            {
                                if ((ParentVal.IsMaxFromParent) || global::System.Object.Equals(MsrTreeItem.Parent, pMsrTreeItem))
                                {
                                    NewParentVal.IsMaxFromParent = true;
                                    if (ParentItem != null)
                                    {
                                        // Walks up the ancestors setting HasMaxFromParent. The
                                        // loop stops at the first ancestor whose flag is already
                                        // true.
                                        do
                                        {
                                            if (ParentItem.MsrData2 != null)
                                            {
                                                ParentData = (IJ2EE_SR_MsrData)(ParentItem.MsrData2);
                                                ParentVal = ParentData.Val;
                                                if (ParentVal.HasMaxFromParent)
                                                    break;
                                                ParentVal.HasMaxFromParent = true;
                                                ParentData.Val = ParentVal;
                                            }
                                            ParentItem = ParentItem.Parent;
                                        }
                                        while (ParentItem != null);
                                    }
                                }
                            }
                        }
                        // The node's own flags are written after the ancestor walk, which changes
                        // only the ancestors' data.
                        J2EE_SR_Data.Val = NewParentVal;
                    }
                    MsrTreeItem = MsrTreeItem.GetNext();
                }
                while (MsrTreeItem != null);
            }
        }
        
        /// <summary>
        /// Gives ChildVal*ChildCount as a percentage of ParentVal*ParentCount; e.g. child 2.5*4 =
        /// 10 over parent 5*8 = 40 gives 25. Either value at or below -1e100 gives 0, and a parent
        /// total at or below 1e-10, negative ones included, gives 100.
        /// </summary>
        private static double Calc_Percent(double ChildVal, double ChildCount, double ParentVal, double ParentCount)
        {
            double Result;
            double LParentCount;
            
            if ((ChildVal <= -1e+100) || (ParentVal <= -1e+100))
            {
                Result = 0f;
            }
            else
            {
                LParentCount = CheckFinite(ParentVal * ParentCount);
                if (LParentCount > 1.0E-10)
                {
                    Result = CheckFinite(ChildVal * ChildCount / LParentCount * 100.0);
                }
                else
                    Result = 100.0;
            }
            return Result;
        }
        
        /// <summary>
        /// Turns an infinite or NaN result into an OverflowException so it is never stored; in
        /// Refresh's point loop this exception is not caught and leaves Refresh after its finally
        /// block frees the stacks.
        /// </summary>
        private static double CheckFinite(double Value)
        {
            if (double.IsInfinity(Value) || double.IsNaN(Value))
                throw new OverflowException();
            return Value;
        }
        
        internal MsrInfo.TTreeProps GetTreeProps()
        {
            return FTreeProps;
        }
        
        /// <summary>
        /// The explicit IMsrInfosCfg members forward to the internal methods, so interface callers
        /// get the same behaviour, including the Refresh on SetTreeProps.
        /// </summary>
        MsrInfo.TTreeProps MsrInfo.IMsrInfosCfg.GetTreeProps()
        {
            return this.GetTreeProps();
        }
        
        /// <summary>
        /// Copies Value into the held props through Assign instead of replacing the field, then
        /// rebuilds the whole tree, so every tree-props change costs a full Refresh.
        /// </summary>
        internal void SetTreeProps([In] MsrInfo.TTreeProps Value)
        {
            FTreeProps.Assign(Value);
            this.Refresh();
        }
        
        void MsrInfo.IMsrInfosCfg.SetTreeProps(MsrInfo.TTreeProps Value)
        {
            this.SetTreeProps(Value);
        }
        
        /// <summary>
        /// Default columns: the measure; a percent column labelled per request when RootMethodID is
        /// negative, which is also when Refresh leaves the tree unconverted, or per method
        /// otherwise; and count and average, labelled for caller or called by CallType.
        /// </summary>
        internal MsrInfo.IMsrProps CreateDefaultMsrProps()
        {
            MsrInfo.IMsrProps MsrProps = new MsrInfo.TMsrProps();
            
            MsrProps.Add((int)(MsrInfo.TMsrProp.mpMsr), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_MSR);
            if (FTreeProps.RootMethodID < 0)
            {
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpPercentInValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_PERCENT_REQUEST);
            }
            else
            {
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpPercentInValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_PERCENT_METHOD);
            }
            if (FTreeProps.CallType == MsrInfo.TTreeCallType.mctCaller)
            {
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpCountCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_COUNT_CALLER);
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpAvgCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_AVG_CALLER);
            }
            else
            {
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpCountCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_COUNT_CALLED);
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpAvgCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_AVG_CALLED);
            }
            return MsrProps;
        }
        
        MsrInfo.IMsrProps MsrInfo.IMsrInfosCfg.CreateDefaultMsrProps()
        {
            return this.CreateDefaultMsrProps();
        }
        
        /// <summary>
        /// Full column set: the defaults plus min, max, standard deviation, percent in parent and
        /// total value, labelled for caller or called by CallType. Here average comes before count,
        /// and the percent column is added last.
        /// </summary>
        internal MsrInfo.IMsrProps CreateDefaultAllMsrProps()
        {
            MsrInfo.IMsrProps MsrProps = new MsrInfo.TMsrProps();
            
            MsrProps.Add((int)(MsrInfo.TMsrProp.mpMsr), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_MSR);
            if (FTreeProps.CallType == MsrInfo.TTreeCallType.mctCaller)
            {
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpAvgCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_AVG_CALLER);
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpCountCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_COUNT_CALLER);
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpMinCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_MIN_CALLER);
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpMaxCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_MAX_CALLER);
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpStdCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_STD_CALLER);
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpPercentInParentValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_PERCENT_CALLER);
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpTotalValCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_TOTAL_VAL_CALLER);
            }
            else
            {
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpAvgCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_AVG_CALLED);
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpCountCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_COUNT_CALLED);
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpMinCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_MIN_CALLED);
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpMaxCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_MAX_CALLED);
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpStdCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_STD_CALLED);
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpPercentInParentValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_PERCENT_CALLED);
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpTotalValCallerValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_TOTAL_VAL_CALLED);
            }
            if (FTreeProps.RootMethodID < 0)
            {
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpPercentInValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_PERCENT_REQUEST);
            }
            else
            {
                MsrProps.Add((int)(MsrInfo.TMsrProp.mpPercentInValid), J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo.MSR_PROP_PERCENT_METHOD);
            }
            return MsrProps;
        }
        
        MsrInfo.IMsrProps MsrInfo.IMsrInfosCfg.CreateDefaultAllMsrProps()
        {
            return this.CreateDefaultAllMsrProps();
        }
        
        protected internal MsrInfo.IMsrInfos GetMsrInfos()
        {
            return FMsrInfos;
        }
        
        MsrInfo.IMsrInfos MsrInfo.IMsrInfosCfg.GetMsrInfos()
        {
            return this.GetMsrInfos();
        }
        
        /// <summary>
        /// Copies the tree props and rebuilds each chart as a TLra_SingleChartData made from the
        /// source chart, whatever its type, then refreshes so the clone builds its own tree; a null
        /// chart array gives an empty one.
        /// </summary>
        protected internal MsrInfo.IMsrInfosCfg Clone()
        {
            int I;
            TJ2EE_SR_MsrInfosCfg Result = new TJ2EE_SR_MsrInfosCfg();
            Result.FTreeProps.Assign(FTreeProps);
            int ChartCount = (FChartDatas != null) ? FChartDatas.Length : 0;
            Result.FChartDatas = new LraChartData.TLra_ChartData[ChartCount];
            for (I = 0; I < ChartCount; I++)
            {
                Result.FChartDatas[I] = new LraChartData.TLra_SingleChartData(FChartDatas[I]);
            }
            Result.Refresh();
            return Result;
        }
        
        MsrInfo.IMsrInfosCfg MsrInfo.IMsrInfosCfg.Clone()
        {
            return this.Clone();
        }
        
        /// <summary>
        /// Both tree fields refer to one new object holding an empty tree; the chart array is not
        /// set here, and Refresh treats null as having no charts.
        /// </summary>
        public TJ2EE_SR_MsrInfosCfg()
            : base()
        {
            FMsrInfosForMsrsTree = new MsrsTree.TMsrInfosForMsrsTree();
            FMsrInfosForMsrsTree.MsrsTree = new MsrsTree.TMsrsTree();
            FMsrInfos = FMsrInfosForMsrsTree;
            FTreeProps = new MsrInfo.TTreeProps();
        }
        
        /// <summary>
        /// Removes each chart from the database and frees it, drops the tree references and frees
        /// the tree props; afterwards MsrInfos returns null.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                int ChartCount = (FChartDatas != null) ? FChartDatas.Length : 0;
                for (int I = 0; I < ChartCount; I++)
                {
                    FChartDatas[I].RemoveFromDataBase();
                    FChartDatas[I].Free();
                }
                FMsrInfosForMsrsTree = null;
                FMsrInfos = null;
                FTreeProps.Free();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Rebuilds the tree from the charts' current data, then reshapes it and sets the
        /// percentages. This is the entry point that SetTreeProps and Clone rely on.
        /// </summary>
        public void Refresh()
        {
            // Clearing first means nothing from an earlier refresh survives, and a refresh with no
            // charts or no data leaves an empty tree.
            FMsrInfosForMsrsTree.MsrsTree.Clear();
            MsrsTree.TMsrTreeItem MsrTreeItem, pMsrTreeItem;
            // StackBU holds items of the global tree, from the point's item upward; StackCG holds
            // the matching items of this tree, with null where an item still has to be created.
            TList StackCG = new TList();
            TList StackBU = new TList();
            int ChartIndex, SeriesIndex, PointIndex;
            LraSeries.TLra_SeriesInfo SeriesInfo;
            LraSeries.TLra_Series Series;
            IJ2EE_SR_MsrData J2EE_SR_Data;
            J2EEMsrInfo.TJ2EEValStats NewVal = new J2EEMsrInfo.TJ2EEValStats();
            
            try
            {
                {
                    int ChartCount = (FChartDatas != null) ? FChartDatas.Length : 0;
                    ChartIndex = 0;
                    if (ChartIndex < ChartCount)
                        do
                        {
                            // Filters and the time window go onto the chart before DataChanged is
                            // checked and the series are read.
                            SetChartDataSettings(FChartDatas[ChartIndex]);
                            bool IsNoData;
                            IsNoData = false;
                            SeriesInfo = null;
                            try
                            {
                                if (FChartDatas[ChartIndex].DataChanged)
                                    FChartDatas[ChartIndex].Refresh();
                                SeriesInfo = FChartDatas[ChartIndex].UpdateSeriesInfo(FChartDatas[ChartIndex].BaseDisplayOptions);
                            }
                            catch (LraChartData.ELra_NoDataException)
                            {
                                IsNoData = true;
                            }
                            catch (Exception)
                            {
                                IsNoData = true;
                            }
                            if ((SeriesInfo != null) && (!IsNoData))
                            {
                                {
                                    int SeriesCount = SeriesInfo.SeriesList.Count;
                                    SeriesIndex = 0;
                                    if (SeriesIndex < SeriesCount)
                                        do
                                        {
                                            Series = SeriesInfo.SeriesList[SeriesIndex];
                                            {
                                                int PointCount = Series.Count;
                                                PointIndex = 0;
                                                if (PointIndex < PointCount)
                                                    do
                                                    {
                                                        // Each point value is a path ID; when this tree
                                                        // lacks it, the branch is copied from the global
                                                        // tree GMsrsTree.
                                                        MsrTreeItem = FMsrInfosForMsrsTree.MsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(Series[PointIndex]);
                                                        if (MsrTreeItem == null)
                                                        {
                                                            StackCG.Clear();
                                                            StackBU.Clear();
                                                            pMsrTreeItem = MsrsTree.Units.MsrsTree.GMsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(Series[PointIndex]);
                                                            ConvertTreeItemFromJ2EEToJ2EE_SR(ClassType() as TJ2EE_SR_MsrInfosCfg.MetaClass, pMsrTreeItem);
                                                            StackCG.Add(null);
                                                            StackBU.Add(pMsrTreeItem);
                                                            // Climbs the global tree, converting each ancestor,
                                                            // until an ancestor's PathId already exists in this
                                                            // tree; that local item ends up at the top of
                                                            // StackCG.
                                                            do
                                                            {
                                                                pMsrTreeItem = pMsrTreeItem.Parent;
                                                                MsrTreeItem = FMsrInfosForMsrsTree.MsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(pMsrTreeItem.PathId);
                                                                ConvertTreeItemFromJ2EEToJ2EE_SR(ClassType() as TJ2EE_SR_MsrInfosCfg.MetaClass, pMsrTreeItem);
                                                                StackBU.Add(pMsrTreeItem);
                                                                StackCG.Add(MsrTreeItem);
                                                            }
                                                            while (MsrTreeItem == null);
                                                            // Creates the missing items from the top down. E.g.
                                                            // global chain P under Q under R, with only R
                                                            // present here: StackBU holds [P, Q, R] and StackCG
                                                            // [null, null, R']. The first round adds Q' under
                                                            // R', copied from Q; the second adds P' under Q',
                                                            // copied from P, so MsrTreeItem ends as P'.
                                                            while (StackCG.Count - 1 > 0)
                                                            {
                                                                MsrTreeItem = (StackCG[StackCG.Count - 1] as MsrsTree.TMsrTreeItem).AddChild();
                                                                StackCG[StackCG.Count - 2] = MsrTreeItem;
                                                                pMsrTreeItem = StackBU[StackBU.Count - 2] as MsrsTree.TMsrTreeItem;
                                                                MsrTreeItem.PathId = pMsrTreeItem.PathId;
                                                                MsrTreeItem.Loaded = true;
                                                                MsrTreeItem.MsrData.Assign(pMsrTreeItem.MsrData);
                                                                MsrTreeItem.MsrTypeCode = pMsrTreeItem.MsrTypeCode;
                                                                MsrTreeItem.EventType = pMsrTreeItem.EventType;
                                                                MsrTreeItem.MsrID = pMsrTreeItem.MsrID;
                                                                // RefItem links the copy back to its item in the
                                                                // global tree.
                                                                MsrTreeItem.RefItem = pMsrTreeItem;
                                                                if (pMsrTreeItem.MsrData2 != null)
                                                                {
                                                                    MsrTreeItem.MsrData2 = pMsrTreeItem.MsrData2.Clone();
                                                                }
                                                                StackCG.Delete(StackCG.Count - 1);
                                                                StackBU.Delete(StackBU.Count - 1);
                                                            }
                                                        }
                                                        // Only items with MsrData2 get values; a path hit by
                                                        // several points or charts keeps the values of the
                                                        // last one written.
                                                        if ((MsrTreeItem != null) && (MsrTreeItem.MsrData2 != null))
                                                        {
                                                            J2EE_SR_Data = (IJ2EE_SR_MsrData)(MsrTreeItem.MsrData2);
                                                            NewVal.Val = Series.YValues[PointIndex];
                                                            NewVal.Count = Series.YCountValues[PointIndex];
                                                            NewVal.Min = Series.YMinValues[PointIndex];
                                                            NewVal.Max = Series.YMaxValues[PointIndex];
                                                            // Sum is rebuilt as mean times count. Std is the
                                                            // population deviation sqrt(SS/Count - Val*Val);
                                                            // e.g. Val 3, Count 4, SS 40 gives 10 - 9 = 1, so
                                                            // Std 1. A non-positive variance or a Count of 0
                                                            // gives 0.
                                                            NewVal.Sum = CheckFinite(NewVal.Val * NewVal.Count);
                                                            NewVal.SS = Series.YSqrValues[PointIndex];
                                                            if (NewVal.Count > 0)
                                                            {
                                                                NewVal.Std = CheckFinite((NewVal.SS / NewVal.Count) - NewVal.Val * NewVal.Val);
                                                                if (NewVal.Std > 0)
                                                                {
                                                                    NewVal.Std = Borland.Delphi.Units.System.Sqrt(NewVal.Std);
                                                                }
                                                                else
                                                                    NewVal.Std = 0f;
                                                            }
                                                            else
                                                                NewVal.Std = 0f;
                                                            J2EE_SR_Data.Val = NewVal;
                                                        }
                                                        PointIndex++;
                                                    }
                                                    while (PointIndex != (PointCount));
                                            }
                                            SeriesIndex++;
                                        }
                                        while (SeriesIndex != (SeriesCount));
                                }
                            }
                            ChartIndex++;
                        }
                        while (ChartIndex != (ChartCount));
                }
            }
            finally
            {
                StackCG.Free();
                StackBU.Free();
            }
            // A negative RootMethodID keeps the tree as built; otherwise CallType picks the
            // conversion. Percentages are set last on whichever tree results.
            if (FTreeProps.RootMethodID >= 0)
            {
                if (FTreeProps.CallType == MsrInfo.TTreeCallType.mctCaller)
                {
                    ConvertToMethodChainCalls();
                }
                else
                {
                    ConvertToMethodCallStack();
                }
            }
            SetPercents();
        }
        
        [System.ComponentModel.Browsable(false)]
        public MsrInfo.IMsrInfos MsrInfos
        {
            get
            {
                return this.GetMsrInfos();
            }
        }
        
        /// <summary>
        /// Setting this property goes through SetTreeProps and so triggers a Refresh.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public MsrInfo.TTreeProps TreeProps
        {
            get
            {
                return this.GetTreeProps();
            }
            [param: In]
            set
            {
                this.SetTreeProps(value);
            }
        }
        
        /// <summary>
        /// Replaces an item's J2EE data in place with a TJ2EE_SR_MsrData that carries the same
        /// meaning, names, arguments ID and value. This happens only for meanings from
        /// j2emSrMethodTotExcl up to but not including j2emVal1; other items are left unchanged.
        /// Refresh applies it to items of the global tree before copying them.
        /// </summary>
        [TMethod(4u)]
        public static void ConvertTreeItemFromJ2EEToJ2EE_SR(TJ2EE_SR_MsrInfosCfg.MetaClass Self, MsrsTree.TMsrTreeItem inMsrTreeItem)
        {
            TJ2EE_SR_MsrData J2EE_SR_Data;
            
            if ((inMsrTreeItem != null) && (inMsrTreeItem.MsrData2 != null) && (inMsrTreeItem.MsrData2.GetMsrType() == MsrInfo.TMsrType.mtJ2EE))
            {
                J2EEMsrInfo.IJ2EEMsrData J2EE_Data = (J2EEMsrInfo.IJ2EEMsrData)(inMsrTreeItem.MsrData2);
                if ((J2EE_Data.Meaning >= J2EEMsrInfo.TJ2EEValMeaning.j2emSrMethodTotExcl) && (J2EE_Data.Meaning < J2EEMsrInfo.TJ2EEValMeaning.j2emVal1))
                {
                    J2EE_SR_Data = new TJ2EE_SR_MsrData();
                    J2EE_SR_Data.FMeaning = J2EE_Data.Meaning;
                    J2EE_SR_Data.FLayerName = J2EE_Data.LayerName;
                    J2EE_SR_Data.FPackageName = J2EE_Data.PackageName;
                    J2EE_SR_Data.FAppClassName = J2EE_Data.AppClassName;
                    J2EE_SR_Data.FAppMethodName = J2EE_Data.AppMethodName;
                    J2EE_SR_Data.FArgumentsID = J2EE_Data.ArgumentsID;
                    J2EE_SR_Data.FVal = J2EE_Data.Val;
                    inMsrTreeItem.MsrData2 = null;
                    inMsrTreeItem.MsrData2 = J2EE_SR_Data;
                }
            }
        }
        
        /// <summary>
        /// Free and the class-level methods below delegate to TObjectHelper, passing either this
        /// instance or the given class reference.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethod(4u)]
        public static string ClassName(TJ2EE_SR_MsrInfosCfg.MetaClass Self)
        {
            return TObjectHelper.ClassName((TClass)Self);
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(TJ2EE_SR_MsrInfosCfg.MetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((TClass)Self, Name);
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(TJ2EE_SR_MsrInfosCfg.MetaClass Self)
        {
            return TObjectHelper.ClassParent((TClass)Self);
        }
        
        [TMethod(4u)]
        public static Type ClassInfo(TJ2EE_SR_MsrInfosCfg.MetaClass Self)
        {
            return TObjectHelper.ClassInfo((TClass)Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(TJ2EE_SR_MsrInfosCfg.MetaClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom((TClass)Self, AClass);
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(TJ2EE_SR_MsrInfosCfg.MetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((TClass)Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(TJ2EE_SR_MsrInfosCfg.MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((TClass)Self, ACode);
        }
        
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
