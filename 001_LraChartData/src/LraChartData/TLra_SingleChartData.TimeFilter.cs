/*
 * Filters and chart settings for a single chart. Drill-down narrows the filter to a transaction or
 * component tree path, and the time window is set on, or cleared from, the time-based continuous
 * dimension in the filter. Feature flags depend on the first series' display type and on the time
 * axis, and the template's filter is compared with the current one. Select-string and
 * dimension-value requests go to m_Lra_Data. Most changing methods only set DataChanged;
 * BreakByPathID and SetTimeFilterGranuAndRealAndRefresh also call Refresh themselves.
 */
using Analysis.CommonUI.Units;





using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using DevExpress.XtraEditors;
using Lra_Functions.Units;


using LraConstants.Units;
using LRTypes;





using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LraChartData
{
	[TUnitName("LraChartData")]
	public partial class TLra_SingleChartData : TLra_ChartData
	{
		
		public override TReturnCodes BreakByPathID(int PathID, [DefaultParameterValue(true)] bool IsParent, [DefaultParameterValue("")] string BreakdownType)
		{
			dimension.TLra_Dimension DMObj;
			TReturnCodes Result;
			// An empty BreakdownType falls back to the type of the breakdown tree's root, so
			// callers may omit it.
			if (BreakdownType == "")
			{
				BreakdownType = m_BDTree.Root.Get_Type;
			}
			if (BreakdownType == "Transaction Breakdown")
			{
				// The father-path and name filters are both removed before the new path filter is
				// added, so an earlier path or name selection is not combined with the new one.
				GetFilterObject().DeleteFilterDimension(LraConstants.Units.LraConstants.TRANSACTION_FATHER_TREE_PATH_DIMENSION_NAME);
				GetFilterObject().DeleteFilterDimension(LraConstants.Units.LraConstants.TRANSACTION_NAME_DIMENSION_NAME);
				DMObj = AddDiscreteFilter(LraConstants.Units.LraConstants.TRANSACTION_FATHER_TREE_PATH_DIMENSION_NAME, PathID, false, false);
				// AsParent is set only when AddDiscreteFilter returns an ids dimension; for any
				// other kind IsParent has no effect.
				if (DMObj is dimension.TLra_IdsDimension)
				{
					(DMObj as dimension.TLra_IdsDimension).AsParent = IsParent;
				}
			}
			else
			{
				string Phase = "";
				GetFilterObject().DeleteFilterDimension(LraConstants.Units.LraConstants.COMPONENT_FATHER_TREE_PATH_DIMENSION_NAME);
				// The component type filter is read only to learn its single value; with zero or
				// several values Phase stays empty and the type filter is kept.
				DMObj = GetFilterObject().GetDimensionObj(LraConstants.Units.LraConstants.COMPONENT_TYPE_DIMENSION_NAME);
				if (DMObj != null)
				{
					if (DMObj.DimensionValuesCount == 1)
					{
						DMObj.GetDimensionValue(0, ref Phase);
					}
				}
				// A type filter holding exactly "Page" is dropped together with the old path and
				// name filters; any other single phase stays in effect under the new path.
				if (Phase == "Page")
				{
					GetFilterObject().DeleteFilterDimension(LraConstants.Units.LraConstants.COMPONENT_TYPE_DIMENSION_NAME);
				}
				GetFilterObject().DeleteFilterDimension(LraConstants.Units.LraConstants.COMPONENT_NAME_DIMENSION_NAME);
				DMObj = AddDiscreteFilter(LraConstants.Units.LraConstants.COMPONENT_FATHER_TREE_PATH_DIMENSION_NAME, PathID, false, false);
				if (DMObj is dimension.TLra_IdsDimension)
				{
					(DMObj as dimension.TLra_IdsDimension).AsParent = IsParent;
				}
			}
			// Unlike SetTimeFilter, this refreshes at once and returns the refresh result.
			Result = Refresh();
			return Result;
		}
		
		public override bool DisplayPieAsPrecent()
		{
			int Result = System.Convert.ToInt32(m_DisplayPieAsPrecent);
			return Result != 0;
		}
		
		public override string GetXAxisTitle()
		{
			// Element 1 of AxesTitles is taken as the X axis title.
			string Result = AxesTitles[1];
			return Result;
		}
		
		public Borland.Vcl.TStringList GetTheGroupList(groupbydata.TLra_GroupByData GroupByObj)
		{
			int Loop, I;
			Borland.Vcl.TStringList Result;
			//Group by object items count
			int GroupByCount = GroupByObj.GroupByItemsCount;
			// The caller receives a new list; titles appear in group-by index order, and the list
			// is empty when there are no group-by items.
			Result = new Borland.Vcl.TStringList();
			for (I = 0, Loop = GroupByCount - 1; I <= Loop; I++)
			{
				string Title = default(string);
				GroupByObj.GetGroupByItem(I, ref Title);
				Result.Add(Title);
			}
			return Result;
		}
		
		//********* Called when setting series or unit dimension ***************
		public override void SetTimeFilter(double FilterMin, double FilterMax, [DefaultParameterValue(false)] bool bExcludeHighBound)
		{
			int I, Loop;
			filterdata.TLra_FilterData FiltObj;
			int Count;
			bool FoundInFilter;
			LRTypes.TRangePair Range;
			// The same range object is used whichever branch finds the time dimension.
			Range.min = FilterMin;
			Range.max = FilterMax;
			FiltObj = GetFilterObject();
			Count = FiltObj.GetDimensionObjCount();
			//Find time dimension in filter
			FoundInFilter = false;
			// The first pass looks in the current filter. The first time-based continuous
			// dimension found has all its values replaced by the single range, and the break makes
			// sure only that one is changed.
			for (I = 0, Loop = Count - 1; I <= Loop; I++)
			{
				dimension.TLra_Dimension TimeObj = FiltObj.GetDimensionObj(I);
				if (TimeObj is dimension.TLra_ContinuousDimension)
				{
					if ((TimeObj as dimension.TLra_ContinuousDimension).IsTimeBased)
					{
						TimeObj.ClearAll();
						TimeObj.AddDimensionValue(Range);

						// The exclude flag is stored as a boolean in the dimension's additional
						// info; when bExcludeHighBound is false nothing is written here.
						if (bExcludeHighBound)
						{
							LRTypes.TMyVarRec AsBoolean = new LRTypes.TMyVarRec();
							AsBoolean.AsBoolean = true;
							TimeObj.SetAddInfo(AsBoolean);
						}

						FoundInFilter = true;
						break;
					}
				}
			} //for
			// Fallback when the filter has no time dimension: the first time-based dimension in
			// the chart's dimension metadata is added to the filter.
			if (!FoundInFilter)
			{
				dimension.TLra_Dimension TimeObj;
				int LoopFit;
				//find time dimension in data
				Loop = ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)GetDimensionInfo()).DimensionsCount;
				for (LoopFit = 0, Loop = Loop - 1; LoopFit <= Loop; LoopFit++)
				{
					TimeObj = ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)GetDimensionInfo()).GetDimensionObj(LoopFit);
					if (TimeObj is dimension.TLra_ContinuousDimension)
					{
						if ((TimeObj as dimension.TLra_ContinuousDimension).IsTimeBased)
						{
							// The object returned by AddDimension is the one that receives the
							// range. If the metadata has no time-based dimension either, the
							// filter is left unchanged.
							TimeObj = FiltObj.AddDimension(TimeObj, true, false);
							TimeObj.ClearAll();
							TimeObj.AddDimensionValue(Range);
							
							if (bExcludeHighBound)
							{
								LRTypes.TMyVarRec AsBoolean = new LRTypes.TMyVarRec();
								AsBoolean.AsBoolean = true;
								TimeObj.SetAddInfo(AsBoolean);
							}
							
							break;
						}
					}
				}
			}
			// DataChanged is set in every case; no refresh happens here.
			DataChanged = true;
		}
		
		//***********************************************
		public override void ClearTimeFilterIfExists()
		{
			dimension.TLra_Dimension TimeDim;
			
			//Find dimension
			filterdata.TLra_FilterData FilterObj = GetFilterObject();
			// Only the first time-based dimension is removed. The break also stops the loop from
			// running on with a bound computed before the deletion shrank the list.
			for (int I = 0, Loop = FilterObj.GetDimensionObjCount() - 1; I <= Loop; I++)
			{
				TimeDim = FilterObj.GetDimensionObj(I);
				if (TimeDim is dimension.TLra_ContinuousDimension)
				{
					if ((TimeDim as dimension.TLra_ContinuousDimension).IsTimeBased)
					{
						FilterObj.DeleteFilterDimension(TimeDim.DimensionName);
						// DataChanged is set only when a dimension was actually removed.
						DataChanged = true;
						break;
					}
				}
			}
		}
		
		//************** Standardize **************
		public override bool CheckIfToEnableStandardize()
		{
			// True only when the X axis is time based and the first series is not sunburst, tile,
			// procedures or bullet. Only m_SIs[0] is checked, so at least one series must exist.
			bool Result;
			//not sunburst, tile, proc, bullet
			//and bargraph & pieGraph with time
			if ((!((m_SIs[0].DisplayType == TDisplayType.dtSunBurst) || 
				(m_SIs[0].DisplayType == TDisplayType.dtTile) || 
				(m_SIs[0].DisplayType == TDisplayType.dtProcedures) || 
				(m_SIs[0].DisplayType == TDisplayType.dtBullet))) && m_TimeBasedXAxis)
				Result = true;
			else
				Result = false;
			return Result;
		}
		
		//************** Find correalation **************
		public override bool CheckIfToEnableFindCorr()
		{
			// Same test as CheckIfToEnableStandardize.
			bool Result;
			//not sunburst, tile, proc, bullet
			//and bargraph & pieGraph with time
			if ((!((m_SIs[0].DisplayType == TDisplayType.dtSunBurst) || 
				(m_SIs[0].DisplayType == TDisplayType.dtTile) || 
				(m_SIs[0].DisplayType == TDisplayType.dtProcedures) || 
				(m_SIs[0].DisplayType == TDisplayType.dtBullet))) && m_TimeBasedXAxis)
				Result = true;
			else
				Result = false;
			return Result;
		}
		
		/// <summary>
		/// Negative arguments act as "leave unchanged". For example, TimeMin 0 and TimeMax 3600
		/// apply a time filter, while TimeMin -1 skips it even if TimeMax is valid; likewise, Granu
		/// -1 keeps the granularity.
		/// </summary>
		public override bool SetTimeFilterGranuAndRealAndRefresh(double TimeMin, double TimeMax, float Granu, [DefaultParameterValue(true)] bool inSelectAllRealStat)
		{
			bool Result = false;
			try
			{
				// FirstTime is cleared before the filters change, ahead of the refresh below.
				m_Lra_Data.FirstTime = false;
				//Update filters & refresh the chart: granularity, real stat and time
				if (TimeMin > -1 && TimeMax > -1)
				{
					SetTimeFilter(TimeMin, TimeMax, false);
				}
				if (Granu > -1)
				{
					ChangeGranularity(Granu);
				}
				DataChanged = true;
				// One of the two real-stat selections is always applied, so the active selections
				// can change even when time and granularity are left as they are.
				if (inSelectAllRealStat)
				{
					SelectAllRealStat();
				}
				else
				{
					SelectOnlyRealSS();
				}
				Refresh();
				// True only when the refresh produced data; any exception is swallowed and yields
				// false.
				if (!m_NoData)
				{
					Result = true;
				}
			}
			catch (System.Exception E)
			{
			}
			return Result;
		}
		
		public override bool IsAggregationEfected()
		{
			bool Result = m_Result.IsDataForMTDGroupAggregated(m_ChartGroup);
			return Result;
		}
		
		//*** check if a graph is a stand alone monitor ***
		public override bool IsAStandAloneMonitorGraph()
		{
			// True only when m_StandradMonitor is set and m_Independent is clear.
			bool Result;
			//graph is not independant
			if (!m_StandradMonitor || m_Independent)
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			return Result;
		}
		
		public override void SetNotIndependent(bool bIndpendent)
		{
			// The argument is stored unchanged in m_Independent, which IsAStandAloneMonitorGraph
			// reads.
			m_Independent = bIndpendent;
		}
		
		//***Is Filter Default
		//Checks if the a filter embeded in the template is the same as the current filter
		public override bool FilterIsDefault()
		{
			bool Result;
			filterdata.TLra_FilterData TestedFilter;
			MyIniFiles.TMyMemIniFile MyIni;
			TestedFilter = null;
			//load template version of filter file
			{
				// The template's graph file sits in the dat directory, named from
				// m_TemplateFileName plus the graph extension.
				string tempString = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + m_TemplateFileName + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
				MyIni = new MyIniFiles.TMyMemIniFile(tempString, false)
;
				TestedFilter = new filterdata.TLra_FilterData();
				// The filter count defaults to 0 when the key is missing, so an empty filter is
				// read.
				int dimOfFilter = MyIni.ReadInteger("Graph Definitions", "NumAdditionalFilters", 0);
				TestedFilter.DimeFunction.Clear();
				TestedFilter.ReadFromFile(MyIni, dimOfFilter, "AdditionalFilter", 
					"DimensionFunctions");
				MyIni.Free();
			}
			//Compare with graph filter
			Result = AreTwoFiltersEqual(TestedFilter, m_Lra_Data.FilterObj.AdditionalFilter);
			TestedFilter.Free();
			return Result;
		}
		
		public override void SetAbsoluteTime(bool inAbsoluteTime)
		{
			base.SetAbsoluteTime(inAbsoluteTime);
			return;
		}
		
		//*** Check if a graph is never efected by edge display filter
		public override bool IsNeverEfectedByEdgFilter()
		{
			bool Result;
			// The table name is compared case-insensitively.
			if (SysUtils.UpperCase(m_Lra_Data.MainFactTableName) == SysUtils.UpperCase("VUSEREVENT_METER"))
				Result = true;
			else
				Result = false;
			return Result;
		}
		
		[Browsable(false)]
		public int MinGranularity
		{
			get
			{
				int Result = m_MinGranularity;
				return Result;
			}
			set
			{
				m_MinGranularity = value;
			}
		}
		
		public int GetNumOfYs([DefaultParameterValue(true)] bool bUseOnlyActiveSelects)
		{
			int Result = 0;
			selectstring.TLra_SelectStringData SelectStringObj;
			analysis_server_driver.TAggResult AggType;
			int Loop, I;
			// Only the basic select string is counted.
			SelectStringObj = m_Lra_Data.SelectStringObj.BasicSelectString;
			for (I = 0, Loop = SelectStringObj.SelectStringItemsCount - 1; I <= Loop; I++)
			{
				AggType = SelectStringObj.GetResultAgg(I);
				// Only Y value columns are counted: the kinds before agResMin (IsYValueColumn).
				if (AggType < analysis_server_driver.TAggResult.agResMin)
				{
					// A column counts when it is a Y column and either all columns are wanted or
					// it is active. For example, three Y columns with one inactive give 2 when
					// bUseOnlyActiveSelects is true and 3 when it is false.
					if (!bUseOnlyActiveSelects || SelectStringObj.IsSelecetStringActive(I))
					{
						Result = Result + 1;
					}
				}
			}
			return Result;
		}
		
		//******************************************************
		//********* Return the raw dim min and max *************
		public override bool GetRawDimMinMaxTime(ref double outmin, ref double outmax)
		{
			dimension.TLra_Dimension DimObj;
			bool Result = false;
			
			// The raw data dimension is looked up by name in the metadata, and value 0 is read as
			// a min/max pair. When it is not found, outmin and outmax are left untouched and false
			// is returned.
			DimObj = ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)GetDimensionInfo()).GetDimensionObj(RawDataObj.RawDataDimension.DimensionName);
			LRTypes.TRangePair OutPair = default(LRTypes.TRangePair);
			if (DimObj != null)
			{
				DimObj.GetDimensionValue(0, ref OutPair);
				outmin = OutPair.min;
				outmax = OutPair.max;
				Result = true;
			}
			return Result;
		}
		
		//*** Get File Name List - Return all files (include chart)
		public override void GetSavedFileNamesList(string sFileName, Borland.Vcl.TStringList slFiles)
		{
			// Only the given file name is added; a single chart saves no other files.
			slFiles.Add(sFileName);
		}
		
		public override bool WillForceFillValues()
		{
			// True only when the chart is stacked and complete values are forced on area.
			int Result = System.Convert.ToInt32((m_Stacked && m_ForceCompleteValsOnArea));
			return Result != 0;
		}
		
		public string GetEventType()
		{
			dimension.TLra_Dimension DimObj;
			filterdata.TLra_FilterData FilterObj;
			string Result = "";
			FilterObj = m_Lra_Data.FilterObj.BasicFilter;
			// The first value of a discrete "Event Type" dimension in the basic filter is
			// returned; a missing, non-discrete or empty dimension yields "".
			DimObj = FilterObj.GetDimensionObj("Event Type");
			string EventType = "";
			dimension.TLra_DiscreteDimension DiscObj;
			if (DimObj is dimension.TLra_DiscreteDimension)
			{
				DiscObj = DimObj as dimension.TLra_DiscreteDimension;
				if (DiscObj.DimensionValuesCount > 0)
				{
					DiscObj.GetDimensionValue(0, ref EventType);
					Result = EventType;
				}
			}
			return Result;
		}
		
		public int GetMsrTypeCode()
		{
			int Result;
			// Names are compared in upper case, so the table's casing does not matter.
			string MainFactTableName = SysUtils.UpperCase(m_Lra_Data.MainFactTableName);
			if (MainFactTableName == SysUtils.UpperCase("Event_meter"))
			{
				Result = 0;
			}
			else if (MainFactTableName == SysUtils.UpperCase("Breakdown_meter"))
			{
				Result = 1;
			}
			else if (MainFactTableName == SysUtils.UpperCase("J2EETBD_meter"))
			{
				Result = 2;
			}
			else if (MainFactTableName == SysUtils.UpperCase("J2EETBD_Net_meter"))
			{
				//record name used by dot net in query result
				Result = 2;
			}
			else
			{
				// -1 marks any unrecognised fact table.
				Result = -1;
			}
			return Result;
		}
		
		[Browsable(false)]
		public bool LoadedFromOriginalTemplate
		{
			get
			{
				bool Result = m_LoadedFromOriginalTemplate;
				return Result;
			}
		}
		
		public override void SetFirstTime(bool bFirstTime)
		{
			// The flag is passed on to the count chart too; any exception is swallowed.
			try
			{
				data.TLra_Data LraDataObj = GetDataObj();
				if (LraDataObj != null)
					LraDataObj.FirstTime = bFirstTime;
				//Set the count graph also
				if (m_CountChartData != null)
				{
					m_CountChartData.SetFirstTime(bFirstTime);
				}
			}
			catch (System.Exception E)
			{
			}
		}
		
		public void GetAllDiscDimValsFromCurFilter([In] string sDimName, ref Borland.Vcl.TStringList DimVals)
		{
			// Same as the next two methods: the list is filled by the data object, not by this
			// class.
			m_Lra_Data.GetAllDiscDimValsFromCurFilter(sDimName, ref DimVals);
		}
		
		public void GetAllDiscDimVals([In] string sDimName, ref Borland.Vcl.TStringList DimVals)
		{
			m_Lra_Data.GetAllDiscDimVals(sDimName, ref DimVals);
		}
		
		public void GetAllDiscDimValsByDiscDimFilter([In] string sDimName, [In] string sFilter, ref Borland.Vcl.TStringList DimVals)
		{
			m_Lra_Data.GetAllDiscDimValsByDiscDimFilter(sDimName, sFilter, ref DimVals);
		}
		
		public override bool SeriesInfoCorrespondsToLatestRefresh()
		{
			// True only when the series info was built during the latest refresh, meaning both
			// version counters are equal.
			bool Result = System.Convert.ToInt32(m_SeriesInfoRefreshVersion == m_RefreshVersion) != 0;
			return Result;
		}
		
		//--------------------------------------------------
		//select string object
		public override void DeactivateAllBut(string SSTitles)
		{
			m_Lra_Data.SelectStringObj.BasicSelectString.DeactivateAllBut(SSTitles);
			// Changing which select strings are active sets DataChanged; only reading them, as
			// GetActiveTitles does, leaves it as it is.
			DataChanged = true;
		}
		
		public override void GetActiveTitles(Borland.Vcl.TStringList SSTitleList)
		{
			m_Lra_Data.SelectStringObj.BasicSelectString.GetActiveTitles(SSTitleList);
		}
		
		public override void SetActiveTitles(Borland.Vcl.TStringList SSTitleList)
		{
			m_Lra_Data.SelectStringObj.BasicSelectString.SetActiveTitles(SSTitleList);
			DataChanged = true;
		}
	}
}
