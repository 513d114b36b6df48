using System;
using Lra_Functions.Units;
using analysis_server_driver;

namespace LraChartData
{
	[Borland.Delphi.TUnitNameAttribute("LraChartData")]
	public partial class TLra_SingleChartData : TLra_ChartData
	{
		/// <summary>
		/// Checks whether a filter is relevant to graph defined with specific
		/// dimensions.
		/// extFilterData is the value retuned by GetFilterData.</summary>
		public override bool IsFilterRelevant(filterdata.TLra_FilterData extFilterData)
		{
			int I;
			graphmetadatainfo.TLra_GraphMetaDataInfo DimInfo;
			dimension.TLra_Dimension Dim;
			DimInfo = m_Lra_Data.GraphMetaDataInfoObj;
			// Any filter dimension that the graph metadata also has makes the filter relevant at
			// once.
			for (I = 0; I <= extFilterData.DimensionCount - 1; I++)
			{
				Dim = extFilterData.GetDimensionObj(I);
				if (DimInfo.GetDimensionObj(Dim.DimensionName) != null)
				{
					return true;
				}
			}
			// Without a shared dimension, relevance is decided by AddIntersect on the dimension
			// functions of the graph and the filter.
			return m_Lra_Data.FilterObj.AdditionalFilter.DimeFunction.AddIntersect(extFilterData.DimeFunction, DimInfo.DimeFunc);
		}
		
		//This function applies the dimension functions
		//This function first finds matches in the Additional filter functions it then applies them
		public void ApplyDimeFuncs()
		{
			int I;
			dimension.TLra_DimeFunc MetadataFunc;
			dimension.TLra_DimeFunc FilterFunc;
			dimension.TLra_DimeFuncList MetadataFilter;
			dimension.TLra_DimeFuncList CurrFilter;
			
			//Restores the default basic group by
			m_Lra_Data.GroupByObj.BasicGroupBy.Assign(m_BaseSettings.FBasicGroupBy);
			
			MetadataFilter = m_Lra_Data.GraphMetaDataInfoObj.DimeFunc;
			CurrFilter = m_Lra_Data.FilterObj.AdditionalFilter.DimeFunction;
			for (I = 0; I <= MetadataFilter.Count() - 1; I++)
			{
				MetadataFunc = MetadataFilter.get_Items(I);
				// The match is taken from the additional filter, and a null match means the
				// metadata function is applied as it stands.
				FilterFunc = CurrFilter.FindAndReturnMatch(MetadataFunc);
				if (MetadataFunc is dimension.TLra_DimeFuncFragment)
				{
					if (FilterFunc == null)
					{
						ApplyFuncFrag((dimension.TLra_DimeFuncFragment) MetadataFunc, null);
					}
					else
					{
						ApplyFuncFrag((dimension.TLra_DimeFuncFragment) MetadataFunc, (dimension.TLra_DimeFuncFragment) FilterFunc);
					}
				}
				else if (MetadataFunc is dimension.TLra_DimFuncPerCount)
				{
					// A per-count function is applied only when the match is also per-count or
					// there is no match, and a match of any other type is skipped.
					if (FilterFunc is dimension.TLra_DimFuncPerCount || FilterFunc == null)
					{
						ApplyFuncPerCount(MetadataFunc as dimension.TLra_DimFuncPerCount, FilterFunc as dimension.TLra_DimFuncPerCount);
					}
				}
			}
		}
		
		/// <summary>
		/// This Function Changes the Aggregate of different records according to the Function
		/// One condition --> same dimension and also same already applied filter or no filter already applied
		/// </summary>
		public void ApplyFuncFrag(dimension.TLra_DimeFuncFragment FuncFrag, dimension.TLra_DimeFuncFragment FilterFunc)
		{
			string FieldVal = default(string);
			string FieldCountVal = default(string);
			analysis_server_driver.TAggMethod AggMethod = default(analysis_server_driver.TAggMethod);
			analysis_server_driver.TAggResult AggResult = default(analysis_server_driver.TAggResult);
			string RealStatTableName = default(string);
			bool Distinct = default(bool);
			string Range1Str = default(string);
			string Range2Str = default(string);
			string PropotionVal = default(string);
			selectstring.TSelectDefinedIn DefinedIn = default(selectstring.TSelectDefinedIn);
			int I;
			selectstring.TLra_SelectStringData SelectStr;
			selectstring.TLra_SelectStringData NewSelectStr;
			TLra_ColumnsInfo ColumnsInfoObj;
			string DimVal;
			
			SelectStr = m_Lra_Data.SelectStringObj.BasicSelectString;
			NewSelectStr = new selectstring.TLra_SelectStringData();
			ColumnsInfoObj = new TLra_ColumnsInfo(m_Lra_Data.MainFactTableName);
			try
			{
				for (I = 0; I <= SelectStr.SelectStringItemsCount - 1; I++)
				{
					SelectStr.GetSelectStringItem(I, ref FieldVal, ref AggMethod, ref FieldCountVal, ref Distinct, ref AggResult, ref RealStatTableName, ref DefinedIn);
					// Only items not defined in the result are rebuilt, plus those that are field
					// references, and every other item is dropped from the select string when
					// NewSelectStr replaces it.
					if (DefinedIn != selectstring.TSelectDefinedIn.sdiResult || AggResult == analysis_server_driver.TAggResult.aFieldRef)
					{
						// The field is first rewritten by the fragment, using the filter's
						// fragment when one matched and null otherwise, and the column lookup then
						// runs on the rewritten name.
						FieldVal = FuncFrag.NewDimeValue(FilterFunc, FieldVal);
						DimVal = SelectStr.GetSelectState(FieldVal);
						DimVal = m_Lra_Data.ReplaceNames(DimVal);
						ColumnsInfoObj.GotoVal(DimVal);
						// When the column info has parameters for this method, they override the
						// field, the method and the count field before the item is added.
						if (ColumnsInfoObj.GetParamForMethod(AggMethod))
						{
							FieldVal = ColumnsInfoObj.FieldVal;
							AggMethod = ColumnsInfoObj.AggMethod;
							FieldCountVal = ColumnsInfoObj.CountField;
						}
						NewSelectStr.AddSelectStringItem(FieldVal, AggMethod, FieldCountVal, Distinct, AggResult, RealStatTableName, DefinedIn);
						
						//Adds Real Stat and Column Info
						RealStatisForColumn(NewSelectStr, ColumnsInfoObj);
					}
				}
				// The rebuilt items are copied into the basic select string before the finally
				// block frees NewSelectStr.
				SelectStr.Assign(NewSelectStr);
				// The percentile proportion is rewritten by the same fragment so that it stays in
				// line with the rewritten select fields.
				if (m_Lra_Data.PercentileStoreProcedureFlag == true)
				{
					m_Lra_Data.GetPercentileInformation(ref PropotionVal, ref Range1Str, ref Range2Str, ref FieldCountVal);
					PropotionVal = FuncFrag.NewDimeValue(FilterFunc, PropotionVal);
					m_Lra_Data.SetPercentileStoreProcedure(PropotionVal, Range1Str, Range2Str, FieldCountVal);
				}
			}
			finally
			{
				NewSelectStr.Free();
				ColumnsInfoObj.Free();
			}
		}
		
		public void ApplyFuncPerCount(dimension.TLra_DimFuncPerCount MetadataFunc, dimension.TLra_DimFuncPerCount FilterFunc)
		{
			// Nothing here runs when m_CountChartDataOfOD is set, so the linked count chart is
			// left as it is.
			if (!m_CountChartDataOfOD)
			{
				// With no filter function, or one without options, the count chart is released and
				// the Y count flag is not set.
				if (FilterFunc == null || FilterFunc.OptionsCount == 0)
				{
					FreeCountChartData();
				}
				else
				{
					
					//There is a change
					string TemplateName;
					TemplateName = FilterFunc.get_Options(0).TemplateName;
					
					//Checks if another Internalfile is used
					if (m_CountChartData != null && Borland.Delphi.Units.System.CompareStr(m_CountChartData.m_TemplateFileName, TemplateName) != 0)
					{
						FreeCountChartData();
					}
					
					//Creates a new CountGraph
					string FileName;
					// The count chart is built only when none exists or the one above was
					// released, so an existing chart with the same template keeps its state.
					if (m_CountChartData == null)
					{
						FileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + TemplateName + global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
						m_CountChartData = new TLra_SingleChartData(m_Result, FileName, false);
					}
					
					//Passes all Filter Options onto Count Chart
					CopySettingsToCount();
					
					//Copies the count groupbys to the count file
					CopyCountGroupBy();
					m_RealStatOptions.m_YCountExist = true;
					
					// There is a need to add it becuse you could have AbsSize
					// Now AbsSize is only for Count Graphs
					AddRealStatisToSelect();
				}
			}
		}
		
		/// <summary>
		/// This function is to add the real statistics to the SelctString of Sub-Records
		/// </summary>
		public void AddRealStatisToSelect()
		{
			int I;
			string FieldVal = default(string);
			string FieldCountVal = default(string);
			analysis_server_driver.TAggMethod AggMethod = default(analysis_server_driver.TAggMethod);
			analysis_server_driver.TAggResult AggResult = default(analysis_server_driver.TAggResult);
			string RealStatTableName = default(string);
			selectstring.TLra_SelectStringData NewSelectStr;
			selectstring.TSelectDefinedIn DefinedIn = default(selectstring.TSelectDefinedIn);
			TLra_ColumnsInfo ColumnsInfoObj;
			bool Distinct = default(bool);
			
			selectstring.TLra_SelectStringData SelectStr = m_Lra_Data.SelectStringObj.BasicSelectString;
			NewSelectStr = new selectstring.TLra_SelectStringData();
			ColumnsInfoObj = new TLra_ColumnsInfo(m_Lra_Data.MainFactTableName);
			try
			{
				for (I = 0; I <= SelectStr.SelectStringItemsCount - 1; I++)
				{
					SelectStr.GetSelectStringItem(I, ref FieldVal, ref AggMethod, ref FieldCountVal, ref Distinct, ref AggResult, ref RealStatTableName, ref DefinedIn);
					if (DefinedIn != selectstring.TSelectDefinedIn.sdiResult || AggResult == analysis_server_driver.TAggResult.aFieldRef)
					{
						NewSelectStr.AddSelectStringItem(FieldVal, AggMethod, FieldCountVal, Distinct, AggResult, RealStatTableName, DefinedIn);
						
						//Adds Real Stat and Column Info
						RealStatisForColumn(NewSelectStr, ColumnsInfoObj);
					}
				}
				SelectStr.Assign(NewSelectStr);
			}
			finally
			{
				NewSelectStr.Free();
				ColumnsInfoObj.Free();
			}
		}

		/// <summary>
		/// Add the specified granularity to the chart
		/// Dimension is the name of the dimension used as granularity
		/// nValue is granularity value in seconds or milliseconds for date\time dimension
		/// else is number of values (1..n), default value for TimeScale is tsSecond for others it's tsValue</summary>
		public override void AddGranularity(string Dimension, float nValue, [System.Runtime.InteropServices.DefaultParameterValue(groupbydata.TTimeScaleType.tsSecond)] groupbydata.TTimeScaleType TimeScale)
		{
			string sValue;
			// The value is stored as text. GetGranularity reads it back with StrToInt, so it needs
			// to hold a whole number.
			sValue = Borland.Vcl.Units.SysUtils.FloatToStr(nValue);
			m_Lra_Data.GranularityObj.AdditionalGranularity.AddGranularityItem(Dimension, sValue, TimeScale);
			DataChanged = true;
		}

		/// <summary>
		/// Get value of first granularity item
		/// nGranularity will contain granularity value in seconds or milliseconds for date\time dimension
		/// else is number of values (1..n), TimeScale will contain tsValue as time scale</summary>
		public override void GetGranularity(ref int nGranularity, ref groupbydata.TTimeScaleType TimeScale)
		{
			groupbydata.TLra_GranularityData granObj;
			string ValueType = default(string);
			string nGran = default(string);
			granObj = m_Lra_Data.GranularityObj.AdditionalGranularity;
			if (granObj.GranularityItemsCount > 0)
			{
				granObj.GetGranularityItem(0, ref ValueType, ref nGran, ref TimeScale);
				nGranularity = Borland.Vcl.Units.SysUtils.StrToInt(nGran);
			}
			else
			{
				throw new ELra_SingleChartDataException("No granularity set");
			}
		}

		/// <summary>
		/// Get granularity in seconds for num and date dimensions
		/// For discrete dimension Granularity will be 1
		/// If no granularity is set it will trow exception</summary>
		public override void GetGranularity(ref float nGranularity)
		{
			groupbydata.TTimeScaleType TimeScale = default(groupbydata.TTimeScaleType);
			int nGran = 0;
			// This throws when no granularity item is set, and nothing after it runs.
			GetGranularity(ref nGran, ref TimeScale);
			switch (TimeScale)
			{
				case groupbydata.TTimeScaleType.tsValue:
				case groupbydata.TTimeScaleType.tsSecond:
					nGranularity = nGran;
					break;
				case groupbydata.TTimeScaleType.tsMillisecond:
					// Whole seconds are kept for tsValue and tsSecond, while the other scales are
					// converted to seconds, so 3 minutes gives 180 and 2 hours gives 7200.
					nGranularity = nGran / 1000.0f;
					break;
				case groupbydata.TTimeScaleType.tsMinute:
					nGranularity = nGran * 60;
					break;
				case groupbydata.TTimeScaleType.tsHour:
					nGranularity = nGran * 3600;
					break;
			}
			// A zero result, including one from a scale no case handles, becomes 1 so that callers
			// always receive a nonzero granularity.
			if (nGranularity == 0.00f)
			{
				nGranularity = 1.00f;
			}
		}

		/// <summary>
		/// Get the dimension used as granularity from specified index
		/// 0 will be basic granularity set in graph</summary>
		public override string GetGranularityDimension([System.Runtime.InteropServices.DefaultParameterValue(0)] int Index)
		{
			string tempR;
			groupbydata.TLra_GranularityData granObj;
			string Dimension = default(string), ValueType = default(string);
			groupbydata.TTimeScaleType TimeScale = default(groupbydata.TTimeScaleType);
			granObj = m_Lra_Data.GranularityObj.AdditionalGranularity;
			if (granObj.GranularityItemsCount > 0)
			{
				// The first item is always returned, whatever the value of Index.
				granObj.GetGranularityItem(0, ref Dimension, ref ValueType, ref TimeScale);
				tempR = Dimension;
			}
			else
			{
				throw new ELra_SingleChartDataException("No granularity set");
			}
			return tempR;
		}

		/// <summary>
		/// Function adds filter to graph
		/// If dimension doesn't exist in graph it will be added
		/// In Value are stored key and text values for filter,
		/// for filteling we are using key value
		/// If OnlyThisVal = true all other filtered values for the specified dimension will be removed,
		/// if OnlyThisVal = false value will be added only to the other filtered values.
		/// Example: Value = 'Order' and OnlyThisVal = false, filtered values are 'Order','Task',
		/// after the call with 'Order', filtered values remail 'Order','Task' ('Order' allready exist)
		/// Example: Value = 'Order' and OnlyThisVal = true, filtered values are 'Order','Task',
		/// after the call with 'Order', filtered values remain only 'Order'.
		/// Basic_Setting = true will set filter to basic settings, else additional settings.</summary>
		public override dimension.TLra_Dimension AddDiscreteFilter(string DimensionName, object Value, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool OnlyThisVal, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool Basic_Setting)
		{
			const int StringVarType = 8;
			dimension.TLra_Dimension tempR = default(dimension.TLra_Dimension);
			int nFilteredVals;
			bool bChanged;
			filterdata.TLra_FilterData filterDataObj;
			dimension.TLra_Dimension Dim = null;
			int tempIndex = 0;
			bChanged = false;
			if (Basic_Setting == true)
			{
				filterDataObj = m_Lra_Data.FilterObj.BasicFilter;
			}
			else
			{
				filterDataObj = m_Lra_Data.FilterObj.AdditionalFilter;
			}
			Dim = filterDataObj.GetDimensionObj(DimensionName);
			// A dimension not yet in the filter is added only when the graph's dimension info
			// knows it, and otherwise tempR is still the default value when it is returned.
			if (Dim == null)
			{
				dimension.TLra_Dimension tempDim = GetDimensionInfo().GetDimensionObj(DimensionName);
				if (tempDim == null)
				{
					return tempR;
				}
				Dim = filterDataObj.AddDimension(tempDim, false, false);
				bChanged = true;
			}
			// A null Value clears the dimension only when OnlyThisVal is set, and a null Value
			// never adds anything.
			if (Borland.Vcl.Units.Variants.VarIsNull(Value))
			{
				//Delete
				if (OnlyThisVal && !Dim.IsEmpty())
				{
					Dim.ClearAll();
					bChanged = true;
				}
			}
			else
			{
				//Add
				bool AddOnlyVal;
				if (Dim is dimension.TLra_DiscreteDimension)
				{
					// When the only filtered value is already this one, the dimension is not
					// cleared, so a repeated call does not mark the data as changed.
					AddOnlyVal = (Dim.DimensionValuesCount == 1 && (Dim as dimension.TLra_DiscreteDimension).HasDimensionValue(Borland.Vcl.Units.Variants.VarToStr(Value)));
					if (OnlyThisVal && !AddOnlyVal)
					{
						Dim.ClearAll();
					}
					nFilteredVals = Dim.DimensionValuesCount;
					Dim.AddDimensionValue(Borland.Vcl.Units.Variants.VarToStr(Value));
					// A change is detected by comparing counts, so adding a value that is already
					// present does not set DataChanged.
					if (nFilteredVals != Dim.DimensionValuesCount)
					{
						bChanged = true;
					}
				}
				else if (Dim is dimension.TLra_IdsDimension)
				{
					AddOnlyVal = ((Dim as dimension.TLra_IdsDimension).IdsCount() == 1 && Borland.Vcl.Units.Variants.VarType(Value) != StringVarType && (Dim as dimension.TLra_IdsDimension).IdExists(Convert.ToInt32(Value)));
					if (OnlyThisVal && !AddOnlyVal)
					{
						Dim.ClearAll();
					}
					nFilteredVals = (Dim as dimension.TLra_IdsDimension).IdsCount();
					// String variants are mapped to ids by their text, and tree dimensions ignore
					// string values. Other variants are converted straight to an integer id.
					if (Borland.Vcl.Units.Variants.VarType(Value) == StringVarType)
					{
						if (!(Dim as dimension.TLra_IdsDimension).IsTree)
						{
							(Dim as dimension.TLra_IdsDimension).CheckVals();
							if ((Dim as dimension.TLra_IdsDimension).GetValStrToId(Borland.Vcl.Units.Variants.VarToStr(Value), ref tempIndex))
							{
								(Dim as dimension.TLra_IdsDimension).AddId(tempIndex);
							}
						}
					}
					else
					{
						(Dim as dimension.TLra_IdsDimension).AddId(Convert.ToInt32(Value));
					}
					if (nFilteredVals != (Dim as dimension.TLra_IdsDimension).IdsCount())
					{
						bChanged = true;
					}
				}
			}
			// DataChanged is set only when a dimension was added or the values changed.
			if (bChanged)
			{
				DataChanged = true;
			}
			tempR = Dim;
			return tempR;
		}
		
		/// <summary>
		/// Add group by to graph
		/// If Basic_Setting = true it will be added to Basic group, else to Additional group</summary>
		public override void AddGroupBy(string @group, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool Basic_Setting)
		{
			bool tempObj = true;
			groupbydata.TLra_GroupByData groupByObj;
			if (Basic_Setting == tempObj)
			{
				groupByObj = m_Lra_Data.GroupByObj.BasicGroupBy;
			}
			else
			{
				groupByObj = m_Lra_Data.GroupByObj.AdditionalGroupBy;
			}
			groupByObj.AddGroupByItem(@group);
			DataChanged = true;
		}

		/// <summary>
		/// Return string list with all groupped by values,
		/// if basic_setting is true then set with basic setting is returned too </summary>
		public Borland.Vcl.TStringList GetGroupByList([System.Runtime.InteropServices.DefaultParameterValue(false)] bool basic_setting)
		{
			// When basic_setting is true, the basic items come first, followed by the additional
			// ones. The caller owns the returned list and must free it.
			bool tempObj = true;
			Borland.Vcl.TStringList tempR = default(Borland.Vcl.TStringList);
			Borland.Vcl.TStringList tempList;
			Borland.Vcl.TStringList tempList2;
			if (basic_setting == tempObj)
			{
				tempList = GetTheGroupList(m_Lra_Data.GroupByObj.BasicGroupBy);
				tempList2 = GetTheGroupList(m_Lra_Data.GroupByObj.AdditionalGroupBy);
				tempList.AddStrings(tempList2);
				tempList2.Free();
			}
			else
			{
				tempList = GetTheGroupList(m_Lra_Data.GroupByObj.AdditionalGroupBy);
			}
			tempR = tempList;
			return tempR;
		}
		
		/// <summary>
		/// Clear filter values</summary>
		public override void ClearFilterAndGroupBy([System.Runtime.InteropServices.DefaultParameterValue(false)] bool OnlyNotHidden)
		{
			int I;
			filterdata.TLra_FilterData FilterObj;
			Borland.Vcl.TStringList Names;
			string UIName, DBName = default(string);
			if (!OnlyNotHidden)
			{
				m_Lra_Data.FilterObj.AdditionalFilter.ClearAll();
			}
			else
			{
				FilterObj = m_Lra_Data.FilterObj.AdditionalFilter;
				Names = new Borland.Vcl.TStringList();
				try
				{
					for (I = 0; I <= FilterObj.DimensionCount - 1; I++)
					{
						UIName = FilterObj.GetDimensionObj(I).DimensionName;
						if (!m_Lra_Data.NamesMapObj.TranslateUIToDBString(UIName, ref DBName))
						{
							DBName = UIName;
						}
						// Names are translated to DB names before the hidden check, and a name
						// with no mapping is checked as it is.
						if (!m_Lra_Data.NamesMapObj.IsDimensionHidden(DBName))
						{
							Names.Add(UIName);
						}
					}
					// Names are gathered first and deleted afterwards, so deleting does not shift
					// the indices of the loop above.
					for (I = 0; I <= Names.Count - 1; I++)
					{
						FilterObj.DeleteFilterDimension(Names.get_Strings(I));
					}
				}
				finally
				{
					Names.Free();
				}
			}
			// The additional group-by is cleared in both modes, and hidden dimensions are kept
			// only in the filter.
			m_Lra_Data.GroupByObj.AdditionalGroupBy.ClearAll();
			DataChanged = true;
		}
		
		/// <summary>
		/// Calculate only some of Real Stats.
		/// It useable for graph who has R type dimensions,
		/// in this way we will avoid overload.
		/// </summary>
		public override void SelectOnlyRealSS()
		{
			// The flag is set before the select string is rebuilt, because the rebuild reads it
			// through RealStatisForColumn.
			m_NotApplyRealStatis = true;
			AddRealStatisToSelect();
		}
		
		/// <summary>
		/// Calculate all Real Stats.
		/// It is normal option for select string. 
		/// </summary>
		public override void SelectAllRealStat()
		{
			m_NotApplyRealStatis = false;
			AddRealStatisToSelect();
		}

		/// <summary>
		/// Clear filter values and group by values</summary>
		public override void SetGraphDefaults([System.Runtime.InteropServices.DefaultParameterValue(true)] bool OnlyNotHidden)
		{
			int I;
			string TemplateFileName;
			int nValues;
			MyIniFiles.TMyMemIniFile MyMemIniFileObj;
			Borland.Vcl.TStringList GroupsList;
			string AdditionalFilter;
			ClearFilterAndGroupBy(OnlyNotHidden);
			TemplateFileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + m_TemplateFileName + global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
			MyMemIniFileObj = new MyIniFiles.TMyMemIniFile(TemplateFileName, false);
			
			//Filter
			//Deletes old filter
			nValues = MyMemIniFileObj.ReadInteger("Graph Definitions", "NumAdditionalFilters", 0);
			// Old dimension functions are cleared before the template's are read, so functions
			// from the earlier filter cannot remain.
			m_Lra_Data.FilterObj.AdditionalFilter.DimeFunction.Clear();
			m_Lra_Data.FilterObj.AdditionalFilter.ReadFromFile(MyMemIniFileObj, nValues, "AdditionalFilter", "DimensionFunctions");
			// The result group-by is added before the template's additional group-bys.
			AddResultGroupBy();
			
			//Group By
			//Adds the given Groups to
			AdditionalFilter = MyMemIniFileObj.ReadString("Graph Definitions", "AdditionalGroupBy", "");
			// An empty AdditionalGroupBy entry in the template adds no group-bys.
			if (Borland.Delphi.Units.System.CompareStr(AdditionalFilter, "") != 0)
			{
				GroupsList = new Borland.Vcl.TStringList();
				try
				{
					Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(AdditionalFilter, GroupsList, false);
					for (I = 0; I <= GroupsList.Count - 1; I++)
					{
						AddGroupBy(GroupsList.get_Strings(I), false);
					}
				}
				finally
				{
					GroupsList.Free();
				}
			}
			MyMemIniFileObj.Free();
		}

		public void SetGraphDefaultGroupByAndClearFilter([System.Runtime.InteropServices.DefaultParameterValue(true)] bool OnlyNotHidden)
		{
			int I;
			Borland.Vcl.TStringList GroupsList;
			MyIniFiles.TMyMemIniFile MyMemIniFileObj;
			string AdditionalFilter;
			string TemplateFileName;
			ClearFilterAndGroupBy(OnlyNotHidden);
			TemplateFileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + m_TemplateFileName + global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
			MyMemIniFileObj = new MyIniFiles.TMyMemIniFile(TemplateFileName, false);
			// This matches SetGraphDefaults except that no filter is read from the template, so
			// the filter stays as ClearFilterAndGroupBy left it.
			AddResultGroupBy();
			//Add the given Groups to
			AdditionalFilter = MyMemIniFileObj.ReadString("Graph Definitions", "AdditionalGroupBy", "");
			if (Borland.Delphi.Units.System.CompareStr(AdditionalFilter, "") != 0)
			{
				GroupsList = new Borland.Vcl.TStringList();
				try
				{
					Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(AdditionalFilter, GroupsList, false);
					for (I = 0; I <= GroupsList.Count - 1; I++)
					{
						AddGroupBy(GroupsList.get_Strings(I), false);
					}
				}
				finally
				{
					GroupsList.Free();
				}
			}
		}
	}
}
