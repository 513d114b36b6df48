/*
 * Builds a measurement tree from a set of chart data objects and keeps its statistics up to date.
 * Refresh applies the tree properties as filters to each chart data, reads its series and writes
 * per-node statistics into the tree held by FMsrInfosForMsrsTree, copying in any nodes it lacks
 * from the global tree. When a root method is selected, the tree is then rebuilt around that
 * method, either as merged call chains below it or as an inverted stack of its callers, chosen by
 * CallType. SetPercents then derives each node's share of its parent and of the first data node,
 * and flags the path of largest shares. SetTreeProps and Clone both end in Refresh, so FTreeProps
 * drives every step.
 */
using Borland.Delphi;
using Borland.Vcl;
using GeneralClasses;
using LraChartData;
using LraSeries;
using MsrInfo;
using MsrsTree;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace SARMMsrInfo
{
    [TUnitName("SARMMsrInfo")]
    public partial class TSARMMsrInfosCfg : ISARMMsrInfosCfg, IMsrInfosCfg, IDisposable
    {
        /// <summary>
        /// Makes the SARMMsrInfo unit's class constructor run before this type is first used.
        /// </summary>
        static TSARMMsrInfosCfg()
        {
            RuntimeHelpers.RunClassConstructor(typeof(SARMMsrInfo.Units.SARMMsrInfo).TypeHandle);
        }
        /// <summary>
        /// Starts with an empty tree. FMsrInfos is the same object as FMsrInfosForMsrsTree, seen
        /// through its IMsrInfos interface, so a tree swapped in through the holder reaches callers
        /// of GetMsrInfos.
        /// </summary>
        public TSARMMsrInfosCfg()
        {
            FMsrInfosForMsrsTree = new TMsrInfosForMsrsTree();
            FMsrInfosForMsrsTree.MsrsTree = new TMsrsTree();
            FMsrInfos = FMsrInfosForMsrsTree;
            FTreeProps = new TTreeProps();
        }
        /// <summary>
        /// The body runs once, guarded by Disposed_: each chart data is removed from the database
        /// and freed, then the tree holders are dropped and FTreeProps is freed.
        /// </summary>
        public virtual void Dispose()
        {
            {
                int for_limit;
                int FOR_;
                if (!Disposed_)
                {
                    FOR_ = (int)(0);
                    // Length minus one gives -1 for a null or empty array, so the do-while below
                    // is skipped; otherwise it runs for indexes 0 through for_limit inclusive.
                    for_limit = ((FChartDatas != null ? FChartDatas.Length : 0) - 1);
                    if (FOR_ <= for_limit)
                        do
                        {
                            FChartDatas[FOR_].RemoveFromDataBase();
                            FChartDatas[FOR_].Free();
                        } while (FOR_++ != for_limit);
                    FMsrInfosForMsrsTree = null;
                    FMsrInfos = null;
                    FTreeProps.Free();
                    Disposed_ = true;
                }
            }
        }
        /// <summary>
        /// Concrete holder of the current tree; both Convert methods replace its MsrsTree with a
        /// newly built one.
        /// </summary>
        internal TMsrInfosForMsrsTree FMsrInfosForMsrsTree = default;
        /// <summary>
        /// Same object as FMsrInfosForMsrsTree, handed out by GetMsrInfos and the MsrInfos
        /// property.
        /// </summary>
        internal IMsrInfos FMsrInfos = default;
        /// <summary>
        /// Owned tree settings: origin filter, time window (ForX, Gran), root method and call type.
        /// SetTreeProps copies values into this instance rather than replacing it.
        /// </summary>
        internal TTreeProps FTreeProps = default;
        /// <summary>
        /// Pushes the tree properties into one chart data before that chart data is refreshed: the
        /// origin filter values, then the time window from ForX to ForX + Gran.
        /// </summary>
        internal void SetChartDataSettings(TLra_ChartData ChartData)
        {
            {
                TStringList DimNames = default;
                double FilterTimeFrom = default, FilterTimeTo = default;
                DimNames = new TStringList();
                DimNames.Add(LraConstants.Units.LraConstants.SARM_SERVER_DIM_NAME);
                DimNames.Add(LraConstants.Units.LraConstants.SARM_LAYER_DIM_NAME);
                DimNames.Add(LraConstants.Units.LraConstants.SARM_AREA_DIM_NAME);
                DimNames.Add(LraConstants.Units.LraConstants.SARM_SUB_AREA_DIM_NAME);
                DimNames.Add(LraConstants.Units.LraConstants.SARM_SCRIPT_DIM_NAME);
                ChartData.CopyFilterVals(FTreeProps.OriginFilter, true, FTreeProps.OriginMsrDimVals, null);
                DimNames.Free();
                ChartData.GetTimeFilter(ref FilterTimeFrom, ref FilterTimeTo);
                // The time filter is set only when a bound differs. For example, ForX 100 and Gran
                // 10 need the window 100 to 110, and a chart data already at exactly 100 and 110
                // is left untouched.
                if ((FTreeProps.ForX != FilterTimeFrom) || ((FTreeProps.ForX + FTreeProps.Gran) != FilterTimeTo))
                {
                    ChartData.SetTimeFilter(FTreeProps.ForX, FTreeProps.ForX + FTreeProps.Gran, true);
                }
            }
        }
        /// <summary>
        /// Rebuilds the tree as one top node for the root method, with every subtree below its
        /// occurrences merged into it. It walks the old tree depth first. The first root-method
        /// item met outside a branch creates the top node, and later ones add their values to it.
        /// Inside a branch, NewTreeItemParent stays on the new-tree node that mirrors OldTreeItem's
        /// position. Items outside any root-method occurrence are not copied, and the old tree is
        /// replaced at the end.
        /// </summary>
        internal void ConvertToMethodChainCalls()
        {
            {
                TMsrTreeItem OldTreeItem, NewTreeItemParent = default, MsrOldTreeItem = default;
                int i;
                TMsrsTree NewMsrsTree = new TMsrsTree();
                OldTreeItem = FMsrInfosForMsrsTree.MsrsTree.TopItem();
                TMsrTreeItem RootParentTreeItem = null;
                NewTreeItemParent = null;
                TMsrTreeItem NewTreeItem = null;
                if (OldTreeItem != null)
                    do
                    {
                        {
                            // Because of the NewTreeItemParent == null test, only an occurrence
                            // outside the current branch starts one. A recursive occurrence inside
                            // a branch is merged further down as an ordinary descendant.
                            if (NewTreeItemParent == null && OldTreeItem.MsrID == FTreeProps.RootMethodID && OldTreeItem.MsrTypeCode == TMsrTypeCode.mtcMethod)
                            {
                                RootParentTreeItem = OldTreeItem;
                                if (NewTreeItem == null)
                                {
                                    NewTreeItem = NewMsrsTree.Root.AddChild();
                                    NewTreeItem.PathId = NewMsrsTree.PathIDToMsrTreeItem.Count;
                                    SARMMsrInfo.Units.SARMMsrInfo.AssignBasicMsrTreeItem(NewTreeItem, OldTreeItem);
                                }
                                else
                                {
                                    SARMMsrInfo.Units.SARMMsrInfo.AddValMsrTreeItem(NewTreeItem, OldTreeItem);
                                }
                                NewTreeItemParent = NewTreeItem;
                            }
                            // Depth-first step: go to the first child if there is one; otherwise
                            // climb until an item with a next sibling is found, then move to that
                            // sibling.
                            if (OldTreeItem.Items.Count > 0)
                                OldTreeItem = OldTreeItem.Items.get_Items(0);
                            else
                            {
                                if (OldTreeItem != null)
                                    do
                                    {
                                        // Leaving the item that opened the current branch ends the
                                        // branch, so items visited afterwards are no longer
                                        // copied.
                                        if (Equals(OldTreeItem, RootParentTreeItem))
                                        {
                                            RootParentTreeItem = null;
                                            NewTreeItemParent = null;
                                        }
                                        if (OldTreeItem.Parent != null && OldTreeItem.Index < OldTreeItem.Parent.Items.Count - 1)
                                            break;
                                        OldTreeItem = OldTreeItem.Parent;
                                        // Each step up in the old tree is mirrored in the new
                                        // tree, so the two cursors stay at the same depth.
                                        if (NewTreeItemParent != null)
                                            NewTreeItemParent = NewTreeItemParent.Parent;
                                    } while (!(OldTreeItem == null));
                                if (OldTreeItem != null)
                                {
                                    {
                                        // NewTreeItemParent still mirrors the item being left, and
                                        // its parent mirrors the parent of the sibling about to be
                                        // visited.
                                        if (NewTreeItemParent != null)
                                            NewTreeItemParent = NewTreeItemParent.Parent;
                                        OldTreeItem = OldTreeItem.Parent.Items.get_Items(OldTreeItem.Index + 1);
                                    }
                                }
                            }
                            // Inside a branch, the item just reached is matched by MsrID and
                            // MsrTypeCode among the current node's children. A match gets its
                            // values added; otherwise a new child is created. Either way, the
                            // cursor descends into that node.
                            if (NewTreeItemParent != null)
                            {
                                {
                                    {
                                        for (i = 0, MsrOldTreeItem = null; i < NewTreeItemParent.Items.Count; ++i)
                                        {
                                            MsrOldTreeItem = NewTreeItemParent.Items.get_Items(i);
                                            if (MsrOldTreeItem.MsrID == OldTreeItem.MsrID && MsrOldTreeItem.MsrTypeCode == OldTreeItem.MsrTypeCode)
                                            {
                                                break;
                                            }
                                        }
                                        // When nothing matched, the loop leaves the last checked
                                        // child in MsrOldTreeItem, so it is cleared here.
                                        if (i >= NewTreeItemParent.Items.Count)
                                            MsrOldTreeItem = null;
                                        if (MsrOldTreeItem != null)
                                        {
                                            {
                                                NewTreeItemParent = MsrOldTreeItem;
                                                SARMMsrInfo.Units.SARMMsrInfo.AddValMsrTreeItem(NewTreeItemParent, OldTreeItem);
                                            }
                                        }
                                        else
                                        {
                                            {
                                                MsrOldTreeItem = NewTreeItemParent.AddChild();
                                                NewTreeItemParent = MsrOldTreeItem;
                                                NewTreeItemParent.PathId = NewMsrsTree.PathIDToMsrTreeItem.Count;
                                                SARMMsrInfo.Units.SARMMsrInfo.AssignBasicMsrTreeItem(NewTreeItemParent, OldTreeItem);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    } while (!(OldTreeItem == null));
                // The holder now exposes the new tree, and FMsrInfos sees the same change.
                FMsrInfosForMsrsTree.MsrsTree = NewMsrsTree;
            }
        }
        /// <summary>
        /// Rebuilds the tree as an inverted call stack: one top node for the root method, whose
        /// descendants are its callers, their callers and so on. Every occurrence of the root
        /// method in the old tree, at any depth, adds its values to the top node. The occurrence's
        /// ancestors, nearest first, are then merged below the top node by MsrID and MsrTypeCode,
        /// stopping at the item whose PathId is -1.
        /// </summary>
        internal void ConvertToMethodCallStack()
        {
            {
                TMsrTreeItem OldTreeItem = default, OldTreeItemCaller = default, NewTreeItem = default;
                int i;
                TMsrsTree NewMsrsTree = new TMsrsTree();
                TMsrTreeItem CurrentParentOldTreeItem = default;
                TMsrTreeItem MethodParentTreeItem = null;
                CurrentParentOldTreeItem = null;
                OldTreeItem = FMsrInfosForMsrsTree.MsrsTree.TopItem();
                if (OldTreeItem != null)
                    do
                    {
                        {
                            if (OldTreeItem.MsrID == FTreeProps.RootMethodID && OldTreeItem.MsrTypeCode == TMsrTypeCode.mtcMethod)
                            {
                                if (MethodParentTreeItem == null)
                                {
                                    MethodParentTreeItem = NewMsrsTree.Root.AddChild();
                                    MethodParentTreeItem.PathId = NewMsrsTree.PathIDToMsrTreeItem.Count;
                                    SARMMsrInfo.Units.SARMMsrInfo.AssignBasicMsrTreeItem(MethodParentTreeItem, OldTreeItem);
                                }
                                else
                                {
                                    SARMMsrInfo.Units.SARMMsrInfo.AddValMsrTreeItem(MethodParentTreeItem, OldTreeItem);
                                }
                                TMsrTreeItem MethodNewBranchTreeItem = MethodParentTreeItem;
                                // The caller chain is merged only when this occurrence's parent
                                // differs from the parent of the last occurrence whose chain was
                                // merged. An occurrence that shares that parent adds its values to
                                // the top node only.
                                if (!Equals(OldTreeItem.Parent, CurrentParentOldTreeItem))
                                {
                                    CurrentParentOldTreeItem = OldTreeItem.Parent;
                                    // Walks upward from the direct caller. MethodNewBranchTreeItem
                                    // descends one level per caller, so a new path reads method,
                                    // caller, caller's caller.
                                    for (OldTreeItemCaller = CurrentParentOldTreeItem; OldTreeItemCaller.PathId != -1; OldTreeItemCaller = OldTreeItemCaller.Parent)
                                    {
                                        {
                                            for (i = 0, NewTreeItem = null; i < MethodNewBranchTreeItem.Items.Count; ++i)
                                            {
                                                NewTreeItem = MethodNewBranchTreeItem.Items.get_Items(i);
                                                if (NewTreeItem.MsrID == OldTreeItemCaller.MsrID && NewTreeItem.MsrTypeCode == OldTreeItemCaller.MsrTypeCode)
                                                {
                                                    break;
                                                }
                                            }
                                            if (i >= MethodNewBranchTreeItem.Items.Count)
                                                NewTreeItem = null;
                                            if (NewTreeItem == null)
                                            {
                                                {
                                                    NewTreeItem = MethodNewBranchTreeItem.AddChild();
                                                    NewTreeItem.PathId = NewMsrsTree.PathIDToMsrTreeItem.Count;
                                                    SARMMsrInfo.Units.SARMMsrInfo.AssignBasicMsrTreeItem(NewTreeItem, OldTreeItemCaller);
                                                    // A new caller node takes the caller's identity but
                                                    // the occurrence's values, so every node in the
                                                    // stack carries the root method's measurements
                                                    // rather than the caller's own.
                                                    SARMMsrInfo.Units.SARMMsrInfo.AssignValMsrTreeItem(NewTreeItem, OldTreeItem);
                                                }
                                            }
                                            else
                                            {
                                                // An existing caller node adds this occurrence's
                                                // values to the ones it already holds.
                                                SARMMsrInfo.Units.SARMMsrInfo.AddValMsrTreeItem(NewTreeItem, OldTreeItem);
                                            }
                                            MethodNewBranchTreeItem = NewTreeItem;
                                        }
                                    }
                                }
                            }
                            if (OldTreeItem.Items.Count > 0)
                                OldTreeItem = OldTreeItem.Items.get_Items(0);
                            else
                            {
                                // The climb happens inside the loop condition. It stops at an item
                                // that has a next sibling; otherwise it assigns the parent and
                                // stops when that parent is null, which ends the walk.
                                if (OldTreeItem != null)
                                    do
                                    {
                                    } while (!(OldTreeItem == null || (OldTreeItem.Parent != null && OldTreeItem.Index < OldTreeItem.Parent.Items.Count - 1)
                                    || (OldTreeItem = OldTreeItem.Parent) == null));
                                if (OldTreeItem != null)
                                {
                                    {
                                        OldTreeItem = OldTreeItem.Parent.Items.get_Items(OldTreeItem.Index + 1);
                                    }
                                }
                            }
                        }
                    } while (!(OldTreeItem == null));
                FMsrInfosForMsrsTree.MsrsTree = NewMsrsTree;
            }
        }
        /// <summary>
        /// Derives percentages in two passes over the items that carry MsrData2, in GetNext order.
        /// The first pass resets each item's flags, sets PercentParent against its parent and
        /// PercentRoot against the first such item, and records on each parent the largest
        /// PercentParent among its children. The second pass marks the path of largest shares below
        /// that first item. TSARMValStats is a value type read through Val, so every change is made
        /// on a local copy and takes effect only when written back.
        /// </summary>
        internal void SetPercents()
        {
            {
                TMsrTreeItem MsrTreeItem = null;
                ISARMMsrData MsrData = default, MsrDataParent = default, First = null;
                TSARMValStats MsrValStatistic = default, MsrValStatisticParent = default, FirstValStatistic = default;
                TMsrTreeItem FirstMsrTreeItem = null;
                MsrTreeItem = FMsrInfosForMsrsTree.MsrsTree.Root;
                if (MsrTreeItem != null)
                    do
                    {
                        {
                            if (MsrTreeItem.MsrData2 == null)
                                MsrTreeItem = MsrTreeItem.GetNext();
                            else
                            {
                                MsrData = (ISARMMsrData)((object)MsrTreeItem.MsrData2);
                                // The first item with data becomes the reference for PercentRoot,
                                // so its own PercentRoot comes out as 100 unless a value is at or
                                // below -1E100.
                                if (First == null)
                                {
                                    First = MsrData;
                                    FirstValStatistic = First.Val;
                                }
                                if (MsrTreeItem.Parent != null && MsrTreeItem.Parent.MsrData2 != null)
                                {
                                    MsrDataParent = (ISARMMsrData)((object)MsrTreeItem.Parent.MsrData2);
                                }
                                else
                                {
                                    MsrDataParent = null;
                                }
                                MsrValStatistic = MsrData.Val;
                                // This reset relies on GetNext reaching a parent before its
                                // children; otherwise the children's contributions to
                                // MaxChildPercentParent would be wiped when the parent is visited.
                                MsrValStatistic.IsMaxFromParent = false;
                                MsrValStatistic.HasMaxFromParent = false;
                                MsrValStatistic.MaxChildPercentParent = 0;
                                if (MsrDataParent != null)
                                {
                                    {
                                        MsrValStatisticParent = MsrDataParent.Val;
                                        MsrValStatistic.PercentParent = nl(MsrValStatistic.Val, MsrValStatistic.Count, MsrValStatisticParent.Val, MsrValStatisticParent.Count);
                                        // Using >= keeps MaxChildPercentParent at the largest
                                        // PercentParent among the children. The parent's stats are
                                        // written back at once because the parent was already
                                        // stored.
                                        if (MsrValStatistic.PercentParent >= MsrValStatisticParent.MaxChildPercentParent)
                                        {
                                            MsrValStatisticParent.MaxChildPercentParent = MsrValStatistic.PercentParent;
                                            MsrDataParent.Val = MsrValStatisticParent;
                                        }
                                    }
                                }
                                else
                                {
                                    // Items whose parent has no data get a parent share of 0.
                                    MsrValStatistic.PercentParent = 0;
                                }
                                MsrValStatistic.PercentRoot = nl(MsrValStatistic.Val, MsrValStatistic.Count, FirstValStatistic.Val, FirstValStatistic.Count);
                                MsrData.Val = MsrValStatistic;
                                MsrTreeItem = MsrTreeItem.GetNext();
                            }
                        }
                    } while (!(MsrTreeItem == null));
                MsrTreeItem = FMsrInfosForMsrsTree.MsrsTree.Root;
                FirstMsrTreeItem = null;
                First = null;
                if (MsrTreeItem != null)
                    do
                    {
                        {
                            if (MsrTreeItem.MsrData2 == null)
                                MsrTreeItem = MsrTreeItem.GetNext();
                            else
                            {
                                MsrData = (ISARMMsrData)((object)MsrTreeItem.MsrData2);
                                if (First == null)
                                {
                                    FirstMsrTreeItem = MsrTreeItem;
                                    First = MsrData;
                                    FirstValStatistic = First.Val;
                                }
                                TMsrTreeItem ParentMsrTreeItem = MsrTreeItem.Parent;
                                if (ParentMsrTreeItem != null && MsrTreeItem.Parent.MsrData2 != null)
                                {
                                    MsrDataParent = (ISARMMsrData)((object)ParentMsrTreeItem.MsrData2);
                                }
                                else
                                {
                                    MsrDataParent = null;
                                }
                                MsrValStatistic = MsrData.Val;
                                if (MsrDataParent != null)
                                {
                                    {
                                        MsrValStatisticParent = MsrDataParent.Val;
                                        // A child joins the marked path when its PercentParent
                                        // reaches its parent's largest child share, so tied
                                        // children all qualify. The parent must also be on the
                                        // path or be the first item with data. Since parents come
                                        // first in GetNext order, the flag spreads downward in
                                        // this single pass.
                                        if (MsrValStatistic.PercentParent >= MsrValStatisticParent.MaxChildPercentParent && (MsrValStatisticParent.IsMaxFromParent || Equals(MsrTreeItem.Parent, FirstMsrTreeItem)))
                                        {
                                            MsrValStatistic.IsMaxFromParent = true;
                                            if (ParentMsrTreeItem != null)
                                            {
                                                // Sets HasMaxFromParent on each ancestor with data
                                                // and stops at the first one that already has it,
                                                // because that ancestor's own ancestors were flagged
                                                // when it was.
                                                do
                                                {
                                                    if (ParentMsrTreeItem.MsrData2 != null)
                                                    {
                                                        MsrDataParent = (ISARMMsrData)((object)ParentMsrTreeItem.MsrData2);
                                                        MsrValStatisticParent = MsrDataParent.Val;
                                                        if (MsrValStatisticParent.HasMaxFromParent)
                                                            break;
                                                        MsrValStatisticParent.HasMaxFromParent = true;
                                                        MsrDataParent.Val = MsrValStatisticParent;
                                                    }
                                                    ParentMsrTreeItem = ParentMsrTreeItem.Parent;
                                                } while (!(ParentMsrTreeItem == null));
                                            }
                                        }
                                    }
                                }
                                // Writes back the IsMaxFromParent change; the ancestors were
                                // already written back inside the loop.
                                MsrData.Val = MsrValStatistic;
                                MsrTreeItem = MsrTreeItem.GetNext();
                            }
                        }
                    } while (!(MsrTreeItem == null));
            }
        }
        /// <summary>
        /// Returns the shared holder, whose tree Refresh and the Convert methods rebuild in place.
        /// </summary>
        protected internal IMsrInfos GetMsrInfos()
        {
            IMsrInfos RESULT = default;
            IMsrInfos TempResult;
            TempResult = FMsrInfos;
            RESULT = TempResult;
            return RESULT;
        }
        IMsrInfos IMsrInfosCfg.GetMsrInfos()
        {
            return GetMsrInfos();
        }
        /// <summary>
        /// Builds a new configuration with copied tree properties and one TLra_SingleChartData per
        /// source chart data. It then calls Refresh, so the copy builds its tree from its own chart
        /// data objects.
        /// </summary>
        protected internal IMsrInfosCfg Clone()
        {
            TSARMMsrInfosCfg SARMMsrInfosCfg;
            int FOR_, for_limit;
            SARMMsrInfosCfg = new TSARMMsrInfosCfg();
            SARMMsrInfosCfg.FTreeProps.Assign(FTreeProps);
            int ChartDatasCount = (FChartDatas != null ? FChartDatas.Length : 0);
            TLra_ChartData[] NewChartDatas = new TLra_ChartData[ChartDatasCount];
            TLra_ChartData[] OldChartDatas = SARMMsrInfosCfg.FChartDatas;
            if (ChartDatasCount > 0 && OldChartDatas != null)
            {
                int CopyCount = OldChartDatas.Length;
                if (CopyCount > ChartDatasCount)
                    CopyCount = ChartDatasCount;
                if (CopyCount > 0)
                    System.Array.Copy(OldChartDatas, NewChartDatas, CopyCount);
            }
            SARMMsrInfosCfg.FChartDatas = NewChartDatas;
            FOR_ = 0;
            for_limit = ChartDatasCount - 1;
            if (FOR_ <= for_limit)
            {
                do
                {
                    // Every slot receives a new TLra_SingleChartData built from the source item at
                    // the same index, whatever subclass the source was.
                    SARMMsrInfosCfg.FChartDatas[FOR_] = (TLra_ChartData)new TLra_SingleChartData(FChartDatas[FOR_]);
                } while (FOR_++ != for_limit);
            }
            // Without this call the clone's tree would stay empty, since the constructor only
            // creates a blank tree.
            SARMMsrInfosCfg.Refresh();
            return SARMMsrInfosCfg;
        }
        IMsrInfosCfg IMsrInfosCfg.Clone()
        {
            return Clone();
        }
        protected internal TTreeProps GetTreeProps()
        {
            TTreeProps RESULT = default;
            TTreeProps TempResult;
            TempResult = FTreeProps;
            RESULT = TempResult;
            return RESULT;
        }
        TTreeProps IMsrInfosCfg.GetTreeProps()
        {
            return GetTreeProps();
        }
        /// <summary>
        /// Copies Value into the owned FTreeProps instead of keeping the caller's object. The tree
        /// is then rebuilt, because filters, root method and call type all come from these
        /// properties.
        /// </summary>
        protected internal void SetTreeProps([In] TTreeProps Value)
        {
            FTreeProps.Assign(Value);
            Refresh();
        }
        void IMsrInfosCfg.SetTreeProps(TTreeProps Value)
        {
            SetTreeProps(Value);
        }
        /// <summary>
        /// Adds the measurement property under 0, a percentage under 8, and count and average under
        /// 3 and 2. The percentage is the transaction variant when RootMethodID is negative and the
        /// method variant otherwise. Count and average use the caller or called constants according
        /// to CallType.
        /// </summary>
        protected internal IMsrProps CreateDefaultMsrProps()
        {
            IMsrProps RESULT = default;
            RESULT = new TMsrProps();
            RESULT.Add(0, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_MSR);
            if (FTreeProps.RootMethodID < 0)
            {
                RESULT.Add(8, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_PERCENT_TRANSACTION);
            }
            else
            {
                RESULT.Add(8, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_PERCENT_METHOD);
            }
            if (FTreeProps.CallType == TTreeCallType.tctCaller)
            {
                RESULT.Add(3, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_COUNT_CALLER);
                RESULT.Add(2, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_AVG_CALLER);
            }
            else
            {
                RESULT.Add(3, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_COUNT_CALLED);
                RESULT.Add(2, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_AVG_CALLED);
            }
            return RESULT;
        }
        IMsrProps IMsrInfosCfg.CreateDefaultMsrProps()
        {
            return CreateDefaultMsrProps();
        }
        /// <summary>
        /// Like CreateDefaultMsrProps, but adds the full caller or called set under 2 to 7 and 9
        /// (average, count, min, max, std, percent, total), plus the transaction or method
        /// percentage under 8.
        /// </summary>
        protected internal IMsrProps CreateDefaultAllMsrProps()
        {
            IMsrProps RESULT = default;
            RESULT = new TMsrProps();
            RESULT.Add(0, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_MSR);
            if (FTreeProps.CallType == TTreeCallType.tctCaller)
            {
                RESULT.Add(2, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_AVG_CALLER);
                RESULT.Add(3, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_COUNT_CALLER);
                RESULT.Add(4, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_MIN_CALLER);
                RESULT.Add(5, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_MAX_CALLER);
                RESULT.Add(6, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_STD_CALLER);
                RESULT.Add(7, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_PERCENT_CALLER);
                RESULT.Add(9, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_TOTAL_VAL_CALLER);
            }
            else
            {
                RESULT.Add(2, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_AVG_CALLED);
                RESULT.Add(3, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_COUNT_CALLED);
                RESULT.Add(4, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_MIN_CALLED);
                RESULT.Add(5, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_MAX_CALLED);
                RESULT.Add(6, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_STD_CALLED);
                RESULT.Add(7, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_PERCENT_CALLED);
                RESULT.Add(9, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_TOTAL_VAL_CALLED);
            }
            if (FTreeProps.RootMethodID < 0)
            {
                RESULT.Add(8, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_PERCENT_TRANSACTION);
            }
            else
            {
                RESULT.Add(8, SARMMsrInfo.Units.SARMMsrInfo.MSR_PROP_PERCENT_METHOD);
            }
            return RESULT;
        }
        IMsrProps IMsrInfosCfg.CreateDefaultAllMsrProps()
        {
            return CreateDefaultAllMsrProps();
        }
        /// <summary>
        /// Rebuilds the tree from scratch. The tree is cleared, then each chart data is configured
        /// from FTreeProps, refreshed when DataChanged is set, and asked for its series. Each
        /// series point holds a path ID, and the matching node receives that point's statistics,
        /// being created first if absent. After all chart data, the tree is reshaped around the
        /// root method when RootMethodID is not negative. SetPercents then runs last, on the final
        /// tree.
        /// </summary>
        public void Refresh()
        {
            {
                TMsrTreeItem CurrMsrTreeItemInOriginalMsrsTree = default, CurrPrevMsrTreeItemInOriginalMsrsTree = default;
                TList OldParentTreeItems = new TList();
                TList OldTreeItems = new TList();
                int j, k;
                TSARMValStats CurrData = default;
                FMsrInfosForMsrsTree.MsrsTree.Clear();
                try
                {
                    int for_limit, FOR_;
                    FOR_ = 0;
                    for_limit = (FChartDatas != null ? FChartDatas.Length : 0) - 1;
                    if (FOR_ <= for_limit)
                        do
                        {
                            // Settings go in first, so the DataChanged test and UpdateSeriesInfo
                            // below run against the current filters.
                            SetChartDataSettings(FChartDatas[FOR_]);
                            bool Exception = false;
                            TLra_SeriesInfo SeriesInfo = null;
                            // Any exception from the refresh or the series update, including
                            // ELra_NoDataException, is swallowed and only makes this chart data
                            // contribute nothing.
                            try
                            {
                                if (FChartDatas[FOR_].DataChanged)
                                    FChartDatas[FOR_].Refresh();
                                SeriesInfo = FChartDatas[FOR_].UpdateSeriesInfo(FChartDatas[FOR_].BaseDisplayOptions);
                            }
                            catch (ELra_NoDataException)
                            {
                                Exception = true;
                            }
                            catch (System.Exception)
                            {
                                Exception = true;
                            }
                            if (!(SeriesInfo == null || Exception))
                            {
                                for (j = 0; j < SeriesInfo.SeriesList.Count; j++)
                                {
                                    TLra_Series Series = SeriesInfo.SeriesList[j];
                                    for (k = 0; k < Series.Count; k++)
                                    {
                                        // Series[k] is used as a path ID into this tree's map.
                                        CurrMsrTreeItemInOriginalMsrsTree = FMsrInfosForMsrsTree.MsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(Series[k]);
                                        // For a missing node, the path is copied from the global
                                        // tree. The climb collects the global node and its
                                        // ancestors in OldTreeItems, and the matching local node
                                        // for each in OldParentTreeItems at the same index;
                                        // entries stay null until the first ancestor already
                                        // present ends the climb. This needs the path ID to exist
                                        // in GMsrsTree with some ancestor already in this tree.
                                        if (CurrMsrTreeItemInOriginalMsrsTree == null)
                                        {
                                            OldParentTreeItems.Clear();
                                            OldTreeItems.Clear();
                                            CurrPrevMsrTreeItemInOriginalMsrsTree = MsrsTree.Units.MsrsTree.GMsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(Series[k]);
                                            OldParentTreeItems.Add(null);
                                            OldTreeItems.Add(CurrPrevMsrTreeItemInOriginalMsrsTree);
                                            do
                                            {
                                                CurrPrevMsrTreeItemInOriginalMsrsTree = CurrPrevMsrTreeItemInOriginalMsrsTree.Parent;
                                                CurrMsrTreeItemInOriginalMsrsTree = FMsrInfosForMsrsTree.MsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(CurrPrevMsrTreeItemInOriginalMsrsTree.PathId);
                                                OldTreeItems.Add(CurrPrevMsrTreeItemInOriginalMsrsTree);
                                                OldParentTreeItems.Add(CurrMsrTreeItemInOriginalMsrsTree);
                                            } while (CurrMsrTreeItemInOriginalMsrsTree == null);
                                            // Rebuilds the path top-down: each round adds a child
                                            // under the last local node, copies the global node
                                            // just below into it, and drops the last pair.
                                            // Example: global R-A-B with only R local gives
                                            // OldTreeItems B,A,R and parents null,null,R'. Round
                                            // one adds A' under R', round two adds B' under A',
                                            // leaving one pair and
                                            // CurrMsrTreeItemInOriginalMsrsTree at B'.
                                            while (OldParentTreeItems.Count - 1 > 0)
                                            {
                                                CurrMsrTreeItemInOriginalMsrsTree = (OldParentTreeItems.get_Items(OldParentTreeItems.Count - 1) as TMsrTreeItem).AddChild();
                                                OldParentTreeItems.set_Items(OldParentTreeItems.Count - 2, CurrMsrTreeItemInOriginalMsrsTree);
                                                CurrPrevMsrTreeItemInOriginalMsrsTree = (OldTreeItems.get_Items(OldTreeItems.Count - 2) as TMsrTreeItem);
                                                CurrMsrTreeItemInOriginalMsrsTree.PathId = CurrPrevMsrTreeItemInOriginalMsrsTree.PathId;
                                                CurrMsrTreeItemInOriginalMsrsTree.Loaded = true;
                                                CurrMsrTreeItemInOriginalMsrsTree.MsrData.Assign(CurrPrevMsrTreeItemInOriginalMsrsTree.MsrData);
                                                CurrMsrTreeItemInOriginalMsrsTree.MsrTypeCode = CurrPrevMsrTreeItemInOriginalMsrsTree.MsrTypeCode;
                                                CurrMsrTreeItemInOriginalMsrsTree.EventType = CurrPrevMsrTreeItemInOriginalMsrsTree.EventType;
                                                CurrMsrTreeItemInOriginalMsrsTree.MsrID = CurrPrevMsrTreeItemInOriginalMsrsTree.MsrID;
                                                // RefItem keeps a link from the copy back to its
                                                // node in the global tree. MsrData2 is copied only
                                                // when present, and nodes without it are skipped
                                                // below.
                                                CurrMsrTreeItemInOriginalMsrsTree.RefItem = CurrPrevMsrTreeItemInOriginalMsrsTree;
                                                if (CurrPrevMsrTreeItemInOriginalMsrsTree.MsrData2 != null)
                                                {
                                                    CurrMsrTreeItemInOriginalMsrsTree.MsrData2 = CurrPrevMsrTreeItemInOriginalMsrsTree.MsrData2.Clone();
                                                }
                                                OldParentTreeItems.Delete(OldParentTreeItems.Count - 1);
                                                OldTreeItems.Delete(OldTreeItems.Count - 1);
                                            }
                                        }
                                        // Nodes without MsrData2 receive no statistics.
                                        if (CurrMsrTreeItemInOriginalMsrsTree == null || CurrMsrTreeItemInOriginalMsrsTree.MsrData2 == null)
                                            continue;
                                        ISARMMsrData MsrData = (ISARMMsrData)((object)CurrMsrTreeItemInOriginalMsrsTree.MsrData2);
                                        // Each series point supplies the mean (Val), count, min,
                                        // max and sum of squares; Sum is rebuilt as mean times
                                        // count.
                                        CurrData.Val = Series.YValues[k];
                                        CurrData.Count = Series.YCountValues[k];
                                        CurrData.Min = Series.YMinValues[k];
                                        CurrData.Max = Series.YMaxValues[k];
                                        CurrData.Sum = CurrData.Val * CurrData.Count;
                                        CurrData.SS = Series.YSqrValues[k];
                                        if (CurrData.Count > 0)
                                        {
                                            // Standard deviation is sqrt(SS/Count - mean²). For
                                            // values 2 and 4, SS 20, Count 2 and mean 3 give 10 -
                                            // 9 = 1, so Std is 1. A non-positive result becomes 0,
                                            // and Count 0 also gives 0.
                                            CurrData.Std = CurrData.SS / (double)CurrData.Count - CurrData.Val * CurrData.Val;
                                            if (CurrData.Std > 0)
                                            {
                                                CurrData.Std = System.Math.Sqrt(CurrData.Std);
                                            }
                                            else
                                            {
                                                CurrData.Std = 0;
                                            }
                                        }
                                        else
                                        {
                                            CurrData.Std = 0;
                                        }
                                        // The assignment replaces the node's stats, so when the
                                        // same path ID comes up again in a later series or chart
                                        // data, the later values win.
                                        MsrData.Val = CurrData;
                                    }
                                }
                            }
                        } while (FOR_++ != for_limit);
                }
                finally
                {
                    // The scratch lists are freed even when the loop throws; exceptions raised
                    // outside the inner try still propagate.
                    OldParentTreeItems.Free();
                    OldTreeItems.Free();
                }
                // A negative RootMethodID means no root method is selected, and the tree keeps its
                // series shape. With tctCaller, the method's call chains are merged below it; any
                // other call type builds its caller stack.
                if (FTreeProps.RootMethodID >= 0)
                {
                    if (FTreeProps.CallType == TTreeCallType.tctCaller)
                    {
                        ConvertToMethodChainCalls();
                    }
                    else
                    {
                        ConvertToMethodCallStack();
                    }
                }
                // Percentages are computed on the final tree, after any reshaping.
                SetPercents();
            }
        }
        /// <summary>
        /// Set by Dispose, so a second call does nothing.
        /// </summary>
        protected internal bool Disposed_ = default;
        [Browsable(false)]
        public IMsrInfos MsrInfos
        {
            get
            {
                IMsrInfos RESULT = default;
                IMsrInfos TempResult;
                TempResult = GetMsrInfos();
                RESULT = TempResult;
                return RESULT;
            }
        }
        /// <summary>
        /// Setting TreeProps goes through SetTreeProps and so triggers a full Refresh.
        /// </summary>
        [Browsable(false)]
        public TTreeProps TreeProps
        {
            get
            {
                TTreeProps RESULT = default;
                TTreeProps TempResult;
                TempResult = GetTreeProps();
                RESULT = TempResult;
                return RESULT;
            }
            [param: In]
            set
            {
                SetTreeProps(value);
            }
        }
        /// <summary>
        /// Free, FieldAddress and Dispatch forward to TObjectHelper with this instance.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Returns the child's total (Val × Count) as a percentage of the parent's total. A value
        /// at or below -1E100 on either side gives 0, and a parent total at or below 1E-10 gives
        /// 100. Example: a child of 2 × 5 = 10 under a parent of 4 × 10 = 40 gives 25.
        /// </summary>
        private static double nl(double ChildVal, double ChildCount, double ParentVal, double ParentCount)
        {
            double RESULT = default;
            double _tmpreal;
            if (ChildVal <= -1E100 || ParentVal <= -1E100)
            {
                RESULT = 0;
            }
            else
            {
                _tmpreal = ParentVal * ParentCount;
                if (_tmpreal > 1E-10)
                {
                    _tmpreal = ChildVal * ChildCount / _tmpreal * 100;
                    RESULT = _tmpreal;
                }
                else
                {
                    RESULT = 100;
                }
            }
            return RESULT;
        }
    }
}
