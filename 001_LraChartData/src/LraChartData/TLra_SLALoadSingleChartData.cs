/*
 * Keeps a single chart's settings in step with a separate load chart held in m_LoadChartData.
 * SetLoadChartData stores the load chart, then copies filter dimensions, group-by items,
 * granularity and a few flags from it into this chart. Filter dimensions and group-by items are
 * copied only when this chart's graph metadata knows the dimension name. Refresh is delegated
 * entirely to the load chart, so m_LoadChartData must be set before CopySettingsFromLoadChartData
 * or Refresh is called. Each public step logs its start and end, and wraps any exception in a new
 * System.Exception that carries the original as InnerException.
 */
using System;
using System.ComponentModel;
using Borland.Vcl;
using RCW_PCLogger;


namespace LraChartData
{
    [Borland.Delphi.TUnitNameAttribute("LraChartData")]
    public partial class TLra_SLALoadSingleChartData : TLra_SingleChartData
    {
    	/// <summary>
    	/// Rebuilds this chart's filter and group-by from m_LoadChartData; if m_LoadChartData is
    	/// null, the first access throws and the exception is wrapped by the catch below.
    	/// </summary>
    	internal void CopySettingsFromLoadChartData()
    	{
    		int I = 0;
    		dimension.TLra_Dimension l_Dimension;
    		int tmpFor1;
    		int tmpFor2;
    		filterdata.TLra_FilterData l_LoadFilter, l_SingleFilter;
    		global::System.String l_GroupByItem = default(global::System.String);
    		groupbydata.TLra_GroupByData l_LoadGroupBy, l_SingleGroupBy;
    		graphmetadatainfo.TLra_GraphMetaDataInfo l_MetaData;
    		
    		try
    		{
    			
    			m_pLogger.Log(RCW_PCLogger.LogLevel.LogInfo, "TLra_SLALoadSingleChartData.CopySettingsFromLoadChartData() has started", "");
    			
    			
    			l_SingleFilter = this.GetFilterObject();
    			l_LoadFilter = this.m_LoadChartData.GetFilterObject();
    			l_SingleGroupBy = this.GetGroupByObject();
    			l_LoadGroupBy = this.m_LoadChartData.GetGroupByObject();
    			l_MetaData = this.@DataObj.@GraphMetaDataInfoObj;
    			
    			// copy filthers
    			l_SingleFilter.ClearAll();
    			// The filter was cleared just before, so the result replaces the old filter rather
    			// than merging with it; with zero load dimensions tmpFor1 is -1, the loop never
    			// runs and the filter stays empty.
    			tmpFor1 = l_LoadFilter.DimensionCount - 1;
    			for ( I = 0; I <= tmpFor1; I++) {
    				l_Dimension = l_LoadFilter.GetDimensionObj(I);
    				// Load dimensions unknown to this chart's metadata are dropped silently, e.g.
    				// load dimensions A, B, C with no B in the metadata give a filter of A and C.
    				if(l_MetaData.GetDimensionObj(l_Dimension.DimensionName) != null)
    				{
    					l_SingleFilter.AddDimension(l_Dimension, true, false);
    				}
    			}
    			
    			// copy group by
    			l_SingleGroupBy.ClearAll();
    			// Same replace-then-filter pattern as the filter loop, but checked by the group-by
    			// item's name.
    			tmpFor2 = l_LoadGroupBy.GroupByItemsCount - 1;
    			for ( I = 0; I <= tmpFor2; I++) {
    				l_LoadGroupBy.GetGroupByItem(I,ref l_GroupByItem);
    				if(l_MetaData.GetDimensionObj(l_GroupByItem) != null)
    				{
    					l_SingleGroupBy.AddGroupByItem(l_GroupByItem);
    				}
    			}
    			
    			// copy granularity
    			this.GetGranularityObject().Assign(this.m_LoadChartData.GetGranularityObject());
    			
    			// other copying options
    			this.@AbsoluteTime = this.m_LoadChartData.@AbsoluteTime;
    			// Granularity, AbsoluteTime, DataChanged and FirstTime are copied without the
    			// metadata check used for filters and group-by.
    			this.@DataChanged = this.m_LoadChartData.@DataChanged;
    			this.GetDataObj().@FirstTime = this.m_LoadChartData.GetDataObj().@FirstTime;
    			
    			m_pLogger.Log(RCW_PCLogger.LogLevel.LogInfo, "TLra_SLALoadSingleChartData.CopySettingsFromLoadChartData() has ended", "");
    		}
    		catch (global::System.Exception e) {
    			m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TLra_SLALoadSingleChartData.CopySettingsFromLoadChartData(). Throwing TSLAException.", e);
    			// Callers get a System.Exception whose message names this method, and can reach
    			// the cause through InnerException.
    			throw new System.Exception("TLra_SLALoadSingleChartData.CopySettingsFromLoadChartData terminated abnormally.",e);	
    		}
    	}
    	
    	public TLra_SLALoadSingleChartData() : base()
    	{
    		// Only this constructor assigns m_pLogger in this class, taking the shared "Analysis"
    		// logger from the singleton factory.
    		this.m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
    	}
    	
    	public TLra_SLALoadSingleChartData(LraResult.TLra_Result Result, string DefFileName, bool AApplyGlobalFilter) : base(Result, DefFileName, AApplyGlobalFilter)
    	{
    	}
    	
    	public TLra_SLALoadSingleChartData(TLra_ChartData SourceChartData) : base(SourceChartData)
    	{
    	}
    	
    	/// <summary>
    	/// Stores the load chart and copies its settings right away; the LoadChartData setter
    	/// stores it without copying.
    	/// </summary>
    	public void SetLoadChartData(TLra_ChartData loadChartData)
    	{
    		try
    		{
    			
    			m_pLogger.Log(RCW_PCLogger.LogLevel.LogInfo, "TLra_SLALoadSingleChartData.SetLoadChartData() has started", "");
    			
    			this.m_LoadChartData = loadChartData;
    			CopySettingsFromLoadChartData();
    			
    			m_pLogger.Log(RCW_PCLogger.LogLevel.LogInfo, "TLra_SLALoadSingleChartData.SetLoadChartData() has ended", "");
    		}
    		catch (global::System.Exception e) {
    			m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TLra_SLALoadSingleChartData.SetLoadChartData(). Throwing TSLAException.", e);
    			throw new System.Exception("TLra_SLALoadSingleChartData.SetLoadChartData terminated abnormally.",e);
    		}
    	}
    	
    	public override LRTypes.TReturnCodes Refresh()
    	{
    		LRTypes.TReturnCodes Result = default(LRTypes.TReturnCodes);
    		
    		try
    		{
    			m_pLogger.Log(RCW_PCLogger.LogLevel.LogInfo, "TLra_SLALoadSingleChartData.Refresh() has started", "");
    			
    			// Does not refresh this chart's own data; the load chart's return code is passed
    			// straight back.
    			Result = this.m_LoadChartData.Refresh();
    			
    			
    			m_pLogger.Log(RCW_PCLogger.LogLevel.LogInfo, "TLra_SLALoadSingleChartData.Refresh() has ended", "");
    		}
    		catch (global::System.Exception e) {
    			m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TLra_SLALoadSingleChartData.Refresh(). Throwing TSLAException.", e);
    			throw new System.Exception("TLra_SLALoadSingleChartData.Refresh terminated abnormally.",e);			
    		}
    		
    		return Result;
    	}
    	
    	/// <summary>
    	/// Hidden from property browsing; unlike SetLoadChartData, the setter leaves the filter,
    	/// group-by and other settings unchanged.
    	/// </summary>
    	[Browsable(false)]
    	public TLra_ChartData LoadChartData
    	{
    		get
    		{
    			TLra_ChartData Result;			
    			
    			Result = this.m_LoadChartData;
    			
    			return Result;
    		}
    		set
    		{
    			
    			this.m_LoadChartData = value;
    			
    		}			
    	}
    	static TLra_SLALoadSingleChartData()
        {
            // Forces the LraChartData unit's class constructor to run before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
        }
    }
}
