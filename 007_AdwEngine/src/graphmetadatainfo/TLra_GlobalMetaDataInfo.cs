/*
 * Builds one merged set of dimensions, dimension functions, raw-data dimension names and empty
 * dimensions from the groups ini file, and then hands per-group views of that set to graph
 * metadata objects. The constructor reads the group names and builds one names map per group,
 * holding hidden dimensions and name pairs. InitGlobalDimensions then parses each group's
 * dimension entries and merges the groups that have data through AddDimensions, which records each
 * group's indexes into the shared lists. GetHighestEndTime runs last, so that the
 * InitGraphMDFromGlobal methods can stretch the time range of monitor graphs. The per-group
 * collections are all addressed by a group's position in m_GroupsList.
 */
using System;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
namespace graphmetadatainfo
{
[global::Borland.Delphi.TUnitNameAttribute("graphmetadatainfo")]
	public partial class TLra_GlobalMetaDataInfo : TGalratra_DimensionMetaDataInfo
	{
		/// <summary>
		/// Group names from the GroupNames key; a name's position here is the group index used by
		/// m_NamesMapArray, m_GroupsDimentions, m_DimeFuncGroups and m_GroupsRawDataDimes.
		/// </summary>
		internal TStringList m_GroupsList;
		internal TGalratra_NamesMap[] m_NamesMapArray;
		/// <summary>
		/// For each group, the indexes of its dimensions in this object's merged dimension list.
		/// </summary>
		internal TGroupsOfIndexes m_GroupsDimentions;
		/// <summary>
		/// For each group, the indexes of its functions in the merged m_DimeFunc list.
		/// </summary>
		internal TGroupsOfIndexes m_DimeFuncGroups;
		/// <summary>
		/// One TStringList per group, owned by the list because it is created with
		/// TObjectList(true), so freeing it frees the inner lists.
		/// </summary>
		internal TObjectList m_GroupsRawDataDimes;
		/// <summary>
		/// Largest max among the global time dimension's first range and every main fact table's
		/// "End Time" first range; it stays 0 when there is no time dimension.
		/// </summary>
		internal double m_HighestEndTime;

		/// <summary>
		/// Merges one group's graph metadata into the global set by matching dimensions by name and
		/// functions by FindMatch. It writes raw-data names into the last list of
		/// m_GroupsRawDataDimes, so the caller must push the current group's list first.
		/// </summary>
		protected internal void AddDimensions(TLra_GraphMetaDataInfo GraphMDInfo, int GroupIndex)
		{
			int i;
			dimension.TLra_Dimension tmpDimObj;
			int dimIndex;
			TStrings tmpRawDataDimes;
			int tmpDimeFuncInd;
			for (i = 0; i <= GraphMDInfo.DimensionsCount - 1; i++)
			{
				tmpDimObj = GraphMDInfo.GetDimensionObj(i);
				dimIndex = GetDimensionIndex(tmpDimObj.DimensionName);
				if (dimIndex == -1)
				{
					// The current count is recorded as the new dimension's group index before
					// AddDimensionObj is called, so the index points at the slot the new dimension
					// takes.
					m_GroupsDimentions.AddIndex(GroupIndex,m_DimensionsCount);
					AddDimensionObj(tmpDimObj);
				}
				else
				{ 
					m_GroupsDimentions.AddIndex(GroupIndex,dimIndex);
				} 
			} 
			tmpDimeFuncInd = GraphMDInfo.DimeFunc.Count() - 1;
			for (i = 0; i <= tmpDimeFuncInd; i++)
			{
				// A negative FindMatch result means no equal function exists yet, so a copy is
				// stored and its index taken. Both branches record the index, so a group lists
				// shared functions as well as new ones.
				dimIndex = m_DimeFunc.FindMatch(GraphMDInfo.DimeFunc[i]);
				if (dimIndex < 0)
				{
					dimIndex = m_DimeFunc.Copy(GraphMDInfo.DimeFunc[i]);
					m_DimeFuncGroups.AddIndex(GroupIndex,dimIndex);
				}
				else
				{ 
					m_DimeFuncGroups.AddIndex(GroupIndex,dimIndex);
				} 
			} 
			tmpRawDataDimes = (TStringList)m_GroupsRawDataDimes[m_GroupsRawDataDimes.Count - 1];
			for (i = 0; i <= GraphMDInfo.RawDataDimes.Count - 1; i++)
			{
				// Names already present for this group are skipped, so each name appears once per
				// group.
				if (tmpRawDataDimes.IndexOf(GraphMDInfo.RawDataDimes[i]) == -1)
				{
					tmpRawDataDimes.Add(GraphMDInfo.RawDataDimes[i]);
				} 
			} 
			for (i = 0; i <= GraphMDInfo.EmptyDimsCount - 1; i++)
			{
				// The integer indexer is bounded by EmptyDimsCount here, so it walks the group's
				// empty dimensions.
				tmpDimObj = GraphMDInfo[i];
				if (GetEmptyDimByName(tmpDimObj.DimensionName) == null)
				{
					// The copy is built through the runtime type's (source, true) constructor,
					// which keeps subclass types; an empty dimension whose name is already stored
					// is not added again.
					m_EmptyDims.Add((dimension.TLra_Dimension)Activator.CreateInstance(tmpDimObj.GetType(), tmpDimObj, true));
				} 
			} 
		} 
		
		/// <summary>
		/// Reads each group's numbered keys: Dimension, DimensionTableName and DimensionValue
		/// first, then Dimension1 and its partners, and so on, stopping at the first empty
		/// Dimension name. Example: if keys exist up to Dimension2, three dimension entries are
		/// read.
		/// </summary>
		protected internal void InitGlobalDimensions(metadata_info.TGalratra_MetadataInfo MetadataInfo, MyIniFiles.TMyMemIniFile GroupsFile, int DataCollMode)
		{
			int i;
			dimension.TLra_Dimension tmpDimObj;
			metadata_info.TLra_MainFactTableInfo MainFTableObj;
			TLra_GraphMetaDataInfo tmpGraphMetaData;
			filterdata.TLra_FilterData tmpFilterData;
			TStringList tmpDimeValuesNamesSL;
			bool DataExist;
			int j;
			string FuncName;
			string TableName;
			string DimeValuesNamesStr;
			string FacTableName;
			string HiddenFunctions;
			int DataNameOrder;
			string DataOrderInd;
			// These temporaries are reused for every group and cleared after each one, then freed
			// at the end.
			tmpGraphMetaData = new TLra_GraphMetaDataInfo();
			tmpFilterData = new filterdata.TLra_FilterData();
			tmpDimeValuesNamesSL = new TStringList();
			for (i = 0; i <= m_GroupsList.Count - 1; i++)
			{
				// When a group has no Dimension key, the loop does not run and DataExist stays
				// true, so the group is still merged, with no filter dimensions.
				DataExist = true;
				// A slot is added in each per-group list before any check, so a group without data
				// still keeps its index aligned with m_GroupsList.
				m_GroupsDimentions.AddGroup();
				m_DimeFuncGroups.AddGroup();
				m_GroupsRawDataDimes.Add(new TStringList());
				DataNameOrder = 0;
				DataOrderInd = "";
				FuncName = GroupsFile.ReadString(m_GroupsList[i],"Dimension" + DataOrderInd,"");
				while (!string.IsNullOrEmpty(FuncName))
				{
					TableName = GroupsFile.ReadString(m_GroupsList[i],"DimensionTableName" + DataOrderInd,"");
					DimeValuesNamesStr = GroupsFile.ReadString(m_GroupsList[i],"DimensionValue" + DataOrderInd,"");
					tmpDimObj = tmpFilterData.AddDimension(LRTypes.TDimensionType.ddStandard,FuncName,FuncName,TableName,"" );
					tmpDimeValuesNamesSL.Clear();
					Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(DimeValuesNamesStr,tmpDimeValuesNamesSL, false);
					// DataExist is reset for each dimension entry, so the last entry read decides
					// whether the group is merged.
					DataExist = false;
					for (j = 0; j <= tmpDimeValuesNamesSL.Count - 1; j++)
					{
						// Once data is found, no more lookups are made, but every value is still
						// added to the dimension.
						if (!DataExist)
						{
							DataExist = MetadataInfo.CheckIfDataExistForEvent(tmpDimeValuesNamesSL[j],FuncName);
						} 
						tmpDimObj.AddDimensionValue(tmpDimeValuesNamesSL[j]);
					} 
					DataNameOrder = DataNameOrder + 1;
					DataOrderInd = SysUtils.IntToStr(DataNameOrder);
					FuncName = GroupsFile.ReadString(m_GroupsList[i],"Dimension" + DataOrderInd,"");
				} 
				FacTableName = GroupsFile.ReadString(m_GroupsList[i],"MainFactTableName","");
				// A group without data is skipped, and its per-group slots stay empty.
				if (!DataExist)
				{
					tmpFilterData.ClearAll();
					tmpDimeValuesNamesSL.Clear();
				}
				else
				{ 
					// Mode 1 reads the SDHiddenFunctions key instead of HiddenFunctions.
					if (DataCollMode != 1)
					{
						HiddenFunctions = GroupsFile.ReadString(m_GroupsList[i],"HiddenFunctions", "");
					}
					else
					{ 
						HiddenFunctions = GroupsFile.ReadString(m_GroupsList[i],"SDHiddenFunctions", "");
					} 
					MainFTableObj = MetadataInfo.GetMainFactTableInfoObj(FacTableName);
					// The group's names map at the same index i is passed, which is why the
					// constructor fills m_NamesMapArray before calling this method.
					tmpGraphMetaData.InitGraphMetaDataInfo(MainFTableObj,tmpFilterData,m_NamesMapArray[i], m_GroupsList[i], HiddenFunctions);
					AddDimensions(tmpGraphMetaData, i);
					// The temporaries are reset so the next group starts from nothing.
					tmpGraphMetaData.ClearDimensions();
					tmpFilterData.ClearAll();
					tmpDimeValuesNamesSL.Clear();
				} 
			} 
			tmpGraphMetaData.Free();
			tmpFilterData.Free();
			if (tmpDimeValuesNamesSL != null)
                tmpDimeValuesNamesSL.Free();
		} 
		
		/// <summary>
		/// ClearDimeValuesQuick runs both before loading and in the finally block, so it also runs
		/// when loading throws.
		/// </summary>
		public TLra_GlobalMetaDataInfo(metadata_info.TGalratra_MetadataInfo MetadataInfo, LRTypes.DataCollectionCfgRec DataCollInfo)
		{
			m_GroupsList = new TStringList(); 
			int i;
			TStringList tmpMapSubSecNamesSL;
			int j;
			int ind;
			int m;
			string NamesMapSectionName;
			string tmpSecValue;
			string HiddenDims;
			TStringList HiddenDimsSL = default(TStringList);
			string HiddenDimsNoComp = "";
			TStringList tmpHiddenDimsSL;
			m_GroupsDimentions = new TGroupsOfIndexes(); 
			m_DimeFuncGroups = new TGroupsOfIndexes();
			m_GroupsRawDataDimes = new TObjectList(true);
			Lra_Functions.Units.Lra_Functions.CheckGChartGroupsFile(false);
			HiddenDimsSL = new TStringList();
			try
			{ 
				((metadata.TLra_AdoNet_MetadataDataModule)MetadataInfo.MetadataModule).ClearDimeValuesQuick();
				Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(Lra_Functions.Units.Lra_Functions.GChartGroupsFile.ReadString("MetaDataGroups","GroupNames", ""),m_GroupsList, false);
				
                // The array is resized to the group count, and every slot is given a fresh map in
                // the loop below.
                TGalratra_NamesMap[] tmpNamesMap = new TGalratra_NamesMap[m_GroupsList.Count];
                if (m_NamesMapArray != null)
                    Array.Copy(m_NamesMapArray, tmpNamesMap, global::System.Math.Min(m_NamesMapArray.Length, tmpNamesMap.Length));
                m_NamesMapArray = tmpNamesMap;

				for (i = 0; i <= m_NamesMapArray.Length - 1; i++)
				{
					m_NamesMapArray[i] = new TGalratra_NamesMap();
					HiddenDims = Lra_Functions.Units.Lra_Functions.GChartGroupsFile.ReadString(m_GroupsList[i],"HiddenDimensions","");
					// Mode 2 ignores SDataHiddenDimensions, and mode 1 rereads it for each group.
					// For other modes HiddenDimsNoComp keeps its initial empty value.
					if (DataCollInfo.DataCreationMode != 2)
					{
						if (DataCollInfo.DataCreationMode == 1)
						{
							HiddenDimsNoComp = Lra_Functions.Units.Lra_Functions.GChartGroupsFile.ReadString(m_GroupsList[i], "SDataHiddenDimensions","");
						} 
						if (!string.IsNullOrEmpty(HiddenDimsNoComp))
						{
							Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(HiddenDimsNoComp,HiddenDimsSL, false);
						} 
					} 
					// The hidden set is the union of HiddenDimensions and the extra list, without
					// duplicates. Example: "A,B" plus "B,C" gives A, B, C.
					if (!string.IsNullOrEmpty(HiddenDims) || !string.IsNullOrEmpty(HiddenDimsNoComp))
					{
						tmpHiddenDimsSL = new TStringList();
						try
						{ 
							Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(HiddenDims,tmpHiddenDimsSL, false);
							if (DataCollInfo.DataCreationMode != 2)
							{
								for (m = 0; m <= HiddenDimsSL.Count - 1; m++)
								{
									if (tmpHiddenDimsSL.IndexOf(HiddenDimsSL[m]) == -1)
									{
										tmpHiddenDimsSL.Add(HiddenDimsSL[m]);
									} 
								} 
							} 
							for (j = 0; j <= tmpHiddenDimsSL.Count - 1; j++)
							{
								m_NamesMapArray[i].AddHiddenDimension(tmpHiddenDimsSL[j]);
							} 
						} 
                        finally
						{ 
							tmpHiddenDimsSL.Free();
							// Clearing here means the extra list from one group does not leak into
							// the next.
							HiddenDimsSL.Clear();
						} 
					} 
					// Each key in the "<group>_NamesMap" section becomes a string pair. An empty
					// value throws EIniFileException, which escapes the constructor after the
					// finally blocks run.
					NamesMapSectionName = m_GroupsList[i] + "_NamesMap";
					tmpMapSubSecNamesSL = new TStringList();
					try
					{ 
						Lra_Functions.Units.Lra_Functions.GChartGroupsFile.ReadSection(NamesMapSectionName, tmpMapSubSecNamesSL);
						for (ind = 0; ind <= tmpMapSubSecNamesSL.Count - 1; ind++)
						{
							tmpSecValue = Lra_Functions.Units.Lra_Functions.GChartGroupsFile.ReadString(NamesMapSectionName, tmpMapSubSecNamesSL[ind], "");
							if (string.IsNullOrEmpty(tmpSecValue))
							{
								throw new LraConstants.EIniFileException("NamesMap error in ini file");
							} 
							m_NamesMapArray[i].AddStringPair(tmpMapSubSecNamesSL[ind],tmpSecValue);
						} 
					} 
                    finally
					{ 
                        tmpMapSubSecNamesSL.Free();
					} 
				} 
				InitGlobalDimensions(MetadataInfo,Lra_Functions.Units.Lra_Functions.GChartGroupsFile,DataCollInfo.DataCreationMode);
				
				// This must follow InitGlobalDimensions, because it reads the merged time
				// dimension.
				GetHighestEndTime(MetadataInfo);
			}
            finally
			{ 
				HiddenDimsSL.Free();
				((metadata.TLra_AdoNet_MetadataDataModule)MetadataInfo.MetadataModule).ClearDimeValuesQuick();
			} 
		} 
		
		public TLra_GlobalMetaDataInfo()
		{
		}
		
		public TLra_GlobalMetaDataInfo(TGalratra_DimensionMetaDataInfo Source) : base(Source)
		{
		}
		
		/// <summary>
		/// Disposed_ makes a repeated call do nothing. The names maps are freed one by one, while
		/// the other containers are freed whole.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				int i;
				if (m_NamesMapArray != null)
				{
					for (i = m_NamesMapArray.Length - 1; i >= 0; i--)
					{
						m_NamesMapArray[i].Free();
					} 
				} 
				m_NamesMapArray = null;
				m_GroupsDimentions.Free();
				m_DimeFuncGroups.Free();
				m_GroupsRawDataDimes.Free();
				m_GroupsList.Free();
				m_GroupsList = null;
				base.Dispose();
				Disposed_ = true;
			} 
		} 
		
		/// <summary>
		/// Matches names case-insensitively by upper-casing both sides, and throws when no group
		/// matches. Other methods find the index with m_GroupsList.IndexOf instead.
		/// </summary>
		public TGalratra_NamesMap GetNamesMap(string GroupName)
		{
			TGalratra_NamesMap result = default(TGalratra_NamesMap);
			int i;
			bool found;
			found = false;
			for (i = 0; i <= m_GroupsList.Count - 1; i++)
			{
				if (string.CompareOrdinal(SysUtils.UpperCase(GroupName),SysUtils.UpperCase(m_GroupsList[i])) == 0)
				{
					found = true;
					result = m_NamesMapArray[i];
					break;
				} 
			} 
			if (!found)
			{
				throw new Exception("Names Map not found");
			} 
		    return result;
		} 

		[System.Runtime.CompilerServices.IndexerName("NamesMap")]
        [System.ComponentModel.Browsable(false)]
		public TGalratra_NamesMap this[string GroupName]
		{
			get  {
				TGalratra_NamesMap result = default(TGalratra_NamesMap);
				result = GetNamesMap(GroupName);
				
				return result;
			}
		}
		
		/// <summary>
		/// Fills GraphMetaData with the group's visible dimensions, all of its functions and
		/// raw-data names, and the global empty dimensions. Visibility is checked against the
		/// NamesMap argument, not the group's own map.
		/// </summary>
		public void InitGraphMDFromGlobal(ref TLra_GraphMetaDataInfo GraphMetaData, string GroupName, TGalratra_NamesMap NamesMap, bool bIsAMonitor)
		{
			int i;
			dimension.TLra_Dimension tmpDimObj;
			int DimPlace;
			int DimInd;
			int groupInd;
			TStringList tmpRawDataSL;
			LRTypes.TRangePair DimValues = default(LRTypes.TRangePair);
			GraphMetaData.ClearDimensions();
			groupInd = m_GroupsList.IndexOf(GroupName);
			for (i = 0; i <= m_GroupsDimentions.GetNumIndexes(groupInd) - 1; i++)
			{
				DimInd = m_GroupsDimentions[groupInd,i];
				tmpDimObj = GetDimensionObj(DimInd);
				if (!NamesMap.IsDimensionHidden(tmpDimObj.DimensionName))
				{
					GraphMetaData.AddDimensionObj(tmpDimObj);
				} 
			} 
			for (i = 0; i <= m_DimeFuncGroups.GetNumIndexes(groupInd) - 1; i++)
			{
				DimPlace = m_DimeFuncGroups[groupInd,i];
				GraphMetaData.DimeFunc.Copy(DimeFunc[DimPlace]);
			} 
			tmpRawDataSL = (TStringList)m_GroupsRawDataDimes[groupInd];
			for (i = 0; i <= tmpRawDataSL.Count - 1; i++)
			{
				if (GraphMetaData.RawDataDimes.IndexOf(tmpRawDataSL[i]) == -1)
				{
					GraphMetaData.RawDataDimes.Add(tmpRawDataSL[i]);
				} 
			} 
			// For monitors, the time dimension's first range keeps its min and gets
			// m_HighestEndTime as its max. Example: 100..500 with a highest end of 800 becomes
			// 100..800.
			if (bIsAMonitor)
			{
				tmpDimObj = GraphMetaData.GetDimensionObj(LraConstants.Units.LraConstants.TIME_DIM_NAME);
				if (tmpDimObj != null)
				{
					tmpDimObj.GetDimensionValue(0,ref DimValues);
					tmpDimObj.ClearAll();
					DimValues.max = m_HighestEndTime;
					tmpDimObj.AddDimensionValue(DimValues);
				} 
			} 
			// Empty dimensions whose name the graph already has are not duplicated.
			for (i = 0; i <= EmptyDimsCount - 1; i++)
			{
				tmpDimObj = this[i];
				if (GraphMetaData.GetEmptyDimByName(tmpDimObj.DimensionName) == null)
				{
					GraphMetaData.m_EmptyDims.Add((dimension.TLra_Dimension)Activator.CreateInstance(tmpDimObj.GetType(), tmpDimObj, true));
				} 
			} 
		} 
		
		/// <summary>
		/// Returns true as soon as any filter dimension name equals a visible dimension of the
		/// group. Otherwise it returns true only when the filter has any dimension function. The
		/// indexer throws first when the group is unknown.
		/// </summary>
		public bool IsFilterRelevatToGroup(string GroupName, filterdata.TLra_FilterData extFilterData)
		{
			bool result = default(bool);
			int i;
			int fdInd;
			int gInd;
			dimension.TLra_Dimension tmpDimObj;
			TGalratra_NamesMap tmpNamesMap;
			string fdDimName;
			
			tmpNamesMap = this[GroupName];
			gInd = m_GroupsList.IndexOf(GroupName);
			for (fdInd = 0; fdInd <= extFilterData.DimensionCount - 1; fdInd++)
			{
				tmpDimObj = extFilterData.GetDimensionObj(fdInd);
				fdDimName = tmpDimObj.DimensionName;
				for (i = 0; i <= m_GroupsDimentions.GetNumIndexes(gInd) - 1; i++)
				{
					tmpDimObj = GetDimensionObj(m_GroupsDimentions[gInd,i]);
					if (!tmpNamesMap.IsDimensionHidden(tmpDimObj.DimensionName) && tmpDimObj.DimensionName == fdDimName)
					{
						return true;
					} 
				} 
			} 
			result = extFilterData.DimeFunction.Count() > 0;
			
			return result;
		} 
		
		/// <summary>
		/// Starts from the global time dimension's first range max and raises it with any larger
		/// fact-table "End Time" max. Example: 500 with tables at 400 and 700 gives 700. It returns
		/// false and leaves the value at 0 when there is no time dimension.
		/// </summary>
		public bool GetHighestEndTime(metadata_info.TGalratra_MetadataInfo MetadataInfo)
		{
			bool result = default(bool);
			int i;
			dimension.TLra_Dimension tmpDimObj;
			LRTypes.TRangePair TevVal = default(LRTypes.TRangePair);
			metadata_info.TLra_MainFactTableInfo tmpFactTblObj;
			
			result = false;
			m_HighestEndTime = 0;
			tmpDimObj = this.GetDimensionObj(LraConstants.Units.LraConstants.TIME_DIM_NAME);
			if (tmpDimObj != null)
			{
				tmpDimObj.GetDimensionValue(0,ref TevVal);
				m_HighestEndTime = TevVal.max;
				for (i = 0; i <= MetadataInfo.MainFactTableInfoCount - 1; i++)
				{
					tmpFactTblObj = MetadataInfo.GetMainFactTableInfoObj(i);
					tmpDimObj = tmpFactTblObj.GetDimensionObj("End Time");
					if ((tmpDimObj != null) && tmpDimObj.DimensionValuesCount > 0)
					{
						tmpDimObj.GetDimensionValue(0,ref TevVal);
						if (TevVal.max > m_HighestEndTime)
						{
							m_HighestEndTime = TevVal.max;
						} 
					} 
				} 
				result = true;
			} 
		    return result;
		} 
		
        [System.ComponentModel.Browsable(false)]
		public double HighestEndTime
		{
			get {
				double result = 0;
				result = m_HighestEndTime;

				return result;
			}
		}
		
		/// <summary>
		/// Appends to slDims the visible dimension names of every listed group, skipping names
		/// already present. An unknown group name throws from GetNamesMap.
		/// </summary>
		public void GetMTDGroupDimNamesList(ref TStringList slDims, TStringList slGroups, int iDataCreationMode)
		{
			int i;
			TGalratra_NamesMap mLraNamesMap;
			dimension.TLra_Dimension mLraDimension;
			int ii;
			int j;
			string DimensionName;
			int groupInd;
			for (ii = 0; ii <= slGroups.Count - 1; ii++)
			{
				mLraNamesMap = this.GetNamesMap(slGroups[ii]);
				groupInd = m_GroupsList.IndexOf(slGroups[ii]);
				for (j = 0; j <= m_GroupsDimentions.GetNumIndexes(groupInd) - 1; j++)
				{
					i = m_GroupsDimentions[groupInd,j];
					mLraDimension = this.GetDimensionObj(i);
					DimensionName = mLraDimension.DimensionName;
					if (!mLraNamesMap.IsDimensionHidden(DimensionName))
					{
						if (slDims.IndexOf(DimensionName) == -1)
						{
							slDims.Add(DimensionName);
						} 
					} 
				} 
			} 
			return;
		} 
		
		/// <summary>
		/// Returns -1 when there is no time dimension; otherwise it returns the first range's max,
		/// which fact-table end times do not raise.
		/// </summary>
		public double GetEndTime()
		{
			double result = default(double);
			dimension.TLra_Dimension tmpDimObj;
			LRTypes.TRangePair DimValues = default(LRTypes.TRangePair);
			result = -1;
			tmpDimObj = GetDimensionObj(LraConstants.Units.LraConstants.TIME_DIM_NAME);
			if (tmpDimObj != null)
			{
				tmpDimObj.GetDimensionValue(0,ref DimValues);
				result = DimValues.max;
			} 

		    return result;
		} 
		
		/// <summary>
		/// Works like InitGraphMDFromGlobal, but it uses the group's own names map and keeps only
		/// the dimensions named in DimsList. Empty dimensions are not copied.
		/// </summary>
		public void InitGraphMDFromGlobal2(ref TLra_GraphMetaDataInfo GraphMetaData, string GroupName, bool bIsAMonitor, TStringList DimsList)
		{
			int i;
			dimension.TLra_Dimension tmpDimObj;
			int DimPlace;
			int DimInd;
			int groupInd;
			TStringList tmpRawDataSL;
			LRTypes.TRangePair DimValues = default(LRTypes.TRangePair);
			TGalratra_NamesMap tmpNamesMap;

			tmpNamesMap = this.GetNamesMap(GroupName);
			GraphMetaData.ClearDimensions();
			groupInd = m_GroupsList.IndexOf(GroupName);
			for (i = 0; i <= m_GroupsDimentions.GetNumIndexes(groupInd) - 1; i++)
			{
				DimInd = m_GroupsDimentions[groupInd,i];
				tmpDimObj = this.GetDimensionObj(DimInd);
				if ((DimsList.IndexOf(tmpDimObj.DimensionName) != -1))
				{
					if (!tmpNamesMap.IsDimensionHidden(tmpDimObj.DimensionName))
					{
						GraphMetaData.AddDimensionObj(tmpDimObj);
					} 
				} 
			} 
			for (i = 0; i <= m_DimeFuncGroups.GetNumIndexes(groupInd) - 1; i++)
			{
				DimPlace = m_DimeFuncGroups[groupInd,i];
				// A function is kept only when its UIFunction name appears in DimsList.
				if ((DimsList.IndexOf(DimeFunc[DimPlace].UIFunction) != -1))
				{
					GraphMetaData.DimeFunc.Copy(DimeFunc[DimPlace]);
				} 
			} 
			tmpRawDataSL = (TStringList)m_GroupsRawDataDimes[groupInd];
			for (i = 0; i <= tmpRawDataSL.Count - 1; i++)
			{
				if (GraphMetaData.RawDataDimes.IndexOf(tmpRawDataSL[i]) == -1)
				{
					GraphMetaData.RawDataDimes.Add(tmpRawDataSL[i]);
				} 
			} 
			if (bIsAMonitor)
			{
				tmpDimObj = GraphMetaData.GetDimensionObj(LraConstants.Units.LraConstants.TIME_DIM_NAME);
				if (tmpDimObj != null)
				{
					tmpDimObj.GetDimensionValue(0,ref DimValues);
					tmpDimObj.ClearAll();
					DimValues.max = m_HighestEndTime;
					tmpDimObj.AddDimensionValue(DimValues);
				} 
			} 
		}
	}
}
