/*
 * Supplies SARM measurement helpers for the measurements tree: copying tree items, merging their
 * value statistics, building the configuration object, and factories for method, transaction and
 * request data. Value statistics live on each item's MsrData2, reached through ISARMMsrData. The
 * value copy and merge helpers return without changes when either item lacks that data. The static
 * constructor forces its dependency units in order and then registers the three factories with
 * MsrsTree's GRegisteredCreateMsrData, keyed by measurement type code. NOVAL marks a statistics
 * value that has not been set.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using LRTypes.Units;
using LraChartData;
using LraChartData.Units;
using LraSeries.Units;
using MsrInfo;
using MsrInfo.Units;
using MsrsTree;
using MsrsTree.Units;

namespace SARMMsrInfo.Units
{
    /// <summary>
    /// Module: S_sarmmsrinfo.pas
    /// Project: ChartUI
    /// Model: Analysis
    /// Description: This unit manages the common SARM Services msrs info. 
    /// </summary>
    public sealed class SARMMsrInfo
    {
        /// <summary>
        /// Sentinel for an unset statistic. AddValMsrTreeItem treats any Val at or below it as
        /// empty, so real values must stay above -1e+100 to be merged.
        /// </summary>
        public const double NOVAL = -1e+100;

        /// <summary>
        /// The keys follow the class-name, colon, constant-name scheme. AVG, COUNT, MIN, MAX, STD,
        /// PERCENT and TOTAL_VAL come in CALLER and CALLED pairs, with two extra PERCENT keys and a
        /// plain MSR key.
        /// </summary>
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_MSR = "SARMMsrInfo:MSR_PROP_MSR";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_AVG_CALLER = "SARMMsrInfo:MSR_PROP_AVG_CALLER";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_AVG_CALLED = "SARMMsrInfo:MSR_PROP_AVG_CALLED";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_COUNT_CALLER = "SARMMsrInfo:MSR_PROP_COUNT_CALLER";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_COUNT_CALLED = "SARMMsrInfo:MSR_PROP_COUNT_CALLED";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_MIN_CALLER = "SARMMsrInfo:MSR_PROP_MIN_CALLER";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_MIN_CALLED = "SARMMsrInfo:MSR_PROP_MIN_CALLED";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_MAX_CALLER = "SARMMsrInfo:MSR_PROP_MAX_CALLER";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_MAX_CALLED = "SARMMsrInfo:MSR_PROP_MAX_CALLED";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_STD_CALLER = "SARMMsrInfo:MSR_PROP_STD_CALLER";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_STD_CALLED = "SARMMsrInfo:MSR_PROP_STD_CALLED";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_PERCENT_CALLER = "SARMMsrInfo:MSR_PROP_PERCENT_CALLER";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_PERCENT_CALLED = "SARMMsrInfo:MSR_PROP_PERCENT_CALLED";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_PERCENT_TRANSACTION = "SARMMsrInfo:MSR_PROP_PERCENT_TRANSACTION";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_PERCENT_METHOD = "SARMMsrInfo:MSR_PROP_PERCENT_METHOD";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_TOTAL_VAL_CALLER = "SARMMsrInfo:MSR_PROP_TOTAL_VAL_CALLER";
        [TResourceKeyStringAttribute()]
        public const string MSR_PROP_TOTAL_VAL_CALLED = "SARMMsrInfo:MSR_PROP_TOTAL_VAL_CALLED";

        //---------------------------------------------------------------------------

        internal static void AssignBasicMsrTreeItem(TMsrTreeItem Dst, TMsrTreeItem Src)
        {
            // Copies data and identity from Src into an existing Dst. Dst is marked Loaded
            // whatever Src's own state is. When Src has no MsrData2, Dst keeps whatever MsrData2
            // it already had instead of being cleared.
            Dst.MsrData.Assign(Src.MsrData);
            if (Src.MsrData2 != null)
                Dst.MsrData2 = Src.MsrData2.Clone();
            Dst.MsrID = Src.MsrID;
            Dst.MsrTypeCode = Src.MsrTypeCode;
            Dst.Loaded = true;
            Dst.EventType = Src.EventType;
        }

        //---------------------------------------------------------------------------

        internal static void AssignValMsrTreeItem(TMsrTreeItem ToMsr, TMsrTreeItem FromMsr)
        {
            // A null MsrData2 casts to null and is caught by the guard below, so nothing is copied
            // if either item lacks SARM data. A non-null object that does not implement
            // ISARMMsrData throws InvalidCastException.
            var ToSARMMsrData = (ISARMMsrData)(ToMsr.MsrData2);
            var FromSARMMsrData = (ISARMMsrData)(FromMsr.MsrData2);
            if ((ToSARMMsrData == null) || (FromSARMMsrData == null))
                return;
            // Assigns the val
            ToSARMMsrData.Val = FromSARMMsrData.Val;
        }

        //---------------------------------------------------------------------------

        internal static void AddValMsrTreeItem(TMsrTreeItem ToMsr, TMsrTreeItem FromMsr)
        {
            // Merges FromMsr's statistics into ToMsr's. Count, Sum and SS are added and Min/Max
            // are widened. Val and Std are then recomputed from the merged totals rather than
            // combined directly.
            var ToSARMMsrData = (ISARMMsrData)(ToMsr.MsrData2);
            var FromSARMMsrData = (ISARMMsrData)(FromMsr.MsrData2);
            if ((ToSARMMsrData == null) || (FromSARMMsrData == null))
                return;
            // Res is edited as a local and assigned back to ToSARMMsrData.Val at the end, so the
            // setter receives the merged result.
            TSARMValStats Res = ToSARMMsrData.Val;
            TSARMValStats Val = FromSARMMsrData.Val;
            // If the target has no value yet, the source statistics are taken whole. If instead
            // the source has none (Val at or below NOVAL), neither branch runs and the target is
            // written back unchanged.
            if (Res.Val <= NOVAL)
            {
                Res = Val;
            }
            else if (Val.Val > NOVAL)
            {
            // assigns the sum
                double W0 = Res.Count + Val.Count;
                // Each sum and derived value is checked and throws OverflowException instead of
                // being stored when it is infinite or NaN. An input field that is already NaN or
                // infinite trips the same checks.
                if (Double.IsInfinity(W0) || Double.IsNaN(W0))
                    throw new OverflowException();
                Res.Count = W0;
                double W1 = Res.Sum + Val.Sum;
                if (Double.IsInfinity(W1) || Double.IsNaN(W1))
                    throw new OverflowException();
                Res.Sum = W1;
                // Min and Max keep the wider range of the two sides.
                if (Res.Min > Val.Min)
                    Res.Min = Val.Min;
                if (Res.Max < Val.Max)
                    Res.Max = Val.Max;
                double W2 = Res.SS + Val.SS;
                if (Double.IsInfinity(W2) || Double.IsNaN(W2))
                    throw new OverflowException();
                Res.SS = W2;
                // Example: a target with Count 2, Sum 10, SS 52 merged with a source of Count 3,
                // Sum 15, SS 77 gives Count 5, Sum 25, SS 129. Val is then 25/5 = 5, and Std is
                // sqrt(129/5 - 25) = sqrt(0.8), about 0.894.
                if (Res.Count > 0)
                {
                    double W3 = Res.Sum / Res.Count;
                    if (Double.IsInfinity(W3) || Double.IsNaN(W3))
                        throw new OverflowException();
                    Res.Val = W3;
                double W4 = (Res.SS / Res.Count) - (Res.Val * Res.Val);
                        if (Double.IsInfinity(W4) || Double.IsNaN(W4))
                            throw new OverflowException();
                        Res.Std = W4;
                        // Rounding can leave the difference at zero or slightly below it. It is
                        // clamped to 0 because Math.Sqrt of a negative number returns NaN.
                        if (Res.Std > 0)
                            Res.Std = global::System.Math.Sqrt(Res.Std);
                        else
                            Res.Std = 0;
                }
                else
                {
                    // With a merged Count of zero or less the division is skipped: Val falls back
                    // to the raw Sum and Std to 0.
                    Res.Val = Res.Sum;
                    Res.Std = 0;
                }
            }
            ToSARMMsrData.Val = Res;
        }

        //---------------------------------------------------------------------------

        /// <summary>
        /// Retrieves a <see cref="ISARMMsrInfosCfg"/> object corresponding to
        /// a particular Application configuration.
        /// <seealso cref="ISARMMsrInfosCfg"/>
        /// </summary>
        public static ISARMMsrInfosCfg CreateSARMMsrInfosCfg(TTreeProps TreeProps, TLra_ChartData[] ChartDatas)
        {
            // Refresh is called only after TreeProps has been copied in through Assign and
            // ChartDatas has been stored, so it runs with both in place. The array reference
            // itself is stored, not a copy of the array.
            ISARMMsrInfosCfg Result;
            var AuxSARMMsrInfosCfg = new TSARMMsrInfosCfg();
            AuxSARMMsrInfosCfg.FTreeProps.Assign(TreeProps);
            AuxSARMMsrInfosCfg.FChartDatas = ChartDatas;
            AuxSARMMsrInfosCfg.Refresh();
            Result = AuxSARMMsrInfosCfg;
            return Result;
        }

        //---------------------------------------------------------------------------

        internal static IMsrData CreateSARMMsrData()
        {
            IMsrData Result;
            // Factory registered for tmtSARMMsr. It and the two factories below differ only in the
            // FMeaning they set on a new TSARMMsrData.
            var AuxSARMMsrData = new TSARMMsrData();
            // Plain SARM measurements (the areas) are methods.
            AuxSARMMsrData.FMeaning = TSARMValMeaning.METHOD;
            Result = AuxSARMMsrData;
            return Result;
        }

        //---------------------------------------------------------------------------

        internal static IMsrData CreateSARMTrxData()
        {
            // Registered for tmtTransaction under the label "SARM Transaction".
            var AuxSARMMsrData = new TSARMMsrData();
            AuxSARMMsrData.FMeaning = TSARMValMeaning.TRANSACTION;
            IMsrData Result = AuxSARMMsrData;
            return Result;
        }

        //---------------------------------------------------------------------------

        internal static IMsrData CreateSARMURLData()
        {
            // Registered for tmtRequest under "SARM Request". Data of this kind carries the URL
            // meaning.
            var AuxSARMMsrData = new TSARMMsrData();
            AuxSARMMsrData.FMeaning = TSARMValMeaning.URL;
            IMsrData Result = AuxSARMMsrData;
            return Result;
        }

        //---------------------------------------------------------------------------

        static SARMMsrInfo()
        {
            // Returns at once, because the runtime does not re-enter this type's initializer on
            // the same thread.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SARMMsrInfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ADODB).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrInfo.Units.MsrInfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
            // MsrsTree is forced before the registration at the end, so the class that owns
            // GRegisteredCreateMsrData is initialized before Add is called on it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTree.Units.MsrsTree).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ADOWorkarounds.Units.ADOWorkarounds).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSeries.Units.LraSeries).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GeneralClasses.Units.GeneralClasses).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ValuesData.Units.ValuesData).TypeHandle);
            // Registration runs once per static construction. RegisterMsrDataCreators is also
            // public, so a direct call adds the three entries again; how repeated type codes are
            // handled is up to GRegisteredCreateMsrData.
            RegisterMsrDataCreators();
        }

        private static class UnitTypes
        {
            private static TSARMValMeaning TSARMValMeaning;
            private static TSARMValStats TSARMValStats;
            private static ISARMMsrInfosCfg ISARMMsrInfosCfg;
            private static ISARMMsrData ISARMMsrData;
            private static TSARMMsrInfosCfg TSARMMsrInfosCfg;
            private static TSARMMsrData TSARMMsrData;
        }

        public static void RegisterMsrDataCreators()
        {
            // tmtSARMMsr is registered with an empty label, while the transaction and request
            // entries carry display labels. Each entry passes the factory method itself, so every
            // invocation builds a new TSARMMsrData.
            MsrsTree.Units.MsrsTree.GRegisteredCreateMsrData.Add(TMsrTypeCode.tmtSARMMsr, "", CreateSARMMsrData);
            MsrsTree.Units.MsrsTree.GRegisteredCreateMsrData.Add(TMsrTypeCode.tmtTransaction, "SARM Transaction", CreateSARMTrxData);
            MsrsTree.Units.MsrsTree.GRegisteredCreateMsrData.Add(TMsrTypeCode.tmtRequest, "SARM Request", CreateSARMURLData);
        }
    }
}
