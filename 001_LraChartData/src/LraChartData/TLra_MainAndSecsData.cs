/*
 * Extends the overlay chart data to drive a set of chart data objects together, pushing time
 * ranges, discrete filters and group-by dimensions onto every entry of DataObjects. Discrete-value
 * lookups read only DataObjects[0]. Loops that touch several objects set m_CurrentIndex to each
 * index before calling the inherited helpers (isDimensionRelevent, GetFilterObject,
 * AddDiscreteFilter, GetGroupByObject) and reset it to 0 afterwards. Each changed object and this
 * container get DataChanged set to true. Every public method catches and discards any exception,
 * leaving whatever state and out values it had reached.
 */
using System;
using System.Windows.Forms;
#pragma warning disable 168
#pragma warning disable 219

namespace LraChartData
{
	#region TLra_MainAndSecsData
  /// <summary> LraChartData.TLra_MainAndSecsData </summary>
  [Borland.Delphi.TUnitName("LraChartData")]
  public partial class TLra_MainAndSecsData : TLra_OverlayData
  {
    /// <summary>
    /// Forces the LraChartData unit's class constructor to run before this type is first used.
    /// </summary>
    static TLra_MainAndSecsData()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
    }

    #region Constructors
    public TLra_MainAndSecsData(TLra_ChartData[] ChartArray) : base(ChartArray)
    {
		}
    public TLra_MainAndSecsData(TLra_ChartData SourceChartData) : base(SourceChartData)
    {
		}
    public TLra_MainAndSecsData(LraResult.TLra_Result Result, string DefFileName, bool AApplyGlobalFilter) : base(Result, DefFileName, AApplyGlobalFilter)
    {
		}
    public TLra_MainAndSecsData() : base()
	  {
		}
		#endregion

    #region Methods
    /// <summary>
    /// Standardize, find-correlation and show-all-objects-on-legend are all reported as disabled
    /// for this data type.
    /// </summary>
    public override bool CheckIfToEnableStandardize()
    {
      bool result = false;
      return result;
    }
    public override bool CheckIfToEnableFindCorr()
    {
      bool result = false;
      return result;
    }
    public override bool IsShowAllDataObjectsOnLegend()
    {
      bool result = false;
      return result;
    }
    /// <summary>
    /// Returns the session time bounds as min/max and the active time filter clamped into them as
    /// from/to; the result is true only when a time filter exists. Example: edge filter off,
    /// StartTime 0, EndTime 3600, filter 100..5000 gives min 0, max 3600, from 100, to 3600, result
    /// true. With no filter, from/to equal 0..3600 and the result is false. If an exception is
    /// thrown before the bounds are read, all four stay -1.
    /// </summary>
    public bool GetTimeLimits(out double nMinTime, out double nMaxTime, out double nFromTime, out double nToTime)
    {
      bool result = false;
      nMinTime = -1;
      nMaxTime = -1;
      nFromTime = -1;
      nToTime = -1;
      try
      {
        LRTypes.TimeEdgeFilterRec nEdgeFilter = GetResultObj().GetSesLevelTimeEdgeFilter();
        // The edge-filter window replaces the result's start and end times only when edge
        // filtering is on and this data is not excluded from it.
        if ((nEdgeFilter.bFilterEdges == true) && (IsNeverEfectedByEdgFilter() == false))
        {
          nMinTime = nEdgeFilter.FEStartTime;
          nMaxTime = nEdgeFilter.FEEndTime;
        }
        else
        {
          nMinTime = GetResultObj().StartTime.RelativeTime;
          nMaxTime = GetResultObj().EndTime.RelativeTime;
        }
        // The time filter is read with the current index reset to 0.
        m_CurrentIndex = 0;
        double nFilterFrom = 0;
        double nFilterTo = 0;
        bool bRes = GetTimeFilter(ref nFilterFrom, ref nFilterTo);
        if (bRes == true)
        {
          nFromTime = nFilterFrom;
          if (nFromTime < nMinTime) nFromTime = nMinTime;
          nToTime = nFilterTo;
          if (nToTime > nMaxTime) nToTime = nMaxTime;
        }
        else
        {
          nFromTime = nMinTime;
          nToTime = nMaxTime;
        }  
        result = bRes;
      }
      catch (Exception e)
      {
        System.Type eType = e.GetType();
        string s = eType.ToString();
      }
      return result;
    }
    public void GetAllDiscDimValsFromMainGraphFilter(string sDimName, ref Borland.Vcl.TStringList DimVals)
    {
      // Clearing first means the caller gets an empty list when DataObjects[0] is null or the
      // lookup throws, for example on an empty DataObjects array.
      DimVals.Clear();
      try
      {
        if (this.DataObjects[0] != null)
            (DataObjects[0] as TLra_SingleChartData).GetAllDiscDimValsFromCurFilter(sDimName, ref DimVals);
      }
      catch (Exception e)
      {
        System.Type eType = e.GetType();
        string s = eType.ToString();
      }
    }
    public void GetAllDiscDimValsFromMainGraph(string sDimName, ref Borland.Vcl.TStringList DimVals)
    {
      DimVals.Clear();
      try
      {
        if (DataObjects[0] != null)
          (DataObjects[0] as TLra_SingleChartData).GetAllDiscDimVals(sDimName, ref DimVals);
      }
      catch (Exception e)
      {
        System.Type eType = e.GetType();
        string s = eType.ToString();
      }
    }
    public void GetAllDiscDimValsFromMainGraphByDimFilter(string sDimName, string sFilter, 
      ref Borland.Vcl.TStringList DimVals)
    {
      DimVals.Clear();
      try
      {
        if (DataObjects[0] != null)
          (DataObjects[0] as TLra_SingleChartData).GetAllDiscDimValsByDiscDimFilter(sDimName, sFilter, ref DimVals);
      }
      catch (Exception e)
      {
        System.Type eType = e.GetType();
        string s = eType.ToString();
      }
    }
    /// <summary>
    /// DiscFilters holds name=value entries. For each non-empty name, every relevant data object
    /// either has that dimension removed from its filter (empty value) or gets a discrete filter
    /// with the value. It is then marked changed.
    /// </summary>
    public void SetDiscFilters(Borland.Vcl.TStringList DiscFilters)
    {
      try
      {
        // The stop++ and do-while pattern visits indices 0..Count-1 and skips the body entirely
        // when the list is empty: Count 3 gives stop 2, raised to 3, so i runs 0, 1, 2.
        int i;
        {
          int stop = DiscFilters.Count - 1;
          i = 0;
          if (stop >= i)
          {
            stop++;
            do
            {
              string sDimName = DiscFilters.get_Names(i);
              if (Borland.Delphi.Units.System.CompareStr(sDimName, "") != 0)
              {
                {
                  int stop2 = (DataObjects != null ? DataObjects.Length : 0) - 1;
                  int j = 0;
                  if (stop2 >= j)
                  {
                    stop2++;
                    do
                    {
                      m_CurrentIndex = j;
                      if (isDimensionRelevent(sDimName))
                      {
                        if (Borland.Delphi.Units.System.CompareStr(DiscFilters.get_Values(sDimName), "") == 0)
                          GetFilterObject().DeleteFilterDimension(sDimName);
                        else
                          AddDiscreteFilter(sDimName, DiscFilters.get_Values(sDimName), true, false);
                        ((TLra_ChartData)DataObjects[j]).DataChanged = true;
                      }
                      j = j + 1;
                    }
                    while (j != stop2);
                  }
                }
                m_CurrentIndex = 0;
              }
              i = i + 1;
            }
            while (i != stop);
          }
        }
        this.DataChanged = true;
      }
      catch (Exception e)
      {
        System.Type eType = e.GetType();
        string s = eType.ToString();
      }
    }
    /// <summary>
    /// A dimension is added to the group-by object only when the data object's basic group-by lacks
    /// it and the group-by object does not already hold it. Only data objects that actually gained
    /// the dimension are marked changed.
    /// </summary>
    public void AddGroupBys(Borland.Vcl.TStringList GroupBys)
    {
      try
      {
        int i;
        {
          int stop = GroupBys.Count - 1;
          i = 0;
          if (stop >= i)
          {
            stop++;
            do
            {
              string sDimName = GroupBys.get_Strings(i);
              if (Borland.Delphi.Units.System.CompareStr(sDimName, "") != 0)
              {
                {
                  int stop2 = (DataObjects != null ? DataObjects.Length : 0) - 1;
                  int j = 0;
                  if (stop2 >= j)
                  {
                    stop2++;
                    do
                    {
                      m_CurrentIndex = j;
                      if (isDimensionRelevent(sDimName))
                      {
                        // The 'as' cast yields null for an object that is not a
                        // TLra_SingleChartData. The following call then throws, which ends the
                        // whole loop through the catch below.
                        TLra_SingleChartData tmpChart = (DataObjects[j] as TLra_SingleChartData);
                        if ((false == tmpChart.GetDataObj().GroupByObj.BasicGroupBy.IsDimensionExists(sDimName)) && (false == this.GetGroupByObject().IsDimensionExists(sDimName)))
                        {
                          this.GetGroupByObject().AddGroupByItem(sDimName);
                          ((TLra_ChartData)DataObjects[j]).DataChanged = true;
                        }
                      }
                      j = j + 1;
                    }
                    while (j != stop2);
                  }
                }
                m_CurrentIndex = 0;
              }
              i = i + 1;
            }
            while (i != stop);
          }
        }
        this.DataChanged = true;
      }
      catch (Exception e)
      {
        System.Type eType = e.GetType();
        string s = eType.ToString();
      }
    }
    /// <summary>
    /// Mirrors AddGroupBys: a dimension is deleted only when it sits in the group-by object and not
    /// in the data object's basic group-by, so basic group-by dimensions are never removed here.
    /// </summary>
    public void RemoveGroupBys(Borland.Vcl.TStringList GroupBys)
    {
      try
      {
        int i;
        {
          int stop = GroupBys.Count - 1;
          i = 0;
          if (stop >= i)
          {
            stop++;
            do
            {
              string sDimName = GroupBys.get_Strings(i);
              if (Borland.Delphi.Units.System.CompareStr(sDimName, "") != 0)
              {
                {
                  int stop2 = (DataObjects != null ? DataObjects.Length : 0) - 1;
                  int j = 0;
                  if (stop2 >= j)
                  {
                    stop2++;
                    do
                    {
                      m_CurrentIndex = j;
                      if (isDimensionRelevent(sDimName))
                      {
                        TLra_SingleChartData tmpChart = (DataObjects[j] as TLra_SingleChartData);
                        if ((false == tmpChart.GetDataObj().GroupByObj.BasicGroupBy.IsDimensionExists(sDimName)) && (true == this.GetGroupByObject().IsDimensionExists(sDimName)))
                        {
                          this.GetGroupByObject().DeleteGroupByDim(sDimName);
                          ((TLra_ChartData)DataObjects[j]).DataChanged = true;
                        }
                      }
                      j = j + 1;
                    }
                    while (j != stop2);
                  }
                }
                m_CurrentIndex = 0;
              }
              i = i + 1;
            }
            while (i != stop);
          }
        }
        this.DataChanged = true;
      }
      catch (Exception e)
      {
        System.Type eType = e.GetType();
        string s = eType.ToString();
      }
    }
    /// <summary>
    /// Applies a time range to all data objects, optionally choosing a granularity suited to its
    /// length.
    /// </summary>
    public void SetTimeFilterAutoGran(double nTimeFilterFrom, double nTimeFilterTo, bool bAutoTimeRangeGranularity)
    {
      // -1 is the unset marker that GetTimeLimits also uses; an inverted range is rejected too.
      // Both cases return without touching the existing filter.
      if ((nTimeFilterFrom == -1) || (nTimeFilterTo == -1) || (nTimeFilterFrom > nTimeFilterTo))
        return;
        
      try
      {
        // The old filter is removed first so the new range replaces it instead of combining with
        // it.
        ClearTimeFilterIfExists();

        double nMinTime;
        double nMaxTime;
        double nFromTime;
        double nToTime;
        GetTimeLimits(out nMinTime, out nMaxTime, out nFromTime, out nToTime);
        // When the requested range equals the full min/max span, no filter is set, so the range
        // cleared above stays cleared.
        bool bSetFilter = (nTimeFilterFrom != nMinTime) ||
                          (nTimeFilterTo != nMaxTime);

        if (bSetFilter == true)
          SetTimeFilter(nTimeFilterFrom, nTimeFilterTo, bAutoTimeRangeGranularity);
    
        if (bAutoTimeRangeGranularity == true)
        {
          // The span is rounded to whole units before choosing a granularity: 100.4..3700.6 spans
          // 3600.2 and becomes 3600.
          float nGran = Lra_Functions.Units.Lra_Functions.AdvicedGranularityForTimeRange((int)(long)Math.Round(nTimeFilterTo - nTimeFilterFrom));
          ChangeGranularity(nGran);
        }

        int i;
        {
          // Every data object is marked changed, whether or not a filter was set.
          int stop = (DataObjects != null ? DataObjects.Length : 0) - 1;
          i = 0;
          if (stop >= i)
          {
            stop++;
            do
            {
              DataObjects[i].DataChanged = true;
              i = i + 1;
            }
            while (i != stop);
          }
        }
        m_CurrentIndex = 0;
        this.DataChanged = true;
      }
      catch (Exception e)
      {
        System.Type eType = e.GetType();
        string s = eType.ToString();
      }
    }
    #endregion

    #region Properties
    /// <summary>
    /// Wraps m_SecChartNum with no checks and hides it from the designer property browser.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
		public int SecChartNum
		{
			get
			{
				int Result = m_SecChartNum;
				return Result;
			}
			set
			{
				m_SecChartNum = value;
			}
		}
		#endregion

    /// <summary>
    /// Supplies a singleton Instance that records this type's handle and parent Instance, and
    /// Create overloads that forward to each constructor.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class bc : TLra_OverlayData.bd
    {
        public static new readonly bc Instance;

      public bc()
      {
        FInstanceTypeHandle = typeof(LraChartData.TLra_MainAndSecsData).TypeHandle;
        FClassParent = LraChartData.TLra_OverlayData.bd.Instance;
      }
      /// <summary>
      /// Instance is built before the outer class's static constructor is forced to run.
      /// </summary>
      static bc()
      {
        Instance = new bc();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.TLra_MainAndSecsData).TypeHandle);
      }
      public override object Create(LraChartData.TLra_ChartData[] ChartArray)
      {
        object result = new LraChartData.TLra_MainAndSecsData(ChartArray);
        return result;
      }
      public override object Create(LraChartData.TLra_ChartData SourceChartData)
      {
        object result = new LraChartData.TLra_MainAndSecsData(SourceChartData);
        return result;
      }
      public override object Create(LraResult.TLra_Result Result, string DefFileName, bool AApplyGlobalFilter)
      {
        object result = new LraChartData.TLra_MainAndSecsData(Result, DefFileName, AApplyGlobalFilter);
        return result;
      }
      public override object Create()
      {
        object result = new LraChartData.TLra_MainAndSecsData();
        return result;
      }
    }
	}
	#endregion
}
