/*
 * Writes a three-column table that pairs each measurement of the current chart with its monitor
 * type and description. ProcessInst first scans the series infos to learn whether any has
 * descriptions and whether any still needs them loaded. If none has descriptions, it writes
 * nothing. Otherwise it loads the missing descriptions with GetDescriptions, writes a header row
 * and one body row per measurement, and frees what it loaded. Measurements whose series has an ids
 * dimension take their name and description from that dimension and are deduplicated by name
 * within each series info, using a string hash table that is freed together with the node.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using SysUtils = Borland.Vcl.Units.SysUtils;

using RG_IPBase;

namespace RG_MeasurementDescIP
{
[TUnitNameAttribute("RG_MeasurementDescIP")]
public class TRG_MeasurementDescIP : RG_IPBase.TRG_IPChartBase, RCW_ReportGeneratorLib.IRG_InstProcessor
{
    /// <summary>
    /// Sets InstId ahead of the base call, so "MeasurementDesc" is in place while base.InsertInst
    /// runs.
    /// </summary>
    protected internal override void InsertInst(Object Parent, RCW_ReportGeneratorLib.IRG_InstData Data)
    {
        this.InstId = "MeasurementDesc";

        base.InsertInst(Parent, Data);
    }

    protected internal void ProcessInst(Object Node)
    {
        String gn, nGraphName = null, adescribe = null;
        Int32 measureCount, i, id;
        Boolean foundDesc, foundNeedDesc;
        LraSeries.TLra_SeriesInfo[] seriesInfo = null;
        LraSeries.TLra_Series measure;
        dimension.TLra_Dimension dim;
        dimension.TLra_IdsDimension smDim;
        String dimName;

        if ((this.AssignNodeReturnErrorCode(Node) == (Int32)0))
        {
            if (this.TabView.HasChartDocument())
            {
                // Holds the names already written for the current series info. It is cleared at
                // the start of each series info, so duplicates are only dropped within one series
                // info.
                GeneralClasses.TStrHashTable found = new GeneralClasses.TStrHashTable(128);
                try
                {
                    seriesInfo = this.TabView.GetChartDocument().GetChartDataObject().SeriesInfoArray;

                    foundDesc = false;
                    foundNeedDesc = false;
                    // After this loop, foundDesc is true when any series info has describes: once
                    // it is set, the first condition is false and it stays true. foundNeedDesc is
                    // true when any series info reports a positive NumNeedDescribes.
                    for (i = 0; (i <= ((seriesInfo != null) ?
                        (seriesInfo.Length - 1) : (Int32)(-1))); i++)
                    {
                        if (!(foundDesc) && !(seriesInfo[i].HasDescribes()))
                        {

                            foundDesc = false;
                        }
                        else
                        {
                            foundDesc = true;
                        }
                        if ((seriesInfo[i].NumNeedDescribes() > (Int32)0))

                        {
                            foundNeedDesc = true;
                        }
                    }
                    // With no describes anywhere, the table is not created at all, not even its
                    // header.
                    if (foundDesc)
                    {
                        // Descriptions are loaded only when some series info needs them. The same
                        // flag later decides whether FreeDescribes runs, so loading and freeing
                        // stay paired.
                        if (foundNeedDesc)
                        {
                            this.TabView.GetChartDocument().GetChartDataObject().GetDescriptions(seriesInfo);
                        }

                        RG_XMLTree.IXMLInformaltableType informaltable = null;
                        RG_XMLTree.IXMLTgroupType tGroup = null;
                        RG_XMLTree.IXMLRowType row;
                        RG_XMLTree.IXMLEntryType entry;

                        informaltable = ParentSection.Informaltable;
                        informaltable.Tabstyle = SysUtils.IntToStr(5);
                        tGroup = informaltable.Tgroup.Add();
                        tGroup.Cols = SysUtils.IntToStr(3);
                        row = tGroup.Thead.Add();
                        entry = row.Add();
                        entry.SetText((String)Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgMsrName"));
                        entry = row.Add();
                        entry.SetText((String)Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgMonitorType"));
                        entry = row.Add();
                        entry.SetText((String)Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgMsrDesc"));

                        for (i = 0; (i <= ((seriesInfo != null) ?
                            (seriesInfo.Length - 1) : (Int32)(-1))); i++)
                        {
                            found.Clear();
                            // Series infos without describes add no rows.
                            if (seriesInfo[i].HasDescribes())
                            {
                                // The monitor column shows the original graph name for
                                // host-monitor series and the localized rgNA text otherwise. If
                                // the result is empty, it falls back to the original graph name.
                                if (seriesInfo[i].EnableHostMonitor)
                                {
                                    gn = seriesInfo[i].OrginalGraphName;
                                }
                                else
                                {
                                    gn = Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgNA);
                                }
                                smDim = null;
                                if ((string.Compare(gn, "") == 0))
                                {
                                    gn = seriesInfo[i].OrginalGraphName;
                                }

                                // The ids dimension path is used only when the series has a
                                // non-negative SQL id dimension index and the global metadata
                                // returns a TLra_IdsDimension for that name. Any other dimension
                                // type, or none, leaves smDim null.
                                if (seriesInfo[i].SQLIdDimensionIndex >= 0)
                                {
                                    dimName = seriesInfo[i].GetDimension(seriesInfo[i].SQLIdDimensionIndex);
                                    dim = ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata).GetDimensionObj(dimName);
                                    if (dim != null && dim is dimension.TLra_IdsDimension)
                                    {
                                        smDim = dim as dimension.TLra_IdsDimension;
                                    }
                                }

                                for (measureCount = 0; (measureCount <= (seriesInfo[i].GetSeriesCount() - 1)); measureCount++)
                                {
                                    measure = seriesInfo[i].GetSeries((Int32)measureCount);
                                    // In the ids dimension branch, the series name is replaced by
                                    // the dimension's short name for the measure's SQL id, and the
                                    // memo becomes the description. A negative id gives an empty
                                    // description.
                                    if (smDim != null)
                                    {

                                        nGraphName = seriesInfo[i].GetSeriesNameNoGroupBys(measure);
                                        id = measure.SQLId;
                                        if (id >= 0)
                                        {
                                            smDim.CheckVals();
                                            // nGraphName is passed by ref and keeps its previous
                                            // value when the lookup fails, so a failed or negative
                                            // id uses the series name.
                                            if (!smDim.GetShortNameAndMemo(smDim.ItFind(id), ref nGraphName, ref adescribe))
                                            {
                                                adescribe = "";
                                            }
                                        }
                                        else
                                        {
                                            adescribe = "";
                                        }
                                        // The duplicate check runs after the lookup, so two
                                        // measures that resolve to the same short name in one
                                        // series info produce only the first row. A result of 1
                                        // counts as already seen, matching the 1 inserted below.
                                        if (found.FindStringID(nGraphName) == (Int32)1)
                                        {
                                            continue;
                                        }

                                        found.Insert(nGraphName, 1);

                                        // Carriage returns, line feeds and tabs become spaces
                                        // before double spaces are collapsed: "a\r\nb" turns into
                                        // "a  b" and then "a b".
                                        adescribe = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(adescribe, "\r", " ");
                                        adescribe = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(adescribe, "\n", " ");
                                        adescribe = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(adescribe, "\t", " ");
                                        adescribe = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(adescribe, "  ", " ");
                                    }
                                    else
                                    {
                                        // Without an ids dimension, nothing is deduplicated. The
                                        // description comes from the MeasureDescribe text, or from
                                        // the localized rgNA text when that text is empty.
                                        nGraphName = seriesInfo[i].GetSeriesNameNoGroupBys(measure);
                                        if (String.Compare(measure.MeasureDescribe.Text, "") != 0)
                                        {
                                            adescribe = measure.MeasureDescribe.Text;
                                        }
                                        else
                                        {
                                            adescribe = Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgNA);
                                        }
                                    }
                                    // Each measure that is not skipped adds one row. The name and
                                    // the description are left aligned; the monitor type gets no
                                    // alignment set.
                                    row = tGroup.Tbody.Add();
                                    entry = row.Add();
                                    entry.Align = "Left";
                                    entry.SetText(nGraphName);
                                    entry = row.Add();
                                    entry.SetText(gn);
                                    entry = row.Add();
                                    entry.Align = "Left";
                                    entry.SetText((String)adescribe);
                                }
                            }
                        }
                        if (foundNeedDesc)
                        {
                            // Releases what GetDescriptions loaded. FreeDescribes is called on
                            // every series info, not only on those that needed loading.
                            for (i = 0; (i <= ((seriesInfo != null) ?
                                (seriesInfo.Length - 1) : (Int32)(-1))); i++)
                            {
                                seriesInfo[i].FreeDescribes();
                            }
                        }
                    }
                }
                finally
                {
                    // found is freed before the node is released, on every path through the try.
                    found.Free();
                    base.ReleaseNode();
                }
            }
        }
    }

    /// <summary>
    /// Forwards the interface call to the protected ProcessInst.
    /// </summary>
    void RCW_ReportGeneratorLib.IRG_InstProcessor.ProcessInst(Object Node) { this.ProcessInst(Node); }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class be : RG_IPBase.TRG_IPChartBase.MetaClass
    {
      public static new be Instance;
        public be() :
            base()
        {
            this.FInstanceTypeHandle = typeof(TRG_MeasurementDescIP).TypeHandle;
            this.FClassParent = RG_IPBase.TRG_IPChartBase.MetaClass.Instance;
        }
        static be()
        {
            // Creates the single metaclass Instance, then forces the TRG_MeasurementDescIP class
            // constructor to run.
            Instance = new TRG_MeasurementDescIP.be();
            RuntimeHelpers.RunClassConstructor(typeof(TRG_MeasurementDescIP).TypeHandle);
        }

        /// <summary>
        /// Returns a new processor on each call.
        /// </summary>
        public virtual Object Create()
        {
            Object _;
            _ = new TRG_MeasurementDescIP();
            return _;
        }

    }    /* be */

};  /* TRG_MeasurementDescIP */

}  /* RG_MeasurementDescIP */
