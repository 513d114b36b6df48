/*
 * Holds a summary report as an ordered list of TLra_SummaryLine objects read from an .asc INI
 * file, together with a summary filter, user notes and layout values for the notes tables. The
 * file-based constructor reads that file, collects chart group names from the graph templates,
 * fills dynamic titles from RunInfo.ini, drops empty filter dimensions and pushes the filter into
 * every line; most other methods then loop over the lines and their fields. Refresh recomputes the
 * SLA, errors and flow data of every result with alerts suspended, then refreshes each line, and
 * WriteToHTML triggers it once before emitting the page header, each line's HTML, the filter and
 * notes tables and an SLA script. The same lines can also be exported to a jagged string grid or
 * saved back under the keys ReadAscFile reads, and the static helpers map HTML names to single or
 * "-cross" .asc names.
 */
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Threading;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using LraResult;
using graphmetadatainfo;
using filterdata;
using dimension;
using MyIniFiles;
using LraSummaryData.Units;


using LraChart.Units;


using LraChartFactory.Units;
using LogUtils;

using UIGeneralClasses.Units;
namespace LraSummaryData
{
	using System;
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using LraResult.Units;
	
	using graphmetadatainfo;
	
	
	
	
	
	using filterdata;
	using LraChart;
	using LraChart.Units;
	
	
	using MyIniFiles;
	
	
	using SQLSynEditWrapperLib.Controls;
	using LraChartFactory;
	using LraChartFactory.Units;
	
	
	
	
	
	
	
	
	
	
	
	
	using Lra_Functions.Units;
	using LraConstants.Units;
	[TUnitNameAttribute("LraSummaryData")]
	public partial class TLra_SummaryData : TLra_Document
	{
		/// <summary>
		/// The result manager is reached through the default result's Father, so m_DefaultResult
		/// must be assigned first; the parameterless constructor leaves it null, and ResultManager
		/// cannot be used until a result is set.
		/// </summary>
		internal TLra_ResultMgr GetResultManager()
		{
			TLra_ResultMgr Result;
			Result = (TLra_ResultMgr)this.m_DefaultResult.Father;
			return Result;
		}

		/// <summary>
		/// Builds m_GroupNames lazily: it is filled only while still null, so the call in Refresh
		/// does nothing once the constructor has filled it. For each graph field it opens the
		/// template's graph file in the dat directory and collects the non-empty
		/// BasicInfo/ChartGroup values, adding each only if IndexOf does not find it already.
		/// </summary>
		internal void FillAllGraphsGroupNames()
		{
			int I;
			TLra_SummaryLine ALine;
			TLra_SummaryField AField;
			TMyMemIniFile IniFile;
			string GroupStr;
			int J;
			TLra_GraphSQLField GraphSQLField;
			TLra_MultiGraphField MultiGraphField;
			if (this.m_GroupNames == null)
			{
				this.m_GroupNames = new TStringList();
				for (I = 0; I <= m_Lines.Count - 1; I++)
				{
					ALine = this[I];
					for (J = 0; J <= ALine.FieldsCount - 1; J++)
					{
						AField = ALine[J];
						switch (AField.FType)
						{
							// A single-graph field has one template; the multi-graph types 9, 12
							// and 7 below carry a list of templates, and every one of them is
							// read.
							case 0:
								GraphSQLField = (TLra_GraphSQLField)(object)AField;
								// The template path is the dat directory plus the template name
								// plus the graph extension; each INI object is freed right after
								// its one read.
								IniFile = new TMyMemIniFile((Lra_Functions.GetDatDirectoryPath() + GraphSQLField.m_TemplateName + LraConstants.GRAPH_EXTENSION), false);
								GroupStr = IniFile.ReadString("BasicInfo", "ChartGroup", "");
								IniFile.Free();
								if (!string.IsNullOrEmpty(GroupStr) && this.m_GroupNames.IndexOf(GroupStr) == -1)
								{
									this.m_GroupNames.Add(GroupStr);
								}
								break;
							case 9:
							case 12:
							case 7:
								MultiGraphField = (TLra_MultiGraphField)(object)AField;
								for (int i1 = 0; i1 <= MultiGraphField.m_TemplateNames.Count - 1; i1++)
								{
									IniFile = new TMyMemIniFile((Lra_Functions.GetDatDirectoryPath() + MultiGraphField.m_TemplateNames[i1] + LraConstants.GRAPH_EXTENSION), false);
									GroupStr = IniFile.ReadString("BasicInfo", "ChartGroup", "");
									IniFile.Free();
									if (!string.IsNullOrEmpty(GroupStr) && this.m_GroupNames.IndexOf(GroupStr) == -1)
									{
										this.m_GroupNames.Add(GroupStr);
									}
								}
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds one result's SLA data against this summary's filter. The order matters: the
		/// supervisor is cleared, given the filter, loaded with rules and only then calculated;
		/// when SLA is disabled on the result's manager it is only cleared, so no stale SLA figures
		/// remain.
		/// </summary>
		internal void UpdateSLASupervisor(TLra_Result resultObj)
		{
			if (ReferenceEquals(resultObj, null) || ReferenceEquals(resultObj.SLASupervisor, null))
			{
				return;
			}
			if (((TLra_ResultMgr)resultObj.Father).IsSLAEnabled())
			{
				resultObj.SLASupervisor.ClearSLASupervisor(true);
				resultObj.SLASupervisor.SetFilter((object)m_SummaryFilter);
				resultObj.SLASupervisor.SetRulesData();
				resultObj.SLASupervisor.CalculateSLAs();
			}
			else
			{
				resultObj.SLASupervisor.ClearSLASupervisor(true);
			}
		}

		/// <summary>
		/// Rebuilds one result's errors and alerts data under the summary filter. The tracking
		/// period is taken from the SLA supervisor so both use the same time buckets, falling back
		/// to 5 seconds when the result has none; the period and filter are set before the errors
		/// and alerts data are loaded.
		/// </summary>
		internal void UpdateErrorsDataSupervisor(TLra_Result resultObj)
		{
			if (ReferenceEquals(resultObj, null) || ReferenceEquals(resultObj.ErrorsDataSupervisor, null))
			{
				return;
			}
			int trPeriodInSec;
			if (ReferenceEquals(resultObj.SLASupervisor, null))
			{
				trPeriodInSec = 5;
			}
			else
			{
				trPeriodInSec = resultObj.SLASupervisor.GetTrackingPeriodInSec();
			}
			resultObj.ErrorsDataSupervisor.ClearErrorsSupervisorData();
			resultObj.ErrorsDataSupervisor.SetTrackingPeriod(trPeriodInSec);
			resultObj.ErrorsDataSupervisor.SetFilter((object)m_SummaryFilter);
			resultObj.ErrorsDataSupervisor.SetErrorsData();
			resultObj.ErrorsDataSupervisor.SetAlertsData();
		}

		/// <summary>
		/// Creates the flow part's summary helper on each call. If the created
		/// object does not implement IFlowSummaryHelper, nothing is done.
		/// </summary>
		internal void CalculateFlow()
		{
			object obj;
			// The flow part (Analysis.FlowUI) is compiled into the program itself.
			System.Reflection.Assembly assembly = typeof(FlowSummaryHelperInf.IFlowSummaryHelper).Assembly;
			// Assembly.CreateInstance returns null when the type is not found, and the "as" cast
			// below then also yields null, so a missing helper type is skipped the same way as one
			// that does not implement the interface.
			obj = assembly.CreateInstance("FlowSummaryHelper.TFlowSummaryHelper");
			FlowSummaryHelperInf.IFlowSummaryHelper m = obj as FlowSummaryHelperInf.IFlowSummaryHelper;
			if (m != null)
			{
				m.GetObservationsForSummary();
			}
		}

		/// <summary>
		/// Stored factory is later handed to every line by SetDataSource; the ChartFactory property
		/// setter routes through here.
		/// </summary>
		protected internal virtual void SetChartFactory(TLra_ChartFactory ChartFactory)
		{
			this.m_ChartFactory = ChartFactory;
		}

		/// <summary>
		/// Loads lines, filter, notes and layout values from the .asc file that belongs to
		/// aFileName. For cross results the file is first created from the cross template when
		/// missing. A line section is skipped when its result file cannot be found or its event
		/// type has no data; a fatal line error sets m_iCrStatus to 2, after which no further lines
		/// are added.
		/// </summary>
		protected internal virtual void ReadAscFile([In] string aFileName)
		{
			// An HTML name is mapped to its .asc name; with more than one result the "-cross"
			// variant is used, e.g. "Summary.html" becomes "Summary-cross.asc".
			string aASCFileName = GetASCFileNameByHTMLName(null, aFileName, ResultManager);
			EnshureASCFileForCrossResults(aASCFileName);
			TMyMemIniFile SumIni = new TMyMemIniFile(aASCFileName, false);
			bool CanAdd;
			string EventTypeField;
			string ResultNameField;
			bool LastLine;
			string sField;
			int J;
			int I;
			bool m_FirstFirstLine;
			TLra_SummaryLine Line;
			int numFilters = SumIni.ReadInteger("SummaryData", "NumFilters", 0);
			// The filter is read through a second INI object on the same file, freed in the
			// finally block even if reading the filter throws.
			TMyMemIniFile iniFile = new MyIniFiles.TMyMemIniFile(aASCFileName, false);
			try {
				m_SummaryFilter.ReadFromFile(iniFile, numFilters, "SDFilter", "DimensionFunctions");
			}
			finally {
				iniFile.Free();
			}
			// Default layout values "17" and "20" are used when the file has no TableLeft or
			// height key; they are written straight into the notes tables' style and height
			// attributes.
			this.m_sNotesTableLeft = SumIni.ReadString("SummaryData", "TableLeft", "17");
			this.m_sNotesTableHight = SumIni.ReadString("SummaryData", "height", "20");
			int NumLines = SumIni.ReadInteger("SummaryData", "NumberOfLine", 0);
			this.m_VersionNumber = SumIni.ReadInteger("SummaryData", "VerNo", 0);
			m_FirstFirstLine = false;
			// Each section is named "Line" plus its index, from Line0 to Line(NumberOfLine-1).
			// m_FirstFirstLine latches once any section has FirstLine set and is cleared by a kept
			// LastLine line, marking that an open table group is in progress.
			for (I = 0; I <= NumLines - 1; I++){
				CanAdd = true;
				sField = "Line" + SysUtils.IntToStr(I);
				EventTypeField = SumIni.ReadString(sField, "EventType", "");
				LastLine = SumIni.ReadBool(sField, "LastLine", false);
				ResultNameField = SumIni.ReadString(sField, "FileResExt", "");
				if (!(m_FirstFirstLine))
				{
					m_FirstFirstLine = SumIni.ReadBool(sField, "FirstLine", false);
				}
				// A FileResExt value ties the line to a result file: in a saved workspace that
				// file must exist in the workspace folder, otherwise it must exist in the folder
				// of at least one loaded result, and the search stops at the first match.
				if (!string.IsNullOrEmpty(ResultNameField))
				{
					if (ResultManager.WorkSpaceSaved)
					{
						CanAdd = Lra_Functions.CheckIfFileExistsInPath(SysUtils.ExtractFilePath(ResultManager.WorkSpacePath), ResultNameField, false);
					}
					else
					{
						CanAdd = false;
						for (J = 0; J <= ResultManager.AllResultNames.Count - 1; J++)
						{
							CanAdd = Lra_Functions.CheckIfFileExistsInPath(SysUtils.ExtractFilePath(ResultManager.AllResultNames[J]), ResultNameField, false);
							if (CanAdd)
							{
								break;
							}
						}
					}
				}
				// The event-type check runs only for lines that passed the file check, so a line
				// may be dropped for either reason.
				if (CanAdd && !string.IsNullOrEmpty(EventTypeField))
				{
					CanAdd = ResultManager.CheckIfDataExistForEvent(EventTypeField);
				}
				if (CanAdd)
				{
					// Construction reads the line's own fields from the same INI section; a fatal
					// error frees the line and records ERR_READ_FILE with the file name in
					// m_sErrorMsg.
					Line = new TLra_SummaryLine(this, (TCustomIniFile)SumIni, sField);
					if (Line.bFatalError)
					{
						Line.Free();
						m_sErrorMsg = LraConstants.ERR_READ_FILE + aFileName;
						m_iCrStatus = 2;
					}
					// Only lines with at least one field are kept, and only while no fatal error
					// has occurred; the kept line takes the event type and result file extension
					// read above.
					if (m_iCrStatus == 0 && Line.FieldsCount > 0)
					{
						this.m_Lines.Add((object)Line);
						this[m_Lines.Count - 1].EventType = EventTypeField;
						this[m_Lines.Count - 1].m_sFileExtInResult = ResultNameField;
					}
					if (LastLine)
					{
						m_FirstFirstLine = false;
					}
				}
				else if (m_Lines.Count > 0 & LastLine && !(this[m_Lines.Count - 1].IsLast))
				{
					// When a group's closing line is skipped, the previous kept line takes over
					// closing the HTML table. Example: Line0 has FirstLine, Line2 has LastLine; if
					// Line2 is dropped for a missing result file, Line1 gets IsLast and
					// CloseHTMLTable and the latch is cleared.
					if (m_FirstFirstLine)
					{
						this[m_Lines.Count - 1].IsLast = true;
						this[m_Lines.Count - 1].CloseHTMLTable = true;
						m_FirstFirstLine = false;
					}
				}
			}
			// Notes are read from the "Notes" section as keys Notes0 to Notes(count-1), in order,
			// and appended to m_UserMemo.
			NumLines = SumIni.ReadInteger("SummaryData", "Notes", 0);
			for (I = 0; I <= NumLines - 1; I++) {
				sField = SumIni.ReadString("Notes", "Notes" + SysUtils.IntToStr(I), "");
				this.m_UserMemo.Add(sField);
			}
			SumIni.Free();
		}

		/// <summary>
		/// Writes the HTML head. The XML declaration is emitted only for non-Word output under a
		/// culture whose name does not start with "en"; external META tags are added only when
		/// GraphLinks is given. Version 0 or 1 files link Properties.css and adv_properties.css,
		/// later versions the two Analysis*_Properties.css sheets; all these files and the three
		/// scripts are listed by GetAllImageFilesName so CopyHtmlGifs can put them next to the
		/// page.
		/// </summary>
		protected internal void WriteHTMLHeader(ref Text OutFile, [DefaultParameterValue(null)] TStringList GraphLinks, [DefaultParameterValue(false)] bool bWordReport)
		{
			int I;
			CultureInfo cult;
			TStringList ExtTagList;
			if (!(bWordReport))
			{
				cult = Thread.CurrentThread.CurrentCulture;
				if (!cult.Name.StartsWith("en"))
				{
					Lra_Functions.WriteLnUTF8(ref OutFile, @"<?xml version=""1.0"" encoding=""utf-8"" ?>");
				}
			}
			Lra_Functions.WriteLnUTF8(ref OutFile, "<html>");
			Lra_Functions.WriteLnUTF8(ref OutFile, "");
			Lra_Functions.WriteLnUTF8(ref OutFile, "<head>");
			Lra_Functions.WriteLnUTF8(ref OutFile, "<meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\"></meta>");
			Lra_Functions.WriteLnUTF8(ref OutFile, "<title>" + LraConstants.ANALYSIS_SUMMARY_REPORT_TITLE + "</title>");
			Lra_Functions.WriteLnUTF8(ref OutFile, "<META HTTP-EQUIV=\"Expires\" CONTENT=\"0\"></meta>");
			Lra_Functions.WriteLnUTF8(ref OutFile, "<META HTTP-EQUIV=\"Pragma\" CONTENT=\"no-cache\"></meta>");
			Lra_Functions.WriteLnUTF8(ref OutFile, "<META HTTP-EQUIV=\"Cache-Control\" CONTENT=\"no-cache\"></meta>");
			Lra_Functions.WriteLnUTF8(ref OutFile, "<style text=\"text/css\" media=\"screen\">.InfiniteWidth300HeightClass"
			                          + " {  height: 300px; overflow: auto }" + "</style>");
			Lra_Functions.WriteLnUTF8(ref OutFile, "<style text=\"text/css\" media=\"print\">.InfiniteWidth300HeightClass"
			                          + " { }" + "</style>");
			// The list filled by GetExternalMETAtags is created and freed here, and each tag is
			// written on its own line.
			if (GraphLinks != null)
			{
				ExtTagList = new TStringList();
				Lra_Functions.GetExternalMETAtags(ref ExtTagList, true);
				if (ExtTagList.Count > 0)
				{
					for (I = 0; I <= ExtTagList.Count - 1; I++)
					{
						Lra_Functions.WriteLnUTF8(ref OutFile, ExtTagList[I]);
					}
				}
				ExtTagList.Free();
			}
			if (this.m_VersionNumber <= 1)
			{
				Lra_Functions.WriteLnUTF8(ref OutFile, "<link href=\"Properties.css\" rel=\"stylesheet\" type=\"text/css\" media=\"all\"></link>");
				Lra_Functions.WriteLnUTF8(ref OutFile, "<link href=\"adv_properties.css\" rel=\"stylesheet\" type=\"text/css\" media=\"all\"></link>");
			}
			else
			{
				Lra_Functions.WriteLnUTF8(ref OutFile, "<link href=\"AnalysisWord_Properties.css\" rel=\"stylesheet\" type=\"text/css\" media=\"screen,print\"></link>");
				Lra_Functions.WriteLnUTF8(ref OutFile, "<link href=\"AnalysisGeneral_Properties.css\" rel=\"stylesheet\" type=\"text/css\" media=\"screen\"></link>");
			}
			Lra_Functions.WriteLnUTF8(ref OutFile, "<script type=\"text/javascript\" src=\"SLAJScript.js\"></script>");
			Lra_Functions.WriteLnUTF8(ref OutFile, "<script type=\"text/javascript\" src=\"SpinTimeControl.js\"></script>");
			Lra_Functions.WriteLnUTF8(ref OutFile, "<script type=\"text/javascript\" src=\"JSFunctions.js\"></script>");
			// The toggle_records function is inlined inside an HTML comment within the script
			// element; the table rows written by the lines can call it.
			Lra_Functions.WriteLnUTF8(ref OutFile, "<script type=\"text/javascript\" ><!--" + "\r" + this.JS_ToggleRecords()
			                          + "//--></script>");
			Lra_Functions.WriteLnUTF8(ref OutFile, "</head>");
		}

		/// <summary>
		/// Returns a JavaScript function, lines joined by "\r", that flips the display style of
		/// every tr with the given id in the given table between "none" and "block" and switches
		/// the clicked link text between "[+]" and "[-]".
		/// </summary>
		protected internal string JS_ToggleRecords()
		{
			string Result;
			Result = "function toggle_records(sourceTableName, name, hrefPlusMark)" + "\r" + "{" + "\r" + "    sourceTable = document.getElementById(sourceTableName);"
			         + "\r" + "    elems = sourceTable.getElementsByTagName(\"tr\");" + "\r" + "\r" + "\r" + "    for(i=0; i<elems.length; i++)"
			         + "\r" + "    {" + "\r" + "      row = elems[i];" + "\r" + "      if( row.id == name )" + "\r" + "      {"
			         + "\r" + "        if (row.style.display == \"none\")" + "\r" + "        {" + "\r" + "            row.style.display = \"block\";"
			         + "\r" + "        }" + "\r" + "        else" + "\r" + "        {" + "\r" + "            row.style.display = \"none\";"
			         + "\r" + "        }" + "\r" + "      }" + "\r" + "    }" + "\r" + "    if( hrefPlusMark.innerText == \"[+]\" )" + "\r" + "    {"
			         + "\r" + "      hrefPlusMark.innerText = \"[-]\";" + "\r" + "    }" + "\r" + "    else" + "\r" + "    {" + "\r"
			         + "      hrefPlusMark.innerText = \"[+]\";" + "\r" + "    }" + "\r" + "}" + "\r";
			return Result;
		}

		/// <summary>
		/// Opens the body and writes a 750-wide spacer table. Without GraphLinks the body gets a
		/// context-menu handler that navigates to 'ShowContextMenu' and an onload handler that
		/// sizes the SLA table and worst-transactions divs; with GraphLinks a plain body with
		/// leftmargin 1 is written instead.
		/// </summary>
		protected internal void InsertTopEmptyTable(ref Text OutFile, [DefaultParameterValue(null)] TStringList GraphLinks)
		{
			if (GraphLinks == null)
			{
				Lra_Functions.WriteLnUTF8(ref OutFile, "<body class=\"main\" bgcolor=\"#ffffff\" topmargin=0" + " oncontextmenu=\""
				                          + "javascript: window.navigate('ShowContextMenu'); return false;\"" + " onload=");
				Lra_Functions.WriteLnUTF8(ref OutFile, "\"setSLATableDivMaxHeight(document.getElementById('SLATableDiv'));" + " setSLAWorstTransDivMaxHeight(document.getElementById('SLAWorstTransDiv'))\">");
			}
			else
			{
				Lra_Functions.WriteLnUTF8(ref OutFile, "<body class=\"main\" bgcolor=\"#ffffff\" topmargin=0 leftmargin=1" + " >");
			}
			Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t<table style = \"background-color: #ffffff;\" cols=\"2\" width=\""
			                          + "750" + "\" border=\"0\" borderColorDark=\"black\" cellPadding=\"0\" " + "cellSpacing=\"0\"" + " borderColor=\"black\">");
			Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t<tr>");
			Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t<td class=\"sp_10px_row\"  colspan=\"" + "9" + "\"></td>");
			Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t</tr>");
			Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t</table>");
		}

		/// <summary>
		/// Writes the filter table and the user notes table, but only when GraphLinks is not null;
		/// otherwise nothing at all is written. The SvStr argument is ignored and replaced with
		/// GetDescription's text.
		/// </summary>
		protected internal void AddNotesTableToHTML(string SvStr, TStringList GraphLinks, ref Text OutFile)
		{
			int I;
			if (GraphLinks != null)
			{
				// GetDescription prefixes its text with the filter label, a colon and two tabs;
				// that prefix is removed here because the label is written separately in bold, and
				// an empty remainder means no filter, so the filter table is skipped.
				SvStr = this.GetDescription();
				SvStr = Lra_Functions.MyStringReplaceAll(SvStr, LraConstants.GRAPH_DETAILS_FILTER + ":" + "\t\t", "");
				if (!string.IsNullOrEmpty(SvStr))
				{
					Lra_Functions.WriteLnUTF8(ref OutFile, "<table style = \"margin-left: " + this.m_sNotesTableLeft
					                          + ";\" width=\"" + "750" + "\"" + " height=\"" + this.m_sNotesTableHight
					                          + "\" summary=\"Filters\">");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t<tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t<td class=\"sp_5px_row\"></td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t</tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t<tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t<td class=\"sp_h_line\">" + "<img src=\"dot_trans.gif\" " + "alt=\"\" height=\"1\" "
					                          + "width=\"1\" border=\"0\"></td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t</tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t<tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t<td class=\"sp_5px_row\"></td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t</tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t<tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t<td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t<div class=\"pane_full\">");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t<table " + " border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t\t<tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t\t\t<td valign=\"top\"><font class=\"VerBl8\"><b>" 
					                          + LraConstants.GRAPH_DETAILS_FILTER + ":" + "&nbsp</b></font>" 
					                          + "<font class=\"VerBl8\">" + SvStr + "<br>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t\t\t\t</font></td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t\t</tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t<tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t<td class=\"sp_5px_row\"></td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t</tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t</table>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t</div>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t</td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t</tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t<tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t<td class=\"sp_h_line\">" + "<img src=\"dot_trans.gif\" " + "alt=\"\" height=\"1\" "
					                          + "width=\"1\" border=\"0\"></td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t</tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t<tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t<td class=\"sp_5px_row\"></td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t</tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "</table>");
				}
				// A line break is always written between the filter and notes sections, even when
				// both tables are skipped.
				Lra_Functions.WriteLnUTF8(ref OutFile, "<br>");
				// The first memo line shares its row with the bold notes label; each later line
				// gets a row of its own with an empty label font.
				if (this.m_UserMemo.Count > 0)
				{
					Lra_Functions.WriteLnUTF8(ref OutFile, "<table style = \"margin-left: " + this.m_sNotesTableLeft
					                          + ";\" width=\"" + "750" + "\"" + " height=\"" + this.m_sNotesTableHight
					                          + "\" summary=\"Filters\">");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t<tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t<td class=\"sp_h_line\">" + "<img src=\"dot_trans.gif\" " + "alt=\"\""
					                          + " height=\"1\" width=\"1\" border=\"0\"></td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t</tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t<tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t<td class=\"sp_5px_row\"></td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t</tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t<tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t<td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t<div class=\"pane_full\">");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t<table width=\"100%\"" + " border=\"0\" " + "cellspacing=\"0\"" + " cellpadding=\"0\""
					                          + ">");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t\t<tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t\t\t<td valign=\"top\"><font class=\"VerBl8\"><b>" + LraConstants.W_USR_NOTES + ":" + "&nbsp</b></font>" + "<font class=\"VerBl8\">" + this.m_UserMemo[0] + "<br>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t\t\t\t</font></td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t\t</tr>");
					for (I = 1; I <= m_UserMemo.Count - 1; I++)
					{
						Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t\t<tr>");
						Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t\t\t<td valign=\"top\"><font class=\"VerBl8\"></font>"
						                          + "<font class=\"VerBl8\">" + this.m_UserMemo[I] + "<br>");
						Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t\t\t\t</font></td>");
						Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t\t</tr>");
					}
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t\t</table>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t\t</div>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t</td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t</tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t<tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t<td class=\"sp_h_line\">" + "<img src=\"dot_trans.gif\" " + "alt=\"\" " + "height=\"1\" width=\"1\" border=\"0\"></td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t</tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t<tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t\t<td class=\"sp_5px_row\"></td>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "\t\t\t</tr>");
					Lra_Functions.WriteLnUTF8(ref OutFile, "</table>");
				}
			}
		}

		/// <summary>
		/// Emits a script that initialises the SLA controls with the first problematic transaction
		/// and its time frame. Nothing is written when there is no default result, no SLA
		/// supervisor, no aggregation engine or no valid transaction rule.
		/// </summary>
		protected internal void GenerateSLAHTML(ref Text OutFile)
		{
			TLra_Result result = m_DefaultResult;
			SLASupervisorInf.TSLaSupervisorAbstract SLAManager;
			if (m_DefaultResult != null)
			{
				SLAManager = m_DefaultResult.SLASupervisor;
			}
			else
			{
				SLAManager = null;
			}
			SLAAggregationEngineInf.ISLAAggregationEngine aggregationEngine = null;
			if (SLAManager != null)
			{
				aggregationEngine = SLAManager.GetAggregationEngine();
			}
			int initialEndTime = 0;
			string initialProblematicTx = "";
			int initialStartTime = 0;
			// The engine returns the transaction name and the start and end times as seconds
			// through the ref parameters.
			if (aggregationEngine != null && aggregationEngine.GetNumberOfValidTransactionsRules() > 0)
			{
				aggregationEngine.GetInitialProblematicTxAndTimeFrame(ref initialProblematicTx, ref initialStartTime, ref initialEndTime);
				TimeSpan startTimeSpan = TimeSpan.FromSeconds(initialStartTime);
				TimeSpan endTimeSpan = TimeSpan.FromSeconds(initialEndTime);
				// Hours, Minutes and Seconds are TimeSpan components, so each stays below 24, 60
				// and 60; e.g. 3725 seconds gives 1, 2 and 5.
				int startTimetimeH = startTimeSpan.Hours;
				int startTimetimeM = startTimeSpan.Minutes;
				int startTimetimeS = startTimeSpan.Seconds;
				int endTimetimeH = endTimeSpan.Hours;
				int endTimetimeM = endTimeSpan.Minutes;
				int endTimetimeS = endTimeSpan.Seconds;
				Lra_Functions.WriteLnUTF8(ref OutFile, "<script>");
				// The emitted script runs only if the page holds all the named elements; a single
				// StartAndEndTimeStamp element means one time bucket, otherwise separate
				// StartTimeStamp and EndTimeStamp elements supply the start and end values.
				Lra_Functions.WriteLnUTF8(ref OutFile, "var isExistTimeFrame=(CheckElementExistence(\"StartAndEndTimeStamp\") || ");
				Lra_Functions.WriteLnUTF8(ref OutFile, "                      (CheckElementExistence(\"StartTimeStamp\") && CheckElementExistence(\"EndTimeStamp\")) );");
				Lra_Functions.WriteLnUTF8(ref OutFile, "var isOneBucket=CheckElementExistence(\"StartAndEndTimeStamp\");");
				Lra_Functions.WriteLnUTF8(ref OutFile, "if( (CheckElementExistence(\"SLATable\")) && ");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    (CheckElementExistence(\"tx_list\")) && ");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    (CheckElementExistence(\"startTimetimeH\")) && ");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    (CheckElementExistence(\"startTimetimeM\")) && ");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    (CheckElementExistence(\"startTimetimeS\")) && ");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    (CheckElementExistence(\"endTimetimeH\")) && ");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    (CheckElementExistence(\"endTimetimeM\")) && ");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    (CheckElementExistence(\"endTimetimeS\")) && ");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    (isExistTimeFrame) ) ");
				Lra_Functions.WriteLnUTF8(ref OutFile, "{");
				Lra_Functions.WriteLnUTF8(ref OutFile, "  var SLAData = init_SLAData(\"" + "SLATable" + "\");");
				Lra_Functions.WriteLnUTF8(ref OutFile, "  var SLACtrls;");
				Lra_Functions.WriteLnUTF8(ref OutFile, "  if(isOneBucket)");
				Lra_Functions.WriteLnUTF8(ref OutFile, "  {");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    SLACtrls = init_SLACtrls(document.getElementById(\"tx_list\"),");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"startTimetimeH\"),");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"startTimetimeM\"),");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"startTimetimeS\"),");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"endTimetimeH\"),");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"endTimetimeM\"),");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"endTimetimeS\"),");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"StartAndEndTimeStamp\").startVal,");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"StartAndEndTimeStamp\").endVal);");
				Lra_Functions.WriteLnUTF8(ref OutFile, "  }");
				Lra_Functions.WriteLnUTF8(ref OutFile, "  else");
				Lra_Functions.WriteLnUTF8(ref OutFile, "  {");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    SLACtrls = init_SLACtrls(document.getElementById(\"tx_list\"),");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"startTimetimeH\"),");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"startTimetimeM\"),");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"startTimetimeS\"),");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"endTimetimeH\"),");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"endTimetimeM\"),");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"endTimetimeS\"),");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"StartTimeStamp\").startVal,");
				Lra_Functions.WriteLnUTF8(ref OutFile, "    document.getElementById(\"EndTimeStamp\").endVal);");
				Lra_Functions.WriteLnUTF8(ref OutFile, "  }");
				// The transaction name is inserted between double quotes as it stands, and the six
				// time parts as integers, in start H, M, S then end H, M, S order.
				Lra_Functions.WriteLnUTF8(ref OutFile, "  InitializeSLACtrls(SLAData, SLACtrls, " + "\"" + initialProblematicTx + "\"" + "," + SysUtils.IntToStr(startTimetimeH) + "," + SysUtils.IntToStr(startTimetimeM) + "," + SysUtils.IntToStr(startTimetimeS) + "," + SysUtils.IntToStr(endTimetimeH) + "," + SysUtils.IntToStr(endTimetimeM) + "," + SysUtils.IntToStr(endTimetimeS) + ");");
				Lra_Functions.WriteLnUTF8(ref OutFile, "}");
				Lra_Functions.WriteLnUTF8(ref OutFile, "</script>");
			}
		}

		/// <summary>
		/// Used before reading: with more than one result and no .asc file yet, the cross-summary
		/// template from the dat directory is copied to that name. The copy refuses to overwrite an
		/// existing file, and a failed copy raises an exception naming both files.
		/// </summary>
		protected internal void EnshureASCFileForCrossResults([In] string aASCFileName)
		{
			if (ResultManager.GetResultCount() > 1 && !(SysUtils.FileExists(aASCFileName)))
			{
				string copyingFile = GetTemplateCrossSummaryASCFile(null);
				if (Windows.CopyFile(copyingFile, aASCFileName, true) == false)
				{
					throw ExceptionHelper.CreateFmt(Borland.Delphi.TClass.Of(typeof(System.Exception)), "Can't copy <%s> file to <%s>." + " Summary page template for cross results is unavailable.", new object[] {copyingFile, aASCFileName});
				}
			}
		}

		/// <summary>
		/// Count of kept lines, exposed through LinesCount.
		/// </summary>
		protected internal int GetLinesCount()
		{
			int Result;
			Result = m_Lines.Count;
			return Result;
		}

		/// <summary>
		/// m_Refreshed is set only at the end of a successful Refresh, so the first HTML export
		/// refreshes and later ones reuse the computed data.
		/// </summary>
		protected internal void RefreshIfNeeded()
		{
			if (!m_Refreshed)
			{
				Refresh();
			}
		}

		/// <summary>
		/// Creates an empty summary: no lines, no default result, a fresh filter, zero status and
		/// an empty notes list. m_GroupNames stays null so FillAllGraphsGroupNames will build it.
		/// </summary>
		public TLra_SummaryData()
		{
			m_Lines = new TList();
			this.m_DefaultResult = null;
			m_SummaryFilter = new TLra_FilterData();
			this.m_sErrorMsg = "";
			this.m_iCrStatus = 0;
			this.m_GroupNames = null;
			this.m_UserMemo = new TStringList();
		}

		/// <summary>
		/// The default result must be stored before ReadAscFile because the result manager is
		/// reached through it. The steps then run in order: read the file, collect group names,
		/// replace dynamic titles, remove empty filter dimensions, and apply the filter to every
		/// line.
		/// </summary>
		public TLra_SummaryData(TLra_Result aDefaultResult, [In] string aFileName)
			: this()
		{
			this.m_DefaultResult = aDefaultResult;
			ReadAscFile(aFileName);
			FillAllGraphsGroupNames();
			ChangeDynamicTitleFields();
			ClearEmptyDimensions();
			ApplyFilter();
		}

		/// <summary>
		/// The Disposed_ flag makes repeated calls do nothing. Each line is freed before the list
		/// that holds it, and the chart factory is only dropped, not freed.
		/// </summary>
		public override void Dispose()
		{
			int I;
			if (!Disposed_)
			{
				for (I = 0; I <= m_Lines.Count - 1; I++)
				{
					(m_Lines[I] as TLra_SummaryLine).Free();
				}
				m_Lines.Free();
				m_ChartFactory = null;
				m_Lines = null;
				m_SummaryFilter.Free();
				m_GroupNames.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Writes the summary under the keys ReadAscFile reads. Lines are numbered from 0 again, so
		/// lines skipped at load time are not written. NumFilters is the count of non-empty
		/// dimensions, matching the number the reader passes to the filter; UseIds is also stored
		/// in m_SaveOptions for later filter saves.
		/// </summary>
		public override void SaveToFile(TMyMemIniFile SUMFile, bool UseIds)
		{
			int I;
			m_SaveOptions.m_FilterUseIds = UseIds;
			SUMFile.WriteInteger("SummaryData", "VerNo", m_VersionNumber);
			SUMFile.WriteString("SummaryData", "TableLeft", m_sNotesTableLeft);
			SUMFile.WriteString("SummaryData", "height", m_sNotesTableHight);
			SUMFile.WriteInteger("SummaryData", "NumberOfLine", m_Lines.Count);
			for (I = 0; I <= m_Lines.Count - 1; I++) {
				this[I].SaveToFile(SUMFile, "Line" + SysUtils.IntToStr(I));
			}
			SUMFile.WriteInteger("SummaryData", "NumFilters", m_SummaryFilter.NotEmptyDimensionCount);
			m_SummaryFilter.SaveToFile(SUMFile, "SDFilter", "DimensionFunctions", m_SaveOptions.m_FilterUseIds);
			SUMFile.WriteInteger("SummaryData", "Notes", m_UserMemo.Count);
			for (I = 0; I <= m_UserMemo.Count - 1; I++) {
				SUMFile.WriteString("Notes", "Notes" + SysUtils.IntToStr(I), m_UserMemo[I]);
			}
		}

		/// <summary>
		/// The target .asc file is deleted before the INI object is created, then filled and
		/// flushed by UpdateFile; the finally block frees the INI object even when writing throws.
		/// </summary>
		public void SaveToFile([In] string aFileName, bool aUseIds)
		{
			string aASCFileName = GetASCFileNameByHTMLName(null, aFileName, ResultManager);
			Lra_Functions.LRASafeDeleteFile(aASCFileName);
			TMyMemIniFile SUMFile = new TMyMemIniFile(aASCFileName, false);
			try {
				SaveToFile(SUMFile, aUseIds);
				SUMFile.UpdateFile();					
			}
			finally {
				SUMFile.Free();
			}
		}

		/// <summary>
		/// Saves the lines in template form without notes or table geometry, switching each line to
		/// template mode only around its own save. It then places the other variant next to it:
		/// with more than one result the single-result .asc, otherwise the "-cross" .asc, each
		/// copied from the workspace's file when that exists or else from the default template.
		/// </summary>
		public void SaveToTemplateFile([In] string FileName)
		{
			int I;
			TMyMemIniFile SUMFile;
			string sTemplateSummaryFileName;
			string sSummaryFileName;
			// Template filters are always saved without ids, and the flag stays false for later
			// calls to SaveFilterToFile.
			m_SaveOptions.m_FilterUseIds = false;
			string sResultSummaryFileName = Workarounds.Units.Workarounds.AnsiStrRScan(FileName, '.');
			sSummaryFileName = GetASCFileNameByHTMLName(null, FileName, ResultManager);
			SUMFile = new TMyMemIniFile(sSummaryFileName, false);
			SUMFile.WriteInteger("SummaryData", "VerNo", m_VersionNumber);
			SUMFile.WriteInteger("SummaryData", "NumberOfLine", m_Lines.Count);
			for (I = 0; I <= m_Lines.Count - 1; I++) {
				this[I].SetFiledsToTemplate(true);
				this[I].SaveToFile(SUMFile, "Line" + SysUtils.IntToStr(I));
				this[I].SetFiledsToTemplate(false);
			}
			SUMFile.WriteInteger("SummaryData", "NumFilters", m_SummaryFilter.NotEmptyDimensionCount);
			m_SummaryFilter.SaveToFile(SUMFile, "SDFilter", "DimensionFunctions", m_SaveOptions.m_FilterUseIds);
			SUMFile.UpdateFile();
			SUMFile.Free();
			// With more than one result the file written above is the "-cross" one, so the
			// companion copied here is the plain .asc; with one result the roles are swapped.
			if (ResultManager.GetResultCount() > 1)
			{
				sSummaryFileName = SysUtils.ChangeFileExt(FileName, ".asc");
				sTemplateSummaryFileName = SysUtils.ChangeFileExt(ResultManager.WorkSpacePath, ".asc");
				if (!(SysUtils.FileExists(sTemplateSummaryFileName)))
				{
					sTemplateSummaryFileName = GetTemplateSingleResultSummaryASCFile(null);
				}
			}
			else
			{
				sSummaryFileName = GetCrossSummaryNameFromFileName(null, FileName);
				sTemplateSummaryFileName = GetCrossSummaryNameFromFileName(null, ResultManager.WorkSpacePath);
				if (!(SysUtils.FileExists(sTemplateSummaryFileName)))
				{
					sTemplateSummaryFileName = GetTemplateCrossSummaryASCFile(null);
				}
			}
			// The companion copy overwrites any existing file, and its result is not checked.
			Windows.CopyFile(sTemplateSummaryFileName, sSummaryFileName, false);
		}

		/// <summary>
		/// Produces the HTML page in a fixed order: header, top table, each line's HTML, filter and
		/// notes tables, SLA script, closing tags. A line whose GetHTMLFormat throws is written as
		/// "Error: " plus the message and logged; a failed write is logged and the loop goes on
		/// with the next line.
		/// </summary>
		public virtual void WriteToHTML(string FileName, [DefaultParameterValue(null)] TStringList GraphLinks, [DefaultParameterValue("IE")] string DefBrowser, [DefaultParameterValue(false)] bool bWordReport)
		{
			Exception E;
			int I;
			Text OutFile = null;
			string SvStr;
			string sFilterDescription = "";
			string Dircty;
			// Data is refreshed at most once before the first export, and each line builds its
			// HTML relative to the output file's folder.
			RefreshIfNeeded();
			Dircty = SysUtils.ExtractFilePath(FileName);
			Borland.Delphi.Units.System.AssignFile(ref OutFile, FileName);
			Borland.Delphi.Units.System.Rewrite(OutFile);
			try {
				WriteHTMLHeader(ref OutFile, GraphLinks, bWordReport);
				InsertTopEmptyTable(ref OutFile, GraphLinks);
				for (I = 0; I <= m_Lines.Count - 1; I++) {
					try {
						try {
							SvStr = this[I].GetHTMLFormat(Dircty, GraphLinks, bWordReport);
						}
						catch (Exception e1) {
							E = e1;
							SvStr = "Error: " + E.Message;
							TLog.Log(TLog.SYS_FAILS, E);
							E = null;
						}
						Lra_Functions.WriteLnUTF8(ref OutFile, SvStr);
					}
					catch (Exception e2) {
						E = e2;
						TLog.Log(TLog.SYS_FAILS, "Cannot write to HTML: " + E.Message);
						E = null;
					}
				}
				// An empty string is passed because AddNotesTableToHTML builds its own filter text
				// from GetDescription.
				this.AddNotesTableToHTML(sFilterDescription, GraphLinks, ref OutFile);
				this.GenerateSLAHTML(ref OutFile);
				Lra_Functions.WriteLnUTF8(ref OutFile, "</body></html>");
			}
			finally {
				// IOResult is called after closing to read and clear any pending I/O error status,
				// so the file is closed even when writing throws.
				Borland.Delphi.Units.System.CloseFile(OutFile);
				Borland.Delphi.Units.System.IOResult();
			}
		}

		/// <summary>
		/// Copies every file named by GetAllImageFilesName into Path, overwriting existing ones.
		/// The source folder is built from the dat directory path with its last four characters
		/// removed (no fewer than zero) and "html\" appended; copy failures are not checked.
		/// </summary>
		public void CopyHtmlGifs(string Path)
		{
			int I;
			TStringList AllImageFiles;
			string DestStr = Path + "\\";
			string sSourStr = Lra_Functions.GetDatDirectoryPath();
			sSourStr = sSourStr.Substring(0, System.Math.Max(0, sSourStr.Length - 4));
			sSourStr = sSourStr + "html\\" ;
			AllImageFiles = this.GetAllImageFilesName();
			for (I = 0;I <= AllImageFiles.Count - 1;I++)
			{
				Windows.CopyFile(sSourStr + AllImageFiles[I], DestStr + AllImageFiles[I], false);
			}
			AllImageFiles.Free();
		}

		/// <summary>
		/// Alerts are saved and disabled for the whole recalculation and restored in the finally
		/// block. For each loaded result the SLA and errors supervisors are rebuilt with the
		/// summary filter and the flow summary is calculated once, before the lines refresh from
		/// that data.
		/// </summary>
		public override LRTypes.TReturnCodes Refresh()
		{
			LRTypes.TReturnCodes Result;
			TLra_Result result;
			int I;
			SessionMgr.Units.SessionMgr.GSessionMgr.SaveAndDisbaleAlertsStatus();
			try
			{
				for (I = 0;I <= ResultManager.GetResultCount() - 1;I++)
				{
					result = ResultManager.GetResult(I);
					if (result != null && result.SLASupervisor != null)
					{
						UpdateSLASupervisor(result);
					}
					if (result != null && result.ErrorsDataSupervisor != null)
					{
						UpdateErrorsDataSupervisor(result);
					}
					// CalculateFlow does not use the result, so it runs once for each non-null
					// result.
					if ((result != null))
					{
						this.CalculateFlow();
					}
				}
				for (I = 0;I <= m_Lines.Count - 1;I++)
				{
					this[I].Refresh();
				}
				this.FillAllGraphsGroupNames();
			}
			finally
			{
				SessionMgr.Units.SessionMgr.GSessionMgr.RestorAlertsStatus();
			}
			// Only reached when nothing above threw, so a failed refresh is retried by the next
			// RefreshIfNeeded. The returned code is always LRrOK.
			m_Refreshed = true;
			return Result = LRTypes.TReturnCodes.LRrOK;
		}

		/// <summary>
		/// Gives every line its data source from the default result and the chart factory, with
		/// AlertsNeeded turned off meanwhile and turned back on in the finally block, even on an
		/// early return.
		/// </summary>
		public virtual void SetDataSource()
		{
			int I;
			int LinesCount;
			try
			{
				if (SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager != null)
				{
					SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.AlertsNeeded = false;
				}
				LinesCount = m_Lines.Count;
				for (I = 0;I <= m_Lines.Count - 1;I++)
				{
					this[I].SetAllDataSource(m_DefaultResult, m_ChartFactory);
					// If the user stopped the progress dialog, m_iCrStatus becomes 1, the dialog
					// is closed and the remaining lines get no data source.
					if (UIGeneralClasses.Units.UIGeneralClasses.ProgressStopedOnExists())
					{
						m_iCrStatus = 1;
						UIGeneralClasses.Units.UIGeneralClasses.CloseProgress();
						return;
					}
					if (UIGeneralClasses.Units.UIGeneralClasses.GetProgressObject() != null)
					{
						// Progress moves from 80 towards 95 as lines finish; with 4 lines, I =
						// 0..3 gives 80, 84, 88 and 91. LinesCount is not zero here because the
						// loop runs only when there are lines.
						UIGeneralClasses.Units.UIGeneralClasses.UpdateProgress((int)(80 + System.Math.Round((double)(I * 15) / LinesCount)));
						Forms.Application.ProcessMessages();
					}
				}
			}
			finally
			{
				if (SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager != null)
				{
					SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.AlertsNeeded = true;
				}
			}
		}

		/// <summary>
		/// Releases the data sources of every line; the lines themselves stay.
		/// </summary>
		public void FreeDataSource()
		{
			int I;
			for (I = 0; I <= m_Lines.Count - 1; I++) {
				this[I].FreeAllDataSources();
			}
		}

		/// <summary>
		/// Appends an empty line owned by this summary and returns its index in the list.
		/// </summary>
		public int AddLine()
		{
			int Result;
			TLra_SummaryLine Line;
			Line = new TLra_SummaryLine(this);
			Result = this.m_Lines.Add(Line);
			return Result;
		}

		/// <summary>
		/// Passes the call on to every line.
		/// </summary>
		public override void SetDataBaseName()
		{
			int I;
			for (I = 0; I <= m_Lines.Count - 1; I++) {
				this[I].SetDataBaseName();
			}
		}

		/// <summary>
		/// Returns a new list the caller must free: image locations of fields with type code 4,
		/// then the fixed set of style sheets, scripts and icons used by the generated HTML, then
		/// each line's own image names.
		/// </summary>
		public TStringList GetAllImageFilesName()
		{
			TStringList Result;
			int K, I;
			TStringList AddList;
			Result = new TStringList();
			for (I = 0; I <= m_Lines.Count - 1; I++) {
				for (K = 0; K <= this[I].FieldsCount - 1; K++) {
					if (this[I][K].FType == 4) {
						Result.Add(this[I][K].ImageLocation);
					}
				}
			}
			Result.Add("adv_properties.css");
			Result.Add("Properties.css");
			Result.Add("SLAJScript.js");
			Result.Add("SpinTimeControl.js");
			Result.Add("JSFunctions.js");
			Result.Add("AnalysisGeneral_Properties.css");
			Result.Add("AnalysisWord_Properties.css");
			Result.Add("dot_trans.gif");
			Result.Add("led_ok.gif");
			Result.Add("led_no_data.gif");
			Result.Add("led_error.gif");
			Result.Add("led_warning.gif");
			Result.Add("ic_fail_bg.gif");
			Result.Duplicates = TDuplicates.dupIgnore;
			for (I = 0; I <= m_Lines.Count - 1; I++) {
				AddList = this[I].GetAllImageFilesName();
				Result.AddStrings(AddList);
			}
			return Result;
		}

		/// <summary>
		/// Returns null for an index past the last line; other indexes go straight to the list, and
		/// the cast yields null for an entry that is not a TLra_SummaryLine.
		/// </summary>
		public TLra_SummaryLine GetLine(int Index)
		{
			TLra_SummaryLine Result;
			if (Index > m_Lines.Count - 1)
			{
				Result = null;
			}
			else
			{
				Result = (m_Lines[Index] as TLra_SummaryLine);
			}
			return Result;
		}

		/// <summary>
		/// Indexed access to lines goes through GetLine, so an index past the last line yields
		/// null.
		/// </summary>
		[IndexerName("Line")]
		[Browsable(false)]
		public TLra_SummaryLine this[int Index] {
			get {
				TLra_SummaryLine Result;
				Result = this.GetLine(Index);
				return Result;
			}
		}

		/// <summary>
		/// Same value as GetLinesCount.
		/// </summary>
		[Browsable(false)]
		public int LinesCount {
			get {
				int Result;
				Result = GetLinesCount();
				return Result;
			}
		}

		/// <summary>
		/// Setting goes through the virtual SetChartFactory.
		/// </summary>
		[Browsable(false)]
		public TLra_ChartFactory ChartFactory {
			get {
				TLra_ChartFactory Result;
				Result = this.m_ChartFactory;
				return Result;
			}
			set {
				SetChartFactory(value);
			}
		}

		/// <summary>
		/// Read from VerNo; WriteHTMLHeader uses it to choose the style sheets.
		/// </summary>
		[Browsable(false)]
		public int VersionNumber {
			get {
				int Result;
				Result = this.m_VersionNumber;
				return Result;
			}
		}

		/// <summary>
		/// Fills the ref parameters with link data from the first field that matches. With an empty
		/// sTcode the first multi-graph field answers and the search ends. Otherwise each
		/// multi-graph field and each alerts field (type 10) fills the parameters and the search
		/// ends when Lra_Functions.StrTail accepts sTail for sTcode; if none does, the parameters
		/// keep the last field's values.
		/// </summary>
		public void GetHeadAndTailTableLink(string sTcode, ref string sHead, ref string sTail, ref string sDim1, ref string sDim2, ref string sDim3, ref string sLinkFrameTemplate, ref TStringList FilterDims)
		{
			int J;
			TLra_SummaryField AField;
			int I;
			TLra_SummaryLine ALine;
			for (I = 0; I <= m_Lines.Count - 1; I++) {
				ALine = m_Lines[I] as TLra_SummaryLine;
				for (J = 0; J <= ALine.FieldsCount - 1; J++) {
					AField = ALine[J];
					switch (AField.FType) {
						case 9:
						case 12:
						case 7:
							if (string.IsNullOrEmpty(sTcode)) {
								((TLra_MultiGraphField)(object)AField).GetHeadAndTailTableLink(ref sHead, ref sTail, ref sDim1, ref sDim2, ref sDim3, ref sLinkFrameTemplate, ref FilterDims);
								return;
							}
							((TLra_MultiGraphField)(object)AField).GetHeadAndTailTableLink(ref sHead, ref sTail, ref sDim1, ref sDim2, ref sDim3, ref sLinkFrameTemplate, ref FilterDims);
							if (Lra_Functions.StrTail(sTail, sTcode)) {
								return;
							}
							break;
						default:
							if (AField.FType == 10 && !string.IsNullOrEmpty(sTcode)) {
								((TLra_AlertsField)(object)AField).GetHeadAndTailTableLink(ref sHead, ref sTail, ref sDim1, ref sDim2, ref sDim3, ref sLinkFrameTemplate, ref FilterDims);
								if (Lra_Functions.StrTail(sTail, sTcode)) {
									return;
								}
								// FilterDims is cleared after a non-matching alerts field so its
								// dimensions are not left in place for the next field.
								FilterDims.Clear();
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// Returns only the filter statements, without the label prefix that GetDescription adds.
		/// Dimensions that have no metadata module are first given the result manager's one, which
		/// the string builder relies on.
		/// </summary>
		public string GetFilterString()
		{
			string Result;
			TStringList AFilterStatementList;
			int I;
			Result = "";
			AFilterStatementList = new TStringList();
			for (I = 0; I <= m_SummaryFilter.GetDimensionObjCount() - 1; I++) {
				if (m_SummaryFilter.GetDimensionObj(I).MetadataModule == null) {
					m_SummaryFilter.GetDimensionObj(I).MetadataModule = ResultManager.GetMetadataHandle().MetadataModule;
				}
			}
			Result = Result + m_SummaryFilter.GetFilterListAsString((TStrings)AFilterStatementList, ((TGalratra_DimensionMetaDataInfo)ResultManager.GlobalMetadata).DimeFunc);
			AFilterStatementList.Free();
			return Result;
		}

		/// <summary>
		/// Gives the percentile collected by GetFilterAddInfo, or -1 when no field sets one.
		/// </summary>
		public int GetPercentileString()
		{
			int Result;
			Result = GetFilterAddInfo().iPrecntile;
			return Result;
		}

		[Browsable(false)]
		public TLra_FilterData SummaryFilter {
			get {
				TLra_FilterData Result;
				Result = this.m_SummaryFilter;
				return Result;
			}
			set {
				this.m_SummaryFilter = value;
			}
		}

		/// <summary>
		/// Derived each time through GetResultManager, so it needs a default result.
		/// </summary>
		[Browsable(false)]
		public TLra_ResultMgr ResultManager {
			get {
				TLra_ResultMgr Result;
				Result = GetResultManager();
				return Result;
			}
		}

		/// <summary>
		/// Pushes the current summary filter into every line.
		/// </summary>
		public virtual void ApplyFilter()
		{
			int I;
			for (I = 0; I <= m_Lines.Count - 1; I++) {
				this[I].ApplyAllSummaryFilter(m_SummaryFilter);
			}
		}

		/// <summary>
		/// Replaces the summary filter with the default result's global filter, removes dimensions
		/// left empty and reapplies it to all lines.
		/// </summary>
		public override void ApplyGlobalFilter()
		{
			this.m_SummaryFilter.Assign(this.m_DefaultResult.GlobalFilter);
			ClearEmptyDimensions();
			ApplyFilter();
		}

		/// <summary>
		/// Runs from the last dimension down to index 0 because deleting a dimension shifts the
		/// ones after it; deletion is by dimension name.
		/// </summary>
		public void ClearEmptyDimensions()
		{
			TLra_Dimension Dime;
			int I;
			for (I = m_SummaryFilter.DimensionCount - 1; I >= 0; I--) {
				Dime = m_SummaryFilter.GetDimensionObj(I);
				if (Dime != null && Dime.IsEmpty()) {
					m_SummaryFilter.DeleteFilterDimension(Dime.DimensionName);
				}
			}
		}

		/// <summary>
		/// Lays the lines out as rows of strings for a grid export and always returns true.
		/// RowOffset is the row count so far and K is the first row of the current line;
		/// multi-graph, SLA and worst-transaction fields add rows from K, while other fields append
		/// cells to the row at RowOffset-1. Each line is followed by m_NumEmptyLines rows holding "
		/// ", or one when that is 0.
		/// </summary>
		public bool ExportToGridLayOut(ref string[][] GridData)
		{
			bool Result;
			int J;
			TLra_MultiGraphSpanField AField;
			int I, K;
			int LineStart = 0;
			string[] CellData;
			int RowOffset = 1;
			int ConstOffset = 0;
			int ColumnsCount;
			TLra_MultiGraphField MultiFiled;
			TLra_TxSLAView SLAField;
			string[][] SLARows;
			TLra_WorstTxField WSTField;
			string[][] WSTRows;
			int NumOfEmptyLines;
			K = LineStart;
			for (I = 0; I <= m_Lines.Count - 1; I++) {
				System.Array.Resize(ref GridData, RowOffset);
				ConstOffset = 0;
				for (J = 0; J <= this[I].FieldsCount - 1; J++) {
					CellData = null;
					switch (this[I][J].FType) {
						case 9:
						case 12:
						case 7:
							MultiFiled = (TLra_MultiGraphField)(object)this[I][J];
							// A table field adds its row count minus one, because the line's first
							// row is already counted. Example: first line, RowOffset 1, SelectData
							// of 3 rows gives RowOffset 3, filled as rows 0 to 2.
							RowOffset = RowOffset + (MultiFiled.SelectData?.Length ?? 0) - 1;
							System.Array.Resize(ref GridData, RowOffset);
							// Type 9 has a fixed pair of columns plus one per span; the other
							// multi-graph types have one column per header, plus one when an SLA
							// rule measurement is set.
							if (this[I][J].FType == 9) {
								// Work with Filed
								AField = (TLra_MultiGraphSpanField)(object)this[I][J];
								ColumnsCount = 2 + AField.m_SpanCount;
							}
							else {
								ColumnsCount = MultiFiled.m_HeadrsNames.Count;
								if (!string.IsNullOrEmpty(MultiFiled.SLARuleMeasurement))
									ColumnsCount = ColumnsCount + 1;
							}
							for (int i1 = K; i1 <= RowOffset - 1; i1++) {
								System.Array.Resize(ref GridData[i1], ColumnsCount);
								for (int i2 = 0; i2 <= ColumnsCount - 1; i2++) {
									try {
										// Cells are read relative to K, and a cell that throws is
										// left as an empty string instead of stopping the export.
										GridData[i1][i2] = MultiFiled.GetDataCellAsString(i1 - K, i2);
									}
									catch (Exception) {
										// catch to prevent access violation
										GridData[i1][i2] = "";
									}
								}
							}
							break;
						// SLA and worst-transaction fields supply their own jagged rows, copied as
						// they are from row K, each row sized to its source row.
						case 13:
							SLAField = (TLra_TxSLAView)(object)this[I][J];
							SLARows = SLAField.GetDataAsGrid();
							RowOffset = RowOffset + (SLARows?.Length ?? 0) - 1;
							System.Array.Resize(ref GridData, RowOffset);
							for (int i1 = K; i1 <= RowOffset - 1; i1++) {
								System.Array.Resize(ref GridData[i1], SLARows[i1 - K]?.Length ?? 0);
								for (int i2 = 0; i2 <= (SLARows[i1 - K]?.Length ?? 0) - 1; i2++) {
									GridData[i1][i2] = SLARows[i1 - K][i2];
								}
							}
							break;
						case 14:
							WSTField = (TLra_WorstTxField)(object)this[I][J];
							WSTRows = WSTField.GetDataAsGrid();
							RowOffset = RowOffset + (WSTRows?.Length ?? 0) - 1;
							System.Array.Resize(ref GridData, RowOffset);
							for (int i1 = K; i1 <= RowOffset - 1; i1++) {
								System.Array.Resize(ref GridData[i1], WSTRows[i1 - K]?.Length ?? 0);
								for (int i2 = 0; i2 <= (WSTRows[i1 - K]?.Length ?? 0) - 1; i2++) {
									GridData[i1][i2] = WSTRows[i1 - K][i2];
								}
							}
							break;
						default:
							// Fields that give XL cells are placed side by side in the current
							// row; ConstOffset is where the next field's cells start, e.g. 2 cells
							// then 3 cells fill columns 0-1 and 2-4.
							if (this[I][J].GetXLFormat(ref CellData)) {
								System.Array.Resize(ref GridData[RowOffset - 1], ConstOffset + (CellData?.Length ?? 0));
								for (int i1 = ConstOffset; i1 <= (GridData[RowOffset - 1]?.Length ?? 0) - 1; i1++) {
									GridData[RowOffset - 1][i1] = CellData[i1 - ConstOffset];
								}
								ConstOffset = ConstOffset + (CellData?.Length ?? 0);
							}
							break;
					}
				}
				// Continuing the example: one empty row makes row 3 " ", then K becomes 4 and
				// RowOffset 5, so the next line starts at row 4.
				NumOfEmptyLines = this[I].m_NumEmptyLines;
				if (NumOfEmptyLines == 0)
					NumOfEmptyLines = 1;
				System.Array.Resize(ref GridData, RowOffset + NumOfEmptyLines);
				for (int i1 = 0; i1 <= NumOfEmptyLines - 1; i1++) {
					System.Array.Resize(ref GridData[RowOffset + i1], 0 + 1);
					GridData[RowOffset + i1][0] = " ";
				}
				K = RowOffset + NumOfEmptyLines;
				RowOffset = K + 1;
			}
			Result = true;
			return Result;
		}

		/// <summary>
		/// Holds the message set when a line failed to load; empty otherwise.
		/// </summary>
		[Browsable(false)]
		public string ErrorMsg {
			get {
				string Result;
				Result = this.m_sErrorMsg;
				return Result;
			}
		}

		/// <summary>
		/// 0 after a normal load, 2 after a fatal line error while reading, 1 after the user
		/// stopped SetDataSource.
		/// </summary>
		[Browsable(false)]
		public int iCrStatus {
			get {
				int Result;
				Result = this.m_iCrStatus;
				return Result;
			}
		}

		/// <summary>
		/// Passes the call on to every field of every line.
		/// </summary>
		public void ReSyncFileLocation()
		{
			int I;
			for (I = 0; I <= m_Lines.Count - 1; I++) {
				int J;
				for (J = 0; J <= this[I].FieldsCount - 1; J++) {
					this[I][J].ReSyncFileLocation();
				}
			}
		}

		/// <summary>
		/// Returns the filter label, a colon, two tabs and the filter statements;
		/// AddNotesTableToHTML strips that prefix again. Dimensions without a metadata module get
		/// the result manager's one first.
		/// </summary>
		public override string GetDescription()
		{
			string Result;
			TStringList FilterStatementList;
			int I;
			Result = LraConstants.GRAPH_DETAILS_FILTER + ":" + "\t\t";
			FilterStatementList = new TStringList();
			for (I = 0; I <= m_SummaryFilter.GetDimensionObjCount() - 1; I++) {
				if (m_SummaryFilter.GetDimensionObj(I).MetadataModule == null) {
					m_SummaryFilter.GetDimensionObj(I).MetadataModule = ResultManager.GetMetadataHandle().MetadataModule;
				}
			}
			Result = Result + m_SummaryFilter.GetFilterListAsString((TStrings)FilterStatementList, ((TGalratra_DimensionMetaDataInfo)ResultManager.GlobalMetadata).DimeFunc);
			FilterStatementList.Free();
			return Result;
		}

		/// <summary>
		/// Null until FillAllGraphsGroupNames runs; each name is a distinct non-empty ChartGroup
		/// value.
		/// </summary>
		[Browsable(false)]
		public TStringList slGroupNames {
			get {
				TStringList Result;
				Result = this.m_GroupNames;
				return Result;
			}
		}

		/// <summary>
		/// Starts with iPrecntile at -1 and lets every field of every line update the record
		/// through ref, in line and field order, so a later field can overwrite an earlier value.
		/// </summary>
		public LRTypes.TSummaryFilterRec GetFilterAddInfo()
		{
			LRTypes.TSummaryFilterRec Result;
			int I, J;
			LRTypes.TSummaryFilterRec AFilterAddInfo = new LRTypes.TSummaryFilterRec();
			AFilterAddInfo.iPrecntile = -1;
			for (I = 0; I <= m_Lines.Count - 1; I++) {
				for (J = 0; J <= this[I].FieldsCount - 1; J++) {
					this[I][J].GetFilterAddInfo(ref AFilterAddInfo);
				}
			}
			Result = AFilterAddInfo;
			return Result;
		}

		/// <summary>
		/// Hands the same record to every field of every line.
		/// </summary>
		public void SetFilterAddInfo(LRTypes.TSummaryFilterRec SummaryFilterRec)
		{
			int I, J;
			for (I = 0; I <= m_Lines.Count - 1; I++) {
				for (J = 0; J <= this[I].FieldsCount - 1; J++) {
					this[I][J].SetFilterAddInfo(SummaryFilterRec);
				}
			}
		}

		/// <summary>
		/// Replaces dynamic title fields in every line with the values of the Report section of
		/// RunInfo.ini. Nothing happens when the workspace path is empty, the file is missing or
		/// the section is empty, and any exception is caught and ignored.
		/// </summary>
		public void ChangeDynamicTitleFields()
		{
			try {
				string RunInfoPath = ResultManager.WorkSpacePath;
				if (string.IsNullOrEmpty(RunInfoPath)) {
					return;
				}
				// The workspace path loses its last four characters. Example: "W\ws.abcd" becomes
				// "W\ws"; saved, its folder without the trailing delimiter gives
				// "W\RunInfo\RunInfo.ini", unsaved it gives "W\ws\RunInfo\RunInfo.ini".
				RunInfoPath = RunInfoPath.Substring(0, RunInfoPath.Length - 4);
				if (GetResultManager().WorkSpaceSaved) {
					RunInfoPath = SysUtils.ExtractFilePath(RunInfoPath);
					RunInfoPath = RunInfoPath.Substring(0, RunInfoPath.Length - 1);
					RunInfoPath = RunInfoPath + "\\" + "RunInfo" + "\\"
						+ "RunInfo.ini";
				}
				else {
					RunInfoPath = RunInfoPath + "\\" + "RunInfo" + "\\"
						+ "RunInfo.ini";
				}
				if (SysUtils.FileExists(RunInfoPath)) {
					TStringList strings = new TStringList();
					TMyMemIniFile iniFile = new MyIniFiles.TMyMemIniFile(RunInfoPath, false);
					try {
						iniFile.ReadSectionValues("Report", (TStrings)strings);
						if (strings.Count > 0) {
							int i = 0;
							for (i = 0; i <= this.m_Lines.Count - 1; i++) {
								((TLra_SummaryLine)this.m_Lines[i])
									.ChangeDynamicTitleFields(strings);
							}
						}
					}
					finally {
						iniFile.Free();
						strings.Free();
					}
				}
			}
			catch (Exception) {
			}
		}

		/// <summary>
		/// Writes just the filter and its non-empty dimension count to sFileName, using the id flag
		/// set by the last save, and flushes before freeing.
		/// </summary>
		public void SaveFilterToFile(string sFileName)
		{
			MyIniFiles.TMyMemIniFile iniFile = new MyIniFiles.TMyMemIniFile(sFileName,
				false);
			try {
				iniFile.WriteInteger("SummaryData", "NumFilters",
					m_SummaryFilter.NotEmptyDimensionCount);
				m_SummaryFilter.SaveToFile(iniFile, "SDFilter",
					"DimensionFunctions", m_SaveOptions.m_FilterUseIds);
				iniFile.UpdateFile();
			}
			finally {
				iniFile.Free();
			}
		}

		/// <summary>
		/// Read-only access to the result given to the constructor, same as GetDefaultResult.
		/// </summary>
		[Browsable(false)]
		public TLra_Result DefaultResult {
			get {
				TLra_Result Result;
				Result = this.m_DefaultResult;
				return Result;
			}
		}

		public TLra_Result GetDefaultResult()
		{
			TLra_Result Result;
			Result = m_DefaultResult;
			return Result;
		}

		/// <summary>
		/// Returns the first line whose TableID equals aLineTableID, with null treated as an empty
		/// string on both sides, or null when none matches.
		/// </summary>
		public TLra_SummaryLine GetLineByTableID([In] string aLineTableID)
		{
			TLra_SummaryLine Result;
			int I;
			Result = null;
			for (I = 0; I <= LinesCount - 1; I++) {
				if ((this[I].TableID ?? "") == (aLineTableID ?? "")) {
					Result = this[I];
					break;
				}
			}
			return Result;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class hg : TLra_Document.bs
		{
			/// <summary>
			/// Links this helper to TLra_SummaryData's type handle and to the parent document's
			/// helper instance.
			/// </summary>
			public hg()
			{
				this.FInstanceTypeHandle = typeof(TLra_SummaryData).TypeHandle;
				this.FClassParent = TLra_Document.bs.Instance;
			}
			public static readonly hg Instance;
			/// <summary>
			/// A single shared instance is created once when the type is first used.
			/// </summary>
			static hg()
			{
				Instance = new TLra_SummaryData.hg();
			}
			/// <summary>
			/// Both Create overloads call the matching constructors, the second one with a default
			/// result and file name.
			/// </summary>
			public virtual object Create()
			{
				object Result = new TLra_SummaryData();
				return Result;
			}
			public virtual object Create(TLra_Result aDefaultResult, [In] string aFileName)
			{
				object Result = new TLra_SummaryData(aDefaultResult, aFileName);
				return Result;
			}
		}

		/// <summary>
		/// Path of the single-result template, AnalysisSummary.asc in the dat directory.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string GetTemplateSingleResultSummaryASCFile(hg Self)
		{
			string Result;
			Result = SysUtils.IncludeTrailingPathDelimiter(Lra_Functions.GetDatDirectoryPath()) + "AnalysisSummary.asc";
			return Result;
		}

		/// <summary>
		/// Path of the cross-results template, AnalysisCrossSummary.asc in the dat directory, used
		/// when more than one result is loaded.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string GetTemplateCrossSummaryASCFile(hg Self)
		{
			string Result;
			Result = SysUtils.IncludeTrailingPathDelimiter(Lra_Functions.GetDatDirectoryPath()) + "AnalysisCrossSummary.asc";
			return Result;
		}

		/// <summary>
		/// Picks the cross template when the manager holds more than one result, the single-result
		/// template otherwise.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string GetTemplateSummaryASCFile(hg Self, TLra_ResultMgr aResultManager)
		{
			string Result;
			if (aResultManager.GetResultCount() > 1)
			{
				Result = GetTemplateCrossSummaryASCFile(Self);
			}
			else
			{
				Result = GetTemplateSingleResultSummaryASCFile(Self);
			}
			return Result;
		}

		/// <summary>
		/// A name already ending in ".asc" (in any letter case) is returned unchanged. Otherwise
		/// the extension is dropped, "-cross" is added when more than one result is loaded, and
		/// ".asc" is appended: "Summary.html" gives "Summary.asc" or "Summary-cross.asc".
		/// </summary>
		[TMethodAttribute(4u)]
		public static string GetASCFileNameByHTMLName(hg Self, [In] string aHTMLFileName, TLra_ResultMgr aResultManager)
		{
			string Result;
			if (SysUtils.LowerCase(SysUtils.ExtractFileExt(aHTMLFileName)) == ".asc")
			{
				Result = aHTMLFileName;
			}
			else
			{
				Result = SysUtils.ChangeFileExt(aHTMLFileName, "");
				if (aResultManager.GetResultCount() > 1)
				{
					Result = Result + "-cross";
				}
				Result = Result + "." + "asc";
			}
			return Result;
		}

		/// <summary>
		/// Always forms the cross name, whatever the result count: "Summary.html" gives
		/// "Summary-cross.asc".
		/// </summary>
		[TMethodAttribute(4u)]
		protected internal static string GetCrossSummaryNameFromFileName(hg Self, [In] string aFileName)
		{
			string Result = SysUtils.ChangeFileExt(aFileName, "");
			Result = Result + "-cross";
			Result = Result + "." + "asc";
			return Result;
		}

	}

}
