/*
 * Turns a series' dimension values into readable titles, and registers the chart data classes. A
 * title is either one colon-joined string or a list of Name=Value lines. Both title builders walk
 * DimNames, DimVals and Dims in parallel by index. They fill empty Dims slots from the session's
 * global metadata, so later calls reuse the dimension objects already looked up. Id dimensions
 * translate ordinal values to short names, or to path strings when they are trees. The unit
 * initializer, run by the static constructor, hands both builders to LraSeries through its global
 * function references.
 */
namespace LraChartData.Units
{
    using System;
    using Borland.Vcl;
    using TeEngine.Units;
    using Borland.Vcl.Units;
    using System.Windows.Forms;
    using data.Units;
    using LraSeries.Units;
    using LRTypes.Units;
    using LraResult.Units;
    using filterdata.Units;
    using groupbydata.Units;
    using graphmetadatainfo.Units;
    using TelraVia.Units;
    using MyIniFiles.Units;
    using dimension.Units;
    using ADOWorkarounds.Units;
    using PerformanceClass.Units;
    using GeneralClasses.Units;
    using StatisticClasses.Units;
    
    

public sealed class LraChartData
{
    static LraChartData()
    {
        Lra_ChartData_Count = 0;
        InitializeUnit();
    }

    /// <summary>
    /// Example: take DimNames Host and Trans with values "h1" and an ordinal id of a non-tree id
    /// dimension, plus ValTypeStr "Avg". The result is "h1:", then the id's short name, then
    /// ":Avg". Non-ordinal values, and ordinals of dimensions that are not id dimensions, are shown
    /// through VarToStr.
    /// </summary>
    public static string GetTitleFromDimVals(object[] DimVals, string ValTypeStr, Borland.Vcl.TStringList DimNames, Borland.Vcl.TList Dims, Borland.Vcl.TStringList IgnoreDimNames)
    {
        {
        #region Variable Declaration
        String GetTitleFromDimVals;
            string ValStr = "";
            int i;
            string DimName;
            global::dimension.TLra_Dimension CurrDimObj;
            global::dimension.TLra_IdsDimension IdsDim;
        #endregion
        try {
            GetTitleFromDimVals = "";
            // Sizes Dims to match DimNames so Dims[i] can be read and cached for every index;
            // DimVals must hold at least DimNames.Count items.
            Workarounds.Units.Workarounds.SetListCount(Dims, DimNames.Count);
            for (i = 0; i < DimNames.Count; i++) {
                DimName = DimNames[i];
                // An ignored dimension is skipped unless three things hold: it is the last one,
                // nothing has been written yet, and there is no value type. Then it is kept, so
                // the title does not end up empty.
                if (((IgnoreDimNames != null)&&(IgnoreDimNames.IndexOf(DimName) >= 0))&&((GetTitleFromDimVals.Length != 0)||(i != DimNames.Count - 1)||(Borland.Vcl.Units.Variants.VarToStr(ValTypeStr).Length != 0)))
                  continue;
                if (Borland.Vcl.Units.Variants.VarIsOrdinal(DimVals[i])) {
                    CurrDimObj = Dims[i] as global::dimension.TLra_Dimension;
                    if (CurrDimObj == null) {
                        CurrDimObj = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata.GetDimensionObj(DimName);
                        Dims[i] = CurrDimObj;
                    }
                    // Only id dimensions translate the value. For any other dimension the value
                    // is shown as its string form.
                    if (CurrDimObj is global::dimension.TLra_IdsDimension) {
                        IdsDim = CurrDimObj as global::dimension.TLra_IdsDimension;
                        if (!IdsDim.IsTree) {
                            IdsDim.CheckVals();
                            IdsDim.GetShortName(DimVals[i], ref ValStr);
                        }
                        else
                          IdsDim.GetPathStr(DimVals[i], ref ValStr);
                    }
                    else
                      ValStr = Borland.Vcl.Units.Variants.VarToStr(DimVals[i]);
                }
                else
                  ValStr = Borland.Vcl.Units.Variants.VarToStr(DimVals[i]);
                // The colon goes only between parts, so the title never starts or ends with a
                // separator.
                if (GetTitleFromDimVals.Length > 0)
                  GetTitleFromDimVals+= ":";
                GetTitleFromDimVals+= ValStr;
            }
            if (!string.IsNullOrEmpty(ValTypeStr)) {
                if (GetTitleFromDimVals.Length > 0)
                  GetTitleFromDimVals+= ":";
                GetTitleFromDimVals+= ValTypeStr;
            }
            return GetTitleFromDimVals;
        }
        finally {
        }
        }
    }

    /// <summary>
    /// Writes one Name=Value entry per kept dimension into RetStrs, then ValTypeStr on its own
    /// line. Entries already in RetStrs count as written text for the ignore rule. A caller passing
    /// a non-empty list therefore loses the exception that keeps an ignored last dimension.
    /// </summary>
    public static void GetTitleFromDimValsAsStrs(Borland.Vcl.TStringList RetStrs, object[] DimVals, string ValTypeStr, Borland.Vcl.TStringList DimNames, Borland.Vcl.TList Dims, Borland.Vcl.TStringList IgnoreDimNames, bool bUseGenericTransDimName)
    {
        {
        #region Variable Declaration
        int l = 0;
            string DimName;
            string ValStr = "";
            global::dimension.TLra_Dimension CurrDimObj;
            global::dimension.TLra_IdsDimension IdsDim;
            TStringList EventStr;
            int x;
        #endregion
        try {
            Workarounds.Units.Workarounds.SetListCount(Dims, DimNames.Count);
            for (int i = 0; i < DimNames.Count; i++) {
                DimName = DimNames[i];
                if (((IgnoreDimNames != null)&&(IgnoreDimNames.IndexOf(DimName) >= 0))&&((RetStrs.Count != 0)||(i != DimNames.Count - 1)||(Borland.Vcl.Units.Variants.VarToStr(ValTypeStr).Length != 0)))
                  continue;
                if (Borland.Vcl.Units.Variants.VarIsOrdinal(DimVals[i])) {
                    CurrDimObj = Dims[i] as global::dimension.TLra_Dimension;
                    if (CurrDimObj == null) {
                        CurrDimObj = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata.GetDimensionObj(DimName);
                        Dims[i] = CurrDimObj;
                    }
                    if (CurrDimObj is global::dimension.TLra_IdsDimension) {
                        IdsDim = CurrDimObj as global::dimension.TLra_IdsDimension;
                        if (!IdsDim.IsTree) {
                            IdsDim.CheckVals();
                            IdsDim.GetShortName(DimVals[i], ref ValStr);
                        }
                        else
                          IdsDim.GetPathStr(DimVals[i], ref ValStr);
                    }
                    else
                      if (SessionMgr.Units.SessionMgr.GSessionMgr != null) {
                        EventStr = new Borland.Vcl.TStringList();
                        try {
                            SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetMetadataHandle().MetadataModule.GetAllEventsNames("Event_map", ref EventStr, false);
                            x = Borland.Vcl.Units.SysUtils.StrToInt(Borland.Vcl.Units.Variants.VarToStr(DimVals[i]));
                            ValStr = EventStr[x];
                        }
                        finally {
                            EventStr.Free();
                        }
                    }
                }
                else
                  ValStr = Borland.Vcl.Units.Variants.VarToStr(DimVals[i]);
                // With bUseGenericTransDimName set, a name found in the global transaction
                // dimension list is written under the shared transaction dimension name. Different
                // transaction dimensions then give the same key.
                if ((bUseGenericTransDimName)&&(Lra_Functions.Units.Lra_Functions.G_AllGlobalTransDimNames.Find(DimName, out l)))
                  DimName = LraConstants.Units.LraConstants.TRANSACTION_NAME_DIMENSION_NAME;
                RetStrs.Add(DimName + "=" + ValStr);
            }
            if (!string.IsNullOrEmpty(ValTypeStr))
              RetStrs.Add(ValTypeStr);
        }
        finally {
        }
        }
    }

    public static void InitializeUnit()
    {
        {
        // These eight chart data classes go into the VCL class registry, so they can be looked up
        // by class name.
        Borland.Delphi.TClass[] ChartDataClasses = new Borland.Delphi.TClass[] {
            Borland.Delphi.TClass.Of(typeof(TLra_ChartData)),
            Borland.Delphi.TClass.Of(typeof(TLra_CorrelateData)),
            Borland.Delphi.TClass.Of(typeof(TLra_OverlayData)),
            Borland.Delphi.TClass.Of(typeof(TLra_SingleChartData)),
            Borland.Delphi.TClass.Of(typeof(TLra_BreakdownData)),
            Borland.Delphi.TClass.Of(typeof(TLra_MultiDispData)),
            Borland.Delphi.TClass.Of(typeof(TLra_ExtDependData)),
            Borland.Delphi.TClass.Of(typeof(TLra_DynamicData)) };
        Borland.Vcl.Units.Classes.RegisterClasses(System.Array.ConvertAll(ChartDataClasses, C => C.InstanceType()));
        // After this runs, code that calls through LraSeries's global function references reaches
        // the two title builders above.
        LraSeries.GFuncGetTitleFromDimVals = GetTitleFromDimVals;
        LraSeries.GFuncGetTitleFromDimValsAsStrs = GetTitleFromDimValsAsStrs;
        }
    }
    private class UnitTypes
    {
        private TLra_ChartDataBaseSettings TLra_ChartDataBaseSettings;
        private TCorrData TCorrData;

        private TPathIdToBreakdownComponentRec TPathIdToBreakdownComponentRec;
        private TPathIdToBreakdownComponentRec TPPathIdToBreakdownComponentRec;
        private TPathIdToBreakdownComponent TPathIdToBreakdownComponent;
        private TBreakdownTree TBreakdownTree;

        private TControlRec TControlRec;

        private TLra_PointsArray TLra_PointsArray;
        private TLra_ColumnsInfo TLra_ColumnsInfo;
        private TLra_BuildSeriesSpcialColumns TLra_BuildSeriesSpcialColumns;

        private TRealStatOptions TRealStatOptions;

        private ELra_ChartDataException ELra_ChartDataException;
        private ELra_SingleChartDataException ELra_SingleChartDataException;
        private ELra_NoDataException ELra_NoDataException;
        private ELra_CorrelateException ELra_CorrelateException;
        private EIniDataMissingException EIniDataMissingException;
        private EBadIniData EBadIniData;
        private ELra_InvalidSelectOrder ELra_InvalidSelectOrder;

        private TLra_ChartDataTool TLra_ChartDataTool;

        private TRecDims TRecDims;
    }
    public const byte TEMP_LEGEND_COLUMNS_HORIZONTAL_SPACE = 1;
    /// <summary>
    /// Set to zero by the static constructor before InitializeUnit runs. Because it is internal, it
    /// can be read or changed anywhere in the assembly.
    /// </summary>
    internal static int Lra_ChartData_Count;
}

}
