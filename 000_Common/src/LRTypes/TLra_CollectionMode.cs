namespace LRTypes
{
    /// <summary>
    /// Values of DataCollectionCfgRec.DataCreationMode (0 summary and full data, 1 summary data,
    /// 2 full data): design mode is the summary-only one, extended mode the full-data one.
    /// </summary>
    public static class TLra_CollectionMode
    {
        public const int DESIGN_MODE = 1;
        public const int EXTENDED_MODE = 2;
    }
}
