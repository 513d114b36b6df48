/*
 * Writes a tab view's user notes into the section paragraph, with CRLF after each note line, then
 * releases the assigned node.
 */
using RCW_ReportGeneratorLib;
using System;
using Borland.Delphi;
using System.Windows.Forms;
using Borland.Vcl;
using Lra_Functions.Units;
using Borland.Vcl.Units;
using LraGlobals.Units;
using RG_XMLTree.Units;
using System.Web.UI;
using RefConverter.Units;

namespace RG_ChartNotesIP {
[Borland.Delphi.TUnitNameAttribute("RG_ChartNotesIP")]
public partial class TRG_ChartNotesIP : RG_IPBase.TRG_IPChartBase, RCW_ReportGeneratorLib.IRG_InstProcessor {
  protected internal override void InsertInst( object Parent,  RCW_ReportGeneratorLib.IRG_InstData Data) {
    this.InstId = "ChartNotes";
    base.InsertInst(Parent, Data);
  }
  
  protected internal void ProcessInst( object Node) {
    System.Int32 i;
    Borland.Vcl.TStringList NotesList;
    string Notes = null;
    if (this.AssignNodeReturnErrorCode(Node) == 0) {
      NotesList = this.TabView.GetTabUserNotes();
      // A null list leaves the paragraph untouched but still releases the node; an empty list
      // skips the loop and sets the text to null.
      if (NotesList != null) {
        for (i = 0; i <= NotesList.Count - 1; i++) {
          // Notes starts null, and C# concatenation treats null as empty, so the lines "a" and "b"
          // give "a\r\nb\r\n".
          Notes = Notes + NotesList.get_Strings(i) + "\r\n";
        }
        this.ParentSection.Para.SetText(Notes);
      }
      this.ReleaseNode();
    }
  }
  
  void RCW_ReportGeneratorLib.IRG_InstProcessor.ProcessInst( object Node) { 
    this.ProcessInst(Node);
  }
  
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class bb : RG_IPBase.TRG_IPChartBase.MetaClass {
      public static new bb Instance;
    public bb() {
      // The metaclass links to the chart base metaclass as its parent; its static constructor
      // forces TRG_ChartNotesIP's class constructor to run.
      FInstanceTypeHandle = typeof(TRG_ChartNotesIP).TypeHandle;
      FClassParent = RG_IPBase.TRG_IPChartBase.MetaClass.Instance;
    }
    
    static bb() {
      Instance = new TRG_ChartNotesIP.bb();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRG_ChartNotesIP).TypeHandle);
    }
    
    public virtual object Create() {
      object Result = new TRG_ChartNotesIP();
      return Result;
    }
  }
}
}
