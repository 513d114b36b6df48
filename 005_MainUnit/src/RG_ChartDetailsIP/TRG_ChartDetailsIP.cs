/*
 * Turns a tab view's detail lines into a two-column table in the report section. ProcessInst
 * assigns the node, fetches the lines from the tab view, and splits each nonempty line at its
 * colon into a name cell and a value cell. WriteValueToDtl wraps long values into 50-character
 * pieces on further rows. A ChartDetailsIPVector carries the current table group, row and entry
 * between the two methods, and the finally block releases the node and frees the list whatever
 * happens.
 */
using RCW_ReportGeneratorLib;
using System;
using Borland.Delphi;
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using Lra_Functions.Units;
using LraGlobals.Units;
using RG_XMLTree.Units;
using System.Web.UI;
using RefConverter.Units;

namespace RG_ChartDetailsIP {
[Borland.Delphi.TUnitNameAttribute("RG_ChartDetailsIP")]
public partial class TRG_ChartDetailsIP : RG_IPBase.TRG_IPChartBase, RCW_ReportGeneratorLib.IRG_InstProcessor {
  protected internal override void InsertInst( object Parent,  RCW_ReportGeneratorLib.IRG_InstData Data) {
    this.InstId = "ChartDetails";
    base.InsertInst(Parent, Data);
  }
  
  protected internal void ProcessInst( object Node) {
    ChartDetailsIPVector StrData = default;
    
    if (this.AssignNodeReturnErrorCode(Node) == 0) {
      System.Int32 i;
      RG_XMLTree.IXMLInformaltableType InformalTable;
      Borland.Vcl.TStringList DetailsList = new Borland.Vcl.TStringList();
      try {
        this.TabView.GetTabDetails(ref DetailsList);
        // Returning from inside try still runs the finally block, so an empty list releases the
        // node and frees the list without adding a table.
        if (DetailsList.Count == 0) {
          Borland.Delphi.Units.System.ExceptObject = null;
          return;
        }
        InformalTable = this.ParentSection.Informaltable;
        InformalTable.Tabstyle = Borland.Vcl.Units.SysUtils.IntToStr(2);
        StrData.Tgroup = InformalTable.Tgroup.Add();
        StrData.Tgroup.Cols = Borland.Vcl.Units.SysUtils.IntToStr(2);
        for (i = 0; i <= DetailsList.Count - 1; i++) {
          if (Borland.Delphi.Units.System.CompareStr(DetailsList.get_Strings(i), "") != 0) {
            // Tabs are stripped first. For "Width: 300", the tail from the colon is ": 300" (5
            // chars), so the name is the first 5 chars plus a colon, "Width:", and the value is "
            // 300", whose space WriteValueToDtl trims. If AnsiStrPos yields null, the ?? 0 keeps
            // the whole row as the name.
            string trow = Lra_Functions.Units.Lra_Functions.RemoveChar(DetailsList.get_Strings(i), '\t');
            string pName = 
            Borland.Delphi.Units.System.Copy(trow, 1, (trow?.Length ?? 0) - (Workarounds.Units.Workarounds.AnsiStrPos(trow, ":")?.Length ?? 0)) + ":";
            string pValue = 
            Borland.Delphi.Units.System.Copy(Workarounds.Units.Workarounds.AnsiStrPos(trow, ":"), 2, int.MaxValue);
            StrData.Row = StrData.Tgroup.Tbody.Add();
            StrData.Entry = StrData.Row.Add();
            StrData.Entry.SetText(pName);
            WriteValueToDtl(ref StrData, pValue);
          }
        }
      } finally {
        this.ReleaseNode();
        DetailsList.Free();
      }
    }
  }
  
  void RCW_ReportGeneratorLib.IRG_InstProcessor.ProcessInst( object Node) { 
    this.ProcessInst(Node);
  }
  
  /// <summary>
  /// The first piece goes in the current row's second cell. Each later piece gets a new row whose
  /// first added entry is left blank, keeping the text in the value column. For a 120-character
  /// value, n runs 1, 51, 101 and stops at 151, giving three rows. StrData is passed by ref, so the
  /// caller sees the last row and entry.
  /// </summary>
  private static void WriteValueToDtl([System.Runtime.InteropServices.In] ref ChartDetailsIPVector StrData,  [System.Runtime.InteropServices.In] string Value) {
    int n;
    string s = Borland.Vcl.Units.SysUtils.Trim(Value);
    n = 1;
    StrData.Entry = StrData.Row.Add();
    StrData.Entry.SetText(Borland.Vcl.Units.StrUtils.MidStr(s, n, 50));
    n = n + 50;
    // For a null string the lifted comparison is false, so only the single first cell is written.
    while (n <= s?.Length) {
      StrData.Row = StrData.Tgroup.Tbody.Add();
      StrData.Entry = StrData.Row.Add();
      StrData.Entry = StrData.Row.Add();
      StrData.Entry.SetText(Borland.Vcl.Units.StrUtils.MidStr(s, n, 50));
      n = n + 50;
    }
  }
  
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class ba : RG_IPBase.TRG_IPChartBase.MetaClass {
      public static new ba Instance;
    public ba() {
      // The metaclass links to the chart base metaclass as its parent; its static constructor
      // forces TRG_ChartDetailsIP's class constructor to run.
      FInstanceTypeHandle = typeof(TRG_ChartDetailsIP).TypeHandle;
      FClassParent = RG_IPBase.TRG_IPChartBase.MetaClass.Instance;
    }
    
    static ba() {
      Instance = new TRG_ChartDetailsIP.ba();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRG_ChartDetailsIP).TypeHandle);
    }
    
    public virtual object Create() {
      object Result = new TRG_ChartDetailsIP();
      return Result;
    }
  }
}
}
