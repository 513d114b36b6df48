/*
 * Declares the state of the chart data classes and of a few related classes, the objects that
 * create chart data by type, and the chart data exceptions. Every field is protected internal, so
 * subclasses and any code in the same assembly read and write the fields directly, with no
 * properties in between. The chart metaclass singletons link to a parent through FClassParent:
 * MetaTLra_CorrelateData to bb, and bb to MetaTLra_ChartData. Their Create overloads either build
 * the matching concrete object or throw InvalidOperationException for the abstract classes. The
 * chart data exceptions all derive from ELra_ChartDataException, so one catch of that type covers
 * the whole group.
 */
namespace LraChartData
{
    // The fields of the chart data classes (their other files read and write them).
    public abstract partial class TLra_ChartData
    {
        protected internal LraResult.TLra_Result m_Result;
        protected internal LraSeries.TLra_SeriesInfosGroup m_SIs;
        protected internal bool m_OldSIs;
        protected internal string m_ChartTitle;
        protected internal string m_TemplateFileName;
        protected internal string[] m_AxesTitles;
        protected internal string m_GraphTableName;
        protected internal string m_OldGraphTableName;
        protected internal string m_BreakdownChartType;
        protected internal string m_CustomData;
        protected internal bool m_NoData;
        protected internal bool m_ComplitFromLastValue;
        protected internal bool m_DataChanged;
        protected internal bool m_ScaleYAxis;
        protected internal bool m_bNeedSecondTable;
        protected internal bool m_bExisted;
        protected internal bool m_IsPrecintile;
        protected internal bool m_Stacked;
        protected internal bool m_BreakdownTree;
        protected internal bool m_TransactionBreakdownGraph;
        protected internal bool m_StandardizedBool;
        protected internal bool m_SmartCorrBool;
        protected internal bool m_bRefreshCorrMat;
        protected internal bool m_bCanUseQueryMasters;
        protected internal bool m_bAbsoluteTime;
        /// <summary>
        /// This field and TBreakdownComponent.m_BDTree have the same type, so both a chart and each
        /// component of its tree can reach a TBreakdownTree; nothing here ties the two references
        /// to one instance.
        /// </summary>
        protected internal TBreakdownTree m_BDTree;
        protected internal TCorrData m_CorrData;
        protected internal DiagAlerts.TAlertsDataDoc m_AlertsDataDoc;
        protected internal LraSeries.TScaleStruct[] m_OldVersionScaleArray;
        protected internal LRTypes.TDisplayOptions m_BaseDisplayOptions;
        protected internal int m_CurrentIndex;
        protected internal bool Disposed_;
    }

    public partial class TLra_SingleChartData
    {
        protected internal data.TLra_Data m_Lra_Data;
        protected internal TelraVia.TLra_RawData m_RawData;
        /// <summary>
        /// m_CountChartData and m_CountChartDataSaved have this class's own type, so one single
        /// chart can refer to others. They are plain references with no mark of ownership, so code
        /// that disposes a chart must decide whether these go with it.
        /// </summary>
        protected internal TLra_SingleChartData m_CountChartData;
        protected internal TLra_SingleChartData m_CountChartDataSaved;
        protected internal bool m_CountChartDataOfOD;
        protected internal TLra_ChartDataBaseSettings m_BaseSettings;
        protected internal TLra_BuildSeriesSpcialColumns m_BuildSeriesSpcialColumns;
        protected internal TRealStatOptions m_RealStatOptions;
        protected internal PerformanceClass.TPerformanceClass m_PerformanceClass;
        protected internal Borland.Vcl.TStringList m_FatherNames;
        protected internal string m_ChartGroup;
        protected internal string m_BasicTableName;
        protected internal string m_AddHiddenDimes;
        protected internal string m_FirstGDColName;
        protected internal string m_OrginalChartTitle;
        protected internal string m_BaseGranularityUiName;
        protected internal string m_StandartFilter;
        protected internal string m_StandartGroupBy;
        protected internal string m_StandartRawDataFilter;
        protected internal int m_MinGranularity;
        protected internal int m_RefreshVersion;
        protected internal int m_SeriesInfoRefreshVersion;
        protected internal float m_MinXVal;
        protected internal float m_MaxXVal;
        protected internal bool m_TimeBasedXAxis;
        protected internal bool m_ScaleXAxis;
        protected internal bool m_StandradMonitor;
        protected internal bool m_UserGranularity;
        protected internal bool m_AddValues;
        protected internal bool m_AddZeroValue;
        protected internal bool m_AddZeroes;
        protected internal bool m_DisableFilter;
        protected internal bool m_DisplayPieAsPrecent;
        protected internal bool m_EnabledInSD;
        protected internal bool m_ForceCompleteValsOnArea;
        protected internal bool m_IdsToStrs;
        protected internal bool m_Independent;
        protected internal bool m_LoadedFromOriginalTemplate;
        protected internal bool m_NotApplyRealStatis;
        protected internal bool m_ProduceRealStatis;
        protected internal bool m_RoundBarValues;
        protected internal bool fDisplayAsStairs;
    }

    public abstract partial class TLra_MultiChartData
    {
        /// <summary>
        /// Holds the member charts of a multi-chart. The elements are typed as the abstract base,
        /// so any chart data subclass, another multi-chart included, can sit here, and calls on
        /// them dispatch to that subclass's overrides.
        /// </summary>
        protected internal TLra_ChartData[] m_DataObjects;
    }

    public partial class TLra_OverlayData
    {
        protected internal string m_ChartDataType;
    }

    public partial class TLra_MainAndSecsData
    {
        protected internal int m_SecChartNum;
    }

    public partial class TLra_MultiDispData
    {
        protected internal int m_CurDispInd;
        protected internal string m_DisplayTimeScale;
    }

    public partial class TLra_DynamicData
    {
        protected internal Borland.Vcl.TStringList m_SubTitlesStrs;
        protected internal Borland.Vcl.TStringList m_SubTitlesDims;
        protected internal Borland.Vcl.TStringList m_ChartsFilterDependency;
        protected internal LRTypes.TGroupedStateRec m_GroupedStateRec;
        protected internal string m_sHomeTemplate;
        protected internal string m_sTaskPaneIniFileName;
    }

    public partial class TLra_SLALoadSingleChartData
    {
        protected internal TLra_ChartData m_LoadChartData;
        protected internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
    }

    public partial class TLra_ChartDataTool
    {
        protected internal TLra_ChartData m_ChartData;
    }
}

namespace LraChartData
{
    public partial class TBreakdownComponent
    {
        /// <summary>
        /// m_Sons and m_Parent hold the two directions of the tree link. Changing one side leaves
        /// the other as it was unless it is updated as well.
        /// </summary>
        protected internal TBreakdownComponent[] m_Sons;
        protected internal TBreakdownComponent m_Parent;
        protected internal TBreakdownTree m_BDTree;
        protected internal string m_Type;
        protected internal string m_Name;
        protected internal string m_FullName;
        protected internal int m_PathID;
        protected internal bool m_WebBDWithPages;
        protected internal bool m_TrxWithPages;
        protected internal bool Disposed_;
    }

    public partial class TBreakdownTree
    {
        /// <summary>
        /// FRoot is where the tree is entered; every other component is reached from here through
        /// m_Sons.
        /// </summary>
        protected internal TBreakdownComponent FRoot;
    }
}

namespace LraChartData
{
    using LraResult;

    public abstract partial class TLra_ChartData
    {
        // The class reference of TLra_ChartData: its virtual constructors are overridden by each
        // chart data class's metaclass (TLra_ChartData itself is abstract and is never created).
        public partial class MetaTLra_ChartData
        {
            /// <summary>
            /// The subclass metaclasses declare their own Instance with new, which hides this one.
            /// MetaTLra_ChartData.Instance therefore always names this base object, and the
            /// FClassParent of bb and be points back to it.
            /// </summary>
            public static readonly MetaTLra_ChartData Instance = new MetaTLra_ChartData();
            /// <summary>
            /// Each of the three Create overloads throws here, so a metaclass builds something only
            /// through the overloads it overrides.
            /// </summary>
            public virtual object Create() { throw new System.InvalidOperationException("TLra_ChartData is abstract"); }
            public virtual object Create(TLra_Result Result, string DefFileName, bool AApplyGlobalFilter) { throw new System.InvalidOperationException("TLra_ChartData is abstract"); }
            public virtual object Create(TLra_ChartData SourceChartData) { throw new System.InvalidOperationException("TLra_ChartData is abstract"); }
        }
    }

    public abstract partial class TLra_MultiChartData
    {
        [System.CLSCompliant(false)]
        public class bb : TLra_ChartData.MetaTLra_ChartData
        {
            /// <summary>
            /// Because of new, bb.Instance is a bb, while MetaTLra_ChartData.Instance is still the
            /// base singleton.
            /// </summary>
            public static new readonly bb Instance = new bb();
            public bb()
            {
                // The constructor sets the type handle and the parent link, so every bb, not only
                // Instance, records TLra_MultiChartData and points to the base metaclass.
                FInstanceTypeHandle = typeof(TLra_MultiChartData).TypeHandle;
                FClassParent = TLra_ChartData.MetaTLra_ChartData.Instance;
            }
            /// <summary>
            /// Adds a fourth Create overload that takes the member charts. It is a new virtual and
            /// not an override, so only metaclasses derived from bb have it; here it throws because
            /// TLra_MultiChartData is abstract.
            /// </summary>
            public virtual object Create(TLra_ChartData[] ChartArray) { throw new System.InvalidOperationException("TLra_MultiChartData is abstract"); }
        }
    }

    public partial class TLra_SingleChartData
    {
        [System.CLSCompliant(false)]
        public class be : TLra_ChartData.MetaTLra_ChartData
        {
            public static new readonly be Instance = new be();
            public be()
            {
                FInstanceTypeHandle = typeof(TLra_SingleChartData).TypeHandle;
                FClassParent = TLra_ChartData.MetaTLra_ChartData.Instance;
            }
            /// <summary>
            /// Each override passes its arguments straight to the matching TLra_SingleChartData
            /// constructor. be has no array overload because it derives from MetaTLra_ChartData,
            /// not from bb.
            /// </summary>
            public override object Create() { return new TLra_SingleChartData(); }
            public override object Create(TLra_Result Result, string DefFileName, bool AApplyGlobalFilter) { return new TLra_SingleChartData(Result, DefFileName, AApplyGlobalFilter); }
            public override object Create(TLra_ChartData SourceChartData) { return new TLra_SingleChartData(SourceChartData); }
        }
    }

    public partial class EIniDataMissingException
    {
        public class MetaClass : Borland.Delphi.TClass
        {
            public static readonly MetaClass Instance = new MetaClass();
            /// <summary>
            /// Unlike the chart metaclasses, this one derives from TClass directly and sets only
            /// the type handle, with no parent link.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIniDataMissingException).TypeHandle; }
        }
    }

    public partial class EBadIniData
    {
        public class MetaClass : Borland.Delphi.TClass
        {
            public static readonly MetaClass Instance = new MetaClass();
            public MetaClass() { FInstanceTypeHandle = typeof(EBadIniData).TypeHandle; }
        }
    }

    /// <summary>A chart data operation the graph's class can't do (e.g. no granularity set).</summary>
    public class ELra_ChartDataException : System.Exception
    {
        /// <summary>
        /// The exceptions below add no members. They let a caller catch one kind, while a catch of
        /// this base type catches all of them, including the errors thrown by the unimplemented
        /// virtual members of TLra_ChartData.
        /// </summary>
        public ELra_ChartDataException() { }
        public ELra_ChartDataException(string Msg) : base(Msg) { }
    }

    public class ELra_SingleChartDataException : ELra_ChartDataException
    {
        public ELra_SingleChartDataException() { }
        public ELra_SingleChartDataException(string Msg) : base(Msg) { }
    }

    /// <summary>The graph's query gave no data to display.</summary>
    public class ELra_NoDataException : ELra_ChartDataException
    {
        public ELra_NoDataException() { }
        public ELra_NoDataException(string Msg) : base(Msg) { }
    }

    public class ELra_CorrelateException : ELra_ChartDataException
    {
        public ELra_CorrelateException() { }
        public ELra_CorrelateException(string Msg) : base(Msg) { }
    }

    public class ELra_InvalidSelectOrder : ELra_ChartDataException
    {
        public ELra_InvalidSelectOrder() { }
        public ELra_InvalidSelectOrder(string Msg) : base(Msg) { }
    }
}

namespace LraChartData
{
    public partial class TLra_SingleChartData
    {
        /// <summary>Delphi's SetLength on a dynamic array: a copy of Arr with NewLength elements of ElemType (kept values first).</summary>
        protected internal static System.Array ResizeArray(System.Array Arr, int NewLength, System.Type ElemType)
        {
            // Math.Max turns a negative NewLength into 0, which gives an empty array instead of
            // the exception CreateInstance raises for a negative length.
            System.Array Result = System.Array.CreateInstance(ElemType, System.Math.Max(NewLength, 0));
            if (Arr != null)
            {
                // Only the overlap is copied. An Arr of length 3 resized to 5 keeps its 3 elements
                // and leaves the other 2 at the default of ElemType; resized to 2, it keeps the
                // first 2. A null Arr gives an array of default values, and the result is always a
                // new array, never Arr itself.
                System.Array.Copy(Arr, Result, System.Math.Min(Arr.Length, Result.Length));
            }
            return Result;
        }
    }

    public abstract partial class TLra_ChartData
    {
        /// <summary>What CreateBreakdownTree's steps share while they walk the measurement tree.</summary>
        internal struct CreateBreakdownTree_Context
        {
            /// <summary>
            /// Because this is a struct, it is copied when assigned or passed by value. A step's
            /// assignment to BDComp or MsrTreeItem reaches the caller only if the context is passed
            /// by ref. The FloatingBD list and the MsrTypeCodes array are references, so their
            /// contents are shared through any copy.
            /// </summary>
            public Borland.Vcl.TObjectList FloatingBD;
            public TBreakdownComponent BDComp;
            public MsrsTree.TMsrTreeItem MsrTreeItem;
            public bool[] MsrTypeCodes;
        }
    }
}

namespace LraChartData
{
    public partial class TLra_ChartDataTool
    {
        [System.CLSCompliant(false)]
        public class iy : Borland.Delphi.TClass
        {
            public static readonly iy Instance = new iy();
            /// <summary>
            /// Like the exception metaclasses, it sets only the type handle and has no FClassParent
            /// link.
            /// </summary>
            public iy() { FInstanceTypeHandle = typeof(TLra_ChartDataTool).TypeHandle; }
        }
    }
}

namespace LraChartData
{
    public partial class TLra_ColumnsInfo
    {
        public void Free()
        {
            // Free only forwards to Dispose, so both names tear the object down in the same way.
            // As an instance method it needs a non-null reference.
            Dispose();
        }
    }

    public partial class TLra_CorrelateData
    {
        [System.CLSCompliant(false)]
        public class MetaTLra_CorrelateData : TLra_MultiChartData.bb
        {
            public static new readonly MetaTLra_CorrelateData Instance = new MetaTLra_CorrelateData();
            public MetaTLra_CorrelateData()
            {
                FInstanceTypeHandle = typeof(TLra_CorrelateData).TypeHandle;
                // The parent is bb.Instance, so the chain runs from this metaclass to bb and then
                // to MetaTLra_ChartData.
                FClassParent = TLra_MultiChartData.bb.Instance;
            }
            public override object Create() { return new TLra_CorrelateData(); }
            public override object Create(LraResult.TLra_Result Result, string DefFileName, bool AApplyGlobalFilter) { return new TLra_CorrelateData(Result, DefFileName, AApplyGlobalFilter); }
            public override object Create(TLra_ChartData SourceChartData) { return new TLra_CorrelateData(SourceChartData); }
            /// <summary>
            /// It also overrides the array overload of bb, so TLra_CorrelateData can be built from
            /// existing member charts. This is the one metaclass here that implements all four
            /// Create overloads.
            /// </summary>
            public override object Create(TLra_ChartData[] ChartArray) { return new TLra_CorrelateData(ChartArray); }
        }
    }
}

namespace BreakdownMgr
{
    public partial class TBreakdownMgrTool
    {
        public void Free()
        {
            // Same pattern as TLra_ColumnsInfo.Free: it forwards to Dispose.
            Dispose();
        }
    }
}

namespace LraChartFactory
{
    public partial class TLra_ChartFactory
    {
        protected internal bool Disposed_;
    }
}

namespace LraChartViewFactory
{
    public partial class TLra_ChartViewFactory
    {
        protected internal LraChartFactory.TLra_ChartFactory m_ChartFactory;
        protected internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
        protected internal bool m_ForceChartFilterDialog;
        protected internal bool Disposed_;
    }
}
