/*
 * Extends the overlay chart data with a current display index and a display time scale. Refresh
 * restarts the index at zero before the base refresh runs. The time scale is read from and written
 * to the "Graph Definitions" section of the definition file, and Assign copies it. Standardize and
 * find-correlation are switched off, and granularity is fixed at 1. The nested class ei acts as a
 * class reference: its single Instance creates this type through each constructor overload and
 * names the overlay class's counterpart as its parent.
 */
#pragma warning disable 108 // XxxItem.Free hides inherited member TXxxx.Free. Use the new keyword if hiding was intended.
#pragma warning disable 162 // Unreachable code detected. When using switch statements.
#pragma warning disable 219 // Variable assigned but never used. To avoid compiler warnings for unused variables in try-finally statements.
using System;
using System.Runtime.CompilerServices;


namespace LraChartData
{
[Borland.Delphi.TUnitNameAttribute("LraChartData")]
public partial class TLra_MultiDispData : TLra_OverlayData {
/// <summary>
/// Resets the display index before the base refresh, so every refresh starts displaying from index
/// 0.
/// </summary>
public override LRTypes.TReturnCodes Refresh() {
    LRTypes.TReturnCodes result;

    m_CurDispInd = 0;
    result = base.Refresh();

    return result;
  }
[System.ComponentModel.Browsable(false)]
public int CurDispInd
  {
    get {int result = m_CurDispInd; return result;}
    set {m_CurDispInd = value;}
  }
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
public override void GetGranularity(ref float nGranularity)
  {
    nGranularity = 1.0f;
  }
public override bool AddResultGroupBy()
  { //Adds the grouping by values to the result set, so that later on
    //it will be easier to codify values
    int i, i_high;
    bool tmpContinue,
    result = true;
    // With a null or empty data object array the loop does not run and the result stays true.
    for (i = 0, i_high = ((m_DataObjects != null) ? m_DataObjects.Length : 0)-1; (i <= i_high); i++ )
      {
        // Because of the && short-circuit, once one contained object returns false the later
        // objects are not asked at all and the result stays false.
        if (!(result && m_DataObjects[i].AddResultGroupBy()))
          {tmpContinue = false;}
        else
          {tmpContinue = true;}
        result = tmpContinue;
      }
    return result;
  }
public override void LoadFromFile(string DefFileName)
  {
    MyIniFiles.TMyMemIniFile IniFile;
    // The base class reads its own settings first; the same file is then opened again only for the
    // time scale, which falls back to the default constant when the key is missing.
    base.LoadFromFile(DefFileName);
    IniFile = new MyIniFiles.TMyMemIniFile(DefFileName, false);
    m_DisplayTimeScale = IniFile.ReadString("Graph Definitions", "DispTimeScale", LraConstants.Units.LraConstants.DEF_MON_BD_DISP_TIME_SCALE);
    IniFile.Free();
  }
public override void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, 
  bool UseIds)
  {
    // The base settings go into the same ini object first; only the time scale is added here,
    // under the section and key LoadFromFile reads.
    base.SaveToFile(IniFile,UseIds);
    IniFile.WriteString("Graph Definitions", "DispTimeScale", m_DisplayTimeScale);
  }
public override void Assign(System.MarshalByRefObject Source)
  {
    // When Source is of another type nothing is copied, not even the base state.
    if (Source is TLra_MultiDispData)
      {
        base.Assign(Source);
        TLra_MultiDispData SourceMultiDispObj;
        SourceMultiDispObj = Source as TLra_MultiDispData;
        m_DisplayTimeScale = SourceMultiDispObj.m_DisplayTimeScale;
      }
  }
[System.ComponentModel.Browsable(false)]
public string DisplayTimeScale
  {
    get {string result = m_DisplayTimeScale; return result;}
  }
/// <summary>
/// Clears the list and adds nothing, so callers always get an empty list.
/// </summary>
protected internal override void GetTypeSpecificInfo(ref Borland.Vcl.TStringList StringList)
  { //Returns a pointer to an array of strings which contains
    //specific chart type information about the data object
    //An empty string may be returned
    StringList.Clear();
  }
static TLra_MultiDispData()
  {
    // Forces the unit-level class constructor to run before this type is used.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
  }
public TLra_MultiDispData(TLra_ChartData[] ChartArray) : base(ChartArray)
  { //Create
  }
public TLra_MultiDispData(TLra_ChartData SourceChartData) : 
  base(SourceChartData)
  { //Create
  }
public TLra_MultiDispData(LraResult.TLra_Result Result, string DefFileName, bool AApplyGlobalFilter) : 
  base(Result, DefFileName,AApplyGlobalFilter)
  { //Create
  }
public TLra_MultiDispData() : base() {}
#pragma warning disable 109 // Disable warnings on "new", "virtual" and "abstract"
[System.CLSCompliant(false)]
[System.Runtime.InteropServices.ComVisible(false)]
new public class ei : TLra_OverlayData.bd
  {
        /// <summary>
        /// Single shared instance, built by the static constructor below.
        /// </summary>
        public static new readonly ei Instance;
 //constructor for objects that do not need to call create constructor
    public ei() : base()
      {
        FInstanceTypeHandle = typeof(TLra_MultiDispData).TypeHandle;
        // Links this class reference to the overlay class's class reference as its parent.
        FClassParent = TLra_OverlayData.bd.Instance;
      }
    static ei()
      {
        Instance = new TLra_MultiDispData.ei();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLra_MultiDispData).TypeHandle);
      }
    /// <summary>
    /// Each Create overload forwards its arguments to the matching constructor and returns the new
    /// object typed as object.
    /// </summary>
    public override object Create(TLra_ChartData[] ChartArray) {
        object result = new TLra_MultiDispData(ChartArray);
        return result;
      }
    public override object Create(TLra_ChartData SourceChartData) {
        object result = new TLra_MultiDispData(SourceChartData);
        return result;
      }
    public override object Create(LraResult.TLra_Result Result, string DefFileName, bool AApplyGlobalFilter) {
        object result = new TLra_MultiDispData(Result,DefFileName,AApplyGlobalFilter);
        return result;
      }
    public override object Create() {
        object result = new TLra_MultiDispData();
        return result;
      }
  }
#pragma warning restore 109
} // TLra_MultiDispData

} // LraChartData
