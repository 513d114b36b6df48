/*
 * Builds a chart's legend as a table in the report XML. ProcessInst reads the legend matrix of the
 * current tab's chart data, writes its first row as the table header and each later row as a body
 * row, and turns each body row's first cell into a color image path. InsertInst sets the
 * instruction id before the base class takes over. ProcessInst does its work only when
 * AssignNodeReturnErrorCode returns 0, and once inside the try it releases the node in a finally
 * block. The nested metaclass records the processor type and creates its instances.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using SysUtils = Borland.Vcl.Units.SysUtils;
using StrUtils = Borland.Vcl.Units.StrUtils;


namespace RG_ChartLegendIP
{
[TUnitNameAttribute("RG_ChartLegendIP")]
public class TRG_ChartLegendIP : RG_IPBase.TRG_IPChartBase, RCW_ReportGeneratorLib.IRG_InstProcessor
{
    /// <summary>
    /// Sets InstId before calling the base, so the id is already in place while the base InsertInst
    /// runs.
    /// </summary>
    protected internal override void InsertInst(Object Parent, RCW_ReportGeneratorLib.IRG_InstData Data)
    {
        this.InstId = "ChartLegend";
        base.InsertInst(Parent, Data);
    }

    protected internal void ProcessInst(Object Node)
    {
        Int32 xMaxIndex, yIndex;
        Int32 columnStart, legendMatCols, legendMatRows;
        String[][] legend;
        String s, align;
        Lra_Colors.TGraphicConstructor colorGen;
        String imagesDir;
        LraSeries.TLra_SeriesInfo[] seriesInfo;
        Int32 i;

        // Stays -1 when no header cell matches rgMsrCol, and then no body column gets left
        // alignment.
        columnStart = -1;

        if (this.AssignNodeReturnErrorCode(Node) == (Int32)0)
        {
            // Nothing is written unless there is a tab view that shows a legend and holds at least
            // one series info. This check also guards the index 0 access just below.
            if (((this.TabView != null) && this.TabView.HasLegend() && (this.TabView.GetChartDocument().GetChartDataObject().SeriesInfoCount > (Int32)0)))
            {
                try
                {
                    // A column count of 0 on the first series info means no legend matrix has been
                    // built yet. In that case the columns are copied into the series infos and a
                    // matrix is created for each of them before the legend array is read.
                    if ((this.TabView.GetChartDocument().GetChartDataObject()[(Int32)(0)].LegendNumOfColumns == 0))
                    {
                        this.TabView.GetChartDocument().CopyColumnsToSeriesInfos();

                        seriesInfo = this.TabView.GetChartDocument().GetChartDataObject().SeriesInfoArray;
                        for (i = 0; (i <= ((seriesInfo != null) ?
                            (seriesInfo.Length - 1) : (Int32)(-1))); i++)
                        {
                            this.TabView.GetChartDocument().GetChartDataObject()[(Int32)(i)].CreateLegendMatrix();
                        }
                    }
                    legend = this.TabView.GetChartDocument().GetChartDataObject().GetLegendArr(
                      true, -1);

                    // Returning here still runs the finally block, so the node is released.
                    if ((legend == null))
                        return;

                    imagesDir = ((RCW_ReportGeneratorLib.IRG_Preferences)LraGlobals.Units.LraGlobals.GLra_ReportGenerator.Preferences).ImagesDir;
                    colorGen = (Lra_Colors.TGraphicConstructor)new Lra_Colors.TJpegGraphicConstructor();

                    // Row 0 sets the width of the whole table, and every body row is read up to
                    // this width. For a 3 by 4 legend, Cols becomes "4" and the code writes one
                    // header row and two body rows of four entries each.
                    legendMatCols = (legend[(Int32)0] != null) ? (legend[(0)].Length) : (Int32)0;
                    legendMatRows = (legend != null) ? (legend.Length) : (Int32)0;

                    RG_XMLTree.IXMLInformaltableType informaltable = null;
                    RG_XMLTree.IXMLTgroupType tGroup = null;
                    RG_XMLTree.IXMLRowType row;

                    informaltable = ParentSection.Informaltable;
                    informaltable.Tabstyle = SysUtils.IntToStr(3);
                    tGroup = informaltable.Tgroup.Add();
                    tGroup.Cols = SysUtils.IntToStr(legendMatCols);
                    row = tGroup.Thead.Add();

                    // In the header pass, the code records the index of the measurement column and
                    // swaps each long statistic label for its short form. A header holding the
                    // long maximum label, for example, shows the short one.
                    for (i = 0; (i <= (legendMatCols - 1)); i++)
                    {
                        RG_XMLTree.IXMLEntryType entry = row.Add();
                        if ((System.String.Compare(legend[(0)][(i)], RG_Constants.Units.RG_Constants.rgMsrCol) == (Int32)0))
                        {
                            columnStart = (Int32)i;
                        }
                        s = legend[(0)][(i)];
                        s = StrUtils.AnsiReplaceStr(s, Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgMaximumLong"),
                                                  Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgMaximumShort"));
                        s = StrUtils.AnsiReplaceStr(s, Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgMinimumLong"),
                                                  Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgMinimumShort"));
                        s = StrUtils.AnsiReplaceStr(s, Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgAverageLong"),
                                                  Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgAverageShort"));
                        s = StrUtils.AnsiReplaceStr(s, Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgStdDevLong"),
                                                  Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgStdDevShort"));

                        entry.SetText((String)s);
                    }
                    for (yIndex = 1; (yIndex <= (legendMatRows - 1)); yIndex++)
                    {
                        row = tGroup.Tbody.Add();
                        for (xMaxIndex = 0; (xMaxIndex <= (legendMatCols - 1)); xMaxIndex++)
                        {
                            RG_XMLTree.IXMLEntryType entry = row.Add();

                            align = "Center";
                            // Column 0 holds a color number. It is parsed with StrToInt and passed
                            // to CreateGraphic with the JPEG constructor. The cell then shows
                            // imagesDir joined to the returned file name in place of the number.
                            if ((xMaxIndex == 0))
                            {

                                String gifName = Lra_Colors.TColorTable.CreateGraphic(Lra_Colors.TColorTable.__n7471db263d9098139017c28f.Instance, colorGen, imagesDir,
                                    (Borland.Vcl.TColor)SysUtils.StrToInt(legend[(yIndex)][(xMaxIndex)]),
                                    15, 10);

                                s = (String)imagesDir + (String)gifName;
                            }
                            else
                            {
                                s = legend[(yIndex)][(xMaxIndex)];
                            }

                            // Only the measurement column is left aligned; every other cell keeps
                            // "Center".
                            if ((xMaxIndex == columnStart))
                            {
                                align = "Left";
                            }

                            // A cell whose text is exactly "0" is written as "0.0". All other
                            // values pass through unchanged.
                            if ((System.String.Compare(s, "0") == (Int32)0))
                            {
                                s = "0.0";
                            }

                            entry.SetText((String)s);
                            entry.Align = align;
                        }
                    }
                }
                finally
                {
                    base.ReleaseNode();
                }
            }
        }
    }

    /// <summary>
    /// Forwards the interface call to the protected ProcessInst, so interface callers and
    /// subclasses share one implementation.
    /// </summary>
    void RCW_ReportGeneratorLib.IRG_InstProcessor.ProcessInst(Object Node) { this.ProcessInst(Node); }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class bd : RG_IPBase.TRG_IPChartBase.MetaClass
    {
      public static new bd Instance;
        public bd() :
            base()
        {
            // Records which type this metaclass creates and links it to the chart base metaclass
            // as its parent.
            this.FInstanceTypeHandle = typeof(TRG_ChartLegendIP).TypeHandle;
            this.FClassParent = RG_IPBase.TRG_IPChartBase.MetaClass.Instance;
        }
        static bd()
        {
            // The static constructor creates the single Instance and then forces the
            // TRG_ChartLegendIP class constructor to run, so the processor type is initialized as
            // soon as the metaclass is first used.
            Instance = new TRG_ChartLegendIP.bd();
            RuntimeHelpers.RunClassConstructor(typeof(TRG_ChartLegendIP).TypeHandle);
        }

        /// <summary>
        /// Returns a new processor on each call; nothing is cached.
        /// </summary>
        public virtual Object Create()
        {
            Object _;
            _ = new TRG_ChartLegendIP();
            return _;
        }

    }    /* bd */

};  /* TRG_ChartLegendIP */


}  /* RG_ChartLegendIP */
