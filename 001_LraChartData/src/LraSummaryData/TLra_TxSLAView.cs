/*
 * Builds the summary's SLA status table from the result's SLA aggregation engine. GetHTMLFormat
 * asks GetDataAsGrid for the rows on each call. GetDataAsGrid reaches the engine through
 * GetResultObject and the result's SLA supervisor, adding a row for each aggregated transaction
 * rule that has a definition. GetData does no work, so the table reflects the engine as it is when
 * the HTML is made.
 */
using System.Collections;

namespace LraSummaryData
{
    /// <summary>
    /// The summary's table of the transactions' SLA status (FieldType 13): one row per transaction
    /// rule of the result's SLA aggregation engine - its name and its status.
    /// </summary>
    public class TLra_TxSLAView : TLra_SummaryField
    {
        /// <summary>Which transactions a report of the view lists.</summary>
        public enum TTxReportType
        {
            eSLA = 0
        }

        public TLra_TxSLAView(TLra_SummaryLine AOwner) : base(AOwner)
        {
        }

        public TLra_TxSLAView(TLra_SummaryLine AOwner, string Name) : base(AOwner, Name)
        {
        }

        /// <summary>True when the SLA engine has rules for the report kind (eSLA: valid transaction rules).</summary>
        public static bool SlaContainsAtrt(TTxReportType ReportType, SLAAggregationEngineInf.ISLAAggregationEngine Engine)
        {
            // False for a null engine as well as for one with no valid transaction rules, so a
            // missing engine needs no separate check.
            return Engine != null && Engine.GetNumberOfValidTransactionsRules() > 0;
        }

        private SLAAggregationEngineInf.ISLAAggregationEngine GetEngine()
        {
            LraResult.TLra_Result Res = GetResultObject();
            // No result or no supervisor gives a null engine, and the grid is then only the header
            // row.
            if (Res == null || Res.SLASupervisor == null)
            {
                return null;
            }
            return Res.SLASupervisor.GetAggregationEngine();
        }

        private static string StatusText(SLARulesInf.TRulesStatusEnum Status)
        {
            switch (Status)
            {
                case SLARulesInf.TRulesStatusEnum.rsPass: return Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SLA_STATUS_PASS");
                case SLARulesInf.TRulesStatusEnum.rsFail: return Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SLA_STATUS_FAIL");
                // Any other status, rsNoData included, shows the no-data text.
                default: return Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SLA_STATUS_NO_DATA");
            }
        }

        /// <summary>The header row (transaction, status) and one row per valid transaction rule.</summary>
        public string[][] GetDataAsGrid()
        {
            ArrayList Rows = new ArrayList();
            // The header row is always added first, so the grid has at least one row.
            Rows.Add(new string[] { LraConstants.Units.LraConstants.TRANSACTION_NAME, Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SLA_STATUS") });
            SLAAggregationEngineInf.ISLAAggregationEngine Engine = GetEngine();
            if (SlaContainsAtrt(TTxReportType.eSLA, Engine))
            {
                foreach (object O in Engine.GetValidTxAvailableAggregatedRules())
                {
                    SLARulesInf.ISLARuleInfo Rule = O as SLARulesInf.ISLARuleInfo;
                    // Rules with no definition have no name to show and are left out.
                    if (Rule == null || Rule.GetDefinition() == null)
                    {
                        continue;
                    }
                    // A rule with no result yet counts as rsNoData.
                    SLARulesInf.TRulesStatusEnum Status = Rule.GetResult() != null ? Rule.GetResult().GetStatus() : SLARulesInf.TRulesStatusEnum.rsNoData;
                    // The definition is cast directly, so one that does not implement
                    // ISupportSubMeasurement raises InvalidCastException.
                    Rows.Add(new string[] { ((SLARulesInf.ISupportSubMeasurement)Rule.GetDefinition()).GetSubMsrName(), StatusText(Status) });
                }
            }
            // ToArray with typeof(string[]) builds a string[][], so the cast succeeds.
            return (string[][])Rows.ToArray(typeof(string[]));
        }

        public override LRTypes.TReturnCodes GetData()
        {
            // Returns rcOK with no work; the rows are read from the engine when the HTML is built.
            return LRTypes.TReturnCodes.rcOK;
        }

        /// <summary>The grid as table rows (header row in the header colour, then alternating row colours).</summary>
        public override string GetHTMLFormat(bool bForHTMLReport, string inPath, bool bWordReport = false)
        {
            string[][] Grid = GetDataAsGrid();
            GeneralClasses.TStrAppender StrApp = new GeneralClasses.TStrAppender(false);
            for (int Row = 0; Row < Grid.Length; Row++)
            {
                // Row 0 takes the header colour. After it, rows 1, 3, 5 take m_sEvenColor and rows
                // 2, 4 take m_sUnEvenColor.
                StrApp.Add2Str("  <tr bgcolor=\"", (Row == 0 ? this.m_sHeadrColor : (Row % 2 == 1 ? this.m_sEvenColor : this.m_sUnEvenColor)) + "\">\r\n");
                foreach (string Cell in Grid[Row])
                {
                    StrApp.Add2Str("    <td><span class=\"Verdana2\">", Cell + "</span></td>\r\n");
                }
                StrApp.Add2Str("  </tr>", "\r\n");
            }
            string Result = StrApp.GetString();
            StrApp.Free();
            return Result;
        }
    }
}
