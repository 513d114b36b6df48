/*
 * Builds a two-column summary table with four rows: scenario duration, maximum Vusers, throughput
 * and hits. The values come from the shared GLra_SummaryDoc. ProcessInst first scans that
 * document's groups of fields for four labels and takes each value from the field that follows its
 * label. It then adds the table to ParentSection, one label/value row per metric. InsertInst sets
 * the instruction id that this processor answers to. The COM-facing ProcessInst only forwards to
 * the protected one.
 */
using RCW_ReportGeneratorLib;
using System.Runtime.InteropServices;
using Borland.Vcl;
using static LraGlobals.Units.LraGlobals;
using static Lra_UINamesMap.Units.Lra_UINamesMap;
using RG_XMLTree;
using static RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces;
using RG_IPBase;

namespace RG_ScenarioSummaryIP
{
    [Borland.Delphi.TUnitNameAttribute("RG_ScenarioSummaryIP")]
    public class TRG_ScenarioSummaryIP : TRG_IPBase, IRG_InstProcessor
    {
        /// <summary>
        /// InstId is set before the base InsertInst runs, so the base call already sees
        /// "ScenarioSummary".
        /// </summary>
        protected internal override void InsertInst(object Parent, RCW_ReportGeneratorLib.IRG_InstData Data)
        {
            InstId = "ScenarioSummary";
            base.InsertInst(Parent, Data);
        }

        protected internal void ProcessInst(object Node)
        {
            // Everything below runs only when AssignNodeReturnErrorCode returns 0; any other
            // result makes the method do nothing.
            if (AssignNodeReturnErrorCode(Node) == 0)
            {
                if (GLra_SummaryDoc == null)
                {
                    // The table needs the summary document, so its absence raises a COMException
                    // with HRESULT 1 before any XML is added.
                    throw new COMException("GLra_SummaryDoc is not assigned.", 1);
                }

                int K;
                int J;
                // Each value starts as the rgNA text and keeps it when its label is missing or the
                // field after the label has an unexpected type.
                string Duration = GLra_UINamesMap.GetName("ReportGenerator", rgNA);
                string sMaxVUsers;
                string MaxVUsers = GLra_UINamesMap.GetName("ReportGenerator", rgNA);
                string Throughput = GLra_UINamesMap.GetName("ReportGenerator", rgNA);
                string Hits = GLra_UINamesMap.GetName("ReportGenerator", rgNA);
                IXMLInformaltableType IT;
                IXMLTgroupType TG;
                IXMLRowType Row;
                IXMLEntryType Entry;
                LraSummaryData.TLra_SummaryData SummaryDoc = GLra_SummaryDoc;

                // Both loops run until the indexer yields null, so an empty document leaves all
                // four values at rgNA. The label sits at position J and its value at J+1.
                for (K = 0; SummaryDoc[K] != null; K++)
                {
                    for (J = 0; SummaryDoc[K][J] != null; J++)
                    {
                        if (string.CompareOrdinal(SummaryDoc[K][J].Name, "Duration:") == 0)
                        {
                            // For example, if field 3 of a group is named "Duration:" and field 4
                            // is a TLra_MetaDataField, Duration takes field 4's Value. If field 4
                            // has any other type, Duration stays rgNA.
                            if (SummaryDoc[K][J + 1] is LraSummaryData.TLra_MetaDataField)
                            {
                                Duration = ((SummaryDoc[K][J + 1]) as LraSummaryData.TLra_MetaDataField).Value;
                            }

                            // Each break ends the scan of the current group at its first
                            // recognised label and moves on to the next K. A label found again in
                            // a later group overwrites the earlier value.
                            break;
                        }

                        if (string.CompareOrdinal(SummaryDoc[K][J].Name, GLra_UINamesMap.GetName("ReportGenerator", "rgMaxVUsers")) == 0)
                        {
                            if (SummaryDoc[K][J + 1] is LraSummaryData.TLra_GraphSQLField)
                            {
                                // sMaxVUsers is only a scratch string reused for all three numeric
                                // metrics: the float Value goes through FloatToStr and then
                                // through the value field's own FixFormat.
                                sMaxVUsers = Borland.Vcl.Units.SysUtils.FloatToStr((SummaryDoc[K][J + 1] as LraSummaryData.TLra_GraphSQLField).Value);
                                MaxVUsers = SummaryDoc[K][J + 1].FixFormat(sMaxVUsers);
                            }

                            break;
                        }

                        if (string.CompareOrdinal(SummaryDoc[K][J].Name, GLra_UINamesMap.GetName("ReportGenerator", "rgThroughput")) == 0)
                        {
                            if (SummaryDoc[K][J + 1] is LraSummaryData.TLra_GraphSQLField)
                            {
                                sMaxVUsers = Borland.Vcl.Units.SysUtils.FloatToStr((SummaryDoc[K][J + 1] as LraSummaryData.TLra_GraphSQLField).Value);
                                Throughput = SummaryDoc[K][J + 1].FixFormat(sMaxVUsers);
                            }

                            break;
                        }

                        if (string.CompareOrdinal(SummaryDoc[K][J].Name, GLra_UINamesMap.GetName("ReportGenerator", "rgHits")) == 0)
                        {
                            if (SummaryDoc[K][J + 1] is LraSummaryData.TLra_GraphSQLField)
                            {
                                sMaxVUsers = Borland.Vcl.Units.SysUtils.FloatToStr((SummaryDoc[K][J + 1] as LraSummaryData.TLra_GraphSQLField).Value);
                                Hits = SummaryDoc[K][J + 1].FixFormat(sMaxVUsers);
                            }

                            break;
                        }
                    }

                }

                // Row labels use the same UINamesMap names that the scan matched on, except the
                // duration row. That row shows rgScenarioDuration, while the scan looks for the
                // literal "Duration:".
                IT = ParentSection.Informaltable;
                IT.Tabstyle = Borland.Vcl.Units.SysUtils.IntToStr(2);
                TG = IT.Tgroup.Add();
                TG.Cols = Borland.Vcl.Units.SysUtils.IntToStr(2);

                Row = TG.Tbody.Add();

                Entry = Row.Add();
                Entry.SetText(GLra_UINamesMap.GetName("ReportGenerator", "rgScenarioDuration"));

                Entry = Row.Add();
                Entry.SetText(Duration);

                Row = TG.Tbody.Add();
                Entry = Row.Add();
                Entry.SetText(GLra_UINamesMap.GetName("ReportGenerator", "rgMaxVUsers"));
                Entry = Row.Add();
                Entry.SetText(MaxVUsers);


                Row = TG.Tbody.Add();
                Entry = Row.Add();
                Entry.SetText(GLra_UINamesMap.GetName("ReportGenerator", "rgThroughput"));
                Entry = Row.Add();
                Entry.SetText(Throughput);

                Row = TG.Tbody.Add();
                Entry = Row.Add();
                Entry.SetText(GLra_UINamesMap.GetName("ReportGenerator", "rgHits"));
                Entry = Row.Add();
                Entry.SetText(Hits);

                // ReleaseNode runs here only after the table is complete; it is not inside a
                // finally block.
                ReleaseNode();
            } //if
        }

        /// <summary>
        /// The explicit interface implementation lets COM callers reach the protected ProcessInst.
        /// </summary>
        void IRG_InstProcessor.ProcessInst(object Node)
        {
            this.ProcessInst(Node);
        }
    }
}
