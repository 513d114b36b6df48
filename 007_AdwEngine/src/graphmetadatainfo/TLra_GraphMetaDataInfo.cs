/*
 * Builds the per-chart-group dimension metadata used for graphing from the main fact table, the
 * chart groups file and the current filter. InitGraphMetaDataInfo first reads the group's
 * dimension functions and raw data dimension list from the shared chart groups file, then copies
 * the visible fact table dimensions. Next it fills each dimension's values under filters taken
 * from other dimensions on the same table, and strips values excluded by not-equal filters.
 * Finally it translates database names to UI names and sorts dimensions into the raw data list,
 * the empty list or kept.
 */
namespace graphmetadatainfo
{
	using LRTypes;
	





	using dimension;
	using Borland.Vcl;

	using database;




	using filterdata;


	using GeneralUI;


	using Lra_Functions;



	


	using MyIniFiles;
	using System.Runtime.CompilerServices;
	using System;
	using Borland.Delphi;
	using Borland.Delphi.Units;
	using Borland.Vcl.Units;
	using System.ComponentModel;
	using System.Runtime.Remoting;
	public class TLra_GraphMetaDataInfo : TGalratra_DimensionMetaDataInfo
	{
		/// <summary>
		/// Set from the main fact table info during initialisation and copied by Assign; the
		/// property below only reads and writes it.
		/// </summary>
		protected internal string m_MainFactTableName;

		public TLra_GraphMetaDataInfo()
		{
		}

		public TLra_GraphMetaDataInfo(TGalratra_DimensionMetaDataInfo Source)
			: base(Source)
		{
		}

		internal void GetDimeFunctions(TMyMemIniFile GroupFile, string ChartGroup, string HiddenFunctions)
		{
			// The dimension functions for a chart group sit in their own section named after the
			// group with a "_DimeFunc" suffix.
			string sectionname = ChartGroup + "_DimeFunc";
			m_DimeFunc.ReadFromFile(GroupFile, sectionname, HiddenFunctions);
		}
		/// <summary>
		/// Read the raw data dimensions for the selected chart group from the chart group file
		/// </summary>
		internal void GetChartGroupRawDataDimes(TMyMemIniFile GroupFile, string ChartGroup,
			TGalratra_NamesMap NamesMap)
		{
			// When the key is missing or empty, the existing raw data dimension list is left
			// unchanged.
			string rawDataDimes = GroupFile.ReadString(ChartGroup, "RawDataDimes", "");
			if (!(string.IsNullOrEmpty(rawDataDimes)))
			{
				Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList
					(rawDataDimes, m_RawDataDimes, false);
			}
		}
		[Browsable(false)]
		public string MainFactTableName
		{
			get
			{
				string result = m_MainFactTableName;
				return result;
			}
			set
			{
				m_MainFactTableName = value;
			}
		}

		public override void Assign(MarshalByRefObject Source)
		{
			TLra_GraphMetaDataInfo SourceGraphMetaData = null;

			// The base class copies the shared dimension data first; the fact table name is copied
			// only when the source is also graph metadata.
			base.Assign(Source);
			if ((Source as TLra_GraphMetaDataInfo) != null)
			{
				SourceGraphMetaData = (Source as TLra_GraphMetaDataInfo);
				m_MainFactTableName = SourceGraphMetaData.m_MainFactTableName;
			}
		}

		public void InitGraphMetaDataInfo(metadata_info.TLra_MainFactTableInfo MainFactTableInfo, filterdata.TLra_FilterData FilterData, TGalratra_NamesMap NamesMap,
			string ChartGroup, string HiddenFunctions)
		{
			string TranslatedDimName = default(string), FilterStatement = default(string), SingleValue = default(string), 
				TableName = default(string), BaseDimValue = default(string);
			TRangePair RangeValue = default(TRangePair);
			TRelatedContinuousDimensionValue ContinuousRangeValue = default(TRelatedContinuousDimensionValue);

			int i = 0;
			TLra_Dimension DimensionObj = null, oldDimension = null;
			int DimensionIndex = 0, j = 0, BaseTableNameIndex = 0;
			bool DimeAtFirstLevel = default(bool), 
				NoFilterStatement = default(bool);
			TLra_RelatedContinuousDimension relatedDimension;
			TLra_RelatedContinuousDimension oldRelatedDimension;
			analysis_server_driver.TFilterStructure FilterStructure = default(analysis_server_driver.TFilterStructure);
			int DeletedDimensionIndex = -1;
			TLra_Dimension FunctionDimension = null;
			// The global chart groups file must be ready before the reads below use it.
			Lra_Functions.Units.Lra_Functions.CheckGChartGroupsFile(false);
			GetDimeFunctions(Lra_Functions.Units.Lra_Functions.GChartGroupsFile, ChartGroup, HiddenFunctions);
			GetChartGroupRawDataDimes(Lra_Functions.Units.Lra_Functions.GChartGroupsFile, ChartGroup, NamesMap);
			m_MainFactTableName = MainFactTableInfo.MainFactTableName;
			Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(Lra_Functions.Units.Lra_Functions.GChartGroupsFile.ReadString("MetaDataGroups", "DimsDontShowOneValue", ""), m_DimsDontShowOneValue, false);
			// Dimensions that the names map hides are skipped; each added one starts with no
			// values and is filled in the next loop.
			for (i = 0; i <= MainFactTableInfo.DimensionsCount - 1; i++)
			{
				FunctionDimension = MainFactTableInfo.GetDimensionObj(i);
				if (!(NamesMap.IsDimensionHidden(FunctionDimension.DimensionName)))
				{
					DimensionObj = AddDimensionObj(FunctionDimension);
					DimensionObj.ClearAll();
				}
			}

			for (DimensionIndex = 0; DimensionIndex <= m_DimensionsCount - 1; DimensionIndex++)
			{
				FilterStatement = "";
				NoFilterStatement = true;

				// A related continuous dimension has no table of its own, so it borrows the table
				// of the dimension its base name matches exactly.
				if ((m_Dimensions[DimensionIndex] is TLra_RelatedContinuousDimension))
				{
					TableName = "";
					for (j = 0; j <= m_DimensionsCount - 1; j++)
					{
						if ((Borland.Delphi.Units.System.CompareStr(m_Dimensions[DimensionIndex].BaseDimensionName, m_Dimensions[j].DimensionName) == 0))
						{
							TableName = m_Dimensions[j].DimensionTableName;
							break;
						}
					}
					if (string.IsNullOrEmpty(TableName))
					{
						// The base dimension is absent, for example because it was hidden, so this
						// dimension is marked and removed after the loop. Only the last such index
						// is kept.
						DeletedDimensionIndex = DimensionIndex;
						continue;
					}

				}
				else
				{
					TableName = m_Dimensions[DimensionIndex].DimensionTableName;
				}
				for (j = 0; j <= FilterData.GetDimensionObjCount() - 1; j++)
				{
					oldDimension = FilterData.GetDimensionObj(j);
					// A filter dimension contributes only if it is a different dimension, is not
					// on the main fact table, and is on the same table as this one, with table
					// names compared case-insensitively.
					if ((Borland.Delphi.Units.System.CompareStr(oldDimension.DimensionName, m_Dimensions[DimensionIndex].DimensionName) != 0) && (Borland.Delphi.Units.System.CompareStr(oldDimension.DimensionTableName, MainFactTableInfo.MainFactTableName) != 0) && (Borland.Delphi.Units.System.CompareStr(Borland.Vcl.Units.SysUtils.UpperCase(oldDimension.DimensionTableName), Borland.Vcl.Units.SysUtils.UpperCase(TableName)) == 0))
					{
						FilterStructure = oldDimension.GetFilterStatement(false, true);
						if (!(string.IsNullOrEmpty(FilterStructure.Statement)))
						{
							if (NoFilterStatement)
							{
								NoFilterStatement = false;
								FilterStatement = FilterStructure.Statement;
							}
							else
							{
								// Statements from several matching filter dimensions are combined
								// with " and ", so every condition must hold.
								FilterStatement = FilterStatement + " and " + FilterStructure.Statement;
							}
						}
					}
				}

				// Names in the statement are rewritten through the names map before it is used
				// against the database.
				FilterStatement = NamesMap.ReplaceNames(FilterStatement);
				if (!(string.IsNullOrEmpty(FilterStatement)))
				{
					if (((m_Dimensions[DimensionIndex])) is TLra_RelatedContinuousDimension)
					{
						SingleValue = FilterData.SingleValue;
						if (!(string.IsNullOrEmpty(SingleValue)))
						{
							// The filter's single value narrows "Event Name" to that one value
							// before related data is requested.
							DimensionObj = GetDimensionObj("Event Name");
							if (DimensionObj != null)
							{
								DimensionObj.ClearAll();
								DimensionObj.AddDimensionValue(SingleValue);
							}
						}
						DimensionObj = MainFactTableInfo.RequestDimensionData(((m_Dimensions[DimensionIndex])).DimensionName, GetDimensionObj((m_Dimensions[DimensionIndex])
                            .BaseDimensionName));
						(m_Dimensions[DimensionIndex]).Assign(DimensionObj);
						// The object returned by RequestDimensionData is freed once its contents
						// have been copied into this dimension.
						DimensionObj.Free();

					}
					else if (Borland.Delphi.Units.System.CompareStr(m_Dimensions[DimensionIndex].DimensionName, "End Time") != 0)
					{
						// "End Time" is never loaded from the database here, even when a filter
						// applies.
						m_Dimensions[DimensionIndex].FillDataFromDatabase(MainFactTableInfo.MainFactTableName, FilterStatement, true);
					}
				}
				else
				{
					// With no filter, the dimension takes the unfiltered values the fact table
					// info already holds under the same name.
					DimensionObj = m_Dimensions[DimensionIndex];
					m_Dimensions[DimensionIndex].Assign(MainFactTableInfo.GetDimensionObj(DimensionObj.DimensionName));
				}
			}
			// SingleValue is only set inside the loop when a related continuous dimension had a
			// filter, so it is read here for every other case.
			if (string.IsNullOrEmpty(SingleValue))
			{
				SingleValue = FilterData.SingleValue;
			}
			if (!(string.IsNullOrEmpty(SingleValue)))
			{
				DimensionObj = GetDimensionObj("Event Name");
				if (DimensionObj != null)
				{
					DimensionObj.ClearAll();
					DimensionObj.AddDimensionValue(SingleValue);
				}
			}



			if (DeletedDimensionIndex != -1)
			{
				// Removal is deferred until after the loop so that the indexes used while
				// iterating stay valid.
				DeleteDimension(DeletedDimensionIndex, true);
			}
			TStringList ActiveValues = new TStringList();
			TStringList AllValues = new TStringList();
			for (j = 0; j <= FilterData.GetDimensionObjCount() - 1; j++)
			{
				FunctionDimension = FilterData.GetDimensionObj(j);
				// For discrete filters of not-equal type, the filter's values are the excluded
				// ones. They are removed from the matching dimension and from the ranges of its
				// related dimension.
				if ((((FunctionDimension) is TLra_DiscreteDimension) && (FunctionDimension.EqualFlag == TEqualType.etNotEqual)))
				{
					ActiveValues.Clear();
					AllValues.Clear();
					DimensionObj = GetDimensionObj(FunctionDimension.DimensionName);
					if (DimensionObj != null)
					{
						for (i = 0; i <= DimensionObj.DimensionValuesCount - 1; i++)
						{
							DimensionObj.GetDimensionValue(i, ref BaseDimValue);
							ActiveValues.Add(BaseDimValue);
						}
						DimensionObj.ClearAll();
						for (i = 0; i <= FunctionDimension.DimensionValuesCount - 1; i++)
						{
							FunctionDimension.GetDimensionValue(i, ref BaseDimValue);
							AllValues.Add(BaseDimValue);
						}
						for (i = 0; i <= ActiveValues.Count - 1; i++)
						{
							// A value survives only when it is not in the filter's excluded list.
							// For example, active values A, B, C with B excluded leave A and C.
							if ((AllValues.IndexOf(ActiveValues.get_Strings(i)) == -1))
							{
								DimensionObj.AddDimensionValue(ActiveValues.get_Strings(i));
							}
						}


						relatedDimension = (TLra_RelatedContinuousDimension)GetRelatedDimension(DimensionObj, 0);
						if (relatedDimension != null)
						{
							// A copy keeps the old ranges while the related dimension is cleared
							// and refilled with ranges whose base value is not excluded.
							oldRelatedDimension = new TLra_RelatedContinuousDimension(relatedDimension, true);
							relatedDimension.ClearAll();
							for (i = 0; i <= oldRelatedDimension.DimensionValuesCount - 1; i++)
							{
								oldRelatedDimension.GetDimensionValue(i, ref ContinuousRangeValue);
								if ((AllValues.IndexOf(ContinuousRangeValue.BaseDimensionValue) == -1))
								{
									relatedDimension.AddDimensionValue(ContinuousRangeValue);
								}

							}
							oldRelatedDimension.Free();
						}
					}

				}
			}
			ActiveValues.Free();
			AllValues.Free();
			for (DimensionIndex = 0; DimensionIndex <= m_DimensionsCount - 1; DimensionIndex++)
			{
				// Translation happens after all database work, which depends on the database names
				// used above.
				if (NamesMap.TranslateDBToUIString(m_Dimensions[DimensionIndex].DimensionName, ref TranslatedDimName))
				{
					m_Dimensions[DimensionIndex].DimensionName = TranslatedDimName;
				}
				if (NamesMap.TranslateDBToUIString(m_Dimensions[DimensionIndex].BaseDimensionName, ref TranslatedDimName))
				{
					m_Dimensions[DimensionIndex].BaseDimensionName = TranslatedDimName;
				}

			}
			for (i = 0; i <= m_RawDataDimes.Count - 1; i++)
			{
				if (NamesMap.TranslateDBToUIString(m_RawDataDimes.get_Strings(i), ref TranslatedDimName))
				{
					m_RawDataDimes.set_Strings(i, TranslatedDimName);
				}
			}
			int tempVar12 = 0;
			// Runs backwards so that deleting a dimension does not shift the indexes still to be
			// visited.
			for (DimensionIndex = (m_DimensionsCount - 1); DimensionIndex >= tempVar12; DimensionIndex--)
			{
				DimeAtFirstLevel = m_Dimensions[DimensionIndex].DimensionValuesCount == 0;
				bool DontShow;
				// DontShow is false when there are no values, or when there is one value and the
				// internal name is in DimsDontShowOneValue. Otherwise it is true.
				if ((m_Dimensions[DimensionIndex].DimensionValuesCount <= 1) && ((m_Dimensions[DimensionIndex].DimensionValuesCount != 1) || (m_DimsDontShowOneValue.IndexOf(m_Dimensions[DimensionIndex].InternalDimName) >= 0)))
				{
					DontShow = false;
				}
				else
				{
					DontShow = true;
				}
				bool DeleteIfEmpty;
				// Dimensions with no values, and discrete dimensions with exactly one value, are
				// moved to the empty list.
				if ((DimeAtFirstLevel) || (((m_Dimensions[DimensionIndex]) is TLra_DiscreteDimension) && (m_Dimensions[DimensionIndex].DimensionValuesCount == 1)))
				{
					DeleteIfEmpty = true;
				}
				else
				{
					DeleteIfEmpty = false;
				}
				if ((!DeleteIfEmpty) && ((m_Dimensions[DimensionIndex] is TLra_ContinuousDimension) && (m_Dimensions[DimensionIndex].DimensionValuesCount == 1)))
				{
					m_Dimensions[DimensionIndex].GetDimensionValue(0, ref RangeValue);
					// For a continuous dimension with a single range, min 5 and max 5 mark it for
					// deletion and set DontShow. Min 2 and max 8 keep it with DontShow set. Min 8
					// and max 2 delete it and clear DontShow.
					DeleteIfEmpty = RangeValue.min >= RangeValue.max;
					DontShow = RangeValue.min <= RangeValue.max;
				}
				// DontShow decides membership in the raw data list. When it is false the name is
				// removed, and when it is true the name is added once, with no duplicates.
				if (!(DontShow))
				{
					BaseTableNameIndex = m_RawDataDimes.IndexOf(m_Dimensions[DimensionIndex].DimensionName);
					if (BaseTableNameIndex != -1)
					{
						m_RawDataDimes.Delete(BaseTableNameIndex);
					}
				}
				else
				{
					if (m_RawDataDimes.IndexOf(m_Dimensions[DimensionIndex].DimensionName) == -1)
					{
						m_RawDataDimes.Add(m_Dimensions[DimensionIndex].DimensionName);
					}
				}
				if (DeleteIfEmpty)
				{
					// The dimension is kept in m_EmptyDims before being removed from the active
					// list.
					m_EmptyDims.Add(m_Dimensions[DimensionIndex]);
					DeleteDimension(DimensionIndex, false);
				}
			}
		}
	}
}
