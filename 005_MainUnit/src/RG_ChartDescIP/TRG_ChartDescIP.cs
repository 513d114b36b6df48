/*
 * Fills a report section with a chart description. InsertInst tags the processor with the
 * ChartDescription instruction id before the base setup runs. ProcessInst proceeds only when node
 * assignment returns error code 0; it then writes the tab view's description into the parent
 * section's paragraph and releases the node.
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

namespace RG_ChartDescIP {
[Borland.Delphi.TUnitNameAttribute("RG_ChartDescIP")]
public partial class TRG_ChartDescIP : RG_IPBase.TRG_IPChartBase, RCW_ReportGeneratorLib.IRG_InstProcessor {
  protected internal override void InsertInst( object Parent,  RCW_ReportGeneratorLib.IRG_InstData Data) {
    this.InstId = "ChartDescription";
    base.InsertInst(Parent, Data);
  }
  
  protected internal void ProcessInst( object Node) {
    // A nonzero code skips both the text and ReleaseNode, so nothing is released for a node that
    // was not assigned.
    if (this.AssignNodeReturnErrorCode(Node) == 0) {
      this.ParentSection.Para.SetText(this.TabView.GetTabDescription());
      this.ReleaseNode();
    }
  }
  
  void RCW_ReportGeneratorLib.IRG_InstProcessor.ProcessInst( object Node) { 
    this.ProcessInst(Node);
  }
  
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class ax : RG_IPBase.TRG_IPChartBase.MetaClass {
      public static new ax Instance;
    /// <summary>
    /// The metaclass links to the chart base metaclass as its parent; its static constructor forces
    /// TRG_ChartDescIP's class constructor to run.
    /// </summary>
    public ax() {
      FInstanceTypeHandle = typeof(TRG_ChartDescIP).TypeHandle;
      FClassParent = RG_IPBase.TRG_IPChartBase.MetaClass.Instance;
    }
    
    static ax() {
      Instance = new TRG_ChartDescIP.ax();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRG_ChartDescIP).TypeHandle);
    }
    
    public virtual object Create() {
      object Result = new TRG_ChartDescIP();
      return Result;
    }
  }
}
}
