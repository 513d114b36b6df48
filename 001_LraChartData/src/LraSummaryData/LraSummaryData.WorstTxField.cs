/*
 * Builds the worst-transactions part of a summary report from SLA results, as HTML table markup or
 * as a string grid. It asks the result object's SLA supervisor for the most problematic
 * transactions and, if its aggregation engine reports any valid transaction rules, renders one row
 * per transaction. Most of these transactions can also carry nested rows for their problematic
 * time frames. CalculatePercentileMode must run on the transaction collection first: the header
 * and row builders read the flag it sets to choose goal, actual and violation columns or failure
 * ratio and failure value columns. In HTML the head section opens the outer row, cell, div and the
 * WorstTxTable table, and the tail section closes them, so the transaction rows must be placed
 * between the two. Display settings are read from and written to an ini section under matching
 * keys, and the nested il class serves as a single factory that creates instances of the field.
 */
using System;
using System.Text;
using System.Collections;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using GeneralClasses;
using SLAAggregationEngineInf;
using SLAPerformanceSummaryInf;
using SLARulesInf;
using System.Runtime.InteropServices;

namespace LraSummaryData
{
    public partial class TLra_WorstTxField: TLra_SummaryField
    {
        public partial class il : TLra_SummaryField.TFieldMetaClass
        {
            /// <summary>
            /// Single shared metaclass object, set once in the static constructor; `new` hides the
            /// inherited Instance, so code reaching this type through il gets this factory and not
            /// the base field's one.
            /// </summary>
            public static new readonly il Instance;

            /// <summary>
            /// Sets Instance first and then forces the field class's static constructor to run.
            /// That constructor in turn runs the LraSummaryData unit's class constructor, so unit
            /// initialisation is done before any factory call.
            /// </summary>
            static il()
            {
                Instance = new LraSummaryData.TLra_WorstTxField.il();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.TLra_WorstTxField).TypeHandle);
            }
            public il()
            {
                // Records the concrete type it builds and links to the base field metaclass as its
                // parent, so the metaclasses form a chain that ends at the summary-field base.
                FInstanceTypeHandle = typeof(LraSummaryData.TLra_WorstTxField).TypeHandle;
                FClassParent = LraSummaryData.TLra_SummaryField.TFieldMetaClass.Instance;
            }
            /// <summary>
            /// Factory overload that takes only an owner line; like the other two overloads it
            /// returns a new field typed as object, and the caller casts it.
            /// </summary>
            public override object Create(LraSummaryData.TLra_SummaryLine  AOwner)
            {
                object result;
                result = new LraSummaryData.TLra_WorstTxField(AOwner);
                return result;
            }
            public virtual object Create(LraSummaryData.TLra_SummaryLine  AOwner,string  Name)
            {
                object result;
                result = new LraSummaryData.TLra_WorstTxField(AOwner,Name);
                return result;
            }
            public virtual object Create()
            {
                object result;
                result = new LraSummaryData.TLra_WorstTxField();
                return result;
            }
        }
        /// <summary>
        /// Runs the LraSummaryData unit's class constructor before any static member of this field
        /// is used.
        /// </summary>
        static TLra_WorstTxField()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
        }
        /// <summary>
        /// Orders two transaction records by failure value, highest first. A negative result puts a
        /// before b. Infinite values are ranked apart from finite ones, and the Self argument does
        /// not affect the result.
        /// </summary>
        internal static int CompareSlaResults(LraSummaryData.TLra_WorstTxField.il Self, SLAPerformanceSummaryInf.ITxSLADataRecord  a,SLAPerformanceSummaryInf.ITxSLADataRecord  b)
        {
            int result;
            {
                double aFailureValue;
                aFailureValue = a.GetFailureValue();
                double bFailureValue;
                bFailureValue = b.GetFailureValue();
                int aAdjusted;
                // Each infinity is mapped to a rank of -1 or 1 so that infinities can be ranked
                // without subtracting them.
                aAdjusted = AdjustFailureValue(aFailureValue);
                int bAdjusted;
                bAdjusted = AdjustFailureValue(bFailureValue);
                // If either value is infinite, only the ranks are compared. For a = +∞ and b = 5,
                // the ranks are 1 and 0, Sign(0 - 1) = -1, and a sorts first. Two positive
                // infinities both rank 1 and compare equal.
                if (((aAdjusted) != 0) || ((bAdjusted) != 0))
                {
                    result = System.Math.Sign(bAdjusted - aAdjusted);
                }
                else
                {
                    double difference;
                    // Both values are finite at this point. For a = 0.7 and b = 0.2 the difference
                    // is -0.5, the sign is -1, and the larger failure value a sorts first.
                    difference = bFailureValue - aFailureValue;

                    // The difference is NaN when either value is NaN, because NaN ranks 0 above.
                    // It is infinite when two finite values overflow, for example 1e308 minus
                    // -1e308; both cases throw instead of returning an order.
                    if (double.IsNaN(difference) || double.IsInfinity(difference))
                        throw new System.OverflowException();

                    result = System.Math.Sign(difference);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns -1 for negative infinity, 1 for positive infinity and 0 for every other value,
        /// including NaN.
        /// </summary>
        private static int AdjustFailureValue(double aVal)
        {
            int result;
            if (double.IsNegativeInfinity(aVal))
            {
                result = -1;
            }
            else
            {
                if (double.IsPositiveInfinity(aVal))
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the opening HTML of the worst-transactions table and its header row. Run
        /// CalculatePercentileMode first, because the column set depends on m_IsPercentileRuleMode.
        /// The markup is left open: the outer tr, td, div and table must be closed by
        /// CreateBasicTableTailSection.
        /// </summary>
        internal string CreateBasicTableHeadSection()
        {
            TStrAppender StrApp;
            StrApp = new TStrAppender(false);
            StrApp.Add2Str("  <tr>", "\r\n");
            StrApp.Add2Str("  <td>", "\r\n");

            // The div id and the WorstTxTable id are referenced by the markRow and
            // InvokeFlowForProblematicSection handlers that the other builders write, so renaming
            // them breaks those handlers.
            StrApp.Add2Str("  <div id=\"SLAWorstTransDiv\">", "\r\n");

            StrApp.Add2Str("  <table id=\"WorstTxTable\" style = \" border-collapse: collapse;\" cellPadding=\"0\"  class=\"750WidthClass\">", "\r\n");
            StrApp.AddStr("  <tr");

            // The header row gets a class only when a header row style exists and per-cell class
            // mode is on. Otherwise it gets a bgcolor from m_sHeadrColor. In both cases the
            // value's closing quote is written by the next call.
            if (((HasHeaderRowStyle()) && (this.m_ClassHeaderPerTD)))
            {
                StrApp.Add2Str(" class=\"", this.m_sHeaderRowClass);
            }
            else
            {
                StrApp.Add2Str(" bgcolor=\"", this.m_sHeadrColor);
            }
            StrApp.Add2Str("\">", "\r\n");
            StrApp.AddStr("    <td");

            // In per-cell class mode the name cells get fixed widths and no class. In the other
            // mode each cell repeats m_sHeaderRowClass itself.
            if (this.m_ClassHeaderPerTD)
            {
                StrApp.AddStr(" width=\"30\" vAlign=\"top\"><span class=\"Verdana2\">");
            }
            else
            {
                StrApp.AddStr(" class=\"" + this.m_sHeaderRowClass + "\" vAlign=\"top\"><span class=\"Verdana2\">");
            }
            StrApp.Add2Str("</span></td>", "\r\n");
            // The first, empty header cell sits above a column with no caption. The
            // transaction-name cell is styled so that long names wrap within its 150-pixel width.
            StrApp.AddStr("    <td style=\"word-wrap:break-word;\" ");
            if (this.m_ClassHeaderPerTD)
            {
                StrApp.Add2Str(" width=\"150\" vAlign=\"top\"><span class=\"Verdana2\">", LraConstants.Units.LraConstants.TRANSACTION_NAME);
            }
            else
            {
                StrApp.Add2Str(" class=\"" + this.m_sHeaderRowClass + "\" width=\"150\" vAlign=\"top\"><span class=\"Verdana2\">", LraConstants.Units.LraConstants.TRANSACTION_NAME);
            }
            StrApp.Add2Str("</span></td>", "\r\n");

            // Percentile mode gives three value columns; failure mode gives two. The transaction
            // rows must use the same mode, or the columns will not line up.
            if (this.m_IsPercentileRuleMode)
            {
                TLra_WorstTxField.AddHeaderCaptionCell(this, StrApp, "<div>" + LraConstants.Units.LraConstants.CAPTION_GOAL + "</div>");
                TLra_WorstTxField.AddHeaderCaptionCell(this, StrApp, "<div>" + LraConstants.Units.LraConstants.CAPTION_ACTUAL + "</div>");
                TLra_WorstTxField.AddHeaderCaptionCell(this, StrApp, "<div>" + LraConstants.Units.LraConstants.CAPTION_VIOLATION + "</div>");
            }
            else
            {
                // Each failure caption is split into two stacked div lines.
                // GetPrimaryHeaderStringsLine joins the same two parts into one string.
                TLra_WorstTxField.AddHeaderCaptionCell(this, StrApp, "<div>" + LraConstants.Units.LraConstants.FAILURE_RATIO1 + "</div>" + "<div>" + LraConstants.Units.LraConstants.FAILURE_RATIO2 + "</div>");
                TLra_WorstTxField.AddHeaderCaptionCell(this, StrApp, "<div>" + LraConstants.Units.LraConstants.FAILURE_VALUE1 + "</div>" + "<div>" + LraConstants.Units.LraConstants.FAILURE_VALUE2 + "</div>");
            }
            StrApp.Add2Str("  </tr>", "\r\n");
            string result = StrApp.GetString();
            StrApp.Free();
            return result;
        }

        /// <summary>
        /// Plain-text form of the header row for the grid output: four captions in percentile mode,
        /// three otherwise, always starting with the transaction-name caption.
        /// </summary>
        internal string[] GetPrimaryHeaderStringsLine()
        {
            string[] result;
            string[] lvAr = null;

            if (this.m_IsPercentileRuleMode)
            {
                lvAr = new string[4];
                lvAr[0] = LraConstants.Units.LraConstants.TRANSACTION_NAME;
                lvAr[1] = LraConstants.Units.LraConstants.CAPTION_GOAL;
                lvAr[2] = LraConstants.Units.LraConstants.CAPTION_ACTUAL;
                lvAr[3] = LraConstants.Units.LraConstants.CAPTION_VIOLATION;
            }
            else
            {
                lvAr = new string[3];
                lvAr[0] = LraConstants.Units.LraConstants.TRANSACTION_NAME;
                // The two caption halves are joined directly with no separator, unlike the HTML
                // header, which stacks them in two divs.
                lvAr[1] = LraConstants.Units.LraConstants.FAILURE_RATIO1 + LraConstants.Units.LraConstants.FAILURE_RATIO2;
                lvAr[2] = LraConstants.Units.LraConstants.FAILURE_VALUE1 + LraConstants.Units.LraConstants.FAILURE_VALUE2;
            }
            result = lvAr;
            return result;
        }

        /// <summary>
        /// Closes everything CreateBasicTableHeadSection opened: table, div, cell and outer row, in
        /// that order. An optional configured ending row is written first.
        /// </summary>
        internal string CreateBasicTableTailSection()
        {
            TStrAppender StrApp;
            StrApp = new TStrAppender(false);
            // m_TableEndingLine is written inside a tr as it is, so it is expected to hold
            // complete cell markup. An empty setting writes no row.
            if (!string.IsNullOrEmpty(this.m_TableEndingLine))
            {
                StrApp.Add2Str("  <tr>", "\r\n");
                StrApp.Add2Str("    " + this.m_TableEndingLine, "\r\n");
                StrApp.Add2Str("  </tr>", "\r\n");
            }
            StrApp.Add2Str("  </table>", "\r\n");

            StrApp.Add2Str("  </div>  ", "\r\n");
            StrApp.Add2Str("  </td>", "\r\n");
            StrApp.Add2Str("  </tr>", "\r\n");
            string result = StrApp.GetString();
            StrApp.Free();
            return result;
        }

        /// <summary>
        /// Turns one transaction record into grid rows and sets numLines to the number of rows
        /// produced. The first row is the transaction itself. In failure mode, if the record has
        /// problematic time frames, a secondary header row follows, then one row per frame.
        /// </summary>
        internal string[][] GetTransactionStringsLine(SLAPerformanceSummaryInf.ITxSLADataRecord  txDataRecord,ref int  numLines)
        {
            string[][] result;
            string[][] lvAr = null;
            // numLines is reset here, so the value passed in by ref is ignored and the final count
            // always equals the returned array's length.
            numLines = 0;
            int i;
            ArrayList problematicTimeFrames;
            string[][] txt;
            SLAPerformanceSummaryInf.IProblematicTimeFrame currentProblematicTimeFrame;
            SLARulesInf.ITimeRangeRecord currentProblematicTimeFrameRange;
            int timeFrameStart;
            int timeFrameEnd;
            TimeSpan timeFrameSpanStart;
            TimeSpan timeFrameSpanEnd;
            lvAr = new string[1][];
            numLines = numLines + 1;
            // The first row has four cells in percentile mode and three in failure mode.
            // Time-frame rows always have four, so the rows of one result can differ in length.
            lvAr[0] = new string[this.m_IsPercentileRuleMode ? 4 : 3];
            lvAr[0][0] = txDataRecord.GetTxName();
            if (this.m_IsPercentileRuleMode)
            {
                lvAr[0][1] = TLra_WorstTxField.GetDoubleWithInfinityAsString(null, txDataRecord.GetGoalValue());
                lvAr[0][2] = TLra_WorstTxField.GetDoubleWithInfinityAsString(null, txDataRecord.GetActualValue());
                lvAr[0][3] = TLra_WorstTxField.GetDoubleWithInfinityAsString(null, txDataRecord.GetFailureValue());
            }
            else
            {
                lvAr[0][1] = TLra_WorstTxField.GetDoubleWithInfinityAsString(null, txDataRecord.GetFailureRatio());
                lvAr[0][2] = TLra_WorstTxField.GetDoubleWithInfinityAsString(null, txDataRecord.GetFailureValue());
                // Time frames are only listed in failure mode; a percentile-mode record always
                // yields exactly one row.
                problematicTimeFrames = txDataRecord.GetProblematicTimeFrames();
                if (problematicTimeFrames != null)
                {
                    // For a record with two time frames the array grows from 1 to 2 for the
                    // secondary header and then to 4 for the frames, and numLines ends at 4.
                    System.Array.Resize(ref lvAr, lvAr.Length + 1);
                    numLines = numLines + 1;
                    lvAr[lvAr.Length - 1] = this.GetSecondaryHeaderStringsLine();
                    for (i = 0; i < problematicTimeFrames.Count; i++)
                    {
                        currentProblematicTimeFrame = problematicTimeFrames[i] as SLAPerformanceSummaryInf.IProblematicTimeFrame;
                        // Items that are not IProblematicTimeFrame are skipped without adding a
                        // row or increasing the count.
                        if (currentProblematicTimeFrame != null)
                        {
                            System.Array.Resize(ref lvAr, lvAr.Length + 1);
                            numLines = numLines + 1;
                            lvAr[lvAr.Length - 1] = new string[4];
                            // The empty first cell places the frame values under the secondary
                            // header's captions, one column to the right of the transaction name.
                            lvAr[lvAr.Length - 1][0] = SysUtils.EmptyStr;
                            currentProblematicTimeFrameRange = currentProblematicTimeFrame.GetTimeRangeRecord();
                            if (currentProblematicTimeFrameRange == null)
                            {
                                lvAr[lvAr.Length - 1][1] = SysUtils.EmptyStr;
                            }
                            else
                            {
                                timeFrameStart = currentProblematicTimeFrameRange.GetPeriodStartInSec();
                                // Period bounds are whole seconds shown as TimeSpan text. For
                                // example, a start of 3725 seconds becomes 01:02:05, giving an
                                // interval such as 01:02:05-01:05:00.
                                timeFrameSpanStart = TimeSpan.FromSeconds(timeFrameStart);
                                timeFrameEnd = currentProblematicTimeFrameRange.GetPeriodEndInSec();
                                timeFrameSpanEnd = TimeSpan.FromSeconds(timeFrameEnd);
                                lvAr[lvAr.Length - 1][1] = timeFrameSpanStart.ToString() + "-" + timeFrameSpanEnd.ToString();
                            }
                            lvAr[lvAr.Length - 1][2] = TLra_WorstTxField.GetDoubleWithInfinityAsString(null, currentProblematicTimeFrame.GetAvgExceedingRatio());
                            lvAr[lvAr.Length - 1][3] = TLra_WorstTxField.GetDoubleWithInfinityAsString(null, currentProblematicTimeFrame.GetMaxExceedingRatio());
                        }
                    }
                }
            }
            txt = lvAr;
            result = txt;
            return result;
        }

        /// <summary>
        /// Formats a value for display. Infinities become the configured positive or negative
        /// infinity strings; finite values are rounded to three decimals, so 1.23456 becomes 1.235.
        /// Self is not read.
        /// </summary>
        internal static string GetDoubleWithInfinityAsString(LraSummaryData.TLra_WorstTxField.il Self, double aValue)
        {
            string result;
            if (double.IsPositiveInfinity(aValue))
            {
                result = LraConstants.Units.LraConstants.POSITIVE_INFINITY_STRING;
            }
            else
            {
                if (double.IsNegativeInfinity(aValue))
                {
                    result = LraConstants.Units.LraConstants.NEGATIVE_INFINITY_STRING;
                }
                else
                {
                    // Math.Round with no mode rounds midpoints to the nearest even digit, and
                    // FloatToStr drops trailing zeros, so 2.5 stays 2.5 and 2.000 becomes 2.
                    result = SysUtils.FloatToStr(System.Math.Round(aValue, 3));
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a nested HTML table of one transaction's problematic time frames, wrapped in an
        /// outer row whose cell spans four columns. A null list gives an empty string. Ratios here
        /// are rounded to two decimals, while the grid uses three.
        /// </summary>
        internal string CreateProblematicTimeFramesTable(string txName,ArrayList problematicTimeFrames,int index,bool bWordReport)
        {
            string result;
            TStrAppender StrApp;
            int i;
            int timeFrameStart;
            int timeFrameEnd;
            TimeSpan timeFrameSpanStart;
            TimeSpan timeFrameSpanEnd;
            if (problematicTimeFrames == null)
            {
                result = "";
            }
            else
            {
                StrApp = new TStrAppender(false);
                // For Word reports a spacer row comes first and the frame row is visible. For
                // other reports the row starts hidden with display:none, so page script has to
                // reveal it.
                if (bWordReport)
                    StrApp.Add2Str("  <tr><td></td></tr>", "\r\n");
                if (bWordReport)
                {
                    StrApp.Add2Str("  <tr>", "\r\n");
                }
                else
                {
                    StrApp.Add2Str("  <tr style=\"display:none\">", "\r\n");
                }

                StrApp.Add2Str("    <td colspan=\"4\">", "\r\n");
                // The inner table is 550 pixels wide in Word reports and 700 in other reports,
                // with the same margins either way.
                StrApp.AddStr("      <table style=\"");
                // WorstTx local table width
                if (bWordReport)
                    StrApp.AddStr("width:550px; ");
                else
                    StrApp.AddStr("width:700px; ");
                StrApp.AddStr("MARGIN-LEFT: 30px; MARGIN-BOTTOM: 10px; MARGIN-TOP:10px; border-collapse: collapse;\" border=\"0\" cellPadding=\"0\" id=\"SecondaryTable\"" + SysUtils.IntToStr(index) + ">");
                StrApp.AddStr("        <tr");

                // Same header-row rule as the main table: a class when a header style exists and
                // per-cell class mode is on, otherwise the configured header color.
                if (HasHeaderRowStyle() && m_ClassHeaderPerTD)
                {
                    StrApp.Add2Str(" class=\"", this.m_sHeaderRowClass);
                }
                else
                {
                    StrApp.Add2Str(" bgcolor=\"", this.m_sHeadrColor);
                }
                StrApp.Add2Str("\">", "\r\n");

                // Add time interval column
                StrApp.AddStr("          <td");

                if (this.m_ClassHeaderPerTD)
                {
                    StrApp.Add2Str(" vAlign=\"top\"><span class=\"Verdana2\">", LraConstants.Units.LraConstants.TIME_INTERVAL);
                }
                else
                {
                    StrApp.Add2Str(" class=\"" + this.m_sHeaderRowClass + "\" vAlign=\"top\"><span class=\"Verdana2\">", LraConstants.Units.LraConstants.TIME_INTERVAL);
                }
                StrApp.Add2Str("</span></td>", "\r\n");

                // Add average exceeding ratio column
                StrApp.AddStr("          <td");
                if (this.m_ClassHeaderPerTD)
                {
                    StrApp.Add2Str(" vAlign=\"top\"><span class=\"Verdana2\">", LraConstants.Units.LraConstants.AVG_EXCEEDING_RATIO);
                }
                else
                {
                    StrApp.Add2Str(" class=\"" + this.m_sHeaderRowClass + "\" vAlign=\"top\"><span class=\"Verdana2\">", LraConstants.Units.LraConstants.AVG_EXCEEDING_RATIO);
                }
                StrApp.Add2Str("</span></td>", "\r\n");

                // Add max exceeding ratio column
                StrApp.AddStr("          <td");
                if (m_ClassHeaderPerTD)
                {
                    StrApp.Add2Str(" vAlign=\"top\"><span class=\"Verdana2\">", LraConstants.Units.LraConstants.MAX_EXCEEDING_RATIO);
                }
                else
                {
                    StrApp.Add2Str(" class=\"" + this.m_sHeaderRowClass + "\" vAlign=\"top\"><span class=\"Verdana2\">", LraConstants.Units.LraConstants.MAX_EXCEEDING_RATIO);
                }
                StrApp.Add2Str("</span></td>", "\r\n");
                StrApp.Add2Str("        </tr>", "\r\n");
                if (problematicTimeFrames != null)
                {
                    for (i = 0; i < problematicTimeFrames.Count; i++)
                    {
                        SLAPerformanceSummaryInf.IProblematicTimeFrame currentProblematicTimeFrame = problematicTimeFrames[i] as SLAPerformanceSummaryInf.IProblematicTimeFrame;
                        // A frame with no time range uses 0 for both bounds in the row attributes
                        // and leaves its interval cell empty.
                        if (currentProblematicTimeFrame.GetTimeRangeRecord() != null)
                        {
                            timeFrameStart = currentProblematicTimeFrame.GetTimeRangeRecord().GetPeriodStartInSec();
                            timeFrameEnd = currentProblematicTimeFrame.GetTimeRangeRecord().GetPeriodEndInSec();
                        }
                        else
                        {
                            timeFrameStart = 0;
                            timeFrameEnd = 0;
                        }
                        // Each frame row carries the transaction name and its start and end in
                        // seconds as attributes. Its click handler passes the main WorstTxTable to
                        // markRow, which ties this nested table to the element written by the head
                        // section.
                        StrApp.AddStr("        <tr txName=\"" + txName + "\" " + "startTime=\"" + SysUtils.IntToStr(timeFrameStart) + "\" " + "endTime=\"" + SysUtils.IntToStr(timeFrameEnd) + "\" " + "onclick=\"markRow(document.getElementById('WorstTxTable'))\"");
                        // Rows alternate styles by index: frame 0 uses the even style and frame 1
                        // the uneven one. Each falls back to the configured even or uneven color
                        // when no class style exists.
                        if (((i) % 2) == 0)
                        {
                            if (HasEvenRowStyle())
                            {
                                StrApp.Add2Str(" class=\"", this.m_sEvenRowClass);
                            }
                            else
                            {
                                StrApp.Add2Str(" bgcolor=\"", this.m_sEvenColor);
                            }
                        }
                        else
                        {
                            if (HasUnEvenRowStyle())
                            {
                                StrApp.Add2Str(" class=\"", this.m_sUnEvenRowClass);
                            }
                            else
                            {
                                StrApp.Add2Str(" bgcolor=\"", this.m_sUnEvenColor);
                            }
                        }
                        StrApp.Add2Str("\">", "\r\n");

                        // time interval value
                        StrApp.AddStr("          <td>");
                        // The interval is written only when a time range exists, which matches the
                        // 0 bounds chosen above.
                        if (currentProblematicTimeFrame.GetTimeRangeRecord() != null)
                        {
                            timeFrameSpanStart = TimeSpan.FromSeconds(timeFrameStart);
                            timeFrameSpanEnd = TimeSpan.FromSeconds(timeFrameEnd);
                            StrApp.AddStr(timeFrameSpanStart.ToString() + "-" + timeFrameSpanEnd.ToString());
                        }
                        StrApp.Add2Str("</td>", "\r\n");
                        // average exceed ratio value
                        StrApp.AddStr("          <td>");
                        if (Double.IsPositiveInfinity(currentProblematicTimeFrame.GetAvgExceedingRatio()))
                        {
                            StrApp.AddStr(LraConstants.Units.LraConstants.POSITIVE_INFINITY_STRING);
                        }
                        else
                        {
                            if (Double.IsNegativeInfinity(currentProblematicTimeFrame.GetAvgExceedingRatio()))
                            {
                                StrApp.AddStr(LraConstants.Units.LraConstants.NEGATIVE_INFINITY_STRING);
                            }
                            else
                            {
                                // Finite ratios are rounded to two decimals here, so 1.236 shows
                                // as 1.24, while the grid path shows 1.236.
                                StrApp.AddStr(SysUtils.FloatToStr(System.Math.Round(currentProblematicTimeFrame.GetAvgExceedingRatio(), 2)));
                            }
                        }
                        StrApp.Add2Str("</td>", "\r\n");
                        // max exceed ratio value
                        StrApp.AddStr("          <td>");
                        if (Double.IsPositiveInfinity(currentProblematicTimeFrame.GetMaxExceedingRatio()))
                        {
                            StrApp.AddStr(LraConstants.Units.LraConstants.POSITIVE_INFINITY_STRING);
                        }
                        else
                        {
                            if (Double.IsNegativeInfinity(currentProblematicTimeFrame.GetMaxExceedingRatio()))
                            {
                                StrApp.AddStr(LraConstants.Units.LraConstants.NEGATIVE_INFINITY_STRING);
                            }
                            else
                            {
                                StrApp.AddStr(SysUtils.FloatToStr(System.Math.Round(currentProblematicTimeFrame.GetMaxExceedingRatio(), 2)));
                            }
                        }
                        StrApp.Add2Str("</td>", "\r\n");
                        StrApp.Add2Str("        </tr>", "\r\n");
                    }
                }
                // The configured ending line is added at the end of this nested table too, the
                // same way as in the main table tail.
                if (!string.IsNullOrEmpty(this.m_TableEndingLine))
                {
                    StrApp.Add2Str("        <tr>", "\r\n");
                    StrApp.Add2Str(this.m_TableEndingLine, "\r\n");
                    StrApp.Add2Str("        </tr>", "\r\n");
                }
                StrApp.Add2Str("      </table>", "\r\n");
                StrApp.Add2Str("    </td>", "\r\n");
                StrApp.Add2Str("  </tr>", "\r\n");
                result = StrApp.GetString();
                StrApp.Free();
            }
            return result;
        }

        /// <summary>
        /// Caption row placed above a transaction's time-frame rows in the grid. Its first cell is
        /// empty to match the empty first cell of each frame row.
        /// </summary>
        internal string[] GetSecondaryHeaderStringsLine()
        {
            string[] result;
            string[] lvAr = null;
            lvAr = new string[4];
            lvAr[0] = SysUtils.EmptyStr;
            lvAr[1] = LraConstants.Units.LraConstants.TIME_INTERVAL;
            lvAr[2] = LraConstants.Units.LraConstants.AVG_EXCEEDING_RATIO;
            lvAr[3] = LraConstants.Units.LraConstants.MAX_EXCEEDING_RATIO;
            result = lvAr;
            return result;
        }

        /// <summary>
        /// Adds a 10-pixel spacer row and a right-aligned row holding the Analyze button. The
        /// button's handler looks up WorstTxTable, so it only works on a page that also contains
        /// the head section. The flag argument does not change the output.
        /// </summary>
        internal string GenerateActionButtonsSection(bool bForHTMLReport)
        {
            TStrAppender StrApp;
            StrApp = new TStrAppender(false);
            StrApp.Add2Str("      <tr>", "\r\n");
            StrApp.Add2Str("        <td height=\"10px\">", "\r\n");
            StrApp.Add2Str("        </td>", "\r\n");
            StrApp.Add2Str("      </tr>", "\r\n");
            StrApp.Add2Str("      <tr>", "\r\n");

            StrApp.Add2Str("        <td align=\"right\" colspan=\"10\">", "\r\n");
            // The button's caption is the SLA selector analyze constant, and its click result is
            // what the handler returns.
            StrApp.AddStr("          <INPUT class=\"basic_selection_component\" style=\"width: 130px;\" id=\"AnalyzeTransactionBtnFromWorstTx\" type=\"button\" value=\"" + LraConstants.Units.LraConstants.SLA_SELECTOR_ANALYZE + "\" onClick=\"return InvokeFlowForProblematicSection(document.getElementById('WorstTxTable'));\">");
            StrApp.Add2Str("</INPUT>", "\r\n");
            StrApp.Add2Str("        </td>", "\r\n");
            StrApp.Add2Str("      </tr>", "\r\n");
            string result = StrApp.GetString();
            StrApp.Free();
            return result;
        }

        /// <summary>
        /// Turns percentile mode on unless some record has a nonzero failure ratio. An empty
        /// collection therefore leaves percentile mode on. The header and row builders read the
        /// flag it leaves.
        /// </summary>
        internal void CalculatePercentileMode(ArrayList txDataCollection)
        {
            this.m_IsPercentileRuleMode = true;
            int i;
            for (i = 0; i < txDataCollection.Count; i++)
            {
                // Every item must be an ITxSLADataRecord: the `as` cast gives null for anything
                // else, and calling GetFailureRatio on it then throws. The loop stops at the first
                // nonzero ratio.
                if ((txDataCollection[i] as SLAPerformanceSummaryInf.ITxSLADataRecord).GetFailureRatio() != 0)
                {
                    this.m_IsPercentileRuleMode = false;
                    break;
                }
            }
        }

        public TLra_WorstTxField(LraSummaryData.TLra_SummaryLine AOwner):base(AOwner)
        {
        }

        /// <summary>
        /// This field loads nothing ahead of time and always reports success. Its data is fetched
        /// from the SLA supervisor when output is rendered.
        /// </summary>
        public override LRTypes.TReturnCodes GetData()
        {
            LRTypes.TReturnCodes result;
            result = LRTypes.TReturnCodes.RC_SUCCESS;
            return result;
        }

        /// <summary>
        /// Loads the base settings and then this field's display settings. Defaults apply when a
        /// key is absent: per-cell header classes on, no ending line and five transactions. The
        /// keys must match those written by SaveToFile.
        /// </summary>
        public override void ReadFormFile(Borland.Vcl.TCustomIniFile IniFile,string  Section)
        {
            base.ReadFormFile(IniFile,Section);
            this.m_ClassHeaderPerTD = IniFile.ReadBool(Section,"HeaderClassPerTD",true);
            this.m_sHeadrColor = IniFile.ReadString(Section,"HeadrColor","330066");
            this.m_TableEndingLine = IniFile.ReadString(Section,"TEndingline","");
            this.m_sEvenColor = IniFile.ReadString(Section,"EvenColor","CCCC99");
            this.m_sUnEvenColor = IniFile.ReadString(Section,"UnEvenColor","EFEFDF");
            // m_NumProblematicTx limits how many transactions GetHTMLFormat requests from the
            // supervisor.
            this.m_NumProblematicTx = IniFile.ReadInteger(Section,"numTx",5);
        }

        /// <summary>
        /// Writes the same keys that ReadFormFile reads, after the base settings, so a save
        /// followed by a load restores these values.
        /// </summary>
        public override void SaveToFile(MyIniFiles.TMyMemIniFile IniFile,string  Section)
        {
            base.SaveToFile(IniFile,Section);
            IniFile.WriteBool(Section,"HeaderClassPerTD",this.m_ClassHeaderPerTD);
            IniFile.WriteString(Section,"HeadrColor",this.m_sHeadrColor);
            IniFile.WriteString(Section,"TEndingline",this.m_TableEndingLine);
            IniFile.WriteString(Section,"EvenColor",this.m_sEvenColor);
            IniFile.WriteString(Section,"UnEvenColor",this.m_sUnEvenColor);
            IniFile.WriteInteger(Section,"numTx",this.m_NumProblematicTx);
        }

        /// <summary>
        /// Produces the HTML for this field. With no aggregation engine or no valid transaction
        /// rules it writes a single message row; with an empty container, a no-faulty-transactions
        /// row; with a null collection, an empty string. Otherwise it writes the full table.
        /// </summary>
        public override string GetHTMLFormat(bool bForHTMLReport,string inPath,[System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool bWordReport)
        {
            string result;
            TStrAppender StrApp;
            ArrayList TxDataCollection;
            SLASupervisorInf.TSLaSupervisorAbstract SLASupervisor;
            LraResult.TLra_Result lvar_ResultObject;
            SLAAggregationEngineInf.ISLAAggregationEngine SLAAggregationEngine;
            SLAPerformanceSummaryInf.ISLATxPerformanceContainer SLAPerformanceContainer;
            string actionButtonsSection;
            string headSection;
            string tailSection;
            string transactionsSection;
            bool hasTransactions = false;
            lvar_ResultObject = this.GetResultObject();
            SLASupervisor = lvar_ResultObject.SLASupervisor;
            // A null supervisor leaves both the engine and the container null, and the first check
            // below then catches the null engine.
            SLAAggregationEngine = SLASupervisor == null ? null : SLASupervisor.GetAggregationEngine();
            // The container is asked for at most m_NumProblematicTx transactions. If the returned
            // object is not an ISLATxPerformanceContainer, the `as` cast gives null.
            SLAPerformanceContainer = SLASupervisor == null ? null : SLASupervisor.GetXMostProblematicTransactions(this.m_NumProblematicTx) as SLAPerformanceSummaryInf.ISLATxPerformanceContainer;

            // Check if there is no valid transactions
            if (((SLAAggregationEngine == null) || (SLAAggregationEngine.GetNumberOfValidTransactionsRules() <= 0)))
            {
                StrApp = new TStrAppender(false);
                StrApp.Add2Str("      <tr>", "\r\n");
                StrApp.Add2Str("        <td><b>", "\r\n");
                StrApp.Add2Str(LraConstants.Units.LraConstants.SLA_NO_VALID_TX_AVALIABLE, "\r\n");
                StrApp.Add2Str("        </b></td>", "\r\n");
                StrApp.Add2Str("      </tr>", "\r\n");
                result = StrApp.GetString();
                StrApp.Free();
            }
            else
            {
                //if there is no faulty transaction, add a msg
                if (SLAPerformanceContainer.IsEmpty())
                {
                    StrApp = new TStrAppender(false);
                    StrApp.Add2Str("      <tr>", "\r\n");
                    StrApp.Add2Str("        <td><b>", "\r\n");
                    StrApp.Add2Str(LraConstants.Units.LraConstants.SLA_NO_FAULTY_TX_AVAILABLE, "\r\n");
                    StrApp.Add2Str("        </b></td>", "\r\n");
                    StrApp.Add2Str("      </tr>", "\r\n");
                    result = StrApp.GetString();
                    StrApp.Free();
                }
                else
                {
                    // This collection is what the percentile-mode check and the transaction rows
                    // are built from.
                    TxDataCollection = SLAPerformanceContainer.TxSLADataCollection;
                    if (TxDataCollection == null)
                    {
                        result = "" + "";
                    }
                    else
                    {
                        // The mode must be set before the head section is built, because both the
                        // header captions and the rows depend on it.
                        CalculatePercentileMode(TxDataCollection);
                        headSection = CreateBasicTableHeadSection();
                        tailSection = CreateBasicTableTailSection();
                        // The transactions section sets hasTransactions through the ref argument.
                        // That value decides whether the action buttons are added.
                        transactionsSection = CreateTransactionsSection(TxDataCollection, bWordReport, ref hasTransactions);
                        // The Analyze buttons are added only for interactive output: neither the
                        // HTML-report flag nor the Word flag is set, and at least one transaction
                        // row was written.
                        if ((((bForHTMLReport) | (bWordReport)) || (!hasTransactions)))
                        {
                            actionButtonsSection = SysUtils.EmptyStr;
                        }
                        else
                        {
                            actionButtonsSection = GenerateActionButtonsSection(bForHTMLReport);
                        }
                        // The head opens the table that the transaction rows fill, the tail closes
                        // it, and the buttons follow outside the table.
                        result = headSection + transactionsSection + tailSection + actionButtonsSection;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// This field provides no Excel row. It returns false and leaves OneFiled as it was.
        /// </summary>
        public override bool GetXLFormat(ref string[] OneFiled)
        {
            bool result;
            result = false;
            return result;
        }

        /// <summary>
        /// Returns the same content as a string grid. The first row holds the column captions,
        /// followed by the rows from GetTransactionStringsLine for each transaction. With no valid
        /// rules, or no faulty transactions, it returns a single one-cell row holding the matching
        /// message.
        /// </summary>
        public string[][] GetDataAsGrid()
        {
            int i;
            int j;
            int resultsInCurTx;
            int offset;
            string[][] result = null;
            LraResult.TLra_Result lvar_ResultObject = GetResultObject();
            SLASupervisorInf.TSLaSupervisorAbstract SLASupervisor = lvar_ResultObject.SLASupervisor;
            SLAAggregationEngineInf.ISLAAggregationEngine SLAAggregationEngine = SLASupervisor == null ? null : SLASupervisor.GetAggregationEngine();
            // Always requests five transactions, whatever m_NumProblematicTx holds, so the grid
            // and the HTML can list different numbers of transactions.
            SLAPerformanceSummaryInf.ISLATxPerformanceContainer SLAPerformanceContainer = SLASupervisor == null ? null : SLASupervisor.GetXMostProblematicTransactions(5) as SLAPerformanceSummaryInf.ISLATxPerformanceContainer;
            ArrayList TxDataCollection;
            string[][] subResult;
            // Check if there is no valid transactions
            if (((SLAAggregationEngine == null) || (SLAAggregationEngine.GetNumberOfValidTransactionsRules() <= 0)))
            {
                result = new string[1][];
                result[0] = new string[1];
                result[0][0] = LraConstants.Units.LraConstants.SLA_NO_VALID_TX_AVALIABLE;
            }
            else
            {
                //if there is no faulty transaction, add a msg
                if (SLAPerformanceContainer.IsEmpty())
                {
                    result = new string[1][];
                    result[0] = new string[1];
                    result[0][0] = LraConstants.Units.LraConstants.SLA_NO_FAULTY_TX_AVAILABLE;
                }
                else
                {
                    TxDataCollection = SLAPerformanceContainer.TxSLADataCollection;
                    // Sets the mode before building the caption row, so the captions match the
                    // shape of the transaction rows that follow.
                    CalculatePercentileMode(TxDataCollection);
                    result = new string[1][];
                    result[0] = GetPrimaryHeaderStringsLine();
                    if (TxDataCollection != null)
                    {
                        for (i = 0; i < TxDataCollection.Count; i++)
                        {
                            resultsInCurTx = 0;
                            // resultsInCurTx is refreshed per record, but the merge below relies
                            // on the length of the returned array.
                            subResult = GetTransactionStringsLine(TxDataCollection[i] as SLAPerformanceSummaryInf.ITxSLADataRecord, ref resultsInCurTx);
                            offset = result != null ? result.Length : 0;
                            // Grows the grid and copies in the new rows. For example, after the
                            // caption row (length 1), a record with two time frames adds 4 rows
                            // (length 5), and a record without frames adds 1 (length 6).
                            System.Array.Resize(ref result, offset + (subResult != null ? subResult.Length : 0));
                            for (j = offset; j < result.Length; j++)
                            {
                                result[j] = subResult[j - offset];
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes one header cell with the given caption. It follows the same class-or-no-class
        /// rule as the name columns but sets no width.
        /// </summary>
        private static void AddHeaderCaptionCell(TLra_WorstTxField Self, TStrAppender StrApp, string  aCaption)
        {
            StrApp.AddStr("    <td");

            if (Self.m_ClassHeaderPerTD)
            {
                StrApp.Add2Str(" vAlign=\"top\"><span class=\"Verdana2\">", aCaption);
            }
            else
            {
                StrApp.Add2Str(" class=\"" + Self.m_sHeaderRowClass + "\" vAlign=\"top\"><span class=\"Verdana2\">", aCaption);
            }
            StrApp.Add2Str("</span></td>", "\r\n");
        }

        /// <summary>
        /// Named constructor that the il factory's two-argument Create uses; the owner and name go
        /// to the base field.
        /// </summary>
        public TLra_WorstTxField(TLra_SummaryLine   AOwner,string  Name):base(AOwner,Name)
        {
        }

        /// <summary>
        /// Parameterless constructor used by the il factory's no-argument Create.
        /// </summary>
        public TLra_WorstTxField()
        {
        }

    }
}
