/*
 * Keeps a main chart data object with its secondary ones, plus the settings of a dynamic view: a
 * home template, a task pane ini file name, a grouped state record, subtitle strings and
 * dimensions, and chart filter dependencies. CreateVirtual creates the three string lists after
 * the base setup, and Dispose frees them once; the other methods use them without null checks.
 * Refresh refreshes the contained objects and, when alerts are needed, gathers their alerts into
 * this object's document. SwitchDataObj swaps one contained object for a new one built from a
 * template file, and GetSeriesInfoArray flattens the series of all contained objects into one
 * array. The nested class ch is the class reference that creates this type.
 */
#pragma warning disable 108 // XxxItem.Free hides inherited member TXxxx.Free. Use the new keyword if hiding was intended.
#pragma warning disable 162 // Unreachable code detected. When using switch statements.
#pragma warning disable 219 // Variable assigned but never used. To avoid compiler warnings for unused variables in try-finally statements.
using System;
using System.Runtime.CompilerServices;

namespace LraChartData
{
[Borland.Delphi.TUnitNameAttribute("LraChartData")]
public partial class TLra_DynamicData : TLra_MainAndSecsData {
    /// <summary>
    /// Allocates the subtitle and filter-dependency lists and clears the grouped state;
    /// LoadFromFile, SaveToFile, Assign and the list properties all rely on these lists existing.
    /// </summary>
    internal void CreateDynamicDataObjects()
      {
        m_SubTitlesStrs = new Borland.Vcl.TStringList();
        m_SubTitlesDims = new Borland.Vcl.TStringList();
        m_ChartsFilterDependency = new Borland.Vcl.TStringList();
        m_GroupedStateRec.bIsGroupedState = false;
        m_GroupedStateRec.sGroupedByFilterStr = "";
        m_GroupedStateRec.sGroupedByDimName = "";
      }
    protected internal override void CreateVirtual()
      {
        // The base setup runs before the lists are created.
        base.CreateVirtual();
        CreateDynamicDataObjects();
      }
  public TLra_DynamicData() : base() {}
public override void Dispose()
  { //Destroy()
    // Disposed_ makes a second Dispose call do nothing, so the lists are freed only once, and
    // always before the base disposal.
    if (!Disposed_)
    {
      m_SubTitlesStrs.Free();
      m_SubTitlesDims.Free();
      m_ChartsFilterDependency.Free();
      base.Dispose();
      Disposed_ = true;
    }
  }
public override LRTypes.TReturnCodes Refresh() {
    LRTypes.TReturnCodes tempReturn, result;
    int i, i_high;

    // Alerts from the previous refresh are dropped first, so the document ends up holding only the
    // alerts gathered below in this call.
    if (AlertsDataDoc != null
        && SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager != null
        && SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.AlertsNeeded == true)
        AlertsDataDoc.ClearAll();

    result = 0;
    NoData = false;
    for (i = 0, i_high = ((m_DataObjects != null) ? m_DataObjects.Length : 0) - 1; (i <= i_high); i++ )
      {
        tempReturn = m_DataObjects[i].Refresh();
        // Only the first contained object decides the outcome. If its refresh returns a nonzero
        // code, that code is returned, NoData is set and the loop stops, so the other objects are
        // not refreshed. Nonzero codes from later objects are ignored and the result stays 0; for
        // example, codes 0, 3, 0 give result 0 with NoData false.
        if ((i == 0) && tempReturn != 0)
          { result = tempReturn; NoData = true; break; }
      }

    if(SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager != null 
    && SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.AlertsNeeded == true
    && AlertsDataDoc != null)
    {
        // Each contained object's alert collection is added to this object's document; null
        // objects, documents or collections are skipped.
        for (i = 0, i_high = ((m_DataObjects != null) ? m_DataObjects.Length : 0) - 1; (i <= i_high); i++ )
        {
            if (m_DataObjects != null
            && m_DataObjects[i] != null
            && m_DataObjects[i].AlertsDataDoc != null
            && m_DataObjects[i].AlertsDataDoc.AlertsDataCollection != null)
                AlertsDataDoc.AddDataCollection(m_DataObjects[i].AlertsDataDoc.AlertsDataCollection);
        }
        
        // Sorting comes first, so the merge sees the gathered alerts in sorted order.
        AlertsDataDoc.AlertsDataCollection.SortAlerts();
        AlertsDataDoc.AlertsDataCollection.MergeSubsequentAlerts();
    }
    return result;
  }
public override void LoadFromFile(string DefFileName)
  {
    MyIniFiles.TMyMemIniFile IniFile;
    base.LoadFromFile(DefFileName);
    IniFile = new MyIniFiles.TMyMemIniFile(DefFileName, false);
    // The try/finally frees the ini object even when a read throws.
    try
      {
        // Every key falls back to an empty string or false when missing, so a file without these
        // keys loads as an ungrouped view with empty lists.
        m_sHomeTemplate = IniFile.ReadString("Dynamic Definitions", "HomeTemplate", "");
        m_sTaskPaneIniFileName = IniFile.ReadString("TaskPane", "IniFile", "");
        m_GroupedStateRec.bIsGroupedState = IniFile.ReadBool("Dynamic Definitions", "IsGroupedState", false);
        m_GroupedStateRec.sGroupedByFilterStr = IniFile.ReadString("Dynamic Definitions", "GroupedByFilterStr", "");
        m_GroupedStateRec.sGroupedByDimName = IniFile.ReadString("Dynamic Definitions", "GroupedByDimName", "");
        // The lists are stored as comma-separated text, in the same form SaveToFile writes them.
        m_SubTitlesStrs.CommaText = IniFile.ReadString("Dynamic Definitions", "SubTitlesStrs", "");
        m_SubTitlesDims.CommaText = IniFile.ReadString("Dynamic Definitions", "SubTitlesDims", "");
        m_ChartsFilterDependency.CommaText = IniFile.ReadString("Dynamic Definitions", "ChartsFilterDependency", "");
        if (AlertsDataDoc != null)
          AlertsDataDoc.LoadFromFile(IniFile);
      }
    finally
      { IniFile.Free(); }
  }
public override void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, 
  bool UseIds)
  {
    base.SaveToFile(IniFile,UseIds);
    // Writes the same sections and keys LoadFromFile reads, after the base settings.
    IniFile.WriteString("Dynamic Definitions", "HomeTemplate", m_sHomeTemplate);
    IniFile.WriteString("TaskPane", "IniFile", m_sTaskPaneIniFileName);
    IniFile.WriteBool("Dynamic Definitions", "IsGroupedState", m_GroupedStateRec.bIsGroupedState);
    IniFile.WriteString("Dynamic Definitions", "GroupedByFilterStr", m_GroupedStateRec.sGroupedByFilterStr);
    IniFile.WriteString("Dynamic Definitions", "GroupedByDimName", m_GroupedStateRec.sGroupedByDimName);
    IniFile.WriteString("Dynamic Definitions", "SubTitlesStrs", m_SubTitlesStrs.CommaText);
    IniFile.WriteString("Dynamic Definitions", "SubTitlesDims", m_SubTitlesDims.CommaText);
    IniFile.WriteString("Dynamic Definitions", "ChartsFilterDependency", m_ChartsFilterDependency.CommaText);
    if (AlertsDataDoc != null)
      AlertsDataDoc.SaveToFile(IniFile);
  }
public override void Assign(System.MarshalByRefObject Source)
  {
    base.Assign(Source);
    // The base settings are always copied, but the dynamic fields only when Source is of this
    // type. The lists receive their contents through Assign, so each object keeps its own list
    // instances.
    if (Source is TLra_DynamicData)
      {
        m_sHomeTemplate = (Source as TLra_DynamicData).HomeTemplate;
        m_sTaskPaneIniFileName = (Source as TLra_DynamicData).m_sTaskPaneIniFileName;
        m_SubTitlesStrs.Assign((Source as TLra_DynamicData).SubTitlesStrs);
        m_SubTitlesDims.Assign((Source as TLra_DynamicData).SubTitlesDims);
        m_ChartsFilterDependency.Assign((Source as TLra_DynamicData).ChartsFilterDependency);
        SetGroupedStateRec((Source as TLra_DynamicData).GetGroupedStateRec());
      }
  }
public void GetCurSettings(ref string sMainTemplateName, 
  ref LRTypes.TGroupedStateRec GroupedStateRec)
  {
    // The grouped state is copied before the try. Any exception while reading the first object's
    // template, such as an empty array or an object of another type, is swallowed and leaves the
    // name empty.
    sMainTemplateName = "";
    GroupedStateRec = m_GroupedStateRec;
    try
      {
        if (DataObjects[0] != null)
          {sMainTemplateName = ((DataObjects[0]) as TLra_SingleChartData).GetTemplateFileName;}
      }
    catch (System.Exception E)
      {
      }
  }
public bool SwitchDataObj(int nDataObjIndex, [System.Runtime.InteropServices.In] string sNewTemplateName, 
  bool bCopyFiltersFromCurTemplate)
  {
   dimension.TLra_Dimension DimensionObj;
   TLra_SingleChartData SingleChartData;
   int i, i_high;
   bool result;

   result = false;
   // The template path joins the data directory, the bare template name and the graph extension.
   // When no such file exists, nothing changes and false is returned.
   string tmpLocalVar = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + sNewTemplateName + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
   if (Borland.Vcl.Units.SysUtils.FileExists(tmpLocalVar))
   {
      // The new object is built on the current result object, with the global filter applied.
      SingleChartData = new TLra_SingleChartData((GetResultObj()), tmpLocalVar, true);
      if (bCopyFiltersFromCurTemplate)
      {
         // Only dimensions that the new template reports as relevant are copied from the current
         // object's filter into the new object's filter.
         filterdata.TLra_FilterData tempFilterObj = DataObjects[nDataObjIndex].GetFilterObject();
         for (i = 0, i_high = tempFilterObj.GetDimensionObjCount()-1; (i <= i_high); i++ )
         {
            DimensionObj = tempFilterObj.GetDimensionObj(i);
            if (SingleChartData.isDimensionRelevent(DimensionObj.DimensionName))
            {
               SingleChartData.GetFilterObject().AddDimension(DimensionObj, true, true);
            }
         }

      }

      // The old object is freed before its slot is overwritten. The new object and this container
      // are both flagged as changed.
      DataObjects[nDataObjIndex].Free();
      DataObjects[nDataObjIndex] = SingleChartData;
      DataObjects[nDataObjIndex].DataChanged = true;
      DataChanged = true;
      result = true;
   }

    return result;
  }
public override LRTypes.TGroupedStateRec GetGroupedStateRec()
  {
   LRTypes.TGroupedStateRec result;
    result = m_GroupedStateRec;
    return result;
  }
public override void SetGroupedStateRec(LRTypes.TGroupedStateRec inGroupedStateRec)
  {
    m_GroupedStateRec = inGroupedStateRec;
  }
public override LraSeries.TLra_SeriesInfo[] GetSeriesInfoArray(LRTypes.TDisplayOptions InDisplayOptions)
  { // Returns an array of seriesinfos from all contained data objects in the
    // same order.
    // This is used to create the chart series for the chart.
    // Its length equals that of the sum of all arrays of the contained
    // objects.
   int i, p, p_high, j, j_high;
   LraSeries.TLra_SeriesInfo[] TmpArr, TmpSInfo, result;
   m_SIs.Clear();
   TmpArr = null;
   TmpSInfo = null;
   i = 0;
   // The caller's display type is kept so that objects without their own entry fall back to it.
   LRTypes.TDisplayType tempDType = InDisplayOptions.DisplayType;
   for (j = 0, j_high = ((m_DataObjects != null) ? m_DataObjects.Length : 0)-1; (j <= j_high); j++ )
   {
      // Object j uses DisplayTypesArray[j] when the array exists and has that index; otherwise it
      // uses the original display type.
      if ((LRTypes.TDisplayType[])InDisplayOptions.DisplayTypesArray != null)
      {
        if (InDisplayOptions.DisplayTypesArray.Length > j)
        {
          InDisplayOptions.DisplayType = InDisplayOptions.DisplayTypesArray[j];
        }
        else
        {
          InDisplayOptions.DisplayType = tempDType;
        }
      }
      else
      {
        InDisplayOptions.DisplayType = tempDType;
      }

      // Overlay objects contribute all their series, appended at offset i; other objects
      // contribute exactly one entry, which is null when they have no data. For example, a single
      // object, an overlay with 3 series and a single object with NoData give five entries: the
      // first series, the three overlay series, then null.
      if (m_DataObjects[j] is TLra_OverlayData)
      { //Multi objects case
        TmpSInfo = (m_DataObjects[j] as TLra_OverlayData).GetSeriesInfoArray(InDisplayOptions);
        // TmpArr grows just enough to hold the new series after the i entries already collected.
        System.Array.Resize(ref TmpArr, ((TmpSInfo != null) ? TmpSInfo.Length : 0) + i);
        for (p = 0, 
          p_high = ((TmpSInfo != null) ? TmpSInfo.Length : 0)-1; (p <= p_high); p++ )
        {
          TmpArr[p+i] = TmpSInfo[p];
        }
        i = i + ((TmpSInfo != null) ? TmpSInfo.Length : 0);
        TmpSInfo = null;
      }
      else
      {
        System.Array.Resize(ref TmpArr, i + 1);
        if (m_DataObjects[j].NoData)
          {TmpArr[i] = null;}
        else
          {TmpArr[i] = m_DataObjects[j].UpdateSeriesInfo(InDisplayOptions);}
        i++;
      }
   }


    result = TmpArr;
    // m_SIs is rebuilt to mirror the returned array entry for entry, null entries included.
    m_SIs.Count = ((TmpArr != null) ? TmpArr.Length : 0);
    for (j = 0, j_high = ((TmpArr != null) ? TmpArr.Length : 0)-1; (j <= j_high); j++ )
    {
      m_SIs.SetSIs(j, TmpArr[j], null);
    }
    return result;
  }
[System.ComponentModel.Browsable(false)]
public string HomeTemplate
  {
    get {string result = m_sHomeTemplate; return result;}
    set {m_sHomeTemplate = value;}
  }
[System.ComponentModel.Browsable(false)]
public string TaskPaneIniFileName
  {
    get {string result = m_sTaskPaneIniFileName; return result;}
    set {m_sTaskPaneIniFileName = value;}
  }
[System.ComponentModel.Browsable(false)]
public Borland.Vcl.TStringList SubTitlesStrs
  {
    get {Borland.Vcl.TStringList result = m_SubTitlesStrs; return result;}
  }
[System.ComponentModel.Browsable(false)]
public Borland.Vcl.TStringList SubTitlesDims
  {
    get {Borland.Vcl.TStringList result = m_SubTitlesDims; return result;}
  }
[System.ComponentModel.Browsable(false)]
public Borland.Vcl.TStringList ChartsFilterDependency
  {
    get {Borland.Vcl.TStringList result = m_ChartsFilterDependency; return result;}
  }
static TLra_DynamicData()
  {
    // Forces the unit-level class constructor to run before this type is used.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
  }
public TLra_DynamicData(TLra_ChartData[] ChartArray) : base(ChartArray)
  { //Create
  }
public TLra_DynamicData(TLra_ChartData SourceChartData) : base(SourceChartData)
  { //Create
  }
public TLra_DynamicData(LraResult.TLra_Result Result, string DefFileName, bool AApplyGlobalFilter) : base(Result, DefFileName, AApplyGlobalFilter)
  { //Create
  }
#pragma warning disable 109 // Disable warnings on "new", "virtual" and "abstract"
[System.CLSCompliant(false)]
[System.Runtime.InteropServices.ComVisible(false)]
new public class ch : TLra_MainAndSecsData.bc
  {
        /// <summary>
        /// Single shared instance, built by the static constructor; its parent is the
        /// main-and-secondaries class reference.
        /// </summary>
        public static new readonly ch Instance;
 //constructor for objects that do not need to call create constructor
    public ch() : base()
      {
        FInstanceTypeHandle = typeof(TLra_DynamicData).TypeHandle;
        FClassParent = TLra_MainAndSecsData.bc.Instance;
      }
    static ch()
      {
        Instance = new TLra_DynamicData.ch();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLra_DynamicData).TypeHandle);
      }
    /// <summary>
    /// Each Create overload forwards its arguments to the matching constructor and returns the new
    /// object typed as object.
    /// </summary>
    public override object Create() {
        object result = new TLra_DynamicData();
        return result;
      }
    public override object Create(TLra_ChartData[] ChartArray) {
        object result = new TLra_DynamicData(ChartArray);
        return result;
      }
    public override object Create(TLra_ChartData SourceChartData) {
        object result = new TLra_DynamicData(SourceChartData);
        return result;
      }
    public override object Create(LraResult.TLra_Result Result, string DefFileName, bool AApplyGlobalFilter) {
        object result = new TLra_DynamicData(Result,DefFileName,AApplyGlobalFilter);
        return result;
      }
  }
#pragma warning restore 109
} // TLra_DynamicData

} // LraChartData
