/*
 * Renders a tab view's chart to a JPEG file and points the section's image data node at it.
 * ProcessInst picks the image size and builds the file path from the images directory, the tab's
 * template name and the numeric id RefConverter gives the tab view. It then writes the image and
 * sets Fileref and Format. Nested try/finally blocks free the JPEG object and release the node
 * even when saving fails.
 */
using RCW_ReportGeneratorLib;
using System;
using Borland.Delphi;
using System.Windows.Forms;
using Borland.Vcl;
using Lra_Functions.Units;
using LraGlobals.Units;
using RG_XMLTree.Units;
using Analysis.ChartUI;
using System.Web.UI;
using RefConverter.Units;
using Borland.Vcl.Units;
using JPEGWorkarounds.Units;

namespace RG_ChartImageIP {
[Borland.Delphi.TUnitNameAttribute("RG_ChartImageIP")]
public partial class TRG_ChartImageIP : RG_IPBase.TRG_IPChartBase, RCW_ReportGeneratorLib.IRG_InstProcessor {
  protected internal override void InsertInst( object Parent,  RCW_ReportGeneratorLib.IRG_InstData Data) {
    this.InstId = "ChartImage";
    base.InsertInst(Parent, Data);
  }
  
  protected internal void ProcessInst( object Node) {
    if (this.AssignNodeReturnErrorCode(Node) == 0) {
      try {
        JPEGWorkarounds.TTypedImage jpeg;
        System.Int32 Width;
        System.Int32 Height;
        RG_XMLTree.IXMLImagedataType DataNode = this.ParentSection.Mediaobject.Imageobject.Imagedata;
        // When the global ignore-size flag is set and the tab has graphics elements, -1 is passed
        // for both dimensions instead of the configured g_ImgWidth and g_ImgHeight.
        if (Lra_Functions.Units.Lra_Functions.g_IgnSizeOnGElemnts && this.TabView.HasGrphicsElements()) {
          Width = -1;
          Height = -1;
        } else {
          Width = Lra_Functions.Units.Lra_Functions.g_ImgWidth;
          Height = Lra_Functions.Units.Lra_Functions.g_ImgHeight;
        }
        // The same template name and id give the same path, and FileMode.Create below overwrites
        // any file already there.
        string trow = 
        LraGlobals.Units.LraGlobals.GLra_ReportGenerator.Preferences.ImagesDir + 
        this.TabView.GetTabTemplateName() + 
        Borland.Vcl.Units.SysUtils.IntToStr(RefConverter.TRefConverter.GetInstance(RefConverter.TRefConverter.__naa0054a2a7d66eb8b70051aa.Instance).RefToId(this.TabView)) + ".jpg";
        jpeg = this.TabView.GetImgAsJPEG(Width, Height);
        try {
          // Through a file stream: a path given to the native encoder is not mapped (MONO_IOMAP).
          using (System.IO.FileStream S = new System.IO.FileStream(trow, System.IO.FileMode.Create)) jpeg.img.Save(S, jpeg.GetEncoderInfo("image/jpeg"), jpeg.GetEncoderParameters());
          jpeg.ClearTempBMP();
        } finally {
          jpeg.Free();
        }
        // Reached only after a successful save, so a failed write leaves the data node's file
        // reference and format unchanged.
        DataNode.Fileref = trow;
        DataNode.Format = "jpg";
      } finally {
        this.ReleaseNode();
      }
    }
  }
  
  void RCW_ReportGeneratorLib.IRG_InstProcessor.ProcessInst( object Node) { 
    this.ProcessInst(Node);
  }
  
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class bc : RG_IPBase.TRG_IPChartBase.MetaClass {
      public static new bc Instance;
    public bc() {
      // The metaclass links to the chart base metaclass as its parent; its static constructor
      // forces TRG_ChartImageIP's class constructor to run.
      FInstanceTypeHandle = typeof(TRG_ChartImageIP).TypeHandle;
      FClassParent = RG_IPBase.TRG_IPChartBase.MetaClass.Instance;
    }
    
    static bc() {
      Instance = new TRG_ChartImageIP.bc();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRG_ChartImageIP).TypeHandle);
    }
    
    public virtual object Create() {
      object Result = new TRG_ChartImageIP();
      return Result;
    }
  }
}
}
