/*
 * Adds an SLA status column to a multi-graph summary field, both in the cell text grid and in the
 * HTML table. Each row's result object supplies an SLA supervisor, and a rule named measurement,
 * underscore, row key is looked up there. Its pass, fail or no-data status becomes a text value or
 * an LED image cell. In cell text the SLA column sits at m_SLAColumn, and the columns after it
 * read their data one position to the left. In HTML the status cell follows the link column, or
 * the column before m_SLAColumn when there is no link column, and header calls count cells so the
 * ending line's colspan matches.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Borland.Vcl.Units;
using SLAState = SLARulesInf.TRulesStatusEnum;
namespace LraSummaryData
{
	[Borland.Delphi.TUnitNameAttribute("LraSummaryData")]
	public partial class TLra_SLAMultiGraphField : TLra_MultiGraphField
	{

		/// <summary>
		/// Picks the result object behind a row. When grouped by result, the row's column 1 value
		/// selects it; otherwise the field's single result object serves every row.
		/// </summary>
		internal LraResult.TLra_Result InternalGetResultObj(int aRow)
		{
			LraResult.TLra_Result result;
			if (GroupByResult)
			{
				result = GetResultObject(m_SelectData[aRow][1]);
			}
			else
			{
				result = GetResultObject();
			}
			return result;
		}

		/// <summary>
		/// Returns the status of the named rule for the row's result object; GetDataCellAsString
		/// uses it to fill the text SLA column.
		/// </summary>
		internal SLARulesInf.TRulesStatusEnum GetSLAStateForElement(int aRow, string msrName)
		{
			SLARulesInf.TRulesStatusEnum result;
			SLAState st;
			LraResult.TLra_Result res;

			res = this.InternalGetResultObj(aRow);
			SLASupervisorInf.TSLaSupervisorAbstract sup = res.SLASupervisor;

			SLARulesInf.ISLARuleResult rs;
			// A missing supervisor or rule result is shown as no data rather than failure.
			rs = sup == null ? null : sup.GetRuleResultByName(msrName);
			if (null == rs)
			{
				st = SLAState.rsNoData;
			}
			else
			{
				st = rs.GetStatus();
			}

			result = st;
			return result;
		}

		/// <summary>
		/// Builds one HTML table cell holding an LED image for the rule's status, with the tooltip
		/// text taken from a resource string.
		/// </summary>
		internal string GetSLAIndicatorStr(int aRow,  string ruleMsr, bool isLink)
		{
			string result = "";
			SLARulesInf.TRulesStatusEnum slaRuleState;
			LraResult.TLra_Result res;
			SLASupervisorInf.TSLaSupervisorAbstract sup;

			res = InternalGetResultObj(aRow);
			sup = res.SLASupervisor;

			SLARulesInf.ISLARuleResult rs;
			rs = sup == null ? null : sup.GetRuleResultByName(ruleMsr);
			if (null == rs)
			{
				slaRuleState = SLAState.rsNoData;
			}
			else
			{
				slaRuleState = rs.GetStatus();
			}

			GeneralClasses.TStrAppender app = new GeneralClasses.TStrAppender(false);
			app.AddStr("<td>");
			if (isLink)
			{
				// The link target is slarules: followed by the rule name after StringReplace drops
				// spaces.
				app.Add2Str("<a href=\"slarules:", SysUtils.StringReplace(ruleMsr, " ", "", (Borland.Vcl.TReplaceFlags)3));
				app.AddStr("\">");
			}
			// A status other than pass, fail or no data adds no image start tag.
			switch (slaRuleState)
			{
				case SLAState.rsPass:
					app.Add2Str("<img src=\"", "led_ok.gif");
					break;

				case SLAState.rsFail:
					app.Add2Str("<img src=\"", "led_error.gif");
					break;

				case SLAState.rsNoData:
					app.Add2Str("<img src=\"", "led_no_data.gif");
					break;
			}
			app.Add2Str("\" alt=\"", Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SLA_LEDS_TOOLTIP"));
			app.Add2Str("\" border=0></a>", "\r\n");
			app.AddStr("</td>");

			result = app.GetString();
			return result; ;
		}

		/// <summary>
		/// HTML_SLAColumn calls this for each row, so the rule name used in HTML can differ from
		/// m_SLARuleMeasurement, which the text cells use.
		/// </summary>
		internal string GetSlaMeasurement(int aRow)
		{
			string result;
			ArrayList rules;
			SLARulesInf.ISLARuleInfo rule;
			LraResult.TLra_Result res;
			SLASupervisorInf.TSLaSupervisorAbstract sup;

			res = InternalGetResultObj(aRow);
			sup = res.SLASupervisor;

			// Only the first aggregated rule supplies the measurement; with none, or no supervisor,
			// the configured measurement is used.
			rules = sup == null ? new ArrayList() : sup.GetAggregationEngine().GetTxAvailableAggregatedRules();
			if (rules.Count > 0)
			{
				rule = (SLARulesInf.ISLARuleInfo)rules[0];
				result = rule.GetDefinition().GetMeasurement();
			}
			else
			{
				result = m_SLARuleMeasurement;
			}
			return result;
		}

		public TLra_SLAMultiGraphField(TLra_SummaryLine AOwner) : 
			base(AOwner)
		{
		}

		public TLra_SLAMultiGraphField(TLra_SummaryLine AOwner, string Name) : 
			base(AOwner, Name)
		{
		}

		public TLra_SLAMultiGraphField() : 
			base()
		{
		}

		[System.ComponentModel.Browsable(false)]
		public int SLAColumn
		{
			get
			{
				int result = this.m_SLAColumn;
				return result;
			}
			set
			{
				this.m_SLAColumn = value;
			}
		}

		public override void ReadFormFile(Borland.Vcl.TCustomIniFile IniFile, string Section)
		{
			base.ReadFormFile(IniFile, Section);
			// A missing key gives -1, meaning no SLA column, so every Col of 1 or more takes the
			// plain numeric path in GetDataCellAsString.
			this.m_SLAColumn = IniFile.ReadInteger(Section, "SLAColumn", -1);
		}

		public override void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, string Section)
		{
			base.SaveToFile(IniFile, Section);
			((Borland.Vcl.TCustomIniFile)IniFile).WriteInteger(Section, "SLAColumn", m_SLAColumn);
		}

		/// <summary>
		/// Example with m_SLAColumn 2 and measurement Resp: Col 1 parses SelectData[Row][1], Col 2
		/// gives the status of rule Resp_ plus SelectData[Row][0], and Col 3 parses
		/// SelectData[Row][2]. Row 0 holds headers and is returned unparsed.
		/// </summary>
		public override string GetDataCellAsString(int Row, int Col)
		{
			SLARulesInf.TRulesStatusEnum slaRuleState;
			string result;
			if (Col == 0)
			{
				result = this.SelectData[Row][Col];
			}
			else
			{
				// Col is at least 1 here, so an m_SLAColumn of -1 never matches.
				if (Col == this.m_SLAColumn && !string.IsNullOrEmpty(m_SLARuleMeasurement))
				{
					if (Row == 0)
					{
						result = "SLA Status";
					}
					else
					{
						slaRuleState = GetSLAStateForElement(Row, m_SLARuleMeasurement + "_" + SelectData[Row][0]);

						result = FormatSLAStatusAsString(slaRuleState);
					}
				}
				else
				{
					if ((this.m_SLAColumn >= 0 && Col > this.m_SLAColumn && !string.IsNullOrEmpty(m_SLARuleMeasurement)))
					{
						if (Row == 0)
						{
							result = this.SelectData[Row][Col - 1];
						}
						else
						{
							// SelectData has no SLA column, so later columns read one position
							// left. The thousands separator is removed before parsing, so with a
							// comma separator 1,234.5 becomes 1234.5. NaN is passed as the
							// fallback value.
							string v = SysUtils.StringReplace(SelectData[Row][Col - 1], SysUtils.ThousandSeparator.ToString(), "", (Borland.Vcl.TReplaceFlags)1);
							result = FormatFloatAsString(Lra_Functions.Units.Lra_Functions.MyStrToFloat(v, Double.NaN));
						}
					}
					else
					{
						if (Row == 0)
						{
							result = this.SelectData[Row][Col];
						}
						else
						{
							string s = SysUtils.StringReplace(SelectData[Row][Col], SysUtils.ThousandSeparator.ToString(), "", (Borland.Vcl.TReplaceFlags)1);
							result = FormatFloatAsString(Lra_Functions.Units.Lra_Functions.MyStrToFloat(s, Double.NaN));
						}
					}
				}
			}			
			return result;
		}

		protected internal override string HTML_GetHeaderColumn(int aColIndex, bool bForHTMLReport)
		{
			string result;
			bool display;

			result = base.HTML_GetHeaderColumn(aColIndex, bForHTMLReport);

			int linkColIndex;
			if (bForHTMLReport)
				linkColIndex = -1;
			else
				linkColIndex = m_ColAsLink;

			// For HTML reports the link column is ignored and placement depends only on
			// m_SLAColumn. For example, with no link column and m_SLAColumn 3, the SLA Status
			// header follows column 2.
			display = (aColIndex == linkColIndex
				|| ((linkColIndex == -1)
				&& (aColIndex == m_SLAColumn - 1)));
			// Counts the base header cell; FnumOfCellsInRow later sets the ending line's colspan,
			// so every emitted header cell has to be counted.
			this.FnumOfCellsInRow++;


			if (display && !string.IsNullOrEmpty(m_SLARuleMeasurement))
			{
				string st = "Status";
				result = result + "<td id=\"" + st + "\" class=\"table_header\" vAlign=\"top\" width=\"80\">";
				result = result + "<span class=\"Verdana2\">";
				this.FnumOfCellsInRow++;
				result = result + "SLA Status";
				result = result + "</span></td>";
			}
			return result;
		}

		protected internal override string HTML_EndingLine()
		{
			string result;
			result = "";
			if (!string.IsNullOrEmpty(m_TableEndingLine))
			{
				// The colspan is widened to the counted cells, including the extra SLA header,
				// only when an ending line is configured.
				this.UpdateTableEndingLineColspan(this.FnumOfCellsInRow);
				result = base.HTML_EndingLine();
			}
			return result;
		}

		protected internal override string HTML_GetNormalColumn(bool bForHTMLReport, int aRow, int aCol, int aColAsLink)
		{
			string result = base.HTML_GetNormalColumn(bForHTMLReport, aRow, aCol, aColAsLink);
			result = result + this.HTML_SLAColumn(aCol, aRow, aColAsLink);
			return result;
		}

		protected internal override string HTML_GroupColumn(int aCol, int aRow, int aStartIndex, int aStopIndex, bool bForHTMLReport, string inPath, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool bWordReport)
		{
			string result = base.HTML_GroupColumn(aCol, aRow, aStartIndex, aStopIndex, bForHTMLReport, inPath, bWordReport);
			// Group rows test the SLA placement against aCol - 1 rather than aCol.
			result = result + this.HTML_SLAColumn(aCol - 1, aRow, GetColAsLink(bForHTMLReport));
			return result;
		}

		protected internal override string HTML_GroupHeaderColumn(int aCol, [System.Runtime.InteropServices.In] string aHideID, int aStartIndex, int aStopIndex, bool bForHTMLReport, string inPath, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool bWordReport)
		{
			string result = base.HTML_GroupHeaderColumn(aCol, aHideID, aStartIndex, aStopIndex, bForHTMLReport, inPath, bWordReport);
			// Group headers look up the rule through the group's first row, aStartIndex.
			result = result + this.HTML_SLAColumn(aCol, aStartIndex, GetColAsLink(bForHTMLReport));
			return result;
		}

		protected internal string HTML_SLAColumn(int aCol, int aRow, int aColAsLink)
		{
			bool display;
			string result = "";
			string ruleMeas;
			string cellTxt;

			// Uses the same placement test as HTML_GetHeaderColumn, so that data cells line up
			// under the SLA Status header.
			display = (aCol == aColAsLink
				|| ((aColAsLink == -1)
				&& (aCol == m_SLAColumn - 1)));

			ruleMeas = GetSlaMeasurement(aRow);
			// On the link column the indicator is built as a link; elsewhere it appears only where
			// display holds. A row with no measurement adds nothing.
			if (aCol == aColAsLink)
			{
				if (!string.IsNullOrEmpty(ruleMeas))
				{
					cellTxt = GetSLAIndicatorStr(aRow, ruleMeas + "_" + m_SelectData[aRow][0], true);
					result += cellTxt + "\r\n";
				}
			}
			else
			{
				if (display && !string.IsNullOrEmpty(ruleMeas))
				{
					cellTxt = GetSLAIndicatorStr(aRow, ruleMeas + "_" + m_SelectData[aRow][0], false);
					result += cellTxt + "\r\n";
				}
			}
			return result;
		}

		#region Nested Types

		/// <summary>
		/// Class-information object for this field type. The static constructor builds the single
		/// Instance, the instance constructor links it to the parent's class information, and each
		/// Create overload calls the matching field constructor.
		/// </summary>
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]

		public class ib : TLra_MultiGraphField.ht
		{

			public static new readonly ib Instance;

			static ib()
			{
				Instance = new TLra_SLAMultiGraphField.ib();
			}

			public ib()
			{
				this.FInstanceTypeHandle = typeof(LraSummaryData.TLra_SLAMultiGraphField).TypeHandle;
				this.FClassParent = TLra_MultiGraphField.ht.Instance;
			}

			public override object Create(TLra_SummaryLine AOwner)
			{
				object result = new LraSummaryData.TLra_SLAMultiGraphField(AOwner);
				return result;
			}

			public virtual object Create(TLra_SummaryLine AOwner, string Name)
			{
				object result = new LraSummaryData.TLra_SLAMultiGraphField(AOwner, Name);
				return result;
			}

			public virtual object Create()
			{
				object result = new LraSummaryData.TLra_SLAMultiGraphField();
				return result;
			}
		}
		#endregion

	}
}
