/*
 * Turns a graph's high-level query description into calls on an ADO.NET driver data module, and
 * then runs the query. Select strings, filters, group-bys, granularities and dimension ranges are
 * copied into the driver, and every name passes through ReplaceNames, which uses the names map.
 * GetData rebuilds the query when the API level is HIGH_LEVEL. GetRawData builds a separate
 * raw-data query that is bounded on the raw-data dimension. Both keep the percentile flag across a
 * clear, and m_bFirstTime decides whether GetData drops the previous graph table. The remaining
 * members pass metadata lookups to the driver's MetadataDataModule, read discrete dimension
 * values, or forward Delphi persistence and class-reference plumbing to helper classes.
 */
namespace data {
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Analysis.ApiDL;
#region TLra_Data
/// <summary>
/// A component that manages the connection to LRR and imports the LRR data
/// from database.<br />
/// This is the most basic and important component for creating LRR graphs
/// </summary>
[TUnitNameAttribute("data")]
public partial class TLra_Data 
   : System.MarshalByRefObject , System.IDisposable , IPersistentVirtuals
{
    /// <summary>
    /// Rebuilds the driver query from scratch. It adds every select string with its own
    /// ActiveState, the effective basic filters, all additional filters, the basic and then
    /// additional group-bys, each granularity, and renamed copies of the dimension ranges.
    /// Group-bys and granularities go through AddGroupBy and AddGranularity, so DimensionsCount and
    /// ContinuousAxisCount end up equal to the number of items added here. GetData calls this
    /// method.
    /// </summary>
    internal void FillDriverDataModuleFromHighLevelAPIObjects()
    {
        int i;
        analysis_server_driver.TDimensionRanges DimensionRanges;
        int LastIndex;
        int j;
        int LastFieldIndex;
        analysis_server_driver.TSelectStringStructure SelectString;
        analysis_server_driver.TFilterStructure Filter;
        dimension.TLra_Dimension DimensionPtr;
        analysis_server_driver.TGroupByStructure GroupBy;
        bool OldPercentileFlag;
        // ClearAll sets the percentile flag to false, so the flag is saved and restored around it.
        // A percentile request made before GetData then still reaches the driver.
        OldPercentileFlag = m_PercentileStoreProcedureFlag;
        ClearAll();
        m_PercentileStoreProcedureFlag = OldPercentileFlag;
        // The main fact table is taken from the graph metadata, and both the driver and
        // m_MainFactTableName get the same name.
        SetCurrentMainFactTable(m_GraphMetaDataInfoObj.MainFactTableName);
        i = 0;
        // Every loop runs from 0 to count - 1, so an empty collection gives LastIndex -1 and the
        // body never runs.
        LastIndex = m_SelectStringObj.BasicSelectString.SelectStringItemsCount - 1;
         for ( i = i ; i  <=  LastIndex ; i ++ )
        {
            SelectString = m_SelectStringObj.BasicSelectString.GetSelectStringStatement(i);
            AddSelectString(SelectString.Statement,SelectString.ResultSetColumnName
                               ,SelectString.CountField,SelectString.AggregateFunction
                               ,SelectString.ResultSetAggregateFunction,SelectString.ActiveState);
        }
        i = 0;
        LastIndex = m_FilterObj.BasicFilter.GetDimensionObjCount() - 1;
         for ( i = i ; i  <=  LastIndex ; i ++ )
        {
            DimensionPtr = m_FilterObj.BasicFilter.GetDimensionObj(i);
            // Only basic-filter dimensions marked Effective become driver filters. The additional
            // filters below are added without that check.
            if(DimensionPtr.Effective)
            {
                Filter = DimensionPtr.GetFilterStatement(false,true);
                AddFilter(Filter.Dimension,Filter.Statement);
            };
        }
        i = 0;
        LastIndex = m_FilterObj.AdditionalFilter.GetDimensionObjCount() - 1;
         for ( i = i ; i  <=  LastIndex ; i ++ )
        {
            DimensionPtr = m_FilterObj.AdditionalFilter.GetDimensionObj(i);
            Filter = DimensionPtr.GetFilterStatement(false,true);
            AddFilter(Filter.Dimension,Filter.Statement);
        }
        i = 0;
        LastIndex = m_GroupByObj.BasicGroupBy.GroupByItemsCount - 1;
         for ( i = i ; i  <=  LastIndex ; i ++ )
        {
            GroupBy = m_GroupByObj.BasicGroupBy.GetGroupByStatement(i);
            AddGroupBy(GroupBy.Dimension,GroupBy.Statement,GroupBy.ResultSetColumnName);
        }
        i = 0;
        LastIndex = m_GroupByObj.AdditionalGroupBy.GroupByItemsCount - 1;
         for ( i = i ; i  <=  LastIndex ; i ++ )
        {
            GroupBy = m_GroupByObj.AdditionalGroupBy.GetGroupByStatement(i);
            AddGroupBy(GroupBy.Dimension,GroupBy.Statement,GroupBy.ResultSetColumnName);
        }
        i = 0;
        // The index is passed rather than a structure, because AddGranularity reads the
        // granularity and also looks up its numeric range itself.
        LastIndex = m_GranularityObj.AdditionalGranularity.GranularityItemsCount - 1;
         for ( i = i ; i  <=  LastIndex ; i ++ )
        {
            AddGranularity(i);
        }
        i = 0;
        LastIndex = m_DimensionRangesList.Count() - 1;
         for ( i = i ; i  <=  LastIndex ; i ++ )
        {
            // Each range is copied into a new object and the names are rewritten on the copy. The
            // entries in m_DimensionRangesList keep their unmapped names, so later rebuilds can
            // map them again.
            DimensionRanges=new analysis_server_driver.TDimensionRanges("");
            DimensionRanges.Assign((System.MarshalByRefObject)m_DimensionRangesList.GetDimensionByIndex(i));
            // GroupDimension is rewritten here, and each entry of ApplicableForFields is rewritten
            // in place inside the inner loop.
            DimensionRanges.GroupDimension = ReplaceNames(DimensionRanges.GroupDimension);
            j=0;
            LastFieldIndex = DimensionRanges.ApplicableForFields.Count - 1;
             for ( j = j ; j  <=  LastFieldIndex ; j ++ )
            {
                DimensionRanges.ApplicableForFields.set_Strings(j, ReplaceNames(DimensionRanges.ApplicableForFields.get_Strings(j)));
            }
            m_DriverDataModule.DimensionRangesList.OwnDimension(DimensionRanges);
        }
    }
    
    /// <summary>
    /// The dimension name is mapped through the names map before the driver receives it, as for
    /// every other driver call in this class.
    /// </summary>
    internal void AddDimensionToDimensionArray(string dimension)
    {
        m_DriverDataModule.AddDimensionToDimensionArray(ReplaceNames(dimension));
    }
    
    /// <summary>
    /// A null argument is ignored and the current module stays. A non-null module is cast to the
    /// ADO.NET subtype for the driver, so a module of another type raises InvalidCastException
    /// before either field changes.
    /// </summary>
    internal void SetDatabaseDataModule(database.TLra_DatabaseDataModule DatabaseDataModule)
    {
        if(DatabaseDataModule != null)
        {
            m_DriverDataModule.DatabaseDataModule = (database.TLra_AdoNet_DatabaseDataModule) DatabaseDataModule;
            m_DatabaseDataModule = DatabaseDataModule;
        }
    }
    
    /// <summary>
    /// The name is written to both the driver and the local field, so the MainFactTableName getter
    /// and the driver agree.
    /// </summary>
    internal void SetCurrentMainFactTable(string TableName)
    {
        m_DriverDataModule.MainFactTableName = TableName;
        m_MainFactTableName = TableName;
    }
    
    /// <summary>
    /// The single event lives only in the driver; this class has no field of its own for it.
    /// </summary>
    internal string GetSingleEvent()
    {
        string result;
        result = m_DriverDataModule.SingleEvent;
        return result;
    }
    
    internal void SetSingleEvent(string Sval)
    {
        m_DriverDataModule.SingleEvent = Sval;
    }
    
    internal string GetUISingleEvent()
    {
        string result;
        result = m_DriverDataModule.UISingleEvent;
        return result;
    }
    
    internal void SetUISingleEvent(string Sval)
    {
        m_DriverDataModule.UISingleEvent = Sval;
    }
    
    /// <summary>
    /// Counts only the active items of the basic select string, not every item in it.
    /// </summary>
    internal int GetValuesCount()
    {
        int result;
        result = SelectStringObj.BasicSelectString.SelectStringActiveItemsCount();
        return result;
    }
    
    /// <summary>
    /// A non-empty HiddenFunctions takes priority. When it is null or empty, the group value is
    /// used instead; for example "" with GroupHiddenFunctions "X" gives "X".
    /// </summary>
    internal string GetHiddenFunctions()
    {
        string result;
        if(string.IsNullOrEmpty(m_HiddenFunctions))
        {
            result = m_GroupHiddenFunctions;
        }
        else
        {
            result = m_HiddenFunctions;
        };
        return result;
    }
    
/// <summary>
/// Number of AddGroupBy calls since the last ClearAll.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public int DimensionsCount
    {
        get
        {
            int result;
            result = m_DimensionsCount;
            return result;
        }
    }
    
    
/// <summary>
/// Number of AddGranularity calls since the last ClearAll.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public int ContinuousAxisCount
    {
        get
        {
            int result;
            result = m_ContinuousAxisCount;
            return result;
        }
    }
    
    
/// <summary>
/// Recomputed on every read from the active select-string items.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public int ValuesCount
    {
        get
        {
            int result;
            result = GetValuesCount();
            return result;
        }
    }
    
    
/// <summary>
/// Returns the raw field; GetHiddenFunctions applies the fallback to GroupHiddenFunctions.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public string HiddenFunctions
    {
        get
        {
            string result;
            result = m_HiddenFunctions;
            return result;
        }
        
        set
        {
            m_HiddenFunctions = value;
        }
    }
    
    
[System.ComponentModel.Browsable(false)]
    public string GroupHiddenFunctions
    {
        get
        {
            string result;
            result = m_GroupHiddenFunctions;
            return result;
        }
        
        set
        {
            m_GroupHiddenFunctions = value;
        }
    }
    
    
/// <summary>
/// The constructor creates this object and no setter exists. Callers change its contents, and
/// GetData and GetRawData read them.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public filterdata.TLra_Filter FilterObj
    {
        get
        {
            filterdata.TLra_Filter result;
            result = m_FilterObj;
            return result;
        }
    }
    
    
[System.ComponentModel.Browsable(false)]
    public groupbydata.TLra_GroupBy GroupByObj
    {
        get
        {
            groupbydata.TLra_GroupBy result;
            result = m_GroupByObj;
            return result;
        }
    }
    
    
/// <summary>
/// These ranges are copied, with names mapped, into the driver on each high-level rebuild. The list
/// itself is not handed over.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public analysis_server_driver.TDimensionRangesList DimensionRangesList
    {
        get
        {
            analysis_server_driver.TDimensionRangesList result;
            result = m_DimensionRangesList;
            return result;
        }
    }
    
    
[System.ComponentModel.Browsable(false)]
    public groupbydata.TLra_Granularity GranularityObj
    {
        get
        {
            groupbydata.TLra_Granularity result;
            result = m_GranularityObj;
            return result;
        }
    }
    
    
[System.ComponentModel.Browsable(false)]
    public selectstring.TLra_SelectString SelectStringObj
    {
        get
        {
            selectstring.TLra_SelectString result;
            result = m_SelectStringObj;
            return result;
        }
    }
    
    
[System.ComponentModel.Browsable(false)]
    public graphmetadatainfo.TGalratra_NamesMap NamesMapObj
    {
        get
        {
            graphmetadatainfo.TGalratra_NamesMap result;
            result = m_NamesMapObj;
            return result;
        }
    }
    
    
/// <summary>
/// The setter replaces the reference without freeing the old object. Dispose frees whichever object
/// is held at that time.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public graphmetadatainfo.TLra_GraphMetaDataInfo GraphMetaDataInfoObj
    {
        get
        {
            graphmetadatainfo.TLra_GraphMetaDataInfo result;
            result = m_GraphMetaDataInfoObj;
            return result;
        }
        
        set
        {
            m_GraphMetaDataInfoObj = value;
        }
    }
    
    
/// <summary>
/// The constructor does not create this dimension. GetRawData reads its DimensionName, so it must
/// be set before raw data is requested.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public dimension.TLra_Dimension RawDataDimension
    {
        get
        {
            dimension.TLra_Dimension result;
            result = m_RawDataDimension;
            return result;
        }
        
        set
        {
            m_RawDataDimension = value;
        }
    }
    
    
/// <summary>
/// ClearAll resets this to -1. GetRawData copies it into the driver.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public int TopRecords
    {
        get
        {
            int result;
            result = m_TopRecords;
            return result;
        }
        
        set
        {
            m_TopRecords = value;
        }
    }
    
    
/// <summary>
/// Defaults to HIGH_LEVEL. At any other level GetData skips the rebuild and runs whatever was added
/// to the driver directly.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public TAPITypes APILevel
    {
        get
        {
            TAPITypes result;
            result = m_APILevel;
            return result;
        }
        
        set
        {
            m_APILevel = value;
        }
    }
    
    
[System.ComponentModel.Browsable(false)]
    public analysis_server_driver.TLra_AdoNet_DriverDataModule DriverDataModule
    {
        get
        {
            analysis_server_driver.TLra_AdoNet_DriverDataModule result;
            result = m_DriverDataModule;
            return result;
        }
    }
    
    
/// <summary>
/// The setter goes through SetCurrentMainFactTable, so the driver is updated too.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public string MainFactTableName
    {
        get
        {
            string result;
            result = m_MainFactTableName;
            return result;
        }
        
        set
        {
            SetCurrentMainFactTable(value);
        }
    }
    
    
    /// <summary>
    /// The driver is created before SingleEvent, UISingleEvent and ClearAll run, because all three
    /// write into it.
    /// </summary>
    public TLra_Data()
    : 
        base()
    {
        TPersistentHelper.Create((System.MarshalByRefObject)this);
        m_APILevel = TAPITypes.HIGH_LEVEL;
        m_UseDimeFunctions = false;
        m_FilterObj = new filterdata.TLra_Filter();
        m_GroupByObj = new groupbydata.TLra_GroupBy();
        m_DimensionRangesList = new analysis_server_driver.TDimensionRangesList();
        m_GranularityObj = new groupbydata.TLra_Granularity();
        m_SelectStringObj = new selectstring.TLra_SelectString();
        m_NamesMapObj = new graphmetadatainfo.TGalratra_NamesMap();
        m_GraphMetaDataInfoObj = new graphmetadatainfo.TLra_GraphMetaDataInfo();
        m_bFirstTime = true;
        m_DriverDataModule = new analysis_server_driver.TLra_AdoNet_DriverDataModule();
        SingleEvent = "";
        UISingleEvent = "";
        m_bIncludeSelectsInRawData = false;
        ClearAll();
    }


    /// <summary>
    /// Chains to the default constructor and then attaches the database module with the same null
    /// check as SetDatabaseDataModule.
    /// </summary>
    public TLra_Data(database.TLra_DatabaseDataModule DatabaseDataModule)
    : 
        this()
    {
        if(DatabaseDataModule != null)
        {
            m_DriverDataModule.DatabaseDataModule = (database.TLra_AdoNet_DatabaseDataModule) DatabaseDataModule;
            m_DatabaseDataModule = DatabaseDataModule;
        }
    }
    
    /// <summary>
    /// A source that is not a TLra_Data is ignored. ClearAll runs first, so the percentile settings
    /// are re-applied only when the source has them enabled. The collections are then copied with
    /// their own Assign methods. The database module, API level, hidden-function strings and
    /// first-time flag keep their current values.
    /// </summary>
    public virtual void Assign(System.MarshalByRefObject Source)
    {
        TLra_Data LocalSource;
        if(Source is TLra_Data)
        {
            LocalSource = (TLra_Data)Source;
            ClearAll();
            if(LocalSource.m_PercentileStoreProcedureFlag)
            {
                SetPercentileStoreProcedure(LocalSource.m_PercentileStoreProcedureStructure.ValueField,
                 LocalSource.m_PercentileStoreProcedureStructure.ResultSetColumnName,
                 LocalSource.m_PercentileStoreProcedureStructure.DivideInQuery,
                 LocalSource.m_PercentileStoreProcedureStructure.CountField);
            }
            m_FilterObj.Assign((System.MarshalByRefObject)LocalSource.m_FilterObj);
            m_GroupByObj.Assign((System.MarshalByRefObject)LocalSource.m_GroupByObj);
            m_DimensionRangesList.Assign((System.MarshalByRefObject)LocalSource.m_DimensionRangesList);
            m_GranularityObj.Assign((System.MarshalByRefObject)LocalSource.m_GranularityObj);
            m_SelectStringObj.Assign((System.MarshalByRefObject)LocalSource.m_SelectStringObj);
            m_NamesMapObj.Assign(LocalSource.m_NamesMapObj);
            m_GraphMetaDataInfoObj.Assign((System.MarshalByRefObject)LocalSource.m_GraphMetaDataInfoObj);
            SingleEvent = LocalSource.SingleEvent;
            UISingleEvent = LocalSource.UISingleEvent;
            m_MainFactTableName = LocalSource.m_MainFactTableName;
            // Copied after ClearAll, which had set TopRecords to -1.
            m_TopRecords = LocalSource.m_TopRecords;
            m_DriverDataModule.bGetDescFromFID = LocalSource.m_DriverDataModule.bGetDescFromFID;
            m_bIncludeSelectsInRawData = LocalSource.bIncludeSelectsInRawData;
        }
    }

    /// <summary>
    /// Disposed_ makes a second call do nothing. The driver and the seven helper objects created in
    /// the constructor are freed. RawDataDimension and the database module are left alone.
    /// </summary>
    public virtual void Dispose()
    {
        if(!Disposed_)
        {
            m_DriverDataModule.Free();
            m_FilterObj.Free();
            m_GroupByObj.Free();
            m_DimensionRangesList.Free();
            m_GranularityObj.Free();
            m_SelectStringObj.Free();
            m_NamesMapObj.Free();
            m_GraphMetaDataInfoObj.Free();
            Disposed_=true;
        }
    }
    
    /// <summary>
    /// Resets the driver and this object's counters. The percentile flag becomes false and
    /// TopRecords becomes -1. The high-level collections are not touched.
    /// </summary>
    public void ClearAll()
    {
        m_DriverDataModule.ClearAll();
        m_DimensionsCount = 0;
        m_ContinuousAxisCount = 0;
        m_PercentileStoreProcedureFlag = false;
        m_TopRecords = -1;
    }
    
    public void AddFilter(string Dimension, string Statement)
    {
        m_DriverDataModule.AddFilter(ReplaceNames(Dimension)
                                ,ReplaceNames(Statement));
    }
    
    /// <summary>
    /// Every group-by added here counts as one dimension in DimensionsCount.
    /// </summary>
    public void AddGroupBy(string Dimension, string Statement, string ResultSetColumnName)
    {
        m_DriverDataModule.AddGroupBy(ReplaceNames(Dimension)
                                ,ReplaceNames(Statement), ReplaceNames(ResultSetColumnName));
        m_DimensionsCount ++;
    }
    
    /// <summary>
    /// Looks up a numeric range for the granularity's dimension and passes it along with the mapped
    /// dimension, scale and column name. When no continuous dimension is found, range is false and
    /// both bounds stay 0.
    /// </summary>
    public void AddGranularity(int Index)
    {
        bool range;
        analysis_server_driver.TGranularityStructure Structure;
        string Dimension;
        string Scale;
        string ResultSetColumnName;
        double RangeMin = default(double), RangeMax = default(double);
        range = GetRangeForDimension(m_GranularityObj.AdditionalGranularity.get_Dimensions(Index), ref RangeMin, ref RangeMax);
        Structure = m_GranularityObj.AdditionalGranularity.GetGranularityStatement(Index);
        Dimension = Structure.Dimension;
        Scale = Structure.Scale;
        ResultSetColumnName = Structure.ResultSetColumnName;
        m_DriverDataModule.AddGranularity(ReplaceNames(Dimension)
                          ,ReplaceNames(Scale), ReplaceNames(ResultSetColumnName)
                          ,range, RangeMin, RangeMax);
        // Every granularity counts as one continuous axis.
        m_ContinuousAxisCount ++;
    }
    
    public void AddSelectString(string Statment, string ResultSetColumnName
                           ,string CountField, analysis_server_driver.TAggMethod AggregateFunction
                           ,analysis_server_driver.TAggResult ResultSetAggregateFunction, bool ActiveState)
    {
        m_DriverDataModule.AddSelectString(ReplaceNames(Statment)
                                    ,ReplaceNames(ResultSetColumnName), ReplaceNames(CountField)
                                    ,AggregateFunction, ResultSetAggregateFunction, ActiveState);
    }
    
    /// <summary>
    /// Searches the basic filter, then the additional filter, then the graph metadata, and stops at
    /// the first match. If that match is not continuous, the result is false even when a later
    /// source would have a continuous dimension of the same name. Only value 0 is read as the
    /// range, and on false Min and Max stay unchanged.
    /// </summary>
    public bool GetRangeForDimension(string DimensionName, ref double Min, ref double Max)
    {
        bool result;
        dimension.TLra_Dimension DimensionPtr = default(dimension.TLra_Dimension);
        LRTypes.TRangePair RangePair = default(LRTypes.TRangePair);
        result = false;
        DimensionPtr = m_FilterObj.BasicFilter.GetDimensionObj(DimensionName);
        if (DimensionPtr == null)
        {
            DimensionPtr = m_FilterObj.AdditionalFilter.GetDimensionObj(DimensionName);
        }
        if (DimensionPtr == null)
        {
            DimensionPtr = m_GraphMetaDataInfoObj.GetDimensionObj(DimensionName);
        }
        if (DimensionPtr != null && DimensionPtr is dimension.TLra_ContinuousDimension)
        {
            dimension.TLra_ContinuousDimension ContinousDimensionPtr = DimensionPtr as dimension.TLra_ContinuousDimension;
            ContinousDimensionPtr.GetDimensionValue(0, ref RangePair);
            Min = RangePair.min;
            Max = RangePair.max;
            result = true;
        };
        return result;
    }
    
    /// <summary>
    /// When the basic filter's "Event Name" dimension holds exactly one value, that value becomes
    /// the driver's SingleEvent. With zero or several values SingleEvent keeps its previous
    /// content. The metadata is then initialised with the effective hidden functions, and the main
    /// fact table comes from MainFactTableInfo.
    /// </summary>
    public void InitGraphMetaDataInfoObj(metadata_info.TGalratra_MetadataInfo MetadataInfo, metadata_info.TLra_MainFactTableInfo MainFactTableInfo, string ChartGroup)
    {
        dimension.TLra_Dimension EventNameDimension = m_FilterObj.BasicFilter.GetDimensionObj("Event Name");
        string CurrentEvent = default(string);
        if(EventNameDimension != null)
        {
            if(EventNameDimension.DimensionValuesCount == 1)
            {
                EventNameDimension.GetDimensionValue(0, ref CurrentEvent);
                m_DriverDataModule.SingleEvent = CurrentEvent;
            }
        }
        m_GraphMetaDataInfoObj.InitGraphMetaDataInfo(MainFactTableInfo, m_FilterObj.BasicFilter
                                               ,m_NamesMapObj, ChartGroup, GetHiddenFunctions());
        SetCurrentMainFactTable(MainFactTableInfo.MainFactTableName);
    }
    
    /// <summary>
    /// Builds a raw-data query straight into the driver. Only the driver is cleared here, so the
    /// counters and TopRecords of this object keep their values.
    /// </summary>
    public bool GetRawData(double FromValue, double ToValue, 
                    [DefaultParameterValue(true)]bool blocking, 
                    [DefaultParameterValue(null)]analysis_server_driver.TLra_EndQueryNotification EndQueryNotification)
    {
        bool result;
        int i;
        Borland.Vcl.TStringList LocalBannedList;
        int LastIndex;
        dimension.TLra_Dimension DimensionPtr;
        bool OldPercentileFlag;
        string Dimens;
        analysis_server_driver.TSelectStringStructure SelectString;
        analysis_server_driver.TFilterStructure Filter;
        OldPercentileFlag = m_PercentileStoreProcedureFlag;
        m_DriverDataModule.ClearAll();
        m_PercentileStoreProcedureFlag = OldPercentileFlag;
        SetCurrentMainFactTable(m_GraphMetaDataInfoObj.MainFactTableName);
        m_DriverDataModule.TopRecords = TopRecords;
        // The banned list collects statements already selected, so each one is added once. It is
        // seeded with "@@", which is the form an empty dimension name takes.
        LocalBannedList = new Borland.Vcl.TStringList();
        LocalBannedList.Add("@@");
        i = 0;
        LastIndex = m_GraphMetaDataInfoObj.RawDataDimes.Count - 1;
         for ( i = i ; i  <=  LastIndex ; i ++ )
        {
            // Each raw-data dimension is selected with AGG_MIN and registered as a dimension. Both
            // the wrapped and bare forms are banned; for example "Time" adds "@Time@" and "Time".
            Dimens = m_GraphMetaDataInfoObj.RawDataDimes.get_Strings(i);
            AddSelectString("@" + Dimens + "@", "", "", analysis_server_driver.TAggMethod.AGG_MIN, analysis_server_driver.TAggResult.AGG_COL, true);
            AddDimensionToDimensionArray("@" + Dimens + "@");
            LocalBannedList.Add("@" + Dimens + "@");
            LocalBannedList.Add(Dimens);
        }
        if(bIncludeSelectsInRawData == true)
        {
            i = 0;
            LastIndex = m_SelectStringObj.BasicSelectString.SelectStringItemsCount - 1;
             for ( i = i ; i  <=  LastIndex ; i ++ )
            {
                SelectString = m_SelectStringObj.BasicSelectString.GetSelectStringStatement(i);
                // Only statements defined in the basic select string and not yet banned are added,
                // and they are forced to AGG_MIN. Every statement is banned after the check, so a
                // repeat later in the list is skipped.
                if(m_SelectStringObj.BasicSelectString.GetDefinedIn(i) == selectstring.TSelectDefinedIn.DIN_BASIC
                 && LocalBannedList.IndexOf(SelectString.Statement) == -1)
                {
                    AddSelectString(SelectString.Statement, SelectString.ResultSetColumnName
                                   ,SelectString.CountField, analysis_server_driver.TAggMethod.AGG_MIN
                                   ,SelectString.ResultSetAggregateFunction, SelectString.ActiveState);
                }
                LocalBannedList.Add(SelectString.Statement);
            }
        }
        LocalBannedList.Free();
        i = 0;
        LastIndex = m_FilterObj.BasicFilter.GetDimensionObjCount() - 1;
         for ( i = i ; i  <=  LastIndex ; i ++ )
        {
            DimensionPtr = m_FilterObj.BasicFilter.GetDimensionObj(i);
            if(DimensionPtr.Effective)
            {
                Filter = DimensionPtr.GetFilterStatement(false,true);
                AddFilter(Filter.Dimension,Filter.Statement);
            };
        }
        i = 0;
        LastIndex = m_FilterObj.AdditionalFilter.GetDimensionObjCount() - 1;
         for ( i = i ; i  <=  LastIndex ; i ++ )
        {
            DimensionPtr = m_FilterObj.AdditionalFilter.GetDimensionObj(i);
            Filter = DimensionPtr.GetFilterStatement(false,true);
            AddFilter(Filter.Dimension,Filter.Statement);
        }
        i = 0;
        // Besides the basic and additional filters, raw data also applies the RawDataFilter
        // dimensions, all without an Effective check.
        LastIndex = m_FilterObj.RawDataFilter.GetDimensionObjCount() - 1;
         for ( i = i ; i  <=  LastIndex ; i ++ )
        {
            DimensionPtr = m_FilterObj.RawDataFilter.GetDimensionObj(i);
            Filter = DimensionPtr.GetFilterStatement(false,true);
            AddFilter(Filter.Dimension,Filter.Statement);
        }
        // Limits the raw-data dimension to the inclusive range [FromValue, ToValue]. For a
        // dimension named Time the statement has the shape "(@Time@ >= From) and (@Time@ <= To)",
        // with both bounds formatted by FloatToStrDotDecimal.
        AddFilter("@" + m_RawDataDimension.DimensionName + "@"
                  ,"(@" + m_RawDataDimension.DimensionName + "@ >= "
                  + Lra_Functions.Units.Lra_Functions.FloatToStrDotDecimal(FromValue) + ") and (@"
                  + m_RawDataDimension.DimensionName + "@ <= "
                  + Lra_Functions.Units.Lra_Functions.FloatToStrDotDecimal(ToValue) + ")");
        // RawDataMode is on only while ExecQuery runs; the finally block turns it off even on
        // failure or an exception. Unlike GetData, this path never deletes the graph table and
        // never changes m_bFirstTime.
        try
        {
            m_DriverDataModule.RawDataMode = true;
            if(!m_DriverDataModule.ExecQuery(blocking,EndQueryNotification))
            {
                result = false;
                return result;
            }
        }
        finally
        {
            m_DriverDataModule.RawDataMode = false;
        }
        result = true;
        return result;
    }
    
    public void SetPercentileStoreProcedure(string ValueField, string ResultSetColumnName
                                    ,string DivideInQuery, string CountField)
    {
        m_PercentileStoreProcedureFlag = true;
        m_PercentileStoreProcedureStructure.ValueField = ValueField;
        m_PercentileStoreProcedureStructure.ResultSetColumnName = ResultSetColumnName;
        m_PercentileStoreProcedureStructure.DivideInQuery = DivideInQuery;
        m_PercentileStoreProcedureStructure.CountField = CountField;
    }
    
    /// <summary>
    /// Returns the stored values whether or not the percentile flag is set.
    /// </summary>
    public void GetPercentileInformation(ref string ValueField, ref string ResultSetColumnName
                                   ,ref string DivideInQuery, ref string CountField)
    {
        ValueField = m_PercentileStoreProcedureStructure.ValueField;
        ResultSetColumnName = m_PercentileStoreProcedureStructure.ResultSetColumnName;
        DivideInQuery = m_PercentileStoreProcedureStructure.DivideInQuery;
        CountField = m_PercentileStoreProcedureStructure.CountField;
    }
    
    /// <summary>
    /// m_UseDimeFunctions is true only while the query is being built, and the finally block resets
    /// it. The previous graph table is deleted only after an earlier successful call and when
    /// UseExistingTable is false. For example, the first call runs without a delete and clears
    /// m_bFirstTime on success, and the second call deletes and then runs.
    /// </summary>
    public bool GetData([DefaultParameterValue(true)]bool blocking, 
                 [DefaultParameterValue(null)]analysis_server_driver.TLra_EndQueryNotification EndQueryNotification, 
                 [DefaultParameterValue(false)]bool UseExistingTable)
    {
        bool result;
        try
        {
            m_UseDimeFunctions = true;
            if(m_APILevel == TAPITypes.HIGH_LEVEL)
            {
                FillDriverDataModuleFromHighLevelAPIObjects();
            };
            if(m_PercentileStoreProcedureFlag)
            {
                // ValueField "Latency", for example, reaches the driver as
                // ReplaceNames("@Latency@").
                m_DriverDataModule.SetPercentileStoreProcedure(ReplaceNames("@"
                                   + m_PercentileStoreProcedureStructure.ValueField + "@")
                                   ,ReplaceNames("@" + m_PercentileStoreProcedureStructure.ResultSetColumnName + "@")
                                   ,m_PercentileStoreProcedureStructure.DivideInQuery, ReplaceNames("@"
                                   + m_PercentileStoreProcedureStructure.CountField + "@")
                                   );
            }
        }
        finally
        {
            m_UseDimeFunctions = false;
        }
        if(!m_bFirstTime && !UseExistingTable)
        {
            m_DriverDataModule.DeleteGraphTable();
        }
        // A failed query leaves m_bFirstTime unchanged, so the next call still skips the delete if
        // no query has succeeded yet.
        if(!m_DriverDataModule.ExecQuery(blocking,EndQueryNotification))
        {
            result = false;
        }
        else
        {
            m_bFirstTime = false;
            result = true;
        };
        return result;
    }
    
    /// <summary>
    /// Deletes the driver's graph table without checking m_bFirstTime.
    /// </summary>
    public void DeleteOldData()
    {
        m_DriverDataModule.DeleteGraphTable();
    }
    
    /// <summary>
    /// Every name sent to the driver passes through this mapping.
    /// </summary>
    public string ReplaceNames(string Statement)
    {
        string result;
        result = m_NamesMapObj.ReplaceNames(Statement);
        return result;
    }
    
    /// <summary>
    /// ColIndex counts only active select strings. An alias is returned in brackets, so "Avg" gives
    /// "[Avg]". Without an alias the mapped statement is returned, and an index with no active item
    /// gives "".
    /// </summary>
    public string GetMultiDimTitle(int ColIndex)
    {
        string result;
        analysis_server_driver.TSelectStringStructure SelectString = default(analysis_server_driver.TSelectStringStructure);
        result = "";
        if(m_SelectStringObj.BasicSelectString.GetActiveSelectStringStatement(
                              ColIndex,ref SelectString))
        {
            if(!string.IsNullOrEmpty(SelectString.ResultSetColumnName))
            {
                result = "[" + SelectString.ResultSetColumnName + "]";
            }
            else
            {
                result = m_NamesMapObj.ReplaceNames(SelectString.Statement);
            }
        };
        return result;
    }
    
    /// <summary>
    /// With New set, the name becomes "T" + GenerateUniqString(GraphTableName) + "T". Otherwise the
    /// given name is used as-is. The chosen name is set on the driver and returned.
    /// </summary>
    public string SetTableName(string GraphTableName, bool New)
    {
        string result;
        string TableName;
        if(New)
        {
            TableName = "T" + Lra_Functions.Units.Lra_Functions.GenerateUniqString(GraphTableName) + "T";
        }
        else
        {
            TableName = GraphTableName;
        }
        m_DriverDataModule.SetTableName(TableName);
        result = TableName;
        return result;
    }
    
    public void CopyFromTable(string InputTable)
    {
        m_DriverDataModule.CopyFromTable(InputTable);
    }
    
    public string GetDriverTableName()
    {
        string result;
        result = m_DriverDataModule.GraphTable.TableName;
        return result;
    }
    
    /// <summary>
    /// This method and the ones below pass through to the driver's MetadataDataModule. Where a
    /// table name is optional it defaults to "Breakdown_map".
    /// </summary>
    public bool GetAllDBEventsNames(string TableName, ref Borland.Vcl.TStringList EventNames, [DefaultParameterValue(false)]bool SetNameIds)
    {
        bool result;
        result = m_DriverDataModule.MetadataDataModule.GetAllEventsNames(TableName, ref EventNames, SetNameIds);
        return result;
    }
    
    public int GetComponentDBID(string ComponentName, [DefaultParameterValue("Breakdown_map")]string TableName)
    {
        int result;
        result = m_DriverDataModule.MetadataDataModule.GetComponentID(ComponentName, TableName);
        return result;
    }
    
    public DbReaderHelper GetAllDescriptions()
    {
        DbReaderHelper result;
        result = m_DriverDataModule.MetadataDataModule.GetAllDescriptions();
        return result;
    }
    
    public bool CheckIfTableExist([DefaultParameterValue("Breakdown_map")]string TableName)
    {
        bool result;
        result = m_DriverDataModule.MetadataDataModule.CheckIfTableExist(TableName);
        return result;
    }
    
    public void RemoveTable(string TableName)
    {
        m_DriverDataModule.MetadataDataModule.RemoveTableFromDatabase(TableName);
    }
    
/// <summary>
/// Read from the driver's graph table each time, so it follows SetTableName.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public string CurrentTable
    {
        get
        {
            string result;
            result = GetDriverTableName();
            return result;
        }
    }
    
    
/// <summary>
/// The setter goes through SetDatabaseDataModule, so null leaves the current module in place.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public database.TLra_DatabaseDataModule DatabaseDataModule
    {
        get
        {
            database.TLra_DatabaseDataModule result;
            result = m_DatabaseDataModule;
            return result;
        }
        
        set
        {
            SetDatabaseDataModule(value);
        }
    }
    
    
/// <summary>
/// Setting this to true makes the next GetData skip the deletion of the graph table.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public bool FirstTime
    {
        get
        {
            bool result;
            result = m_bFirstTime;
            return result;
        }
        
        set
        {
            m_bFirstTime = value;
        }
    }
    
    
/// <summary>
/// Backed only by the driver; reads and writes go through the accessor methods above.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public string SingleEvent
    {
        get
        {
            string result;
            result = GetSingleEvent();
            return result;
        }
        
        set
        {
            SetSingleEvent(value);
        }
    }
    
    
[System.ComponentModel.Browsable(false)]
    public string UISingleEvent
    {
        get
        {
            string result;
            result = GetUISingleEvent();
            return result;
        }
        
        set
        {
            SetUISingleEvent(value);
        }
    }
    
    
/// <summary>
/// Set by SetPercentileStoreProcedure and cleared by ClearAll.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public bool PercentileStoreProcedureFlag
    {
        get
        {
            bool result;
            result = m_PercentileStoreProcedureFlag;
            return result;
        }
    }

    /// <summary>
    /// Passes the jagged correlation matrix and the target table to the metadata module and returns
    /// its result.
    /// </summary>
    public bool SaveCorrMatToDB([In]StatisticClasses.TLra_CorrRate[][] inCorrMat, string DBTable)
    {
        bool result;
        result = m_DriverDataModule.MetadataDataModule.SaveCorrMatToDB(inCorrMat, DBTable);
        return result;
    }
    
    public bool LoadCorrMatFromDB(ref StatisticClasses.TLra_CorrRate[][] outCorrMat, string DBTable)
    {
        bool result;
        result = m_DriverDataModule.MetadataDataModule.LoadCorrMatFromDB(ref outCorrMat, DBTable);
        return result;
    }

    /// <summary>
    /// Adds the four raw aggregation names to the names map and to RawDataDimes, and can be called
    /// more than once. The map check tests only "Amaximum" and the list check only AGG_MAX_UI. The
    /// two checks are independent, so each group of four is added as a unit when its marker is
    /// missing.
    /// </summary>
    public void AddRawDataAggregationFields()
    {
        if(!m_NamesMapObj.DBNameExists("Amaximum"))
        {
            m_NamesMapObj.AddStringPair(LraConstants.Units.LraConstants.AGG_MAX_UI, "Amaximum");
            m_NamesMapObj.AddStringPair(LraConstants.Units.LraConstants.AGG_MIN_UI, "Aminimum");
            m_NamesMapObj.AddStringPair(LraConstants.Units.LraConstants.AGG_SSQR_UI, "AsumSq");
            m_NamesMapObj.AddStringPair(LraConstants.Units.LraConstants.AGG_COUNT_UI, "Acount");
        }
        if(m_GraphMetaDataInfoObj.RawDataDimes.IndexOf(LraConstants.Units.LraConstants.AGG_MAX_UI) == -1)
        {
            m_GraphMetaDataInfoObj.RawDataDimes.Add(LraConstants.Units.LraConstants.AGG_MAX_UI);
            m_GraphMetaDataInfoObj.RawDataDimes.Add(LraConstants.Units.LraConstants.AGG_MIN_UI);
            m_GraphMetaDataInfoObj.RawDataDimes.Add(LraConstants.Units.LraConstants.AGG_SSQR_UI);
            m_GraphMetaDataInfoObj.RawDataDimes.Add(LraConstants.Units.LraConstants.AGG_COUNT_UI);
        }
    }
    
    /// <summary>
    /// DimVals is cleared first and must not be null. Without an additional filter the list stays
    /// empty. A discrete dimension found in the additional filter supplies the values directly;
    /// otherwise the metadata lookups below decide.
    /// </summary>
    public void GetAllDiscDimValsFromCurFilter([In]string sDimName, ref Borland.Vcl.TStringList DimVals)
    {
        string s = default(string);
        DimVals.Clear();
        filterdata.TLra_FilterData AdditionalFilter = m_FilterObj.AdditionalFilter;
        dimension.TLra_Dimension TheDim;
        if (AdditionalFilter != null)
        {
            TheDim = AdditionalFilter.GetDimensionObj(sDimName);
            if (TheDim == null || !(TheDim is dimension.TLra_DiscreteDimension))
            {
                TheDim = m_GraphMetaDataInfoObj.GetDimensionObj(sDimName);
                if (TheDim != null)
                {
                    return;
                }
                TheDim = m_GraphMetaDataInfoObj.GetAnyDimByName(sDimName);
                if (TheDim == null || !(TheDim is dimension.TLra_DiscreteDimension))
                {
                    return;
                }
            }
            // Values are read in dimension order, and null or empty strings are skipped.
            for (int i = 0, LastIndex = TheDim.DimensionValuesCount - 1; i <= LastIndex; i ++)
            {
                // retrieve the value
                (TheDim as dimension.TLra_DiscreteDimension).GetDimensionValue(i, ref s);

                if (!string.IsNullOrEmpty(s))
                {
                    DimVals.Add(s);
                }
            }
        }
    }
        
    /// <summary>
    /// Looks the name up anywhere in the graph metadata. A missing or non-discrete dimension leaves
    /// DimVals empty.
    /// </summary>
    public void GetAllDiscDimVals([In]string sDimName, ref Borland.Vcl.TStringList DimVals)
    {
        string s = default(string);
        DimVals.Clear();

        if (m_GraphMetaDataInfoObj != null)
        {
            dimension.TLra_Dimension TheDim = m_GraphMetaDataInfoObj.GetAnyDimByName(sDimName);
            if (TheDim == null || !(TheDim is dimension.TLra_DiscreteDimension))
                return;
            for (int i = 0, LastIndex = TheDim.DimensionValuesCount - 1; i <= LastIndex; i ++)
            {
                // retrieve the value
                TheDim.GetDimensionValue(i, ref s);

                if (!string.IsNullOrEmpty(s))
                {
                   DimVals.Add(s);
                }
            }
        }
    }
 
    /// <summary>
    /// Returns the distinct values of sDimName found in fact-table rows whose filter dimension
    /// equals the filter value. Empty arguments or missing metadata leave DimVals empty.
    /// </summary>
    public void GetAllDiscDimValsByDiscDimFilter([In]string sDimName, [In]string sFilter, ref Borland.Vcl.TStringList DimVals)
    {
        DimVals.Clear();
        if (string.IsNullOrEmpty(sDimName) || string.IsNullOrEmpty(sFilter) || m_GraphMetaDataInfoObj == null)
        {
           return;
        }
        string Key;
        string Val;

        TStringList vectFilter = new TStringList();
        try
        {

            // sFilter is split with TStringList's name=value rules. For example, "Region=North"
            // gives Key "Region" and Val "North", while text without '=' gives an empty Key and an
            // early return.
            vectFilter.Add(sFilter);

            if (vectFilter.Count < 1)
               return;

            Key = vectFilter.get_Names(0);
            if (string.IsNullOrEmpty(Key))
               return;

            Val = vectFilter.get_Values(Key);
            if (string.IsNullOrEmpty(Val))
               return;
        }
        finally
        {
            vectFilter.Free();
        }
        // Both the searched dimension and the filtering dimension must be discrete dimensions in
        // the graph metadata.
        dimension.TLra_Dimension SearchDim = m_GraphMetaDataInfoObj.GetAnyDimByName(sDimName);
        dimension.TLra_Dimension FilterDim = m_GraphMetaDataInfoObj.GetAnyDimByName(Key);
        if (
         SearchDim == null || !(SearchDim is dimension.TLra_DiscreteDimension)
         || FilterDim == null || !(FilterDim is dimension.TLra_DiscreteDimension))
        {
            return;
        }
        // Asks the MetaData table which fact-table field joins to the searched dimension's map
        // table. A null result leaves DimVals empty.
        string sql = "select distinct [Field Name] from MetaData where [Table Name] = '%FACT_TABLE%' and [Join Table Name] = '%MAP_TABLE%';";
        sql = sql.Replace("%FACT_TABLE%", m_MainFactTableName);
        sql = sql.Replace("%MAP_TABLE%", SearchDim.DimensionTableName);
        object oRes = m_DriverDataModule.MetadataDataModule.DatabaseDataModule.ExecuteScalar(sql);
        if (oRes != null)
        {
            string idField = Convert.ToString(oRes);
            // The same lookup for the filtering dimension's join field.
            sql = "select distinct [Field Name] from MetaData where [Table Name] = '%FACT_TABLE%' and [Join Table Name] = '%MAP_TABLE%';";
            sql = sql.Replace("%FACT_TABLE%", m_MainFactTableName);
            sql = sql.Replace("%MAP_TABLE%", FilterDim.DimensionTableName);
            oRes = m_DriverDataModule.MetadataDataModule.DatabaseDataModule.ExecuteScalar(sql);
            if (oRes != null)
            {
                string idFilterField = Convert.ToString(oRes);
                // Joins the fact table to both map tables on their id fields and selects the
                // distinct searched values where the filter table's value column matches. The
                // value columns come from the names map applied to "@name@".
                sql = "select distinct %DIM_MAP_TABLE%.%DIM_VAL_FIELD% from (%FACT_TABLE% inner join %DIM_MAP_TABLE% on (%FACT_TABLE%.[%DIM_ID_FIELD%] = %DIM_MAP_TABLE%.[%DIM_ID_FIELD%])) inner join %FILTER_MAP_TABLE% on (%FACT_TABLE%.[%FILTER_ID_FIELD%] = %FILTER_MAP_TABLE%.[%FILTER_ID_FIELD%]) where %FILTER_MAP_TABLE%.%FILTER_VAL_FIELD% = '%FILTER_VAL%';";
                sql = sql.Replace("%FACT_TABLE%", m_MainFactTableName);
                sql = sql.Replace("%DIM_MAP_TABLE%", SearchDim.DimensionTableName);
                sql = sql.Replace("%FILTER_MAP_TABLE%", FilterDim.DimensionTableName);
                // Apostrophes in the value are doubled, which is how SQL writes a quote inside a
                // string literal.
                sql = sql.Replace("%FILTER_VAL%", Val.Replace("'", "''"));
                sql = sql.Replace("%DIM_VAL_FIELD%", m_NamesMapObj.ReplaceNames("@" + sDimName + "@"));
                sql = sql.Replace("%FILTER_VAL_FIELD%", m_NamesMapObj.ReplaceNames("@" + Key + "@"));
                sql = sql.Replace("%DIM_ID_FIELD%", idField);
                sql = sql.Replace("%FILTER_ID_FIELD%", idFilterField);
                // The reader is freed in the finally block even if reading throws. Empty values
                // are not added.
                DbReaderHelper dbr = m_DriverDataModule.MetadataDataModule.DatabaseDataModule.ExecuteReaderHelper(sql);
                try
                {
                    while (dbr.Read())
                    {
                        // retrieve the value
                        if (!string.IsNullOrEmpty(dbr.AsString(0)))
                        {
                            DimVals.Add(dbr.AsString(0));
                        }
                    }
                }
                finally
                {
                    TObjectHelper.Free(dbr);
                }

            }
        }

    }

    /**
     * It is used in command indicate include selects in raw data or not.
     *
    */
[System.ComponentModel.Browsable(false)]
    public bool bIncludeSelectsInRawData
    {
        get
        {
            bool result;
            result = m_bIncludeSelectsInRawData;
            return result;
        }
        
        set
        {
            m_bIncludeSelectsInRawData = value;
        }
    }
    
    /// <summary>
    /// The persistence plumbing forwards to TPersistentHelper. Each explicit interface member calls
    /// the protected virtual version, so a subclass override is also reached through the interface.
    /// </summary>
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
        TPersistentHelper.AssignTo((System.MarshalByRefObject)this, Dest);
    }
    
    
    void Borland.Vcl.IPersistentVirtuals.AssignTo(System.MarshalByRefObject Dest)
    {
           this.AssignTo(Dest);
    }

    protected internal virtual void DefineProperties(TFiler Filer)
    {
        TPersistentHelper.DefineProperties((System.MarshalByRefObject)this, Filer);
    }
    
    
    void Borland.Vcl.IPersistentVirtuals.DefineProperties(TFiler Filer)
    {
           this.DefineProperties(Filer);
    }

    protected internal virtual System.MarshalByRefObject GetOwner()
    {
        return (System.MarshalByRefObject) TPersistentHelper.GetOwner((System.MarshalByRefObject)this);
    }
    
    
    System.MarshalByRefObject Borland.Vcl.IPersistentVirtuals.GetOwner()
    {
 		return this.GetOwner();
    }

    public virtual string GetNamePath()
    {
        return TPersistentHelper.GetNamePath((System.MarshalByRefObject)this);
    }
    
    public virtual IDesignerNotify GetRootDesigner()
    {
        return (IDesignerNotify) TPersistentHelper.GetRootDesigner((System.MarshalByRefObject)this);
    }
    
    /// <summary>
    /// Free the object.
    /// </summary>
    public void Free() 
    {
        TObjectHelper.Free(this);
    }
    
    /// <summary>
    /// Determines the actual type of an instance of an object.
    /// </summary>
    [return: TAliasTypeAttribute(typeof(TClass))]
    public TClass ClassType() 
    {
        return TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// Class reference for TLra_Data. Its Create overloads construct instances through the matching
    /// constructors.
    /// </summary>
    [ComVisible(false),CLSCompliant(false)] public class Meta : TClass {
        public static readonly Meta Instance = new Meta();
        public Meta()
            : base() {
            // Ties this class reference to the TLra_Data type.
            FInstanceTypeHandle = typeof(TLra_Data).TypeHandle;
        }
        
        static Meta() {
            {
                // Forces TLra_Data's static constructor to run before the class reference is used.
                RuntimeHelpers.RunClassConstructor(typeof(TLra_Data).TypeHandle);
            }
        }

        public virtual object Create(TLra_Data Source) {
  			object Instance;
              Instance = new TLra_Data(Source);
            return Instance;
        }
        
        public virtual object Create(database.TLra_DatabaseDataModule DatabaseDataModule) {
  			object Instance;
              Instance = new TLra_Data(DatabaseDataModule);
            return Instance;
        }
        
        public virtual object Create() {
            object Instance;
              Instance = new TLra_Data();
            return Instance;
        }
    }
    /// <summary>
    /// Determines the class name of a class or object.
    /// </summary>
    [TMethodAttribute(4u)]public static string ClassName(Meta Self) 
    {
        return TObjectHelper.ClassName(Self);
    }
    
    /// <summary>
    /// Returns True if the object's class name matches a specified string.
    /// </summary>
    [TMethodAttribute(4u)]public static bool ClassNameIs(Meta Self, [In]string Name) 
    {
        return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    /// <summary>
    /// Obtains the parent class of a specified class or object.
    /// </summary>
    [TMethodAttribute(4u)]
    [return: TAliasTypeAttribute(typeof(TClass))]public static TClass ClassParent(Meta Self) 
    {
        return TObjectHelper.ClassParent(Self);
    }
    
    /// <summary>
    /// Determines the class type information for a class or object.
    /// </summary>
    [TMethodAttribute(4u)]public static Type ClassInfo(Meta Self) 
    {
        return TObjectHelper.ClassInfo(Self);
    }
    
    /// <summary>
    /// Determines whether a given class is related to another.
    /// </summary>
    [TMethodAttribute(4u)]public static bool InheritsFrom(Meta Self, TClass AClass) 
    {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    /// <summary>
    /// Returns a reference to a class or instance method.
    /// </summary>
    [TMethodAttribute(4u)]public static MemberInfo MethodAddress(Meta Self, [In]string AName) 
    {
        return TObjectHelper.MethodAddress(Self, AName);
    }
    
    /// <summary>
    /// Returns the name of a class or instance method at a specified address.
    /// </summary>
    [TMethodAttribute(4u)]public static string MethodName(Meta Self, MemberInfo ACode) 
    {
        return TObjectHelper.MethodName(Self, ACode);
    }
    
    /// <summary>
    /// Returns the address of a field.
    /// </summary>
    public object FieldAddress([In]string AName) 
    {
        return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message) 
    {
        TObjectHelper.Dispatch(this, ref Message);
    }
    
    /// <summary>
    /// Runs the static constructor of data.Units.data before TLra_Data is first used.
    /// </summary>
    static TLra_Data()
    {
        RuntimeHelpers.RunClassConstructor(typeof(data.Units.data).TypeHandle);
    }

}
#endregion TLra_Data
}
