/*
 * Builds a measurement tree for a J2EE call-tree view from a set of chart data sources, under the
 * tree properties held in FTreeProps. Refresh runs the whole pipeline. It applies the origin
 * filter and time window to each chart data source and reads their series. For each series value
 * it finds or creates the matching tree item, copying any missing ancestors from the global tree,
 * and stores value statistics on it. When a root method is set, one of the two Convert methods
 * then replaces the tree with a reshaped one, and SetPercents finally derives the parent and root
 * percentages and the hottest-path flags. The tree is swapped in place on the shared
 * FMsrInfosForMsrsTree object, so readers going through MsrInfos always see the latest result.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

using LraChartData;
using ValuesData;
using LraSeries;
using LraConstants.Units;
using MsrInfo;
using MsrsTree;
using MsrsTree.Units;
using J2EEMsrInfo.Units;

namespace J2EEMsrInfo
{
    [TUnitName("J2EEMsrInfo")]
    public partial class TJ2EEMsrInfosCfg : IJ2EEMsrInfosCfg, IMsrInfosCfg, IDisposable
    {
        /// <summary>
        /// Owns the tree that Refresh rebuilds. The Convert methods replace its MsrsTree with a new
        /// instance.
        /// </summary>
        internal TMsrInfosForMsrsTree     FMsrInfosForMsrsTree;
        /// <summary>
        /// Points to the same object as FMsrInfosForMsrsTree (set in the constructor), exposed
        /// through the IMsrInfos interface.
        /// </summary>
        internal IMsrInfos                FMsrInfos;
        /// <summary>
        /// Drives every rebuild: the origin filter and dimension values, the time window (ForX,
        /// Gran), RootMethodID and CallType.
        /// </summary>
        internal TTreeProps               FTreeProps;
        /// <summary>
        /// Set once Dispose has run, so later Dispose calls do nothing.
        /// </summary>
        protected internal bool           Disposed_;

        /// <summary>
        /// Pushes the configured filters into one chart data source before it is read. Refresh
        /// calls it for each source.
        /// </summary>
        internal void SetChartDataSettings(TLra_ChartData ChartData)
        {
            TStringList StrList = new TStringList();
           
            StrList.Add(LraConstants.Units.LraConstants.J2EE_SERVER_DIM_NAME);
            StrList.Add(LraConstants.Units.LraConstants.J2EE_VM_DIM_NAME);
            StrList.Add(LraConstants.Units.LraConstants.J2EE_LAYER_DIM_NAME);
            StrList.Add(LraConstants.Units.LraConstants.J2EE_CLASS_DIM_NAME);
            StrList.Add(LraConstants.Units.LraConstants.J2EE_METHOD_DIM_NAME);

            // Copies the origin filter and origin dimension values from the tree properties onto
            // the chart data.
            ChartData.CopyFilterVals(FTreeProps.OriginFilter, true, FTreeProps.OriginMsrDimVals, null);
            StrList.Free();
               
            // Reads the current time window so it can be compared with the configured one.
            double dscrStartFilter = 0, dscrFinishFilter = 0;
            ChartData.GetTimeFilter(ref dscrStartFilter, ref dscrFinishFilter);

            // The window is [ForX, ForX + Gran], e.g. ForX = 100, Gran = 60 gives 100..160.
            // SetTimeFilter is called only when either bound differs from the chart data's current
            // window.
            if ((FTreeProps.ForX != dscrStartFilter) ||
                (FTreeProps.ForX + FTreeProps.Gran) != dscrFinishFilter)
                ChartData.SetTimeFilter(FTreeProps.ForX, FTreeProps.ForX + FTreeProps.Gran, true);
        }

        /// <summary>
        /// Rebuilds the tree as a forward call chain rooted at RootMethodID. Every transaction
        /// occurrence of that method not already inside a copied subtree is merged into one new
        /// root, and their subtrees are merged by matching (MsrID, MsrTypeCode) at each depth.
        /// </summary>
        internal void ConvertToMethodChainCalls()
        {
            TMsrTreeItem itm, monitorItem, itmCopy;
            // The result is built here and only replaces the current tree at the end, so the walk
            // reads the old tree undisturbed.
            TMsrsTree newMsrsTree = new TMsrsTree();

            itm = FMsrInfosForMsrsTree.MsrsTree.TopItem();

            // nonVistedRootItem is the root-method occurrence whose subtree is being copied.
            // monitorItem is the node in the new tree that lines up with itm, and it is null while
            // the walk is outside any copied subtree.
            TMsrTreeItem nonVistedRootItem = null;
            monitorItem = null;
            TMsrTreeItem itmRoot = null;

            // Pre-order walk: go to the first child, or else climb to the nearest ancestor that
            // has a next sibling and move on to that sibling.
            if (itm != null)
            {
                do
                {
                    // Only starts a new copy when not already inside one, so nested occurrences of
                    // the root method are merged as ordinary descendants rather than re-rooted.
                    if ((monitorItem == null) &&
                             (itm.MsrID == FTreeProps.RootMethodID) &&
                             (itm.MsrTypeCode == MsrsTree.TMsrTypeCode.mtcTransaction))
                    {
                        // Remembers which old item opened this subtree, so that leaving it can end
                        // the copy.
                        nonVistedRootItem = itm;

                        // The first occurrence creates the single root of the new tree. Later
                        // occurrences add their values to that same root.
                        if (itmRoot == null)
                        {
                            itmRoot = newMsrsTree.Root.AddChild();
                            itmRoot.PathId = newMsrsTree.PathIDToMsrTreeItem.Count;
                            J2EEMsrInfo.Units.J2EEMsrInfo.AssignBasicMsrTreeItem(itmRoot, itm);
                        }
                        else
                            J2EEMsrInfo.Units.J2EEMsrInfo.AddValMsrTreeItem(itmRoot, itm);

                        // From here monitorItem moves with itm: it goes down when a child is
                        // matched or created, and up one level for each level itm climbs.
                        monitorItem = itmRoot;
                    }

                    // Descending keeps monitorItem where it is. The matching step below then moves
                    // it onto the child.
                    if (itm.Items.Count > 0)
                        itm = itm.Items.get_Items(0);
                    else
                    {
                        // Climb until an item with a next sibling is found. Passing the occurrence
                        // that opened the copy resets monitorItem, which ends the copied subtree.
                        if (itm != null)
                        {
                            do
                            {
                                if (object.Equals(itm, nonVistedRootItem))
                                {
                                    nonVistedRootItem = null;
                                    monitorItem = null;
                                }

                                // Items with a next sibling stop the climb. The root has no
                                // parent, so it never stops the climb, and itm becomes null once
                                // the whole tree is done.
                                if ((itm.Parent != null) && (itm.Index < itm.Parent.Items.Count - 1))
                                    break;

                                itm = itm.Parent;

                                if (monitorItem != null)
                                    monitorItem = monitorItem.Parent;

                            }
                            while (itm != null);
                        }

                        // Moving to a sibling means leaving itm's own level, so monitorItem also
                        // steps up to the shared parent before the sibling is matched under it.
                        if (itm != null)
                        {
                            if (monitorItem != null)
                                monitorItem = monitorItem.Parent;
                            itm = itm.Parent.Items.get_Items(itm.Index + 1);
                        }
                    }


                    // Finds the child of monitorItem with the same MsrID and type code as itm,
                    // then merges into it or creates it. Either way, that node becomes the new
                    // monitorItem.
                    if (monitorItem != null)
                    {
                        {
                            int i = 0;
                            TMsrTreeItem itm2 = null;
                            for (; i < monitorItem.Items.Count; i++)
                            {
                                itm2 = monitorItem.Items.get_Items(i);
                                if ((itm2.MsrID == itm.MsrID) &&
                                      (itm2.MsrTypeCode == itm.MsrTypeCode))
                                    break;
                            }

                            // The loop can end with itm2 holding the last child checked, so it is
                            // cleared when the search runs past the end without a match.
                            if (i >= monitorItem.Items.Count)
                                itm2 = null;

                            if (itm2 != null)
                            {
                                monitorItem = itm2;
                                J2EEMsrInfo.Units.J2EEMsrInfo.AddValMsrTreeItem(monitorItem, itm);
                            }
                            else
                            {
                                // A new node takes its PathId from the new tree's current path ID
                                // count, and copies its basic fields from the old item.
                                itmCopy = monitorItem.AddChild();

                                monitorItem = itmCopy;
                                monitorItem.PathId = newMsrsTree.PathIDToMsrTreeItem.Count;
                                J2EEMsrInfo.Units.J2EEMsrInfo.AssignBasicMsrTreeItem(monitorItem, itm);
                            }
                        }
                    }
                }
                while (itm != null);
            }

            // Swaps in the rebuilt tree. The old one is no longer referenced here.
            FMsrInfosForMsrsTree.MsrsTree = newMsrsTree;
        }

        /// <summary>
        /// Rebuilds the tree as an inverted call stack. All transaction occurrences of RootMethodID
        /// merge into one root. Below it hang each occurrence's callers, nearest first, e.g. an old
        /// path A→B→M becomes M→B→A.
        /// </summary>
        internal void ConvertToMethodCallStack()
        {
            TMsrTreeItem itm, itmChild;
            TMsrsTree newMsrsTree = new TMsrsTree();
            TMsrTreeItem itmRoot = null, monitorItem, nonVistedRootItem;

            monitorItem = null;
            nonVistedRootItem = null;
            itm = FMsrInfosForMsrsTree.MsrsTree.TopItem();
            if (itm != null)
            {
                do
                {
                    // Unlike the chain view, every occurrence counts here, including occurrences
                    // nested inside another one.
                    if ((FTreeProps.RootMethodID == itm.MsrID) &&
                          (itm.MsrTypeCode == MsrsTree.TMsrTypeCode.mtcTransaction))
                    {
                        if (itmRoot == null)
                        {
                            itmRoot = newMsrsTree.Root.AddChild();
                            itmRoot.PathId = newMsrsTree.PathIDToMsrTreeItem.Count;
                            J2EEMsrInfo.Units.J2EEMsrInfo.AssignBasicMsrTreeItem(itmRoot, itm);
                        }
                        else
                            J2EEMsrInfo.Units.J2EEMsrInfo.AddValMsrTreeItem(itmRoot, itm);

                        // itmChild walks down the new tree as the caller chain is matched or built
                        // under the root.
                        itmChild = itmRoot;

                        // The caller chain is added only when this occurrence's parent differs
                        // from the parent of the occurrence handled last. A repeat under the same
                        // parent adds to the root alone.
                        if (!object.Equals(itm.Parent, nonVistedRootItem))
                        {
                            nonVistedRootItem = itm.Parent;

                            // Climbs the old ancestors from the direct caller upward and stops at
                            // the first item whose PathId is -1, without copying that item.
                            for (monitorItem = nonVistedRootItem; monitorItem.PathId != -1; monitorItem = monitorItem.Parent)
                            {
                                int i = 0;
                                TMsrTreeItem itm2 = null;
                                for (; i < itmChild.Items.Count; i++)
                                {
                                    itm2 = itmChild.Items.get_Items(i);
                                    if ((itm2.MsrID == monitorItem.MsrID) &&
                                         (itm2.MsrTypeCode == monitorItem.MsrTypeCode))
                                        break;
                                }
                                if (i >= itmChild.Items.Count)
                                    itm2 = null;

                                // A new caller node gets its identity from the ancestor but its
                                // values from the root-method occurrence itm. A caller node that
                                // already exists has itm's values added to it instead.
                                if (itm2 == null)
                                {
                                    itm2 = itmChild.AddChild();

                                    itm2.PathId = newMsrsTree.PathIDToMsrTreeItem.Count;
                                    J2EEMsrInfo.Units.J2EEMsrInfo.AssignBasicMsrTreeItem(itm2, monitorItem);
                                    J2EEMsrInfo.Units.J2EEMsrInfo.AssignValMsrTreeItem(itm2, itm);
                                }
                                else
                                    J2EEMsrInfo.Units.J2EEMsrInfo.AddValMsrTreeItem(itm2, itm);

                                itmChild = itm2;
                            }
                        }
                    }

                    // Same pre-order advance as in the chain view, without any parallel position
                    // to keep in step.
                    if (itm.Items.Count > 0)
                        itm = itm.Items.get_Items(0);
                    else
                    {
                        // Climbs past last children and the parentless root. itm ends as null
                        // after the last item, which ends the outer loop.
                        while ((itm != null) &&
                                   ((itm.Parent == null) || (itm.Index >= itm.Parent.Items.Count - 1)))
                            itm = itm.Parent;

                        if (itm != null)
                            itm = itm.Parent.Items.get_Items(itm.Index + 1);
                    }
                }
                while (itm != null);
            }

            // Replaces the current tree with the inverted one.
            FMsrInfosForMsrsTree.MsrsTree = newMsrsTree;
        }

        /// <summary>
        /// Two passes over the tree in GetNext order. The first pass sets PercentParent,
        /// PercentRoot and each parent's largest child percent. The second marks the hottest path
        /// by setting IsMaxFromParent along it and HasMaxFromParent on that path's ancestors.
        /// </summary>
        internal void SetPercents()
        {
            TMsrTreeItem itm =  FMsrInfosForMsrsTree.MsrsTree.Root, parentItm, rootItm;
            TJ2EEValStats mltVal, parentMltVal, rootMlt;

            // Zeroes rootMlt so it has a defined value before the first item with data replaces
            // it.
            rootMlt.Val = 0;
            rootMlt.Count = 0;
            rootMlt.Min = 0;
            rootMlt.Max = 0;
            rootMlt.Sum = 0;
            rootMlt.SS = 0;
            rootMlt.Std = 0;
            rootMlt.PercentParent = 0;
            rootMlt.PercentRoot = 0;
            rootMlt.IsMaxFromParent = false;
            rootMlt.HasMaxFromParent = false;
            rootMlt.MaxChildPercentParent = 0;

            IJ2EEMsrData data, parentData;

            rootItm = null;
            data = null;

            if (itm != null)
            {
                do
                {
                    // Items without MsrData2 carry no statistics and are skipped in both passes.
                    if (itm.MsrData2 == null)
                        itm = itm.GetNext();
                    else
                    {
                        data = (IJ2EEMsrData)itm.MsrData2;
                        // The first item met that has data becomes the reference for every
                        // PercentRoot. Because rootMlt is taken before this item is updated, the
                        // root itself gets calcPercent(x, x), which is 100.
                        if (rootItm == null)
                        { 
                            rootItm = itm;
                            rootMlt = data.Val;
                        }
                            
                        parentItm = itm.Parent;
                        if ((itm.Parent != null) && (itm.Parent.MsrData2 != null))
                            parentData = (IJ2EEMsrData)parentItm.MsrData2;
                        else
                            parentData = null;

                        // Clears the flags and the child maximum. A child raises its parent's
                        // maximum only after the parent has been reset, which holds when GetNext
                        // yields a parent before its children.
                        mltVal = data.Val;
                        mltVal.IsMaxFromParent = false;
                        mltVal.HasMaxFromParent = false;
                        mltVal.MaxChildPercentParent = 0;

                        if (parentData != null)
                        {
                            parentMltVal = parentData.Val;

                            // Percent of the parent's total that this item's total makes up (see
                            // calcPercent).
                            mltVal.PercentParent = calcPercent(mltVal.Val, mltVal.Count, parentMltVal.Val, parentMltVal.Count);

                            // Uses >=, so a child that ties the current maximum also writes it.
                            // Each parent ends with the largest PercentParent among its children.
                            if (mltVal.PercentParent >= parentMltVal.MaxChildPercentParent)
                            {
                                parentMltVal.MaxChildPercentParent = mltVal.PercentParent;
                                parentData.Val = parentMltVal;
                            }
                        }
                        else
                            mltVal.PercentParent = 0;
                            
                        // Percent of the root's total, computed the same way as PercentParent.
                        mltVal.PercentRoot = calcPercent(mltVal.Val, mltVal.Count, rootMlt.Val, rootMlt.Count);
                        data.Val = mltVal;

                        itm = itm.GetNext();
                    }
                }
                while (itm != null);
            }

            // Second pass: all maxima are final now, so the largest child of each parent can be
            // recognised.
            itm = FMsrInfosForMsrsTree.MsrsTree.Root;
            rootItm = null;
            data = null;
            
            if (itm != null)
            {
                do
                {
                    if (itm.MsrData2 == null)
                        itm = itm.GetNext();
                    else
                    {
                        data = (IJ2EEMsrData)itm.MsrData2;
                        if (rootItm == null)
                        {
                            rootItm = itm;
                            rootMlt = data.Val;
                        }
                            
                        parentItm = itm.Parent;
                        if ((itm.Parent != null) && (itm.Parent.MsrData2 != null))
                            parentData = (IJ2EEMsrData)parentItm.MsrData2;
                        else
                            parentData = null;

                        mltVal = data.Val;

                        if (parentData != null)
                        {
                            parentMltVal = parentData.Val;

                            // Only children whose PercentParent reaches the parent's maximum
                            // qualify. Ties let more than one child qualify.
                            if (mltVal.PercentParent >= parentMltVal.MaxChildPercentParent)
                            {
                                // The path starts at the children of the root item and continues
                                // only below a parent already marked, so it runs from the root
                                // down through the largest children.
                                if (parentMltVal.IsMaxFromParent ||
                                        object.Equals(itm.Parent, rootItm))
                                {
                                    mltVal.IsMaxFromParent = true;

                                    // Marks the parent and each ancestor above it with
                                    // HasMaxFromParent. The climb stops at an item without data or
                                    // at one already marked, so shared ancestors are written only
                                    // once.
                                    if (parentItm != null)
                                    {
                                        do
                                        {
                                            if (parentItm.MsrData2 == null)
                                                break;

                                            parentData = (IJ2EEMsrData)parentItm.MsrData2;
                                            parentMltVal = parentData.Val;

                                            // An already-marked ancestor means everything above it
                                            // was marked by an earlier item.
                                            if (parentMltVal.HasMaxFromParent)
                                                break;

                                            parentMltVal.HasMaxFromParent = true;
                                            parentData.Val = parentMltVal;

                                            parentItm = parentItm.Parent;
                                        }
                                        while (parentItm != null);
                                    }
                                }
                            }
                        }

                        data.Val = mltVal;

                        itm = itm.GetNext();
                    }
                }
                while (itm != null);
            }
        }

        /// <summary>
        /// Returns the child's total (value × count) as a percent of the parent's total. Example:
        /// child 2 × 5 = 10, parent 4 × 10 = 40, result 25.
        /// </summary>
        private static double calcPercent(double ChildVal, double ChildCount, double ParentVal, double ParentCount)
        {
            // Values at or below -1E100 give 0 without further computation.
            if ((ChildVal <= -1E100) || (ParentVal <= -1E100))
                return 0;

            // The parent total is checked for infinity before it is used as a divisor.
            double tmpBot = ParentVal * ParentCount;
            if (double.IsInfinity(tmpBot))
                throw new OverflowException();

            // A parent total of 1E-10 or less, including zero or negative, gives 100 instead of
            // dividing.
            if (tmpBot > 0.0000000001)
            {
                double percent = ChildVal * ChildCount / tmpBot * 100;
                if (double.IsInfinity(percent))
                    throw new OverflowException();
                return percent;
            }
            else
                return 100;
        }

        /// <summary>
        /// Returns the stored instance itself, so changes made to it skip the rebuild that
        /// SetTreeProps triggers.
        /// </summary>
        internal MsrInfo.TTreeProps GetTreeProps()
        {
            return FTreeProps;
        }

        /// <summary>
        /// Explicit interface forwarder to GetTreeProps.
        /// </summary>
        MsrInfo.TTreeProps IMsrInfosCfg.GetTreeProps()
        {
            return GetTreeProps();
        }

        #pragma warning disable 1591 // Missing XML comment for publicly visible type or member
        /// <summary>
        /// Copies the given properties into the owned instance and rebuilds the tree at once,
        /// because every stage of Refresh reads FTreeProps.
        /// </summary>
        internal void SetTreeProps([In] MsrInfo.TTreeProps Value)
        {
            FTreeProps.Assign(Value);
            Refresh();
        }
        
        void IMsrInfosCfg.SetTreeProps(MsrInfo.TTreeProps Value)
        {
            SetTreeProps(Value);
        }

        /// <summary>
        /// Builds the default column set by slot number. Slot 0 holds the measurement, slot 8 the
        /// percent, slot 2 the average and slot 3 the count.
        /// </summary>
        internal IMsrProps CreateDefaultMsrProps()
        {
            IMsrProps tmpProps = new TMsrProps();

            const int mdIdPropNum = 0;
            const int mdValPropNum = 2;
            const int mdCountPropNum = 3;
            const int mdPercentPropNum = 8;
            
            tmpProps.Add(mdIdPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_MSR);
            // A negative RootMethodID means no root method is set, so the percent is relative to
            // the transaction. Otherwise it is relative to the method.
            if (FTreeProps.RootMethodID < 0)
                tmpProps.Add(mdPercentPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_PERCENT_TRANSACTION);
            else
                tmpProps.Add(mdPercentPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_PERCENT_METHOD);

            // The transaction call type selects the caller-side average and count. Any other call
            // type selects the called-side ones.
            if (FTreeProps.CallType == TTreeCallType.ctcTransaction)
            {
                tmpProps.Add(mdCountPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_COUNT_CALLER);
                tmpProps.Add(mdValPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_AVG_CALLER);
            }
            else
            {
                tmpProps.Add(mdCountPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_COUNT_CALLED);
                tmpProps.Add(mdValPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_AVG_CALLED);
            }

            return tmpProps;
        }

        IMsrProps IMsrInfosCfg.CreateDefaultMsrProps()
        {
            return CreateDefaultMsrProps();
        }

        /// <summary>
        /// Full column set: slot 0 holds the measurement, slots 2 to 7 and 9 the average, count,
        /// min, max, std, percent and total value, and slot 8 the root percent.
        /// </summary>
        internal IMsrProps CreateDefaultAllMsrProps()
        {
            IMsrProps tmpProps = new TMsrProps();
                
            const int mdIdPropNum = 0;
            const int mdCallerValPropNum = 2;
            const int mdCallerCountPropNum = 3;
            const int mdCallerMinPropNum = 4;
            const int mdCallerMaxPropNum = 5;
            const int mdCallerStdPropNum = 6;
            const int mdCallerPercentPropNum = 7;
            const int mdPercentPropNum = 8;
            const int mdCallerTotalValPropNum = 9;

            tmpProps.Add(mdIdPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_MSR);

            if (FTreeProps.CallType == TTreeCallType.ctcTransaction)
            {
                tmpProps.Add(mdCallerValPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_AVG_CALLER);
                tmpProps.Add(mdCallerCountPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_COUNT_CALLER);
                tmpProps.Add(mdCallerMinPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_MIN_CALLER);
                tmpProps.Add(mdCallerMaxPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_MAX_CALLER);
                tmpProps.Add(mdCallerStdPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_STD_CALLER);
                tmpProps.Add(mdCallerPercentPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_PERCENT_CALLER);
                tmpProps.Add(mdCallerTotalValPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_TOTAL_VAL_CALLER);
            }
            else
            {
                tmpProps.Add(mdCallerValPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_AVG_CALLED);
                tmpProps.Add(mdCallerCountPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_COUNT_CALLED);
                tmpProps.Add(mdCallerMinPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_MIN_CALLED);
                tmpProps.Add(mdCallerMaxPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_MAX_CALLED);
                tmpProps.Add(mdCallerStdPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_STD_CALLED);
                tmpProps.Add(mdCallerPercentPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_PERCENT_CALLED);
                tmpProps.Add(mdCallerTotalValPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_TOTAL_VAL_CALLED);
            }

            // Slot 8 follows the same transaction-or-method rule as in CreateDefaultMsrProps.
            if (FTreeProps.RootMethodID < 0)
                tmpProps.Add(mdPercentPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_PERCENT_TRANSACTION);
            else
                tmpProps.Add(mdPercentPropNum, J2EEMsrInfo.Units.J2EEMsrInfo.MSR_PROP_PERCENT_METHOD);

            return tmpProps;
        }

        IMsrProps IMsrInfosCfg.CreateDefaultAllMsrProps()
        {
            return CreateDefaultAllMsrProps();
        }

        protected internal IMsrInfos GetMsrInfos()
        {
            return FMsrInfos;
        }

        IMsrInfos IMsrInfosCfg.GetMsrInfos()
        {
            return GetMsrInfos();
        }

        /// <summary>
        /// Builds a new configuration with copied tree properties and the same number of chart data
        /// sources, then refreshes it so its tree is built from its own sources.
        /// </summary>
        protected internal IMsrInfosCfg Clone()
        {
            TJ2EEMsrInfosCfg RetVal = new TJ2EEMsrInfosCfg();          
              
            RetVal.FTreeProps.Assign(this.FTreeProps);

            // A null source array becomes an empty array in the clone.
            int count = (this.FChartDatas != null) ? this.FChartDatas.Length : 0;
            RetVal.FChartDatas = new TLra_ChartData[count];

            // Each clone entry is a new TLra_SingleChartData constructed from the matching source.
            for (int i = 0; i < count; i++)
                RetVal.FChartDatas[i] = new TLra_SingleChartData(this.FChartDatas[i]);

            // Without this call the clone's tree would stay empty until its next Refresh.
            RetVal.Refresh();
            return RetVal;
        }

        IMsrInfosCfg IMsrInfosCfg.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Starts with an empty tree and empty tree properties. No chart data is read until Refresh
        /// runs.
        /// </summary>
        public TJ2EEMsrInfosCfg()
        {
            FMsrInfosForMsrsTree = new TMsrInfosForMsrsTree();
            FMsrInfosForMsrsTree.MsrsTree = new TMsrsTree();
            // Both fields name one object, so the interface view always reflects the tree that
            // Refresh or the Convert methods install.
            FMsrInfos = FMsrInfosForMsrsTree;
            FTreeProps = new TTreeProps();
        }

        /// <summary>
        /// Removes each chart data source from the database and frees it, then drops the tree
        /// references and frees the tree properties.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // A null source array is treated as empty.
                int count = (FChartDatas != null) ? FChartDatas.Length : 0;
                for (int i = 0; i < count; i++)
                {
                    FChartDatas[i].RemoveFromDataBase();
                    FChartDatas[i].Free();
                }

                // After this, Refresh and the Convert methods would dereference null, so the
                // object must not be used once disposed.
                FMsrInfosForMsrsTree = null;
                FMsrInfos = null;
                FTreeProps.Free();

                Disposed_ = true;
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch, in this order: apply filters to each source, load series
        /// values into tree items, reshape the tree when a root method is set, then compute the
        /// percentages.
        /// </summary>
        public void Refresh()
        {
            // Clears the existing tree first, so items appear only for values present in this
            // refresh.
            FMsrInfosForMsrsTree.MsrsTree.Clear();

            TMsrTreeItem item, item2;
            TList items = new TList();
            TList itemParents = new TList();
            int i, j, k;
            TLra_SeriesInfo info;
            TLra_Series series;
            IJ2EEMsrData data;
            TJ2EEValStats val = default(TJ2EEValStats);

            try
            {
                int count = (FChartDatas != null) ? FChartDatas.Length : 0;
                for (i = 0; i < count; i++)
                {
                    // Filters must be applied before the data is refreshed and read, so the series
                    // reflect the configured window.
                    SetChartDataSettings(FChartDatas[i]);

                    bool DataHasError = false;
                    info = null;

                    try
                    {
                        // Reloads only sources marked as changed. Any exception here or in
                        // UpdateSeriesInfo marks the source as failed, and its values are skipped
                        // without stopping the other sources.
                        if (FChartDatas[i].DataChanged == true)
                            FChartDatas[i].Refresh();

                        info = FChartDatas[i].UpdateSeriesInfo(FChartDatas[i].BaseDisplayOptions);
                    }
#pragma warning disable 0168
                    catch (ELra_NoDataException E)
                    {
                        DataHasError = true;
                    }
                    catch (Exception)
                    {
                        DataHasError = true;
                    }
#pragma warning restore 0168

                    // Each series value at index k is used as a path ID. Its tree item then
                    // receives the statistics at the same index.
                    if ((info != null) && (!DataHasError))
                    {
                        int seriesCount = info.SeriesList.Count;
                        for (j = 0; j < seriesCount; j++)
                        {
                            series = info.SeriesList[j];

                            int valuesCount = series.Count;
                            for (k = 0; k < valuesCount; k++)
                            {
                                item = FMsrInfosForMsrsTree.MsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(series[k]);
                                // A missing item is built from the global tree. The lookup climbs
                                // parents from the global item until it finds one whose path ID
                                // already exists in this tree, then creates the missing levels
                                // top-down.
                                if (item == null)
                                {
                                    items.Clear();
                                    itemParents.Clear();

                                    // items holds the local item for each level (null where
                                    // missing) and itemParents holds the global item for the same
                                    // level. Both start at the leaf.
                                    item2 = MsrsTree.Units.MsrsTree.GMsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(series[k]);

                                    items.Add(null);
                                    itemParents.Add(item2);

                                    // Stops at the first ancestor already present here. Example:
                                    // leaf L, parents P and G, G present: items = [null, null, G']
                                    // and itemParents = [L, P, G].
                                    do
                                    {
                                        item2 = item2.Parent;
                                        item = FMsrInfosForMsrsTree.MsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(item2.PathId);
                                        itemParents.Add(item2);
                                        items.Add(item);
                                    }
                                    while (item == null);

                                    // Each pass creates a child under the deepest present local
                                    // item, copies the next global item into it and pops one
                                    // level. In the example, P' is created under G', then L' under
                                    // P', leaving item = L'.
                                    while (items.Count - 1 > 0)
                                    {
                                        item = (items.get_Items(items.Count - 1) as TMsrTreeItem).AddChild();
                                        items.set_Items(items.Count - 2, item);

                                        item2 = itemParents.get_Items(itemParents.Count - 2) as TMsrTreeItem;

                                        item.PathId = item2.PathId;
                                        item.Loaded = true;
                                        item.MsrData.Assign(item2.MsrData);
                                        item.MsrTypeCode = item2.MsrTypeCode;
                                        item.EventType = item2.EventType;
                                        item.MsrID = item2.MsrID;
                                        // The new item keeps the global item's path ID and a
                                        // reference back to it. MsrData2 is cloned so that values
                                        // stored here do not land on the global item.
                                        item.RefItem = item2;

                                        if (item2.MsrData2 != null)
                                            item.MsrData2 = item2.MsrData2.Clone();

                                        items.Delete(items.Count - 1);
                                        itemParents.Delete(itemParents.Count - 1);
                                    }
                                }

                                // Items without MsrData2 cannot hold statistics, so their values
                                // are dropped.
                                if ((item == null) || (item.MsrData2 == null))
                                    continue;
                                data = (IJ2EEMsrData)item.MsrData2;

                                val.Val = series.YValues[k];
                                val.Count = series.YCountValues[k];
                                val.Min = series.YMinValues[k];
                                val.Max = series.YMaxValues[k];
                                // Sum is rebuilt as average × count. An infinite result throws;
                                // the exception is not caught here and leaves Refresh after the
                                // lists are freed.
                                val.Sum = val.Val * val.Count;
                                if (double.IsInfinity(val.Sum))
                                    throw new OverflowException();
                                val.SS = series.YSqrValues[k];

                                // Std = sqrt(SS / Count − Val²), e.g. Count 4, Val 3, SS 40 gives
                                // 10 − 9 = 1 and Std 1. A zero count gives 0.
                                if (val.Count > 0)
                                {
                                    val.Std = val.SS / val.Count - val.Val * val.Val;
                                    if (double.IsInfinity(val.Std))
                                        throw new OverflowException();
                                    // Rounding can make the difference slightly negative, and such
                                    // values are clamped to 0 instead of being passed to Sqrt.
                                    if (val.Std > 0)
                                        val.Std = Borland.Delphi.Units.System.Sqrt(val.Std);
                                    else
                                        val.Std = 0;
                                }
                                else
                                    val.Std = 0;

                                data.Val = val;
                            }
                        }
                    }
                }
            }
            finally
            {
                // The temporary lists are freed even when an overflow exception leaves the loop.
                items.Free();
                itemParents.Free();
            }

            // A root method switches the tree to a chain view for the transaction call type, or to
            // a call-stack view otherwise. A negative ID leaves the tree as loaded.
            if (FTreeProps.RootMethodID >= 0)
            {
                if (FTreeProps.CallType == TTreeCallType.ctcTransaction)
                    ConvertToMethodChainCalls();
                else
                    ConvertToMethodCallStack();
            }

            // Percentages run last, so they describe the final, possibly reshaped, tree.
            SetPercents();
        }

        /// <summary>
        /// Read-only view of the shared tree object.
        /// </summary>
        [Browsable(false)]
        public IMsrInfos MsrInfos
        {
            get 
            {
                return GetMsrInfos();
            }
        }

        /// <summary>
        /// Setting this property rebuilds the tree through SetTreeProps. Getting it returns the
        /// live instance.
        /// </summary>
        [Browsable(false)]
        public TTreeProps TreeProps
        {
            get
            {
                return GetTreeProps();
            }
            [param: In]
            set
            {	
                SetTreeProps(value);
            }
        }
    }
}
