/*
 * Combines an ordered array of child chart-data objects, m_DataObjects, into one chart. Most
 * operations are passed to every child in turn. Granularity, time format, absolute time and X-axis
 * queries are answered by child 0. Filter, group-by and title editing goes to the child at
 * m_CurrentIndex. Children are loaded either from a comma-separated list of template graphs or
 * from numbered "_BaseGraph" files beside the definition file, and are always saved back in the
 * numbered form. After loading, child 0's granularity is pushed to all children, and Dispose frees
 * every child.
 */
using System ;


using System.ComponentModel ;

using WeifenLuo.WinFormsUI.Docking ;

using MyIniFiles ;



using Borland.Vcl ;

using groupbydata ;



using database ;

using filterdata ;



using dimension ;

using TeeDisplay ;

using selectstring ;

using graphmetadatainfo ;

using data ;

using LraResult ;

using LRTypes ;

using Borland.Vcl.Units ;



using Borland.Delphi.Units ;


using Borland.Delphi ;



using System.Runtime;







namespace LraChartData
{
  [Borland.Delphi.TUnitName("LraChartData")]
  public abstract partial class TLra_MultiChartData : TLra_ChartData
  {
    /// <summary>
    /// Appends tab-separated description lines after the base class's lines. For "Correlate" charts
    /// the first two titles are labelled as the base and additional graph, so numbered lines start
    /// at the third title. Other charts label the first title with D_G_0 and number the rest from
    /// 2. For example, three non-correlate children give one D_G_0 line, then lines numbered 2 and
    /// 3. TLra_MainAndSecsData and TLra_MultiDispData get no per-graph lines at all.
    /// </summary>
    protected internal override void GetTypeSpecificInfo(ref TStringList StringList)
    {
      base.GetTypeSpecificInfo(ref StringList);
      int i;
      TLra_Result Result;
      TStringList ChartTitlesList;
      int FirstGraphIndex = 0;
      // The returned list belongs to this method and is freed in the finally block even if adding
      // a line throws.
      ChartTitlesList = GetAllChartTitles();
      try
      {
        string TTemp = GetChartTypeStr();
        StringList.Add(LraConstants.Units.LraConstants.D_G_TYPE + "\t" + GetChartTypeStr());
        if (TTemp == "Correlate")
        {
          StringList.Add(LraConstants.Units.LraConstants.D_BASE_G + "\t" + ChartTitlesList.get_Strings(0));
          StringList.Add(LraConstants.Units.LraConstants.D_ADDIONAL + "\t" + ChartTitlesList.get_Strings(1));
          FirstGraphIndex = 2;
        }
        else if (!(this is TLra_MainAndSecsData || this is TLra_MultiDispData))
        {
          StringList.Add(LraConstants.Units.LraConstants.D_G_0 + "\t\t" + ChartTitlesList.get_Strings(0));
          FirstGraphIndex = 1;
        }
        // This check repeats the earlier one so that a Correlate chart of these two subtypes keeps
        // its two labelled lines but gets no numbered lines.
        if (!(this is TLra_MainAndSecsData || this is TLra_MultiDispData))
        {
          for (i = FirstGraphIndex; i < ChartTitlesList.Count; i++)
          {
            StringList.Add(LraConstants.Units.LraConstants.W_GRAPH + SysUtils.IntToStr(i+1) + ": \t\t" + ChartTitlesList.get_Strings(i));
          }
        }
      }
      finally
      {
        ChartTitlesList.Free();
      }
      if (IsCrossResult())
      {
        TList ResultList = new TList();
        try
        {
          ResultList.Add(GetResultObj());
          string TmpStr = LraConstants.Units.LraConstants.D_RESULTS + "\t\t" + GetResultObj().ResultDBName;
          for (i = 1; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
          {
            Result = GetResultObj(i);
            if (ResultList.IndexOf(Result) == -1)
            {
              ResultList.Add(Result);
              TmpStr = TmpStr + "\r\t" + Result.ResultDBName;
            }
          }
        }
        finally
        {
          ResultList.Free();
        }
      }
      else
      {
        string TmpStr = LraConstants.Units.LraConstants.D_RESULT + "\t\t" + GetResultObj().ResultDBName;
      }
    }
    /// <summary>
    /// The underlying data object of child 0 stands for the whole chart.
    /// </summary>
    protected internal override TLra_Data GetDataObj()
    {
      TLra_Data Result = m_DataObjects[0].DataObj;
      return Result;
    }
    /// <summary>
    /// Stores the flag and copies it to each child, so the parent and its children stay consistent.
    /// </summary>
    protected internal override void SetbCanUseQueryMasters(bool inbCanUseQueryMasters)
    {
      int i;
      m_bCanUseQueryMasters = inbCanUseQueryMasters;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_DataObjects[i].bCanUseQueryMasters = inbCanUseQueryMasters;
      }
    }
    protected internal override TDisplayOptions GetBaseDisplayOptions()
    {
      TDisplayOptions Result = m_DataObjects[0].BaseDisplayOptions;
      return Result;
    }
    /// <summary>
    /// Only records the result; the constructor that loads from a file calls this first because
    /// LoadFromFile passes m_Result to every child it creates.
    /// </summary>
    protected internal override void Init(TLra_Result Result)
    {
      m_Result = Result;
    }
    /// <summary>
    /// Children are freed before the base class is disposed and the array is then dropped. The
    /// Disposed_ flag makes any later call do nothing, so children are never freed twice.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        int i;
        for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
        {
          m_DataObjects[i].Free();
        }
        base.Dispose();
        m_DataObjects = null;
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Resizes m_DataObjects like a dynamic array. The first min(old, new) entries are kept, new
    /// slots are null, and a negative length becomes 0. For example, going from 3 to 5 copies 3
    /// entries and leaves 2 nulls, while going from 5 to 2 keeps only entries 0 and 1. Dropped
    /// entries are not freed here.
    /// </summary>
    private void SetDataObjectsLength(int NewLength)
    {
      TLra_ChartData[] NewDataObjects;
      int CopyCount;
      if (NewLength < 0)
      {
        NewLength = 0;
      }
      NewDataObjects = new TLra_ChartData[NewLength];
      if (m_DataObjects != null)
      {
        CopyCount = m_DataObjects.Length;
        if (CopyCount > NewLength)
        {
          CopyCount = NewLength;
        }
        if (CopyCount > 0)
        {
          System.Array.Copy(m_DataObjects, NewDataObjects, CopyCount);
        }
      }
      m_DataObjects = NewDataObjects;
    }

    public TLra_MultiChartData()
    {
    }

    /// <summary>
    /// Takes the given children as they are, not as copies, and marks each as not independent. From
    /// then on this object frees them in Dispose.
    /// </summary>
    public TLra_MultiChartData (TLra_ChartData[] ChartArray)

    {
      int i;
      SetDataObjectsLength(ChartArray != null ? ChartArray.Length : 0);
      for (i = 0; i < (ChartArray != null ? ChartArray.Length : 0); i++)
      {
        m_DataObjects[i] = ChartArray[i];
        m_DataObjects[i].Independent = false;
      }
      // The current child for editing starts at index 1, not 0.
      m_CurrentIndex = 1;
    }




    /// <summary>
    /// Deep-copies through Assign, which does nothing unless the source is itself a
    /// TLra_MultiChartData.
    /// </summary>
    public TLra_MultiChartData (TLra_ChartData SourceChartData)
    {
      Assign(SourceChartData);
    }




    /// <summary>
    /// Init must run before LoadFromFile, because the children built while loading receive
    /// m_Result.
    /// </summary>
    public TLra_MultiChartData (TLra_Result Result, string DefFileName, bool AApplyGlobalFilter)
    {
      Init(Result);
      LoadFromFile(DefFileName);
      if (AApplyGlobalFilter)
      {
        ApplyGlobalFilter();
      }
    }

    /// <summary>
    /// Clears the target list, then adds one name per single chart. Any other child is asked for
    /// its names recursively through a temporary list, which is freed afterwards. Duplicate names
    /// are kept.
    /// </summary>
    public override void GetUsedTemplateNames(TStringList UsedTemplateNames)
    {
      int i;
      TStringList SSTemplateNames;
      UsedTemplateNames.Clear();
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        if (m_DataObjects[i] is TLra_SingleChartData)
        {
          UsedTemplateNames.Add((m_DataObjects[i] as TLra_SingleChartData).m_TemplateFileName);
        }
        else
        {
          SSTemplateNames = new TStringList();
          try
          {
            m_DataObjects[i].GetUsedTemplateNames(SSTemplateNames);
            int j;
            for (j = 0; j < SSTemplateNames.Count; j++)
            {
              UsedTemplateNames.Add(SSTemplateNames.get_Strings(j));
            }
          }
          finally
          {
            SSTemplateNames.Free();
          }
        }
      }
    }

    /// <summary>
    /// Reads two layouts. If BasicInfo/TemplateGraphs is non-empty, each comma-separated name is a
    /// template in the data directory. Otherwise BasicInfo/NumGraphs gives the count of
    /// "&lt;definition name&gt;_BaseGraph&lt;i&gt;" files next to the definition file. In either
    /// case each child file's ChartType chooses between TLra_ExtDependData and
    /// TLra_SingleChartData, with "Simple" used when the key is missing.
    /// </summary>
    public override void LoadFromFile(string DefFileName)
    {
      int i, GraphCnt;
      string S, LoadedTemplates;
      TStringList TempTemplateList;
      TMyMemIniFile ExtIniFile, DefIniFile;
      float CurrenGranularity = 0;
      int j;
      TLra_SingleChartData SingleObj;
      int TempLen;

      m_bExisted = true;
      m_CurrentIndex = 1;
      // The definition file is freed in the finally block even when a child fails to load or the
      // missing-graphs exception is thrown.
      DefIniFile = new TMyMemIniFile(DefFileName,false);
      try
      {
        m_ChartTitle = DefIniFile.ReadString("BasicInfo","Title","");
        LoadedTemplates = DefIniFile.ReadString("BasicInfo","TemplateGraphs","");
        if (LoadedTemplates != "")
        {
          S = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath();
          TempTemplateList = new TStringList();
          try
          {
            Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(LoadedTemplates,TempTemplateList,false);
            // The array is sized before the loop because each iteration writes into its own slot.
            SetDataObjectsLength(TempTemplateList.Count);
            for (i = 0; i < TempTemplateList.Count; i++)
            {
              // Each template file is opened only to read its ChartType and is freed at once; the
              // chosen child constructor opens the file again to load it.
              ExtIniFile = new TMyMemIniFile(S + TempTemplateList.get_Strings(i)+LraConstants.Units.LraConstants.GRAPH_EXTENSION,false);
              LoadedTemplates = ExtIniFile.ReadString("BasicInfo","ChartType","Simple");
              ExtIniFile.Free();
              if (LoadedTemplates == "ExtDepend")
              {
                m_DataObjects[i] = new TLra_ExtDependData(m_Result,S + TempTemplateList.get_Strings(i)+LraConstants.Units.LraConstants.GRAPH_EXTENSION,false);
              }
              else
              {
                m_DataObjects[i] = new TLra_SingleChartData(m_Result,S + TempTemplateList.get_Strings(i)+LraConstants.Units.LraConstants.GRAPH_EXTENSION,false);
              }
              // The definition file can override each template's title and axis titles in a
              // section named after the template. Empty values leave the template's own text in
              // place.
              SingleObj = (m_DataObjects[i] as TLra_SingleChartData);
              LoadedTemplates = DefIniFile.ReadString(TempTemplateList.get_Strings(i),"Title","");
              if (LoadedTemplates != "")
              {
                SingleObj.m_ChartTitle = LoadedTemplates;
              }
              LoadedTemplates = DefIniFile.ReadString(TempTemplateList.get_Strings(i),"XAxisTitle","");
              if (LoadedTemplates != "")
              {
                SingleObj.SetAxisTitle(TDocAxes.daXTitle,LoadedTemplates);
              }
              LoadedTemplates = DefIniFile.ReadString(TempTemplateList.get_Strings(i),"YAxisTitle","");
              if (LoadedTemplates != "")
              {
                SingleObj.SetAxisTitle(TDocAxes.daYTitle,LoadedTemplates);
              }
              // Additional filters for a template are read from keys prefixed
              // "<template>_AdditionalFilter", and their count comes from NumAdditionalFilters,
              // which defaults to 0.
              j = DefIniFile.ReadInteger(TempTemplateList.get_Strings(i),"NumAdditionalFilters",0);
              SingleObj.GetFilterObject().ReadFromFile(DefIniFile,j,TempTemplateList.get_Strings(i)+"_AdditionalFilter","DimensionFunctions");
            }
          }
          finally
          {
            TempTemplateList.Free();
          }
        }
        else
        {
          GraphCnt = DefIniFile.ReadInteger("BasicInfo","NumGraphs",0);
          if (GraphCnt == 0)
          {
            throw new LraConstants.EIniFileException("Base Graphs not defined!");
          }
          // Strips the extension by length, which assumes the name ends in GRAPH_EXTENSION. For
          // example, "Report" plus the extension becomes "Report", and the children load from
          // "Report_BaseGraph0" plus the extension, and so on.
          TempLen = DefFileName.Length - LraConstants.Units.LraConstants.GRAPH_EXTENSION.Length;
          DefFileName = DefFileName.Substring(0, TempLen);
          SetDataObjectsLength(GraphCnt);
          for (i = 0; i < GraphCnt; i++)
          {
            ExtIniFile = new TMyMemIniFile(DefFileName + "_BaseGraph" + SysUtils.IntToStr(i)+LraConstants.Units.LraConstants.GRAPH_EXTENSION,false);
            LoadedTemplates = ExtIniFile.ReadString("BasicInfo","ChartType","Simple");
            ExtIniFile.Free();
            if (LoadedTemplates == "ExtDepend")
            {
              m_DataObjects[i] = new TLra_ExtDependData(m_Result,DefFileName+"_BaseGraph"+SysUtils.IntToStr(i)+LraConstants.Units.LraConstants.GRAPH_EXTENSION,false);
            }
            else
            {
              m_DataObjects[i] = new TLra_SingleChartData(m_Result,DefFileName+"_BaseGraph"+SysUtils.IntToStr(i)+LraConstants.Units.LraConstants.GRAPH_EXTENSION,false);
            }
          }
        }
      }
      finally
      {
        DefIniFile.Free();
      }
      // Shared state is derived only after all children exist. Absolute time and standardized mode
      // come from child 0, and child 0's granularity is re-applied to every child so they all
      // match.
      m_bAbsoluteTime = CheckIfAbsoluteTime();
      GetGranularity(ref CurrenGranularity);
      ChangeGranularity(CurrenGranularity);
      if ((((m_DataObjects==null)? (0): (m_DataObjects.Length)) > 0))
      {
        m_StandardizedBool = m_DataObjects[0].StandardizedBool;
      }
    }

    /// <summary>
    /// Writes each child to its own "&lt;base&gt;_BaseGraph&lt;i&gt;" file, the same names the
    /// NumGraphs branch of LoadFromFile reads and GetSavedFileNamesList reports. The main file gets
    /// only NumGraphs here.
    /// </summary>
    public override void SaveToFile(TMyMemIniFile IniFile, bool UseIds)
    {
      int i;
      TMyMemIniFile TempIni;
      string FilePath;
      string TempStr;
      int TempLen;
      FilePath = IniFile.FileName;
      TempLen = FilePath.Length - LraConstants.Units.LraConstants.GRAPH_EXTENSION.Length;
      FilePath = FilePath.Substring(0, TempLen);
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        TempStr = FilePath+"_BaseGraph" + SysUtils.IntToStr(i)+LraConstants.Units.LraConstants.GRAPH_EXTENSION;
        // The series info held at position i is handed to the child before it saves, so its file
        // reflects the current series settings.
        m_DataObjects[i].SetOneSeriesInfo(GetOneSeriesInfo(i));
        TempIni = new TMyMemIniFile(TempStr,false);
        try
        {
          m_DataObjects[i].SaveToFile(TempIni,UseIds);
          // UpdateFile writes the in-memory ini to disk before it is freed.
          TempIni.UpdateFile();
        }
        finally
        {
          TempIni.Free();
        }
      }
      IniFile.WriteInteger("BasicInfo","NumGraphs",(m_DataObjects==null)? (0):(m_DataObjects.Length));
    }

    /// <summary>
    /// Refreshes children in order and stops at the first non-zero return code. It sets NoData and
    /// returns that code, and later children are not refreshed. If every child returns 0, the
    /// result is 0 and NoData stays false.
    /// </summary>
    public override TReturnCodes Refresh()
    {
      TReturnCodes Result = 0;
      int i;
      TReturnCodes Temp;
      NoData = false;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        Temp = m_DataObjects[i].Refresh();
        if (Temp != 0)
        {
          Result = Temp;
          NoData = true;
          break;
        }
      }
      return Result;
    }
    public override void CleanOldData()
    {
      int i;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_DataObjects[i].CleanOldData();
      }
    }
    /// <summary>
    /// Applies the same granularity to every child, which keeps their time buckets aligned.
    /// </summary>
    public override void ChangeGranularity(float nGranularity)
    {
      int i;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_DataObjects[i].ChangeGranularity(nGranularity);
      }
    }
    /// <summary>
    /// Child 0 is the reference for granularity. Neither overload checks whether the array is
    /// empty.
    /// </summary>
    public override void GetGranularity(ref int nGranularity, ref TTimeScaleType TimeScale)
    {
      m_DataObjects[0].GetGranularity(ref nGranularity,ref TimeScale);
    }
    public override void GetGranularity(ref float nGranularity)
    {
      m_DataObjects[0].GetGranularity(ref nGranularity);
    }
    public override TLra_GranularityData GetGranularityObject()
    {
      TLra_GranularityData Result = m_DataObjects[0].GetGranularityObject();
      return Result;
    }
    /// <summary>
    /// Adds the granularity to every child.
    /// </summary>
    public override void AddGranularity(string Dimension, float nValue, TTimeScaleType TimeScale = TTimeScaleType.tsmTimeScale_HOUR)
    {
      int i;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_DataObjects[i].AddGranularity(Dimension,nValue,TimeScale);
      }
    }
    public override string GetGranularityDimension(int Index = 0)
    {
      string Result = m_DataObjects[0].GetGranularityDimension(Index);
      return Result;
    }
    /// <summary>
    /// Filter, group-by, dimension and title edits go only to the child at m_CurrentIndex, not to
    /// all children.
    /// </summary>
    public override TLra_Dimension AddDiscreteFilter(string DimensionName, object Value, bool OnlyThisVal = false, bool Basic_Setting = false)
    {
      TLra_Dimension Result = m_DataObjects[m_CurrentIndex].AddDiscreteFilter(DimensionName,Value,OnlyThisVal,Basic_Setting);
      return Result;
    }
    public override void ApplyGlobalFilter()
    {
      int i;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_DataObjects[i].ApplyGlobalFilter();
      }
    }
    public override void ApplyGlobalFilterIfLoadedFromOriginalTemplate()
    {
      int i;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_DataObjects[i].ApplyGlobalFilterIfLoadedFromOriginalTemplate();
      }
    }
    /// <summary>
    /// Combines the children's results with a short-circuit AND. Once one child returns false,
    /// later children are not asked to add the group-by at all. With no children the result is
    /// true.
    /// </summary>
    public override bool AddResultGroupBy()
    {
      int i;
      bool Result = true;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        Result = Result && m_DataObjects[i].AddResultGroupBy();
      }
      return Result;
    }
    /// <summary>
    /// Uses a short-circuit OR, so after the first child reports a change the remaining children
    /// are not checked. With no children the result is false.
    /// </summary>
    public override bool IsDataChangedByFilter(TLra_FilterData AFilter)
    {
      int i;
      bool Result = false;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        Result = Result || m_DataObjects[i].IsDataChangedByFilter(AFilter);
      }
      return Result;
    }
    /// <summary>
    /// Unlike the checks around it, this loop never stops early. Every child receives the filter,
    /// and the result is true if any child applied it.
    /// </summary>
    public override bool ApplyExternalFilter(TLra_FilterData extFilterData)
    {
      bool Result = false;
      int i;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        if (m_DataObjects[i].ApplyExternalFilter(extFilterData))
        {
          Result = true;
        }
      }
      return Result;
    }
    /// <summary>
    /// Stops at the first child that finds the filter relevant.
    /// </summary>
    public override bool IsFilterRelevant(TLra_FilterData extFilterData)
    {
      bool Result = false;
      int i;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        if (m_DataObjects[i].IsFilterRelevant(extFilterData))
        {
          Result = true;
          break;
        }
      }
      return Result;
    }
    public override void ClearFilterAndGroupBy(bool OnlyNotHidden = false)
    {
      m_DataObjects[m_CurrentIndex].ClearFilterAndGroupBy(OnlyNotHidden);
    }
    public override void SelectOnlyRealSS()
    {
      int i;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_DataObjects[i].SelectOnlyRealSS();
      }
    }
    public override void SelectAllRealStat()
    {
      int i;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_DataObjects[i].SelectAllRealStat();
      }
    }
    /// <summary>
    /// For "Correlate" charts only child 1, the additional graph, receives defaults. Every other
    /// chart type resets all children.
    /// </summary>
    public override void SetGraphDefaults(bool OnlyNotHidden = true)
    {
      if (GetChartTypeStr() == "Correlate")
      {
        m_DataObjects[1].SetGraphDefaults(OnlyNotHidden);
      }
      else
      {
        int i;
        for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
        {
          m_DataObjects[i].SetGraphDefaults(OnlyNotHidden);
        }
      }
    }
    /// <summary>
    /// Copies only when the source is a TLra_MultiChartData. Each child is rebuilt with the copy
    /// constructor that matches its runtime type, so the new object owns separate children instead
    /// of sharing them.
    /// </summary>
    public override void Assign(System.MarshalByRefObject Source)
    {
      int i;
      TLra_ChartData[] TempDataObj;
      TempDataObj = null;
      if (Source is TLra_MultiChartData)
      {
        base.Assign(Source);
        TempDataObj = (Source as TLra_MultiChartData).m_DataObjects;
        SetDataObjectsLength((TempDataObj==null)? (0):(TempDataObj.Length));
        for (i = 0; i < (TempDataObj == null ? 0 : TempDataObj.Length); i++)
        {
          if (TempDataObj[i] is TLra_SingleChartData)
          {
            m_DataObjects[i] = new TLra_SingleChartData(TempDataObj[i]);
          }
          else if (TempDataObj[i] is TLra_OverlayData)
          {
            m_DataObjects[i] = new TLra_OverlayData(TempDataObj[i]);
          }
          else if (TempDataObj[i] is TLra_CorrelateData)
          {
            m_DataObjects[i] = new TLra_CorrelateData(TempDataObj[i]);
          }
        }
      }
    }

    /// <summary>
    /// Returns a new list holding one title per child, in child order. The caller must Free it.
    /// </summary>
    public TStringList GetAllChartTitles()
    {
      TStringList Result;
      int i;
      Result = new TStringList();
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        Result.Add(m_DataObjects[i].ChartTitle);
      }
      return Result;
    }

    /// <summary>
    /// True when the children do not all use the same result object, compared with object.Equals. A
    /// nested multi-chart counts only if it is cross-result itself; its own result is never
    /// compared. For example, results A, A, B give true at the third child, while A, A give false.
    /// </summary>
    public bool IsCrossResult()
    {
      bool Result;
      int i;
      TLra_Result lastResult;
      Result = false;
      lastResult = null;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        if (m_DataObjects[i] is TLra_MultiChartData)
        {
          if ((m_DataObjects[i] as TLra_MultiChartData).IsCrossResult() == true)
          {
            Result = true;
            break;
          }
        }
        else if (lastResult == null)
        {
          lastResult = m_DataObjects[i].GetResultObj();
        }
        else if (!object.Equals(m_DataObjects[i].GetResultObj(), lastResult))
        {
          Result = true;
          break;
        }
      }
      return Result;
    }
    public override TLra_Result GetResultObj()
    {
      TLra_Result Result = GetResultObj(0);
      return Result;
    }

    /// <summary>
    /// An index at or past the end raises Debug.Fail, which only acts in builds with DEBUG defined.
    /// The method then returns null instead of indexing.
    /// </summary>
    public TLra_Result GetResultObj(int index)
    {
      TLra_Result Result;
      int Tempindex;
      Tempindex = index;
      if (Tempindex >= ((m_DataObjects==null)? (0): (m_DataObjects.Length)))
      {
        System.Diagnostics.Debug.Fail("Result Index out of bounds","E:\\LT\\LT-LR\\trunk\\8859\\app\\Analysis\\app\\Common\\ClientDoc\\src\\LraChartData.pas, line 8345");
      }
      Tempindex = index;
      if (Tempindex < ((m_DataObjects==null)? (0): (m_DataObjects.Length)))
      {
        Result = m_DataObjects[index].GetResultObj();
      }
      else
      {
        Result = null;
      }
      return Result;
    }
    /// <summary>
    /// Counts the direct children only, the same value GetNumOfDataObjects returns.
    /// </summary>
    public override int GetNumBaseObjects()
    {
      int Result;
      Result = (m_DataObjects==null)? (0):(m_DataObjects.Length);
      return Result;
    }
    public override string GetTimeFormatString()
    {
      string Result = m_DataObjects[0].GetTimeFormatString();
      return Result;
    }
    /// <summary>
    /// Child 0 reads its granularity and applies its own change. Every later child is then forced
    /// to that same factor, and the base class applies its part last. The order matters because the
    /// factor must be read from child 0 before the others use it.
    /// </summary>
    public override void ApplyGranularityChange()
    {
      int j;
      float GranularityFactor = 0;
      for (j = 0; j < (m_DataObjects == null ? 0 : m_DataObjects.Length); j++)
      {
        if (j == 0)
        {
          m_DataObjects[j].GetGranularity(ref GranularityFactor);
          m_DataObjects[j].ApplyGranularityChange();
        }
        else
        {
          m_DataObjects[j].ChangeGranularity(GranularityFactor);
        }
      }
      base.ApplyGranularityChange();
    }
    public override TLra_GraphMetaDataInfo GetDimensionInfo()
    {
      TLra_GraphMetaDataInfo Result = m_DataObjects[m_CurrentIndex].GetDimensionInfo();
      return Result;
    }
    public override void RemoveFromDataBase()
    {
      int i;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_DataObjects[i].RemoveFromDataBase();
      }
    }
    /// <summary>
    /// Every child is pointed at the database handle of the first child's result, cast to the
    /// ADO.NET module type.
    /// </summary>
    public override void SetDataBaseName()
    {
      int i;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_DataObjects[i].DataObj.DriverDataModule.DatabaseDataModule = (TLra_AdoNet_DatabaseDataModule)(GetResultObj().GetDatabaseHandle());
      }
    }
    public override void SetTableName(string TableName, bool IsNewTable = false)
    {
    }
    public override void AdjustTables()
    {
      int i;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_DataObjects[i].AdjustTables();
      }
    }
    public override void CheckRemoveOldTable()
    {
      int i;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_DataObjects[i].CheckRemoveOldTable();
      }
    }
    /// <summary>
    /// Answered by child 0, with false when there are no children.
    /// </summary>
    public override bool CheckIfAbsoluteTime()
    {
      bool Result;
      if ((((m_DataObjects==null)? (0): (m_DataObjects.Length)) > 0))
      {
        Result = m_DataObjects[0].CheckIfAbsoluteTime();
      }
      else
      {
        Result = false;
      }
      return Result;
    }
    /// <summary>
    /// Returns the live array, not a copy, so changes made by callers affect this object.
    /// </summary>
    [Browsable(false)]
    public TLra_ChartData[] DataObjects
    {
      get
      {
        TLra_ChartData[] Result = m_DataObjects;
        return Result;
      }
    }
    /// <summary>
    /// Returns the child being edited, as selected by m_CurrentIndex.
    /// </summary>
    public override TLra_ChartData GetDataObject()
    {
      TLra_ChartData Result = m_DataObjects[m_CurrentIndex];
      return Result;
    }
    public override int GetNumOfDataObjects()
    {
      int Result = (m_DataObjects==null)? (0):(m_DataObjects.Length);
      return Result;
    }
    public override TLra_SelectString GetSelectStringObject()
    {
      TLra_SelectString Result = m_DataObjects[m_CurrentIndex].GetSelectStringObject();
      return Result;
    }
    public override TLra_FilterData GetFilterObject()
    {
      TLra_FilterData Result = m_DataObjects[m_CurrentIndex].GetFilterObject();
      return Result;
    }
    public override TLra_GroupByData GetGroupByObject()
    {
      TLra_GroupByData Result = m_DataObjects[m_CurrentIndex].GetGroupByObject();
      return Result;
    }
    public override TStringList GetAvailableGroupBy()
    {
      TStringList Result = m_DataObjects[m_CurrentIndex].GetAvailableGroupBy();
      return Result;
    }
    public override void AddGroupBy(string group, bool Basic_Setting = false)
    {
      m_DataObjects[m_CurrentIndex].AddGroupBy(group,Basic_Setting);
    }
    /// <summary>
    /// Takes the largest minimum over all children, never less than 1. For example, children
    /// reporting 0 and 3 give 3, and no children give 1.
    /// </summary>
    public override int GetMinGranularity()
    {
      int Result;
      int i;
      Result = 1;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        Result = global::System.Math.Max(Result,m_DataObjects[i].GetMinGranularity());
      }
      return Result;
    }
    /// <summary>
    /// Breaks each child down in order, treating it as a single chart, and stops at the first
    /// non-zero code. The breakdown type passed on is taken from the root of m_BDTree.
    /// </summary>
    public override TReturnCodes BreakByPathID(int PathID, bool IsParent = true, string BreakdownType = "")
    {
      TReturnCodes Result = 0;
      int i;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        Result = (m_DataObjects[i] as TLra_SingleChartData).BreakByPathID(PathID,IsParent,m_BDTree.Root.Get_Type);
        if (Result != 0)
        {
          break;
        }
      }
      return Result;
    }
    /// <summary>
    /// Both this method and GetXAxisTitle follow child 0, returning false or an empty string when
    /// there are no children.
    /// </summary>
    public override bool TimeBasedXAxis()
    {
      bool Result;
      if ((((m_DataObjects==null)? (0): (m_DataObjects.Length)) > 0))
      {
        Result = m_DataObjects[0].TimeBasedXAxis();
      }
      else
      {
        Result = false;
      }
      return Result;
    }
    public override bool DisplayPieAsPrecent()
    {
      bool Result = m_DataObjects[0].DisplayPieAsPrecent();
      return Result;
    }
    public override string GetXAxisTitle()
    {
      string Result;
      if ((((m_DataObjects==null)? (0): (m_DataObjects.Length)) > 0))
      {
        Result = m_DataObjects[0].GetXAxisTitle();
      }
      else
      {
        Result = "";
      }
      return Result;
    }
    /// <summary>
    /// Sets m_CurrentIndex to each child while that child's filter is set, then restores the
    /// previous index, so the editing target is unchanged afterwards. ClearTimeFilterIfExists below
    /// follows the same pattern.
    /// </summary>
    public override void SetTimeFilter(double FilterMin, double FilterMax, bool bExcludeHighBound = false)
    {
      int i;
      int OldIndex;
      OldIndex = m_CurrentIndex;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_CurrentIndex = i;
        m_DataObjects[i].SetTimeFilter(FilterMin,FilterMax,bExcludeHighBound);
      }
      m_CurrentIndex = OldIndex;
    }
    public override void ClearTimeFilterIfExists()
    {
      int i;
      int OldIndex;
      OldIndex = m_CurrentIndex;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_CurrentIndex = i;
        m_DataObjects[i].ClearTimeFilterIfExists();
      }
      m_CurrentIndex = OldIndex;
    }
    public override bool GetStandardizedMode()
    {
      bool Result = m_StandardizedBool;
      return Result;
    }
    /// <summary>
    /// Stores the mode and copies it to every child so the parent and its children report the same
    /// state.
    /// </summary>
    public override void SetStandardizedMode(bool inStandardized)
    {
      int i;
      m_StandardizedBool = inStandardized;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_DataObjects[i].StandardizedBool = inStandardized;
      }
    }

    public override bool CheckIfToEnableStandardize()
    {
      bool Result = true;
      return Result;
    }

    /// <summary>
    /// Each entry of m_SIs standardizes all of its series before the mode flag is set on the parent
    /// and the children. UnStandardize mirrors this with false.
    /// </summary>
    public override void Standardize()
    {
      int i;
      for (i = 0; i < m_SIs.Count; i++)
      {
        m_SIs[i].StandardizeAllSeries();
      }
      SetStandardizedMode(true);

    }
    public override void UnStandardize()
    {
      int i;
      for (i = 0; i < m_SIs.Count; i++)
      {
        m_SIs[i].UnStandardizeAllSeries();
      }
      SetStandardizedMode(false);

    }


    public override void DeactivateAllBut(string SSTitles)
    {
      m_DataObjects[m_CurrentIndex].DeactivateAllBut(SSTitles);
    }


    public override void GetActiveTitles(TStringList SSTitleList)
    {
      m_DataObjects[m_CurrentIndex].GetActiveTitles(SSTitleList);
    }


    public override void SetActiveTitles(TStringList SSTitleList)
    {
      m_DataObjects[m_CurrentIndex].SetActiveTitles(SSTitleList);
    }

    public override bool CheckIfToEnableFindCorr()
    {
      bool Result = true;
      return Result;
    }
    public override bool GetSmartCorrMode()
    {
      bool Result = m_SmartCorrBool;
      return Result;
    }

    /// <summary>
    /// Stores the flag and copies it to every child.
    /// </summary>
    public override void SetSmartCorrMode(bool inSmartCorr)
    {
      int i;
      m_SmartCorrBool = inSmartCorr;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        m_DataObjects[i].SmartCorrBool = inSmartCorr;
      }
    }
    /// <summary>
    /// A value of -1 or less skips that step. For example, TimeMin = -1 leaves the time filter
    /// alone while Granu = 2 still changes granularity. Children are first marked as changed and as
    /// no longer on their first load, so Refresh reloads them. The result is true only if Refresh
    /// left m_NoData false. Any exception is caught and the method returns false.
    /// </summary>
    public override bool SetTimeFilterGranuAndRealAndRefresh(double TimeMin, double TimeMax, float Granu, bool inSelectAllRealStat = true)
    {
      bool Result = false;
      try
      {
        int i;
        for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
        {
          m_DataObjects[i].DataObj.FirstTime = false;
          m_DataObjects[i].DataChanged = true;
        }
        if ((TimeMin > -1) && (TimeMax > -1))
        {
          SetTimeFilter(TimeMin,TimeMax);
        }
        if (Granu > -1)
        {
          ChangeGranularity(Granu);
        }
        DataChanged = true;
        if (inSelectAllRealStat)
        {
          SelectAllRealStat();
        }
        else
        {
          SelectOnlyRealSS();
        }
        Refresh();
        if (!m_NoData)
        {
          Result = true;
        }
      }
      catch (System.Exception)
      {
      }
      return Result;
    }
    /// <summary>
    /// True as soon as any child reports that aggregation affects it.
    /// </summary>
    public override bool IsAggregationEfected()
    {
      int i;
      bool Result = false;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        if (m_DataObjects[i].IsAggregationEfected())
        {
          Result = true;
          break;
        }
      }
      return Result;
    }



    /// <summary>
    /// True if any child is a stand-alone monitor graph.
    /// </summary>
    public override bool IsAStandAloneMonitorGraph()
    {
      int i;
      bool Result = false;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        if (m_DataObjects[i].IsAStandAloneMonitorGraph())
        {
          Result = true;
          break;
        }
      }
      return Result;
    }
    public override void SetNotIndependent(bool bIndpendent)
    {
      //  not to set dependent 
    }

    /// <summary>
    /// True only when every child's filter is default, and also true when there are no children.
    /// </summary>
    public override bool FilterIsDefault()
    {
      int i;
      bool Result = true;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        if (!m_DataObjects[i].FilterIsDefault())
        {
          Result = false;
          break;
        }
      }
      return Result;
    }
    /// <summary>
    /// True if any child reports it.
    /// </summary>
    public override bool IsNeverEfectedByEdgFilter()
    {
      int i;
      bool Result = false;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        if (m_DataObjects[i].IsNeverEfectedByEdgFilter())
        {
          Result = true;
          break;
        }
      }
      return Result;
    }

    /// <summary>
    /// Merges the time ranges of the children that report one, using ±2147483647 as starting
    /// bounds. For example, ranges (10, 20) and (5, 15) give (5, 20). If no child reports a range,
    /// the output arguments are left unchanged and the result is false.
    /// </summary>
    public override bool GetRawDimMinMaxTime(ref double outmin, ref double outmax)
    {
      bool Result;
      Result = false;
      double MinTemp,MaxTemp;
      int i;
      double TempMin = 0, TempMax = 0;
      MinTemp = 2147483647.0;
      MaxTemp = -2147483647.0;
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        if (m_DataObjects[i].GetRawDimMinMaxTime(ref TempMin,ref TempMax))
        {
          MinTemp = global::System.Math.Min(MinTemp,TempMin);
          MaxTemp = global::System.Math.Max(MaxTemp,TempMax);
        }
      }
      if ((MinTemp < 2147483647.0) && (MaxTemp > -2147483647.0))
      {
        outmin = MinTemp;
        outmax = MaxTemp;
        Result = true;
      }
      return Result;
    }

    /// <summary>
    /// Lists each child's files under the numbered "_BaseGraph" names SaveToFile writes, then adds
    /// the main file last.
    /// </summary>
    public override void GetSavedFileNamesList(string sFileName, TStringList slFiles)
    {
      string TempStr;
      string BaseGraphFileName;
      int i;
      TempStr = sFileName;
      int TempLen = TempStr.Length - LraConstants.Units.LraConstants.GRAPH_EXTENSION.Length;
      TempStr = TempStr.Substring(0, TempLen);
      for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
      {
        BaseGraphFileName = TempStr+"_BaseGraph" + SysUtils.IntToStr(i)+LraConstants.Units.LraConstants.GRAPH_EXTENSION;
        m_DataObjects[i].GetSavedFileNamesList(BaseGraphFileName,slFiles);
      }
      slFiles.Add(sFileName);

    }

    /// <summary>
    /// Skips null slots, such as ones left by a resize. Any exception stops the loop and is
    /// discarded, so children after the failing one keep their old value.
    /// </summary>
    public override void SetFirstTime(bool bFirstTime)
    {
      try
      {
        int i;
        for (i = 0; i < (m_DataObjects == null ? 0 : m_DataObjects.Length); i++)
        {
          if (m_DataObjects[i] != null)
          {
            m_DataObjects[i].SetFirstTime(bFirstTime);
          }
        }
      }
      catch (System.Exception)
      {
      }
    }


  }


}
