/*
 * Holds the state of a TLra_Data object: the API level and option flags, the percentile settings,
 * the dimension, axis and top-record counts, the hidden-function and fact-table names, and
 * references to the filter, group-by, granularity, select-string, metadata, driver and database
 * objects. The copy constructor chains to the constructor that takes a database module, handing it
 * the source's module, and then copies everything else with Assign.
 */
namespace data
{
    /// <summary>
    /// The fields of TLra_Data (its methods stand in 007_AdwEngine/src/data/LraData_TMerger.Units.cs)
    /// and its copy constructor.
    /// </summary>
    public partial class TLra_Data
    {
        internal TAPITypes m_APILevel;
        internal bool m_UseDimeFunctions;
        internal bool m_bFirstTime;
        internal bool m_bIncludeSelectsInRawData;
        internal bool m_PercentileStoreProcedureFlag;
        internal analysis_server_driver.TPercentileStoreProcedureStructure m_PercentileStoreProcedureStructure;
        internal int m_DimensionsCount;
        internal int m_ContinuousAxisCount;
        internal int m_TopRecords;
        internal string m_HiddenFunctions;
        internal string m_GroupHiddenFunctions;
        internal string m_MainFactTableName;
        internal filterdata.TLra_Filter m_FilterObj;
        internal groupbydata.TLra_GroupBy m_GroupByObj;
        internal groupbydata.TLra_Granularity m_GranularityObj;
        internal selectstring.TLra_SelectString m_SelectStringObj;
        internal analysis_server_driver.TDimensionRangesList m_DimensionRangesList;
        internal graphmetadatainfo.TGalratra_NamesMap m_NamesMapObj;
        internal graphmetadatainfo.TLra_GraphMetaDataInfo m_GraphMetaDataInfoObj;
        internal dimension.TLra_Dimension m_RawDataDimension;
        internal analysis_server_driver.TLra_AdoNet_DriverDataModule m_DriverDataModule;
        internal database.TLra_DatabaseDataModule m_DatabaseDataModule;
        protected internal bool Disposed_;

        public TLra_Data(TLra_Data Source) : this(Source.m_DatabaseDataModule)
        {
            // This runs after the chained constructor, so the values Assign copies replace the
            // ones that constructor set; a null Source fails before this point.
            Assign(Source);
        }
    }
}
