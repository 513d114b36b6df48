/*
 * Builds a summary table by joining the data of several graphs and renders it as HTML. There is
 * one chart-data object per graph template in m_DataObjects. SetDataSource creates these objects
 * and the metadata module. ApplySummaryFilter may raise m_NeedReSelect. GetData consumes that
 * flag, refreshes the graphs, and swaps the real table names for the Table{n} placeholders in the
 * joined SQL. It runs the SQL and copies the result into m_SelectData, whose row 0 always holds
 * the column headers. GetHTMLFormat then turns m_SelectData into flat rows or into groups keyed by
 * the first column. ReadFormFile and SaveToFile keep the settings and cached rows in an ini
 * section.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Analysis.ApiDL;
using System.Data;
using GeneralClasses;

namespace LraSummaryData
{
	/// <summary>
	/// Summary by Multi Graph
	/// </summary>
	[TUnitName("LraSummaryData")]
	public partial class TLra_MultiGraphField : TLra_SummaryField, IDisposable
	{
		/// <summary>
		/// Rebuilds m_SelectData from the query result. Row 0 gets the headers: the table's column
		/// names if aUseTableTitles, otherwise m_HeadrsNames. Each later row is one result row.
		/// Empty cells get m_ValuesToComplete. Float columns go through FixFormat while
		/// m_FixedFormatInConvertDataToArray is set. With m_EliminateEmpty, a row is kept only if
		/// fewer than r-1 of its cells were empty. A row with at most one real value is dropped.
		/// </summary>
		protected internal void ConvertDataToArray(DataTableHelper aDataTable, [DefaultParameterValue(false)] bool aUseTableTitles)
		{
			this.m_SelectData = null;
			int a, b, e, i;
			int n = aDataTable.Rows.Count;
			int r = aDataTable.Columns.Count;
			// One extra row is allocated to hold the header row ahead of the n data rows.
			System.Array.Resize(ref this.m_SelectData, n + 1);
			{
				int a_ = 0;
				string[][] _ = this.m_SelectData;
				int _1 = (_ != null ? _.Length : 0) - 1;
				a = a_;
				if (_1 >= a)
				{
					_1++;
					do
					{
						// Every row, the header row included, is sized to the result's column
						// count r, not to the number of stored header names.
						System.Array.Resize(ref this.m_SelectData[a], r);
						++a;
					}
					while(a != _1);
				}
			}
			if (aUseTableTitles)
			{
				int a_ = 0;
				int _ = aDataTable.Columns.Count - 1;
				a = a_;
				if (_ >= a)
				{
					_++;
					do
					{
						this.m_SelectData[0][a] = aDataTable.Columns[a].ColumnName;
						++a;
					}
					while(a != _);
				}
			}
			else
			{
				int a_ = 0;
				int _ = this.m_HeadrsNames.Count - 1;
				a = a_;
				if (_ >= a)
				{
					_++;
					do
					{
						// Stored header names are placed by position, so header i labels result
						// column i.
						this.m_SelectData[0][a] = this.m_HeadrsNames.get_Strings(a);
						++a;
					}
					while(a != _);
				}
			}
			if (this.m_EliminateEmpty)
			{
				// x is the next write slot. It only advances for rows that are kept, so a rejected
				// row is overwritten by the next one.
				int x = 1;
				int a_ = 0;
				int _ = aDataTable.Rows.Count - 1;
				b = a_;
				if (_ >= b)
				{
					_++;
					do
					{
						int s = 0;
						int a__ = 0;
						int _1 = aDataTable.Columns.Count - 1;
						a = a__;
						if (_1 >= a)
						{
							_1++;
							do
							{
								string y = aDataTable.AsString(a, b);
								if (!string.IsNullOrEmpty(y))
								{
									if (aDataTable.IsFloatType(a) && this.m_FixedFormatInConvertDataToArray)
									{
										this.m_SelectData[x][a] = this.FixFormat(y);
									}
									else
									{
										this.m_SelectData[x][a] = y;
									}
								}
								else
								{
									this.m_SelectData[x][a] = this.m_ValuesToComplete;
									++s;
								}
								++a;
							}
							while(a != _1);
						}
						// Example: with r = 4 columns, a row with 3 empty cells has s = 3, and 3 <
						// 3 fails, so the row is dropped. A row with 2 empty cells is kept.
						if (s < r - 1)
						{
							++x;
						}
						++b;
					}
					while(b != _);
				}
				// Trims the array to the header plus the kept rows. Slots filled by rejected rows
				// fall off the end.
				System.Array.Resize(ref this.m_SelectData, x);
			}
			else
			{
				// Without filtering, target row b (1..n) is read from source row b-1, so the row
				// numbers stay one ahead of the table's.
				int a_ = 1;
				int _ = aDataTable.Rows.Count;
				b = a_;
				if (_ >= b)
				{
					_++;
					do
					{
						int a__ = 0;
						i = aDataTable.Columns.Count - 1;
						a = a__;
						if (i >= a)
						{
							i++;
							do
							{
								string y = aDataTable.AsString(a, b - 1);
								if (!string.IsNullOrEmpty(y))
								{
									if (aDataTable.IsFloatType(a) && this.m_FixedFormatInConvertDataToArray)
									{
										this.m_SelectData[b][a] = this.FixFormat(y);
									}
									else
									{
										this.m_SelectData[b][a] = y;
									}
								}
								else
								{
									this.m_SelectData[b][a] = this.m_ValuesToComplete;
								}
								++a;
							}
							while(a != i);
						}
						++b;
					}
					while(b != _);
				}
			}
		}

		/// <summary>
		/// Returns the module created by SetDataSource. It is null before that call and after
		/// FreeDataSources or Dispose.
		/// </summary>
		protected internal metadata.TLra_MetadataDataModule MetaDataModule
		{
			get
			{
				metadata.TLra_MetadataDataModule result = this.m_MetadataDataModule;
				return result;
			}
		}

		/// <summary>
		/// Sets the defaults that ReadFormFile may later override. m_ColAsLink = -1 matches no
		/// column index, so no column is rendered as a link. Empty-row elimination and repository
		/// use start on.
		/// </summary>
		protected internal override void Initialize(TLra_SummaryLine AOwner)
		{
			base.Initialize(AOwner);
			this.m_GroupByResultHeaderFunctions = new TLra_MultyGraphGroupHeaderFunctions();
			this.m_Type = (int)TLra_SummaryFieldType.Lra_MultiGraph;
			this.m_TemplateNames = new TStringList();
			this.m_TemporaraySelects = new TStringList();
			this.m_GraphsTableNames = new TStringList();
			this.m_HeadrsNames = new TStringList();
			this.m_NumberOfGraphs = 0;
			this.m_SelectData = null;
			this.m_MetadataDataModule = null;
			this.m_LocalChartFactory = null;
			this.m_ColAsLink = (-1);
			this.m_NeedReSelect = false;
			this.m_EliminateEmpty = true;
			this.m_UseRepos = true;
			this.m_ClassHeaderPerTD = true;
			this.m_FixedFormatInConvertDataToArray = true;
		}

		/// <summary>
		/// Fills the empty colspan placeholder in m_TableEndingLine with num, matched without
		/// regard to case. For example, num = 5 turns colspan="" into colspan="5". After the first
		/// call the placeholder is gone, so later calls change nothing.
		/// </summary>
		protected internal void UpdateTableEndingLineColspan(int num)
		{
			string a = "colspan=\"\"";
			string b = string.Concat("colspan=\"", SysUtils.IntToStr(num), "\"");
			this.m_TableEndingLine = SysUtils.StringReplace(this.m_TableEndingLine, a, b, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
		}

		/// <summary>
		/// Empties every slot of m_DataObjects but keeps the array length, so SetDataSource can
		/// refill it by index. Before freeing a slot it checks whether a graph table name is stored
		/// at that index. If so, and the object now points at a different table, the object's own
		/// table is removed from the database.
		/// </summary>
		protected internal void ClearDataObjects()
		{
			int i = 0;
			{
				int a = i;
				LraChartData.TLra_ChartData[] _ = this.m_DataObjects;
				int _1 = (_ != null ? _.Length : 0) - 1;
				if (_1 >= a)
				{
					_1++;
					do
					{
						if (a < this.m_GraphsTableNames.Count)
						{
							if (this.m_DataObjects[a] != null)
							{
								if (this.m_GraphsTableNames.get_Strings(a) != this.m_DataObjects[a].DataObj.CurrentTable)
								{
									this.m_DataObjects[a].RemoveFromDataBase();
								}
							}
						}
						this.m_DataObjects[a]?.Free();
						this.m_DataObjects[a] = null;
						++a;
					}
					while(a != _1);
				}
			}
		}

		/// <summary>
		/// In grouped mode the result name is added as a group-by dimension, and only once.
		/// Otherwise the data is filtered to this result's file name, with any directory part
		/// removed.
		/// </summary>
		protected internal void AddFilterOrGroupByResult(LraChartData.TLra_ChartData aData)
		{
			if (this.m_GroupByResult)
			{
				groupbydata.TLra_GroupByData groupBy = aData.GetGroupByObject();
				if (groupBy != null && !(groupBy.IsDimensionExists("Result Name")))
				{
					groupBy.AddGroupByItem("Result Name");
				}
			}
			else
			{
				aData.AddDiscreteFilter("Result Name", SysUtils.ExtractFileName(this.ResultObject.ResultName), true, false);
			}
		}

		/// <summary>
		/// Splits the rows after the header into runs of consecutive rows that share a first-column
		/// value, and emits each run through HTML_GroupedRow. Example: keys X,X,Y,Y in rows 1–4
		/// (array length 5). At b=1, a reaches 2 and the key changes to Y, so a becomes 1 and the
		/// group is rows 1..2. At b=3, a reaches 2 and hits the end, so a = 4-3 = 1 and the group
		/// is rows 3..4. Then b=5 ends the loop.
		/// </summary>
		protected internal string GetGroupedByResultHTML(bool bForHTMLReport, string inPath, [DefaultParameterValue(false)] bool bWordReport)
		{
			int a, b;
			TStrAppender appender = new TStrAppender(false);
			string __result;
			try
			{
				string beforeString = null;
				// The CSV link appears only in the interactive view (neither HTML nor Word
				// report), and only when there is at least one data row.
				if (!(bForHTMLReport) && !(bWordReport))
				{
					if ((this.m_SelectData != null ? this.m_SelectData.Length : 0) > 1)
					{
						appender.AddStr(this.HTML_SaveToCSV());
					}
				}
				appender.AddStr(this.HTML_GetHeaderRow(bForHTMLReport));
				// The counter restarts at 1 for each render. It numbers the rows and feeds the
				// hide IDs, so the IDs are stable for the same data.
				this.m_GroupByResultRecordCount = 1;
				b = 1;
				if ((this.m_SelectData != null ? this.m_SelectData.Length : 0) > 1)
				{
					beforeString = this.m_SelectData[1][0];
					while(b < this.m_SelectData.Length)
					{
						a = 0;
						while ((b + a) < this.m_SelectData.Length && beforeString == this.m_SelectData[b + a][0])
						{
							++a;
						}
						// The run reached the last row, so the inclusive stop offset is clamped to
						// the final index.
						if ((b + a) >= this.m_SelectData.Length)
						{
							a = (this.m_SelectData.Length - 1) - b;
						}
						else
						{
							// Picks up the next group's key, then steps back one because a counted
							// one past the last matching row.
							beforeString = this.m_SelectData[b + a][0];
							--a;
							if (a < 0)
							{
								a = 0;
							}
						}
						// The range b..b+a is inclusive at both ends. The next group starts right
						// after it.
						appender.AddStr(this.HTML_GroupedRow(b, b + a, bForHTMLReport, inPath, bWordReport));
						b = (b + a) + 1;
					}
				}
				appender.AddStr(this.HTML_EndingLine());
				__result = appender.GetString();
			}
			finally
			{
				appender.Free();
			}
			return __result;
		}

		/// <summary>
		/// Returns one aggregate per column after the first. Slot k covers m_SelectData column k+1
		/// over rows aStartIndex..aStopIndex inclusive, using the function set for index k.
		/// Thousand separators are stripped before parsing, and unparsable text counts as 0. Min
		/// and max are seeded from the first row of the range. Example: sum over "1,200" and "300"
		/// (comma as separator) gives 1500. A column with any other function stays 0.
		/// </summary>
		protected internal double[] GetTotalForGroup(int aStartIndex, int aStopIndex)
		{
			int a, b, e;
			double i;
			double[] result = null;
			string[] firstRow = this.m_SelectData[0];
			int resultLength = (firstRow != null ? firstRow.Length : 0) - 1;
			System.Array.Resize(ref result, System.Math.Max(resultLength, 0));
			string s;
			TLra_MultyGraphGroupHeaderFunction x;
			{
				int a_ = 1;
				int _ = resultLength;
				a = a_;
				if (_ >= a)
				{
					_ = _ + 1;
					do
					{
						result[a - 1] = 0.0;
						// The function lookup uses a-1, the same one-column offset as the result
						// slot. This keeps the totals indexed like the function list, not like
						// m_SelectData.
						x = this.m_GroupByResultHeaderFunctions.GetFunctionForClumn(a - 1);
						int a__ = aStartIndex;
						int _1 = aStopIndex;
						e = a__;
						if (_1 >= e)
						{
							_1 = _1 + 1;
							do
							{
								s = SysUtils.StringReplace(this.m_SelectData[e][a], SysUtils.ThousandSeparator.ToString(), "", TReplaceFlags.rfReplaceAll);
								i = SysUtils.StrToFloatDef(s, 0.0);
								switch (x)
								{
									case TLra_MultyGraphGroupHeaderFunction.ghfSum:
										result[a - 1] = result[a - 1] + i;
										break;
									case TLra_MultyGraphGroupHeaderFunction.ghfMin:
										if (e == aStartIndex || result[a - 1] > i)
										{
											result[a - 1] = i;
										}
										break;
									case TLra_MultyGraphGroupHeaderFunction.ghfMax:
										if (e == aStartIndex || result[a - 1] < i)
										{
											result[a - 1] = i;
										}
										break;
								}
								e = e + 1;
							}
							while(e != _1);
						}
						a = a + 1;
					}
					while(a != _);
				}
			}
			return result;
		}

		/// <summary>
		/// The hide ID is taken once, before the header is built, because HTML_GroupHeader
		/// increments the counter it is based on. That lets the header's toggle link and all detail
		/// rows share one ID.
		/// </summary>
		protected internal string HTML_GroupedRow(int aStartIndex, int aStopIndex, bool bForHTMLReport, string inPath, [DefaultParameterValue(false)] bool bWordReport)
		{
			string __result = "";
			string hideID = this.GetHideIDForCurrentGroup();
			__result = this.HTML_GroupHeader(hideID, aStartIndex, aStopIndex, bForHTMLReport, inPath, bWordReport) + this.HTML_GroupRow(hideID, aStartIndex, aStopIndex, bForHTMLReport, inPath, bWordReport);
			return __result;
		}

		protected internal string HTML_GroupHeader([In] string aHideID, int aStartIndex, int aStopIndex, bool bForHTMLReport, string inPath, [DefaultParameterValue(false)] bool bWordReport)
		{
			int a, b;
			string result = "";
			// The totals are kept in m_CurrentGroupTotals so that the header cells and detail
			// cells built next in this group can read them.
			this.m_CurrentGroupTotals = this.GetTotalForGroup(aStartIndex, aStopIndex);
			// The counter is at least 1 here, so HTML_OpenGroupedRow uses its grouped-header style
			// rather than the row-0 header style.
			result = this.HTML_OpenGroupedRow(this.m_GroupByResultRecordCount, true, "");
			result = result + this.HTML_OpenCloseGroupLink(aHideID);
			a = 0;
			string[] _ = this.m_SelectData[aStartIndex];
			// The loop stops one column short because the toggle cell takes the first position.
			// The header row therefore has as many cells as the detail rows, which are one empty
			// cell plus columns 1 to the end.
			b = (_ != null ? _.Length : 0) - 2;
			if (a <= b)
			{
				b++;
				do
				{
					result = result + this.HTML_GroupHeaderColumn(a, aHideID, aStartIndex, aStopIndex, bForHTMLReport, inPath, bWordReport);
					++a;
				}
				while(a != b);
			}
			result = string.Concat(result, "      </tr>", "\r\n");
			++this.m_GroupByResultRecordCount;
			return result;
		}

		/// <summary>
		/// Builds one cell of a group header. Column 0 shows the group's key. Cell aCol sits one
		/// position right of its index because of the toggle cell, so it lines up with detail
		/// column aCol+1. It shows totals slot aCol, which is that column's aggregate, or nothing
		/// when the column's function is none.
		/// </summary>
		protected internal virtual string HTML_GroupHeaderColumn(int aCol, [In] string aHideID, int aStartIndex, int aStopIndex, bool bForHTMLReport, string inPath, [DefaultParameterValue(false)] bool bWordReport)
		{
			string result = string.Concat("        <td headers=\"Lra", this.m_SelectData[0][aCol]);
			result = result + "\" style=\"white-space: nowrap;\" ";
			if (aCol > 0)
			{
				result = string.Concat(result, " align=\"", this.m_sAlign, "\"");
			}
			result = result + ">";
			string s;
			if (aCol == 0)
			{
				s = this.m_SelectData[aStartIndex][aCol];
			}
			else if (this.m_GroupByResultHeaderFunctions.GetFunctionForClumn(aCol) == TLra_MultyGraphGroupHeaderFunction.ghfNone)
			{
				s = "";
			}
			else
			{
				s = this.FormatFloatAsString(this.m_CurrentGroupTotals[aCol]);
			}
			string tempStr;
			// In the interactive view a key that passes the link condition becomes a link. Its
			// "//", "?" and "/" are swapped for marker tokens before it is placed between the
			// configured link head and tail.
			if (!(bForHTMLReport) && (aCol == 0) && this.CheckCondtionLink(s))
			{
				tempStr = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(s, "//", "###@###");
				tempStr = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(tempStr, "?", "@*$*@");
				tempStr = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(tempStr, "/", "<#SLASH#>");
				result = string.Concat(result, "        <a href=\"", this.m_LinkStringHead);
				result = string.Concat(result, tempStr, this.m_LinkStringTail);
				result = string.Concat(result, "\" span class=\"VerBluUnd7\">", s);
				result = string.Concat(result, "</td>", "\r\n");
			}
			else
			{
				result = string.Concat(result, "        <span class=\"VerBl8\">", s);
				result = string.Concat(result, "</td>", "\r\n");
			}
			return result;
		}

		/// <summary>
		/// Emits one table row for each data row in the inclusive range. Every row carries the
		/// group's hide ID so the header's toggle can show or hide them together. Each row starts
		/// with an empty cell under the toggle column and then shows columns 1 to the end. Column 0
		/// is skipped because the header already shows the key.
		/// </summary>
		protected internal string HTML_GroupRow([In] string aHideID, int aStartIndex, int aStopIndex, bool bForHTMLReport, string inPath, [DefaultParameterValue(false)] bool bWordReport)
		{
			int a, b, e;
			string result = "";
			e = aStartIndex;
			int _ = aStopIndex;
			if (e <= _)
			{
				_ = _ + 1;
				do
				{
					result = string.Concat(result, this.HTML_OpenGroupedRow(this.m_GroupByResultRecordCount, false, SysUtils.Format(" id=\"%s\" ", new object[] { aHideID})));
					result = string.Concat(result, "        <td/>", "\r\n");
					a = 1;
					string[] _1 = this.m_SelectData[e];
					b = (_1 != null ? _1.Length : 0) - 1;
					if (a <= b)
					{
						b++;
						do
						{
							result = result + this.HTML_GroupColumn(a, e, aStartIndex, aStopIndex, bForHTMLReport, inPath, false);
							++a;
						}
						while(a != b);
					}
					result = string.Concat(result, "      </tr>", "\r\n");
					++this.m_GroupByResultRecordCount;
					++e;
				}
				while(e != _);
			}
			return result;
		}

		/// <summary>
		/// Builds one detail cell. Column 1 has its file extension stripped. For a column whose
		/// group function is min or max, the cell is bolded when its text equals the formatted
		/// group total, which marks the row that holds the extreme. The function and total use
		/// index aCol-1, matching GetTotalForGroup's offset.
		/// </summary>
		protected internal virtual string HTML_GroupColumn(int aCol, int aRow, int aStartIndex, int aStopIndex, bool bForHTMLReport, string inPath, [DefaultParameterValue(false)] bool bWordReport)
		{
			string result = string.Concat("        <td headers=\"Lra", this.m_SelectData[0][aCol]);
			result = result + "\" style=\"white-space: nowrap;\" ";
			// Alignment applies only from column 2 on. Column 1, the first visible detail column,
			// keeps the default alignment.
			if (aCol > 1 && !string.IsNullOrEmpty(this.m_sAlign))
			{
				result = string.Concat(result, " align=\"", this.m_sAlign, "\"");
			}
			result = result + ">";
			string s;
			if (aCol == 0)
			{
				s = "";
			}
			else
			{
				s = this.m_SelectData[aRow][aCol];
			}
			if (aCol == 1)
			{
				s = SysUtils.ChangeFileExt(s, "");
			}
			TLra_MultyGraphGroupHeaderFunction localFunction;
			localFunction = this.m_GroupByResultHeaderFunctions.GetFunctionForClumn(aCol - 1);
			if (localFunction == TLra_MultyGraphGroupHeaderFunction.ghfMin || localFunction == TLra_MultyGraphGroupHeaderFunction.ghfMax)
			{
				string tempStr;
				tempStr = this.FormatFloatAsString(this.m_CurrentGroupTotals[aCol - 1]);
				if (tempStr == s)
				{
					s = string.Concat("<b>", s, "</b>");
				}
			}
			result = string.Concat(result, "        <span class=\"VerBl8\">", s);
			result = string.Concat(result, "</td>", "\r\n");
			return result;
		}

		/// <summary>
		/// Emits the "[-]" toggle cell. It calls the client-side toggle_records with the owner's
		/// table ID, the group's hide ID and the link element itself.
		/// </summary>
		protected internal string HTML_OpenCloseGroupLink([In] string aHideID)
		{
			string result = "";
			result = "<td style=\"white-space: nowrap;\">";
			result = string.Concat(new string[] { result, "<a span class=\"VerBluUnd7\" onClick=\"toggle_records('", this.Owner.TableID, "', '", aHideID, "', this);\""});
			result = result + "style=\"text-decoration:none;font-family:Courier New;font-size:8pt;cursor: hand;\">";
			result = result + "[-]";
			result = result + "</a>";
			result = string.Concat(result, "</td>", "\r\n");
			return result;
		}

		/// <summary>
		/// Example: field name "S1" with the counter at 4 gives "LraHideRow_S1_row_4".
		/// </summary>
		protected internal string GetHideIDForCurrentGroup()
		{
			string result = "";
			result = SysUtils.Format("LraHideRow_%s_row_%d", new object[] { this.m_sName, this.m_GroupByResultRecordCount});
			return result;
		}

		/// <summary>
		/// Produces a row with a link whose href is the fixed save_multy_graph_to_csv: prefix
		/// followed by the owner's table ID.
		/// </summary>
		protected internal string HTML_SaveToCSV()
		{
			string result = "";
			result = SysUtils.Format("<tr> <td colspan=\"3\"> <a href=\"%s\">Save this table to a CSV file<a> <td> </tr>", new object[] { string.Concat("save_multy_graph_to_csv:", this.Owner.TableID)});
			return result;
		}

		/// <summary>
		/// Returns a style attribute fragment that opens its value quote but does not close it, so
		/// every caller appends the closing quote. Row 0 uses the header class or header colour,
		/// and later rows alternate between the even and uneven styles by index. Each branch uses
		/// the class when one is defined and falls back to a bgcolor.
		/// </summary>
		protected internal string HTML_GetRowStyle(int aRowIndex)
		{
			string result = "";
			if (aRowIndex == 0)
			{
				if (this.HasHeaderRowStyle() && this.m_ClassHeaderPerTD)
				{
					result = string.Concat(" class=\"", this.m_sHeaderRowClass);
				}
				else
				{
					result = string.Concat(" bgcolor=\"", this.m_sHeadrColor);
				}
			}
			else if (aRowIndex % 2 == 0)
			{
				if (this.HasEvenRowStyle())
				{
					result = string.Concat(" class=\"", this.m_sEvenRowClass);
				}
				else
				{
					result = string.Concat(" bgcolor=\"", this.m_sEvenColor);
				}
			}
			else if (this.HasUnEvenRowStyle())
			{
				result = string.Concat(" class=\"", this.m_sUnEvenRowClass);
			}
			else
			{
				result = string.Concat(" bgcolor=\"", this.m_sUnEvenColor);
			}
			return result;
		}

		/// <summary>
		/// Grouped rows ignore position. Group headers always get the uneven style and detail rows
		/// always get the even style.
		/// </summary>
		protected internal string HTML_GetRowStyleGrouped([In] bool aIsGroupHeader)
		{
			string result = "";
			if (aIsGroupHeader)
			{
				if (this.HasUnEvenRowStyle())
				{
					result = string.Concat(" class=\"", this.m_sUnEvenRowClass);
				}
				else
				{
					result = string.Concat(" bgcolor=\"", this.m_sUnEvenColor);
				}
			}
			else if (this.HasEvenRowStyle())
			{
				result = string.Concat(" class=\"", this.m_sEvenRowClass);
			}
			else
			{
				result = string.Concat(" bgcolor=\"", this.m_sEvenColor);
			}
			return result;
		}

		/// <summary>
		/// Appends the quote that closes the value left open by HTML_GetRowStyle, then any extra
		/// attributes, such as a row id.
		/// </summary>
		protected internal string HTML_OpenRow(int aRowIndex, [In] [DefaultParameterValue("")] string aAdditionalAttributes)
		{
			string result = string.Concat("<tr ", this.HTML_GetRowStyle(aRowIndex), "\" ");
			if (!string.IsNullOrEmpty(aAdditionalAttributes))
			{
				result = result + aAdditionalAttributes;
			}
			result = string.Concat(result, ">", "\r\n");
			return result;
		}

		/// <summary>
		/// Index 0 falls back to the ordinary header row styling. Any other index uses the grouped
		/// header or detail style chosen by aHeaderRow.
		/// </summary>
		protected internal string HTML_OpenGroupedRow(int aRowIndex, [In] bool aHeaderRow, [In] [DefaultParameterValue("")] string aAdditionalAttributes)
		{
			string result = "";
			if (aRowIndex == 0)
			{
				result = this.HTML_OpenRow(aRowIndex, aAdditionalAttributes);
			}
			else
			{
				result = string.Concat("<tr ", this.HTML_GetRowStyleGrouped(aHeaderRow), "\" ");
				if (!string.IsNullOrEmpty(aAdditionalAttributes))
				{
					result = result + aAdditionalAttributes;
				}
				result = string.Concat(result, ">", "\r\n");
			}
			return result;
		}

		/// <summary>
		/// In grouped mode an extra empty leading cell sits above the toggle column. When
		/// m_ClassHeaderPerTD is false, the header class goes on each cell instead of on the row.
		/// The row closes without a trailing line break.
		/// </summary>
		protected internal virtual string HTML_GetHeaderRow(bool bForHTMLReport)
		{
			int a, b;
			string result = this.HTML_OpenRow(0, "");
			if (this.GroupByResult)
			{
				result = result + "        <td";
				if (this.m_ClassHeaderPerTD)
				{
					result = result + " vAlign=\"top\">";
				}
				else
				{
					result = string.Concat(result, " class=\"", this.m_sHeaderRowClass, "\" vAlign=\"top\">");
				}
				result = string.Concat(result, "</td>", "\r\n");
			}
			// m_SelectData is null before any data arrives, and then only the opening cells are
			// written.
			if (this.m_SelectData != null)
			{
				a = 0;
				string[] _ = this.m_SelectData[0];
				b = (_ != null ? _.Length : 0) - 1;
				if (a <= b)
				{
					b++;
					do
					{
						result = result + this.HTML_GetHeaderColumn(a, bForHTMLReport);
						++a;
					}
					while(a != b);
				}
			}
			result = result + "</tr>";
			return result;
		}

		/// <summary>
		/// In grouped mode column 1 gets no header cell. The key header then sits above detail
		/// column 1, which keeps the header width equal to the grouped rows. Other columns get an
		/// id of "Lra" plus the header text, which the data cells point to through their headers
		/// attribute.
		/// </summary>
		protected internal virtual string HTML_GetHeaderColumn(int aColIndex, bool bForHTMLReport)
		{
			string result = null;
			if (this.GroupByResult && aColIndex == 1)
			{
				result = "";
			}
			else
			{
				string alignValue;
				if (aColIndex > 0 && !string.IsNullOrEmpty(this.m_sAlign))
				{
					alignValue = string.Concat(" align=\"", this.m_sAlign, "\" ");
				}
				else
				{
					alignValue = "";
				}
				result = string.Concat(result, "        <td id=\"Lra", this.m_SelectData[0][aColIndex]);
				if (this.m_ClassHeaderPerTD)
				{
					result = string.Concat(result, "\" vAlign=\"top\"", alignValue, "><span class=\"Verdana2\"");
				}
				else
				{
					result = string.Concat(new string[] { result, "\" class=\"", this.m_sHeaderRowClass, "\" vAlign=\"top\"", alignValue, "><span class=\"Verdana2\""});
				}
				result = result + ">";
				result = result + this.m_SelectData[0][aColIndex];
				result = string.Concat(result, "</span></td>", "\r\n");
			}
			return result;
		}

		/// <summary>
		/// The configured ending line is wrapped in a row of its own. When it is empty, nothing is
		/// added.
		/// </summary>
		protected internal virtual string HTML_EndingLine()
		{
			string result = "";
			if (!string.IsNullOrEmpty(this.m_TableEndingLine))
			{
				result = "      <tr>\r\n";
				result = string.Concat(result, this.m_TableEndingLine, "\r\n");
				result = result + "      </tr>\r\n";
			}
			else
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// The link column is resolved once per row. Each cell is then rendered by
		/// HTML_GetNormalColumn with the same row style.
		/// </summary>
		protected internal virtual string HTML_GetNormalRow(bool bForHTMLReport, int aRow)
		{
			int b, e;
			string result = "";
			result = "";
			result = result + "      <tr";
			result = result + this.HTML_GetRowStyle(aRow);
			result = string.Concat(result, "\">", "\r\n");
			int colAsLink = this.GetColAsLink(bForHTMLReport);
			b = 0;
			string[] _ = this.m_SelectData[aRow];
			e = (_ != null ? _.Length : 0) - 1;
			if (b <= e)
			{
				e++;
				do
				{
					result = result + this.HTML_GetNormalColumn(bForHTMLReport, aRow, b, colAsLink);
					++b;
				}
				while(b != e);
			}
			result = string.Concat(result, "      </tr>", "\r\n");
			return result;
		}

		/// <summary>
		/// Only the configured link column can produce a link, and only when CheckCondtionLink
		/// accepts the cell's text. The link is built by the same marker substitution used for
		/// group keys. Any other cell is written as plain text.
		/// </summary>
		protected internal virtual string HTML_GetNormalColumn(bool bForHTMLReport, int aRow, int aCol, int aColAsLink)
		{
			string result = string.Concat("        <td headers=\"Lra", this.m_SelectData[0][aCol]);
			result = result + "\" style=\"white-space: nowrap;\">";
			if (aColAsLink == aCol)
			{
				if (this.CheckCondtionLink(this.m_SelectData[aRow][aCol]))
				{
					string tempStr;
					tempStr = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(this.m_SelectData[aRow][aCol], "//", "###@###");
					tempStr = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(tempStr, "?", "@*$*@");
					tempStr = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(tempStr, "/", "<#SLASH#>");
					result = string.Concat(result, "        <a href=\"", this.m_LinkStringHead);
					result = string.Concat(result, tempStr, this.m_LinkStringTail);
					result = string.Concat(result, "\" span class=\"VerBluUnd7\">", this.m_SelectData[aRow][aCol]);
					result = string.Concat(result, "</td>", "\r\n");
				}
				else
				{
					result = string.Concat(result, "        <span class=\"VerBl8\">", this.m_SelectData[aRow][aCol]);
					result = string.Concat(result, "</td>", "\r\n");
				}
			}
			else
			{
				result = string.Concat(result, "        <span class=\"VerBl8\">", this.m_SelectData[aRow][aCol]);
				result = string.Concat(result, "</td>", "\r\n");
			}
			return result;
		}

		/// <summary>
		/// HTML reports return -1, which matches no column, so they never contain links. The
		/// interactive view uses the configured link column.
		/// </summary>
		protected internal int GetColAsLink(bool bForHTMLReport)
		{
			int result = 0;
			if (bForHTMLReport)
			{
				result = -1;
			}
			else
			{
				result = this.m_ColAsLink;
			}
			return result;
		}

		/// <summary>
		/// Marks the field as having no data and leaves only a header row built from m_HeadrsNames.
		/// Renders then show headers with no rows.
		/// </summary>
		public virtual void SetNoData()
		{
			this.m_bHasData = false;
			this.m_SelectData = null;
			System.Array.Resize(ref this.m_SelectData, 1);
			System.Array.Resize(ref this.m_SelectData[0], this.m_HeadrsNames.Count);
			int a, b;
			int a_ = 0;
			int _ = this.m_HeadrsNames.Count - 1;
			a = a_;
			if (_ >= a)
			{
				_++;
				do
				{
					this.m_SelectData[0][a] = this.m_HeadrsNames.get_Strings(a);
					++a;
				}
				while(a != _);
			}
		}

		public TLra_MultiGraphField(TLra_SummaryLine AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Loads the field's settings and cached rows from the ini section. The alternative
		/// delimiter is read from GeneralSettings.txt, and its first character is used when
		/// splitting rows. NumOfGraphs sets how many template names and graph table names are read,
		/// and also the size of m_DataObjects. Cached rows are restored only when RowCount is
		/// non-zero and the field is not a TLra_MultiGraphSpanField.
		/// </summary>
		public override void ReadFormFile(TCustomIniFile IniFile, string Section)
		{
			base.ReadFormFile(IniFile, Section);
			int a, b;
			TStringList tempsl;
			int i, n, r, s, x;
			string templinestr, tm, tempstr = "";
			char tempchar;
			MyIniFiles.TMyMemIniFile localIni;
			localIni = new MyIniFiles.TMyMemIniFile(string.Concat(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "GeneralSettings.txt"), false);
			tm = localIni.ReadString("IniFileSettings", "AlternativeDelimiter", Lra_Functions.Units.Lra_Functions.IniCharDelimiter.ToString());
			tempchar = tm[0];
			((TCustomIniFile)(localIni)).Free();
			this.m_OutputTable = IniFile.ReadString(Section, "TableName", "");
			this.m_ValuesToComplete = IniFile.ReadString(Section, "CompleteValuesTo", "");
			this.m_bDivByDuration = IniFile.ReadBool(Section, "DivByDuration", false);
			n = IniFile.ReadInteger(Section, "NumOfGraphs", 0);
			this.m_EliminateEmpty = IniFile.ReadBool(Section, "ElimOnEmpty", true);
			this.m_ClassHeaderPerTD = IniFile.ReadBool(Section, "HeaderClassPerTD", true);
			templinestr = IniFile.ReadString(Section, "AllHeaders", "");
			Lra_Functions.Units.Lra_Functions.CharIniDelimitedStringtoStringList(templinestr, this.m_HeadrsNames, true);
			a = 0;
			int _ = n - 1;
			if (a <= _)
			{
				_++;
				do
				{
					this.m_TemplateNames.Add(IniFile.ReadString(Section, string.Concat("TemplateName", SysUtils.IntToStr(a)), ""));
					++a;
				}
				while(a != _);
			}
			x = IniFile.ReadInteger(Section, "NumOfTemporarySelectString", 0);
			a = 0;
			int __1 = x - 1;
			if (a <= __1)
			{
				__1++;
				do
				{
					this.m_TemporaraySelects.Add(IniFile.ReadString(Section, string.Concat("TemporarySelectString", SysUtils.IntToStr(a)), ""));
					++a;
				}
				while(a != __1);
			}
			a = 0;
			int ___1 = n - 1;
			if (a <= ___1)
			{
				___1++;
				do
				{
					this.m_GraphsTableNames.Add(IniFile.ReadString(Section, string.Concat("TableNum", SysUtils.IntToStr(a)), ""));
					++a;
				}
				while(a != ___1);
			}
			// The data-object array gets one empty slot per graph. SetDataSource fills the slots
			// later.
			System.Array.Resize(ref this.m_DataObjects, System.Math.Max(n, 0));
			this.m_SelectString = IniFile.ReadString(Section, "JoinedSelectString", "");
			r = IniFile.ReadInteger(Section, "RowCount", 0);
			this.m_sHeadrColor = IniFile.ReadString(Section, "HeadrColor", "330066");
			this.m_sEvenColor = IniFile.ReadString(Section, "EvenColor", "CCCC99");
			this.m_sUnEvenColor = IniFile.ReadString(Section, "UnEvenColor", "EFEFDF");
			this.m_ColAsLink = IniFile.ReadInteger(Section, "ColAsLink", -1);
			this.m_LinkCondCode = IniFile.ReadInteger(Section, "LinkCondCode", -1);
			this.m_LinkStringHead = IniFile.ReadString(Section, "LinkStringHead", "");
			this.m_LinkStringTail = IniFile.ReadString(Section, "LinkStringTail", "");
			this.m_LinkFilterDim = IniFile.ReadString(Section, "LinkFilterDim", "");
			this.m_LinkAddGroupByDim = IniFile.ReadString(Section, "LinkAddGroupByDim", "");
			this.m_LinkBarsAddGroupByDim = IniFile.ReadString(Section, "LinkBarsAddGroupByDim", "");
			this.m_TableEndingLine = IniFile.ReadString(Section, "TEndingline", "");
			this.m_LinkFrameTemplate = IniFile.ReadString(Section, "LinkFrameTemplate", "");
			this.m_FlowLinkClass = IniFile.ReadString(Section, "FlowLinkClass", "");
			this.m_FlowLinkImg = IniFile.ReadString(Section, "FlowLinkImg", "");
			this.m_FlowLinkText = IniFile.ReadString(Section, "FlowLinkText", "");
			this.m_GroupByResult = IniFile.ReadBool(Section, "GroupByResult", false);
			this.m_GroupByResultHeaderFunctions.LoadFromString(IniFile.ReadString(Section, "GroupByResultHeaderFunctions", ""));
			// RowCount includes the header row saved by SaveToFile, so row 0 is restored as the
			// headers. Each restored row is sized to the header count.
			if (r != 0 && !(this is TLra_MultiGraphSpanField))
			{
				tempsl = new TStringList();
				System.Array.Resize(ref this.m_SelectData, System.Math.Max(r, 0));
				a = 0;
				int __2 = r - 1;
				if (a <= __2)
				{
					__2++;
					do
					{
						System.Array.Resize(ref this.m_SelectData[a], this.m_HeadrsNames.Count);
						++a;
					}
					while(a != __2);
				}
				a = 0;
				int ____1 = r - 1;
				if (a <= ____1)
				{
					____1++;
					do
					{
						templinestr = IniFile.ReadString(Section, string.Concat("RowNo", SysUtils.IntToStr(a)), "");
						// A line with exactly header-count minus one alternative delimiters is
						// split on that delimiter. Any other line is parsed as an ini-delimited
						// string.
						if (Lra_Functions.Units.Lra_Functions.CountCharsInString(templinestr, tm[0]) != this.m_HeadrsNames.Count - 1)
						{
							Lra_Functions.Units.Lra_Functions.CharIniDelimitedStringtoStringList(templinestr, tempsl, false);
						}
						else
						{
							Lra_Functions.Units.Lra_Functions.DelimitedStringToStringList(templinestr, tempsl, tempchar.ToString(), false);
						}
						// If the field count still does not match, the line is split again on the
						// alternative delimiter. Extra pieces are assumed to belong to column 0.
						// Example with 3 headers, ";" as delimiter and "a;b;c;d": s = 1, columns
						// 0–2 get b,c,d, and then column 0 is rebuilt from pieces 0..1 as "a;b".
						if (tempsl.Count != this.m_HeadrsNames.Count)
						{
							tempsl.Clear();
							Lra_Functions.Units.Lra_Functions.DelimitedStringToStringList(templinestr, tempsl, tempchar.ToString(), false);
							s = tempsl.Count - this.m_HeadrsNames.Count;
							if (s > 0)
							{
								b = s;
								int _2 = tempsl.Count - 1;
								if (b <= _2)
								{
									_2++;
									do
									{
										this.m_SelectData[a][b - s] = tempsl.get_Strings(b);
										++b;
									}
									while(b != _2);
								}
								b = 0;
								int __3 = s;
								if (b <= __3)
								{
									__3++;
									do
									{
										if (b != s)
										{
											tempstr = string.Concat(tempstr, tempsl.get_Strings(b), tm);
										}
										else
										{
											tempstr = tempstr + tempsl.get_Strings(b);
										}
										++b;
									}
									while(b != __3);
								}
							}
							// When there are no extra pieces (s ≤ 0), tempstr is empty here.
							// Column 0 is then set to "" and the other columns are left unset.
							this.m_SelectData[a][0] = tempstr;
							tempstr = "";
						}
						else
						{
							b = 0;
							int __4 = this.m_HeadrsNames.Count - 1;
							if (b <= __4)
							{
								__4++;
								do
								{
									this.m_SelectData[a][b] = tempsl.get_Strings(b);
									++b;
								}
								while(b != __4);
							}
						}
						tempsl.Clear();
						++a;
					}
					while(a != ____1);
				}
				((TStrings)(tempsl)).Free();
			}
		}

		/// <summary>
		/// Writes the same keys that ReadFormFile reads. In template mode (m_bToTemplate) the graph
		/// table names and cached rows are left out and RowCount is written as 0, so a template
		/// carries only settings. Headers are joined with the ini delimiter, and data rows with the
		/// alternative delimiter from GeneralSettings.txt.
		/// </summary>
		public override void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, string Section)
		{
			base.SaveToFile(IniFile, Section);
			int a, d, e, i;
			string t, tm;
			MyIniFiles.TMyMemIniFile localIni;
			localIni = new MyIniFiles.TMyMemIniFile(string.Concat(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "GeneralSettings.txt"), false);
			tm = localIni.ReadString("IniFileSettings", "AlternativeDelimiter", Lra_Functions.Units.Lra_Functions.IniCharDelimiter.ToString());
			((TCustomIniFile)(localIni)).Free();
			IniFile.WriteString(Section, "TableName", this.m_OutputTable);
			IniFile.WriteString(Section, "CompleteValuesTo", this.m_ValuesToComplete);
			((TCustomIniFile)(IniFile)).WriteBool(Section, "DivByDuration", this.m_bDivByDuration);
			((TCustomIniFile)(IniFile)).WriteBool(Section, "ElimOnEmpty", this.m_EliminateEmpty);
			((TCustomIniFile)(IniFile)).WriteBool(Section, "HeaderClassPerTD", this.m_ClassHeaderPerTD);
			((TCustomIniFile)(IniFile)).WriteInteger(Section, "NumOfGraphs", this.m_TemplateNames.Count);
			((TCustomIniFile)(IniFile)).WriteInteger(Section, "NumOfTemporarySelectString", this.m_TemporaraySelects.Count);
			a = 0;
			int _ = this.m_TemplateNames.Count - 1;
			if (a <= _)
			{
				_++;
				do
				{
					IniFile.WriteString(Section, string.Concat("TemplateName", SysUtils.IntToStr(a)), this.m_TemplateNames.get_Strings(a));
					++a;
				}
				while(a != _);
			}
			a = 0;
			int __1 = this.m_TemporaraySelects.Count - 1;
			if (a <= __1)
			{
				__1++;
				do
				{
					IniFile.WriteString(Section, string.Concat("TemporarySelectString", SysUtils.IntToStr(a)), this.m_TemporaraySelects.get_Strings(a));
					++a;
				}
				while(a != __1);
			}
			int d_;
			if (!(this.m_bToTemplate))
			{
				a = 0;
				d_ = this.m_GraphsTableNames.Count - 1;
				if (a <= d_)
				{
					d_++;
					do
					{
						IniFile.WriteString(Section, string.Concat("TableNum", SysUtils.IntToStr(a)), this.m_GraphsTableNames.get_Strings(a));
						++a;
					}
					while(a != d_);
				}
			}
			IniFile.WriteString(Section, "HeadrColor", this.m_sHeadrColor);
			IniFile.WriteString(Section, "EvenColor", this.m_sEvenColor);
			IniFile.WriteString(Section, "UnEvenColor", this.m_sUnEvenColor);
			IniFile.WriteString(Section, "JoinedSelectString", this.m_SelectString);
			((TCustomIniFile)(IniFile)).WriteInteger(Section, "ColAsLink", this.m_ColAsLink);
			((TCustomIniFile)(IniFile)).WriteInteger(Section, "LinkCondCode", this.m_LinkCondCode);
			IniFile.WriteString(Section, "LinkStringHead", this.m_LinkStringHead);
			IniFile.WriteString(Section, "LinkStringTail", this.m_LinkStringTail);
			IniFile.WriteString(Section, "LinkFilterDim", this.m_LinkFilterDim);
			IniFile.WriteString(Section, "LinkAddGroupByDim", this.m_LinkAddGroupByDim);
			IniFile.WriteString(Section, "LinkBarsAddGroupByDim", this.m_LinkBarsAddGroupByDim);
			IniFile.WriteString(Section, "TEndingline", this.m_TableEndingLine);
			IniFile.WriteString(Section, "LinkFrameTemplate", this.m_LinkFrameTemplate);
			IniFile.WriteString(Section, "FlowLinkClass", this.m_FlowLinkClass);
			IniFile.WriteString(Section, "FlowLinkImg", this.m_FlowLinkImg);
			IniFile.WriteString(Section, "FlowLinkText", this.m_FlowLinkText);
			((TCustomIniFile)(IniFile)).WriteBool(Section, "GroupByResult", this.m_GroupByResult);
			IniFile.WriteString(Section, "GroupByResultHeaderFunctions", this.m_GroupByResultHeaderFunctions.GetAsString());
			// RowCount is the full array length, header row included, which ReadFormFile relies on
			// when it restores row 0.
			if (!(this.m_bToTemplate))
			{
				((TCustomIniFile)(IniFile)).WriteInteger(Section, "RowCount", (this.m_SelectData != null ? this.m_SelectData.Length : 0));
			}
			else
			{
				((TCustomIniFile)(IniFile)).WriteInteger(Section, "RowCount", 0);
			}
			t = "";
			a = 0;
			d_ = this.m_HeadrsNames.Count - 1;
			if (a <= d_)
			{
				d_++;
				do
				{
					t = t + this.m_HeadrsNames.get_Strings(a);
					if (a < this.m_HeadrsNames.Count - 1)
					{
						// Joined with the ini delimiter, which ReadFormFile splits them by.
						t = t + Lra_Functions.Units.Lra_Functions.GetIniDelimeterChar();
					}
					++a;
				}
				while(a != d_);
			}
			IniFile.WriteString(Section, "AllHeaders", t);
			if (!(this.m_bToTemplate))
			{
				a = 0;
				int __2 = (this.m_SelectData != null ? this.m_SelectData.Length : 0) - 1;
				if (a <= __2)
				{
					__2++;
					do
					{
						t = "";
						e = 0;
						int __3 = (this.m_SelectData[a] != null ? this.m_SelectData[a].Length : 0) - 1;
						if (e <= __3)
						{
							__3++;
							do
							{
								t = t + this.m_SelectData[a][e];
								if (e < (this.m_SelectData[a] != null ? this.m_SelectData[a].Length : 0) - 1)
								{
									t = t + tm;
								}
								++e;
							}
							while(e != __3);
						}
						IniFile.WriteString(Section, string.Concat("RowNo", SysUtils.IntToStr(a)), t);
						t = "";
						++a;
					}
					while(a != __2);
				}
				// After the rows are written, each existing data object adjusts its tables. This
				// step is skipped in template mode.
				i = 0;
				int __4 = (this.m_DataObjects != null ? this.m_DataObjects.Length : 0) - 1;
				if (i <= __4)
				{
					__4++;
					do
					{
						if (this.m_DataObjects[i] != null)
						{
							this.m_DataObjects[i].AdjustTables();
						}
						++i;
					}
					while(i != __4);
				}
			}
		}

		/// <summary>
		/// Passes the call to each data object that exists. Empty slots are skipped.
		/// </summary>
		public override void SetDataBaseName()
		{
			int i = 0;
			int a, b;
			{
				a = i;
				LraChartData.TLra_ChartData[] _ = this.m_DataObjects;
				b = (_ != null ? _.Length : 0) - 1;
				if (b >= a)
				{
					b++;
					do
					{
						if (this.m_DataObjects[a] != null)
						{
							this.m_DataObjects[a].SetDataBaseName();
						}
						++a;
					}
					while(a != b);
				}
			}
		}

		/// <summary>
		/// Gathers the field's data. When a re-select is pending, each graph is refreshed with the
		/// result filter or group-by. If any graph fails to refresh, SetNoData is called instead of
		/// running SQL. Otherwise it builds the temporary tables, fills the placeholders in the
		/// joined select, optionally puts the duration in for Param1, runs the query into
		/// m_SelectData, and drops the temporary tables. The return value is OK on every path.
		/// </summary>
		public override LRTypes.TReturnCodes GetData()
		{
			int a, b, e;
			TReplaceFlags rflags;
			LRTypes.TReturnCodes __result = LRTypes.TReturnCodes.OK;
			this.m_bHasData = true;
			rflags = TReplaceFlags.rfReplaceAll;
			string joinedSelect = this.m_SelectString;
			string selectString = null;
			string tabPlaceHolder, tabReal, tempTable, tempTableSQL;
			int b_ = this.m_TemplateNames.Count;
			// b_ counts graphs that refreshed successfully. Without a pending re-select it starts
			// at the template count, so the check below passes.
			if (this.m_NeedReSelect)
			{
				b_ = 0;
				int a_ = 0;
				int _ = this.m_TemplateNames.Count - 1;
				b = a_;
				if (_ >= b)
				{
					_++;
					do
					{
						this.AddFilterOrGroupByResult(this.m_DataObjects[b]);
						if (this.m_DataObjects[b].Refresh() == LRTypes.TReturnCodes.OK)
						{
							this.m_GraphsTableNames.set_Strings(b, this.m_DataObjects[b].DataObj.CurrentTable);
							++b_;
						}
						++b;
					}
					while(b != _);
				}
				this.m_NeedReSelect = false;
			}
			if (b_ < this.m_TemplateNames.Count)
			{
				this.SetNoData();
			}
			else
			{
				((database.TLra_AdoNet_DatabaseDataModule)(this.m_DataObjects[0].GetResultObj().GetDatabaseHandle())).Canceled = true;
				a = 0;
				int __1 = this.m_TemporaraySelects.Count - 1;
				if (a <= __1)
				{
					__1++;
					do
					{
						tempTable = string.Concat("TempForSummaryRep", SysUtils.IntToStr(a));
						((metadata.TLra_AdoNet_MetadataDataModule)(this.m_MetadataDataModule)).RemoveTableFromDatabase(tempTable);
						tempTableSQL = this.m_TemporaraySelects.get_Strings(a);
						// Placeholders are replaced from the highest index down. Going upward,
						// replacing "Table1" would also hit the start of "Table10" and leave
						// "<real1>0".
						b = this.m_TemplateNames.Count - 1;
						int ___1 = 0;
						if (b >= ___1)
						{
							___1--;
							do
							{
								tabPlaceHolder = string.Concat("Table", SysUtils.IntToStr(b));
								tabReal = this.m_DataObjects[b].DataObj.CurrentTable;
								tempTableSQL = SysUtils.StringReplace(tempTableSQL, tabPlaceHolder, tabReal, rflags);
								--b;
							}
							while(b != ___1);
						}
						((metadata.TLra_AdoNet_MetadataDataModule)(this.m_MetadataDataModule)).AddTableToDataBaseBySQL(tempTableSQL, tempTable);
						++a;
					}
					while(a != __1);
				}
				// Same descending order for the joined select. The current real table names are
				// also recorded in m_GraphsTableNames.
				a = this.m_TemplateNames.Count - 1;
				int __2 = 0;
				if (a >= __2)
				{
					__2--;
					do
					{
						tabPlaceHolder = string.Concat("Table", SysUtils.IntToStr(a));
						tabReal = this.m_DataObjects[a].DataObj.CurrentTable;
						this.m_GraphsTableNames.set_Strings(a, tabReal);
						selectString = SysUtils.StringReplace(joinedSelect, tabPlaceHolder, tabReal, rflags);
						joinedSelect = selectString;
						--a;
					}
					while(a != __2);
				}
				if (this.m_bDivByDuration)
				{
					e = this.GetDurationForCalculation(this.m_DataObjects[0].GetResultObj(), this.m_lcSummaryFilter);
					selectString = SysUtils.StringReplace(selectString, "Param1", SysUtils.IntToStr(e), rflags);
				}
				// The substituted select runs with m_OutputTable passed along. A null result
				// leaves m_SelectData untouched.
				DataTableHelper table = ((metadata.TLra_AdoNet_MetadataDataModule)(this.m_MetadataDataModule)).ExecuteSqlStatment(selectString, this.m_OutputTable);
				try
				{
					if (table != null)
					{
						this.ConvertDataToArray(table, false);
					}
				}
				finally
				{
					TObjectHelper.Free(table);
				}
				((database.TLra_AdoNet_DatabaseDataModule)(this.m_DataObjects[0].GetResultObj().GetDatabaseHandle())).Canceled = false;
				a = 0;
				int ___2 = this.m_TemporaraySelects.Count - 1;
				if (a <= ___2)
				{
					___2++;
					do
					{
						tempTable = string.Concat("TempForSummaryRep", SysUtils.IntToStr(a));
						((metadata.TLra_AdoNet_MetadataDataModule)(this.m_MetadataDataModule)).RemoveTableFromDatabase(tempTable);
						++a;
					}
					while(a != ___2);
				}
			}
			return __result;
		}

		/// <summary>
		/// Frees every data object and the metadata module, then drops the references. After this,
		/// GetData needs a new SetDataSource.
		/// </summary>
		public override void FreeDataSources()
		{
			int i = 0;
			int a, b;
			{
				b = i;
				LraChartData.TLra_ChartData[] _ = this.m_DataObjects;
				a = (_ != null ? _.Length : 0) - 1;
				if (a >= b)
				{
					a++;
					do
					{
						this.m_DataObjects[b].Free();
						++b;
					}
					while(b != a);
				}
			}
			((metadata.TLra_AdoNet_MetadataDataModule)(this.m_MetadataDataModule)).Free();
			this.m_DataObjects = null;
			this.m_MetadataDataModule = null;
			this.m_LocalChartFactory = null;
		}

		/// <summary>
		/// Rebuilds one data object per template for the given result. The factory is replaced only
		/// when one is passed, so an earlier factory is kept. A stored table name with an unknown
		/// chart type binds a TLra_SingleChartData to that table. Otherwise the factory creates the
		/// data when no table name is stored or the type is known. When filtered, repositories are
		/// skipped, the summary filter is applied and a re-select is marked for GetData.
		/// </summary>
		public override void SetDataSource(LraResult.TLra_Result Result, [DefaultParameterValue(null)] LraChartFactory.TLra_ChartFactory ChartFactory)
		{
			int a;
			string templateName;
			LraChart.TLra_ChartTemplate template;
			if (!(ChartFactory == null))
			{
				this.m_LocalChartFactory = ChartFactory;
			}
			// The factory takes an array of results, so the single result is wrapped in one.
			LraResult.TLra_Result[] resultslist = new LraResult.TLra_Result[] { Result};
			this.ClearDataObjects();
			a = 0;
			int _ = this.m_TemplateNames.Count - 1;
			if (_ >= a)
			{
				_++;
				do
				{
					templateName = string.Concat(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), this.m_TemplateNames.get_Strings(a), LraConstants.Units.LraConstants.GRAPH_EXTENSION);
					template = new LraChart.TLra_ChartTemplate(templateName);
					if (!string.IsNullOrEmpty(this.m_GraphsTableNames.get_Strings(a)))
					{
						if (template.GetChartType() == LRTypes.TLra_ChartType.ctUnknown)
						{
							this.m_DataObjects[a] = new LraChartData.TLra_SingleChartData(Result, templateName, true);
							this.m_DataObjects[a].SetTableName(this.m_GraphsTableNames.get_Strings(a), false);
							this.m_DataObjects[a].Refresh();
						}
					}
					if (!(this.IsFilterd(Result)))
					{
						if (string.IsNullOrEmpty(this.m_GraphsTableNames.get_Strings(a)) || template.GetChartType() != LRTypes.TLra_ChartType.ctUnknown)
						{
							this.m_DataObjects[a] = this.m_LocalChartFactory.CreateChartData(template, resultslist, this.m_UseRepos, true);
							this.m_GraphsTableNames.set_Strings(a, this.m_DataObjects[a].DataObj.CurrentTable);
						}
					}
					else
					{
						if (string.IsNullOrEmpty(this.m_GraphsTableNames.get_Strings(a)) || template.GetChartType() != LRTypes.TLra_ChartType.ctUnknown)
						{
							this.m_DataObjects[a] = this.m_LocalChartFactory.CreateChartData(template, resultslist, false, true);
							this.m_GraphsTableNames.set_Strings(a, this.m_DataObjects[a].DataObj.CurrentTable);
						}
						// The filter is applied to whatever object is in the slot, including a
						// single-chart object created just above.
						this.m_DataObjects[a].ApplyExternalFilter(this.m_lcSummaryFilter);
						this.m_NeedReSelect = true;
					}
					template.Free();
					++a;
				}
				while(a != _);
			}
			// The metadata module used by GetData's SQL is bound to the same database as the
			// result.
			this.m_MetadataDataModule = new metadata.TLra_MetadataDataModule();
			((metadata.TLra_AdoNet_MetadataDataModule)(this.m_MetadataDataModule)).SetDatabase((database.TLra_AdoNet_DatabaseDataModule)(Result.GetDatabaseHandle()));
		}

		[Browsable(false)]
		public LraChartFactory.TLra_ChartFactory LocalChartFactory
		{
			get
			{
				LraChartFactory.TLra_ChartFactory result = this.m_LocalChartFactory;
				return result;
			}
			set
			{
				this.m_LocalChartFactory = value;
			}
		}

		/// <summary>
		/// Grouped mode is handed off whole. Flat mode writes the header row, then one row for each
		/// data row from index 1, then the ending line.
		/// </summary>
		public override string GetHTMLFormat(bool bForHTMLReport, string inPath, [DefaultParameterValue(false)] bool bWordReport)
		{
			int a;
			TStrAppender appender;
			int b;
			string result = "";
			if (this.GroupByResult)
			{
				result = this.GetGroupedByResultHTML(bForHTMLReport, inPath, bWordReport);
			}
			else
			{
				appender = new TStrAppender(false);
				appender.AddStr(this.HTML_GetHeaderRow(bForHTMLReport));
				b = 1;
				string[][] _ = this.m_SelectData;
				a = (_ != null ? _.Length : 0) - 1;
				if (b <= a)
				{
					a++;
					do
					{
						appender.AddStr(this.HTML_GetNormalRow(bForHTMLReport, b));
						++b;
					}
					while(b != a);
				}
				appender.AddStr(this.HTML_EndingLine());
				result = appender.GetString();
				appender.Free();
			}
			return result;
		}

		/// <summary>
		/// m_LinkCondCode 0 asks the data objects, and because each answer overwrites the last, the
		/// result is that of the last non-null object. Code 1 accepts every string. Any other code,
		/// including the default -1, accepts none.
		/// </summary>
		public bool CheckCondtionLink(string StrToCheck)
		{
			int a, b;
			bool result = false;
			int __switchTemp1 = (this.m_LinkCondCode);
			if(__switchTemp1 ==  0)
			{
				a = 0;
				int _ = (this.m_DataObjects != null ? this.m_DataObjects.Length : 0) - 1;
				if (a <= _)
				{
					_++;
					do
					{
						if (this.m_DataObjects[a] != null)
						{
							result = this.m_DataObjects[a].CheckWebPageBreakdownForTransaction(StrToCheck);
						}
						++a;
					}
					while(a != _);
				}
			}
			else if(__switchTemp1 ==  1)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Copies the stored link settings into the caller's variables. FilterDims is only cleared,
		/// never filled.
		/// </summary>
		public void GetHeadAndTailTableLink(ref string sHead, ref string sTail, ref string sFilterDim, ref string sAddGroupByDim, ref string sBarsAddGroupByDim, ref string sLinkFrameTemplate, ref TStringList FilterDims)
		{
			FilterDims.Clear();
			sHead = this.m_LinkStringHead;
			sTail = this.m_LinkStringTail;
			sFilterDim = this.m_LinkFilterDim;
			sAddGroupByDim = this.m_LinkAddGroupByDim;
			sBarsAddGroupByDim = this.m_LinkBarsAddGroupByDim;
			sLinkFrameTemplate = this.m_LinkFrameTemplate;
		}

		/// <summary>
		/// Stores the filter and acts only once data objects exist, judged by the last slot being
		/// set. An empty filter resets every graph to its defaults and always forces a re-select. A
		/// non-empty filter forces one only if a graph finds the filter relevant or had a
		/// non-default filter. It then resets each graph and applies the filter to it.
		/// </summary>
		public override void ApplySummaryFilter(filterdata.TLra_FilterData SummaryFilter)
		{
			this.m_lcSummaryFilter = SummaryFilter;
			if ((this.m_DataObjects != null ? this.m_DataObjects.Length : 0) != 0)
			{
				if (this.m_DataObjects[(this.m_DataObjects != null ? this.m_DataObjects.Length : 0) - 1] != null)
				{
					this.m_NeedReSelect = false;
					if (SummaryFilter.IsEmpty())
					{
						int a_ = 0;
						int _ = (this.m_DataObjects != null ? this.m_DataObjects.Length : 0) - 1;
						int a = a_;
						if (_ >= a)
						{
							_++;
							do
							{
								this.m_DataObjects[a].SetGraphDefaults(true);
								++a;
							}
							while(a != _);
						}
						this.m_NeedReSelect = true;
					}
					else
					{
						int a_ = 0;
						int _ = (this.m_DataObjects != null ? this.m_DataObjects.Length : 0) - 1;
						int a = a_;
						if (_ >= a)
						{
							_++;
							do
							{
								if (this.m_DataObjects[a].IsFilterRelevant(SummaryFilter))
								{
									this.m_NeedReSelect = true;
								}
								else if (!(this.m_DataObjects[a].FilterIsDefault()))
								{
									this.m_NeedReSelect = true;
								}
								this.m_DataObjects[a].SetGraphDefaults(true);
								this.m_DataObjects[a].ApplyExternalFilter(SummaryFilter);
								++a;
							}
							while(a != _);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns false when no filter is set or the filter is empty. Once data objects exist, it
		/// returns true only if one of them finds the filter relevant. Before that, it reads each
		/// template file's ChartGroup and asks the result's global metadata whether the filter
		/// applies to that group. With no result given, the answer is false.
		/// </summary>
		public override bool IsFilterd([DefaultParameterValue(null)] LraResult.TLra_Result inResult)
		{
			int a;
			MyIniFiles.TMyMemIniFile mif;
			bool result = false;
			string templateName;
			string templateGroup;
			bool AllFiltred = true;
			if (!((this.m_lcSummaryFilter == null)))
			{
				if (!(this.m_lcSummaryFilter.IsEmpty()))
				{
					if ((this.m_DataObjects != null ? this.m_DataObjects.Length : 0) > 0)
					{
						if (this.m_DataObjects[(this.m_DataObjects != null ? this.m_DataObjects.Length : 0) - 1] != null)
						{
							AllFiltred = false;
							a = 0;
							int _ = (this.m_DataObjects != null ? this.m_DataObjects.Length : 0) - 1;
							if (a <= _)
							{
								_++;
								do
								{
									if (this.m_DataObjects[a].IsFilterRelevant(this.m_lcSummaryFilter))
									{
										result = true;
										break;
									}
									++a;
								}
								while(a != _);
							}
						}
					}
					if (AllFiltred)
					{
						if (inResult == null)
						{
							result = false;
						}
						else
						{
							a = 0;
							int __1 = this.m_TemplateNames.Count - 1;
							if (a <= __1)
							{
								__1++;
								do
								{
									templateName = string.Concat(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), this.m_TemplateNames.get_Strings(a), LraConstants.Units.LraConstants.GRAPH_EXTENSION);
									mif = new MyIniFiles.TMyMemIniFile(templateName, false);
									templateGroup = mif.ReadString("BasicInfo", "ChartGroup", "");
									((TCustomIniFile)(mif)).Free();
									if (inResult.GlobalMetadata.IsFilterRelevatToGroup(templateGroup, this.m_lcSummaryFilter))
									{
										result = true;
										break;
									}
									++a;
								}
								while(a != __1);
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Acts only for a percentile of at least 1 and a template named "Percentile". The first
		/// header ending in "Percent" holds the old number, trimmed before those 7 characters. If
		/// it equals the new one nothing changes. Otherwise the header and the joined select are
		/// rewritten from the old number to the new.
		/// </summary>
		public override void SetFilterAddInfo(LRTypes.TSummaryFilterRec SummaryFilterRec)
		{
			int a;
			string str;
			string str2;
			string str3 = null;
			string tempTableName;
			if (SummaryFilterRec.iPrecntile >= 1 && this.m_TemplateNames != null && this.m_TemplateNames.IndexOf("Percentile") != -1)
			{
				str = SysUtils.IntToStr(SummaryFilterRec.iPrecntile);
				a = 0;
				int _ = this.m_HeadrsNames.Count - 1;
				if (a <= _)
				{
					_++;
					do
					{
						if (Lra_Functions.Units.Lra_Functions.StrTail(this.m_HeadrsNames.get_Strings(a), "Percent"))
						{
							str2 = this.m_HeadrsNames.get_Strings(a);
							str3 = SysUtils.Trim(str2.Substring(0, str2.Length - 7));
							if (str3 == str)
							{
								return;
							}
							this.m_HeadrsNames.set_Strings(a, Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(this.m_HeadrsNames.get_Strings(a), str3, str));
							break;
						}
						++a;
					}
					while(a != _);
				}
				a = 0;
				int __2 = this.m_TemplateNames.Count - 1;
				if (a <= __2)
				{
					__2++;
					do
					{
						str2 = string.Concat("Table", SysUtils.IntToStr(a));
						// The last character of each placeholder is shifted by 17 for the
						// replacement, so a digit '0'–'9' becomes 'A'–'J'. Example: with old value
						// "9", "Table9" is hidden as "TableJ" while "9" is replaced, then restored
						// below.
						tempTableName = str2.Substring(0, str2.Length - 1) + (char)(str2[str2.Length - 1] + 17);
						this.m_SelectString = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(this.m_SelectString, str2, tempTableName);
						++a;
					}
					while(a != __2);
				}
				this.m_SelectString = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(this.m_SelectString, str3, str);
				a = 0;
				int __3 = this.m_TemplateNames.Count - 1;
				if (a <= __3)
				{
					__3++;
					do
					{
						str2 = string.Concat("Table", SysUtils.IntToStr(a));
						tempTableName = str2.Substring(0, str2.Length - 1) + (char)(str2[str2.Length - 1] + 17);
						this.m_SelectString = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(this.m_SelectString, tempTableName, str2);
						++a;
					}
					while(a != __3);
				}
			}
		}

		/// <summary>
		/// Reads the percentile back from the first header ending in "Percent", taking the trimmed
		/// text before those 7 characters. This happens only when a "Percentile" template is
		/// configured.
		/// </summary>
		public override void GetFilterAddInfo(ref LRTypes.TSummaryFilterRec SummaryFilterRec)
		{
			int a;
			string str, str2, str3;
			if (this.m_TemplateNames != null && this.m_TemplateNames.IndexOf("Percentile") != -1)
			{
				str = SysUtils.IntToStr(SummaryFilterRec.iPrecntile);
				a = 0;
				int _ = this.m_HeadrsNames.Count - 1;
				if (a <= _)
				{
					_++;
					do
					{
						if (Lra_Functions.Units.Lra_Functions.StrTail(this.m_HeadrsNames.get_Strings(a), "Percent"))
						{
							str2 = this.m_HeadrsNames.get_Strings(a);
							str3 = SysUtils.Trim(str2.Substring(0, str2.Length - 7));
							SummaryFilterRec.iPrecntile = ((short)(SysUtils.StrToInt(str3)));
							break;
						}
						++a;
					}
					while(a != _);
				}
			}
		}

		/// <summary>
		/// The flow-link image is added to the inherited list only when one is configured.
		/// </summary>
		public override TStringList GetAllImageFilesName()
		{
			TStringList result = base.GetAllImageFilesName();
			if (!string.IsNullOrEmpty(this.m_FlowLinkImg))
			{
				result.Add(this.m_FlowLinkImg);
			}
			return result;
		}

		public string GetOutputTable()
		{
			string result = this.m_OutputTable;
			return result;
		}

		[Browsable(false)]
		public string OutputTable
		{
			get
			{
				string result = this.GetOutputTable();
				return result;
			}
		}

		/// <summary>
		/// Header cells and first-column cells are returned as stored. Other cells have their
		/// thousand separators removed and are parsed with NaN as the fallback, then formatted by
		/// FormatFloatAsString.
		/// </summary>
		public virtual string GetDataCellAsString(int Row, int Col)
		{
			string result = "";
			if (Row == 0 || Col == 0)
			{
				result = this.SelectData[Row][Col];
			}
			else
			{
				string cellValue = SysUtils.StringReplace(this.SelectData[Row][Col], SysUtils.ThousandSeparator.ToString(), "", TReplaceFlags.rfReplaceAll);
				result = this.FormatFloatAsString(Lra_Functions.Units.Lra_Functions.MyStrToFloat(cellValue, double.NaN));
			}
			return result;
		}

		/// <summary>
		/// Guarded by Disposed_, so a second call does nothing. Data objects are cleared first,
		/// then the lists and the metadata module are freed and the references dropped.
		/// </summary>
		public virtual void Dispose()
		{
			if (!(this.Disposed_))
			{
				this.ClearDataObjects();
				this.m_GroupByResultHeaderFunctions.Free();
				((TStrings)(this.m_HeadrsNames)).Free();
				((TStrings)(this.m_TemplateNames)).Free();
				((TStrings)(this.m_TemporaraySelects)).Free();
				((TStrings)(this.m_GraphsTableNames)).Free();
				((metadata.TLra_AdoNet_MetadataDataModule)(this.m_MetadataDataModule)).Free();
				this.m_DataObjects = null;
				this.m_HeadrsNames = null;
				this.m_TemplateNames = null;
				this.m_TemporaraySelects = null;
				this.m_MetadataDataModule = null;
				this.m_SelectData = null;
				this.m_LocalChartFactory = null;
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Exposes the array itself, not a copy. Row 0 is the header row, and callers' changes
		/// affect rendering and saving.
		/// </summary>
		[Browsable(false)]
		public string[][] SelectData
		{
			get
			{
				string[][] result = this.m_SelectData;
				return result;
			}
		}

		[Browsable(false)]
		public string SelectString
		{
			get
			{
				string result = this.m_SelectString;
				return result;
			}
			set
			{
				this.m_SelectString = value;
			}
		}

		[Browsable(false)]
		public bool UseRepos
		{
			get
			{
				bool result = this.m_UseRepos;
				return result;
			}
			set
			{
				this.m_UseRepos = value;
			}
		}

		[Browsable(false)]
		public bool GroupByResult
		{
			get
			{
				bool result = this.m_GroupByResult;
				return result;
			}
			set
			{
				this.m_GroupByResult = value;
			}
		}

		/// <summary>
		/// The whole m_SelectData array is handed to the CSV exporter, which is freed even if
		/// saving throws.
		/// </summary>
		public void ExportToCSVFile([In] string aFileName)
		{
			MultyGraphFieldCSVExporter.TMultyGraphFieldCSVExporter exporter = new MultyGraphFieldCSVExporter.TMultyGraphFieldCSVExporter();
			try
			{
				exporter.SaveCSVToFile(aFileName, this.m_SelectData, 0, 1);
			}
			finally
			{
				exporter.Free();
			}
		}

		public TLra_MultiGraphField(TLra_SummaryLine AOwner, string Name) : base(AOwner, Name)
		{}

		public TLra_MultiGraphField() : base()
		{}
	}
}
