/*
 * Holds a load's data-collection settings as plain fields: the creation mode, edge filtering and
 * its start and end times, how error copies are consolidated and their threshold, and the
 * aggregation switches and field lists. LoadInfoRec embeds one copy.
 */
namespace LRTypes
{
    public struct DataCollectionCfgRec
    {
        public int DataCreationMode;
        public bool bAutoLoadConfigure;
        public bool bFilterEdges;
        public int iEdgeStartTime;
        public int iEdgeEndTime;
        public TConsolidationMode ErrCopyMode;
        public int iErrCopyThereshold;
        public bool bUseAggregation;
        public int BaseAggGran;
        public bool bAggOnTrnas;
        public bool bAggOnWeb;
        public bool bAggOnMon;
        public bool bAggOnErrors;
        public bool bAggOnDataPoints;
        public bool bNoAggOnFailedVu;
        public bool bUseAutoWebGranu;
        public int iWebGranu;
        public string AggIgnoreFields;
        public string AggIgnoreUIFields;
        public string SummaryAggUIFields;
    }
}
