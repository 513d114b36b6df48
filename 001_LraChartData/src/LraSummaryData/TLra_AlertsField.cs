/*
 * Renders a list of calculated alerts as HTML table rows inside a summary line, and saves its
 * display settings and alert rows to an INI section so a saved summary can be reloaded without
 * recalculating. SetDataSource gives the calculator the result manager and the session alert
 * manager. GetData then runs the calculator when no alerts are held, when a one-shot refresh was
 * requested, or when refresh on every call is configured, and stores the rows and their count.
 * GetHTMLFormat, IsEmpty and NeedsScroll all read that stored count, so until GetData or
 * ReadFormFile sets it they see zero alerts.
 */
namespace LraSummaryData
{
	using WebBrowserWrapperLib.Controls;
	
	
	using mshtml;
	using Borland.Vcl;
	
	using ADODB;
	using Borland.Delphi;
	
	
	
	
	using TeeSeriesTypes;
	
	
	
	
	using cxGridLevel;
	using cxGridCardView;
	
	
	
	
	
	
	
	using LraConstants;
	
	
	
	using DiagAlertsCalculator;
	
	
	
	
	
	
	
	using GeneralClasses;
	using LraSummaryData;
	
	
	
	
	using LraResult;
	
	
	
	
	using LraChartFactory;
	using SLARulesInf;
	
	
	
	using cxGridBandedTableView;
	
	
	
	
	using MyIniFiles;
	
	using cxGridDBCardView;
	using cxGridDBData;
	using System.Runtime.InteropServices;
	
	using SLASupervisorInf;
	
	
	using Lra_Functions;
	using cxGridDBBandedTableView;
	
	
	
	
	
	
	using SessionMgr;
	using LRTypes;

	public partial class TLra_AlertsField : TLra_SummaryField, System.IDisposable
	{
		/// <summary>
		/// Sets defaults before any settings are read: no alerts, not yet calculated, both refresh
		/// flags off, and scrolling from 10 rows up.
		/// </summary>
		protected internal override void Initialize(TLra_SummaryLine AOwner)
		{
			base.Initialize(AOwner);
			m_AlertsData = new TAlertsDetailsList(0);
			m_AlertsCalculated = false;
			m_AlertsCount = 0;
			m_MinItemsForScroll = 10;
			m_AlertsCalculator = new TSAPAlertsCalculator();
			m_OpenGraphString = "";
			m_AlertsTableHeaders = new TStringList();
			m_doUpdateOnNextRefresh = false;
			m_updateOnRefresh = false;
		}

		public TLra_AlertsField(TLra_SummaryLine AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// The Disposed_ flag makes a second call do nothing, so the owned list, calculator and
		/// header list are freed only once.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				m_AlertsData.Free();
				m_AlertsCount = 0;
				m_AlertsCalculator.Free();
				m_OpenGraphString = "";
				m_AlertsTableHeaders.Free();
				Disposed_ = true;
			}
		}

		public override void ReadFormFile(TCustomIniFile IniFile, string Section)
		{
			base.ReadFormFile(IniFile, Section);
			// Every key read here has a matching write in SaveToFile, so a save followed by a read
			// restores the same field.
			m_OpenGraphString = IniFile.ReadString(Section, "OpenGraphString", "");
			int iCntr = 0;
			int iStop = 0;
			string sColTitles = IniFile.ReadString(Section, "TableTitles", "");
			// The header titles are stored as one comma-delimited value and split back into the
			// list here.
			Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(sColTitles, m_AlertsTableHeaders, false);
			m_ColAsLink = IniFile.ReadInteger(Section, "ColAsLink", (-1));
			m_ClassHeaderPerTD = IniFile.ReadBool(Section, "HeaderClassPerTD", true);
			m_sHeadrColor = IniFile.ReadString(Section, "HeadrColor", "330066");
			m_sEvenColor = IniFile.ReadString(Section, "EvenColor", "CCCC99");
			m_sUnEvenColor = IniFile.ReadString(Section, "UnEvenColor", "EFEFDF");
			m_LinkStringHead = IniFile.ReadString(Section, "LinkStringHead", "");
			m_LinkStringTail = IniFile.ReadString(Section, "LinkStringTail", "");
			m_FilterDims = IniFile.ReadString(Section, "LinkFilterDims", "");
			m_MinItemsForScroll = IniFile.ReadInteger(Section, "MinItemsForScroll", 10);
			m_updateOnRefresh = IniFile.ReadBool(Section, "UpdateOnRefresh", false);
			// A restored true value lets GetData skip recalculating and use the rows read below,
			// unless a refresh flag is set.
			m_AlertsCalculated = IniFile.ReadBool(Section, "AlertsCalculated", false);
			m_AlertsCount = IniFile.ReadInteger(Section, "AlertsCount", 0);

			// Rows are stored under the keys RowNo0 to RowNo(AlertsCount-1), one string per alert;
			// with a count of zero or less no row keys are read.
			if (m_AlertsCount > 0)
			{
				m_AlertsData.SetLength(m_AlertsCount);
				iStop = m_AlertsCount - 1;
				for (iCntr = 0; iCntr <= iStop; iCntr++)
				{
					sColTitles = IniFile.ReadString(Section, "RowNo" + Borland.Vcl.Units.SysUtils.IntToStr(iCntr), "");
					m_AlertsData.Add(sColTitles);
				}
			}
		}

		public override TReturnCodes GetData()
		{
			// Recalculates in three cases: nothing has been calculated yet, DoUpdateOnNextRefresh
			// was called, or UpdateOnRefresh is configured. The second flag is cleared below, so
			// it triggers only one recalculation, while the third triggers one on every call.
			if (!m_AlertsCalculated || m_doUpdateOnNextRefresh || m_updateOnRefresh)
			{
				// Clearing the calculator and emptying the list first keeps rows from an earlier
				// run out of the new result.
				m_AlertsCalculator.clearAll();
				m_AlertsData.SetLength(0);
				m_AlertsCalculator.CalculateAlerts();
				m_AlertsCount = m_AlertsCalculator.GetAllAlerts(ref m_AlertsData);
				m_AlertsCalculated = true;
				m_doUpdateOnNextRefresh = false;
			}

			// An empty alert list is reported as lrNoDataErr even though the recalculation itself
			// ran.
			if (m_AlertsCount > 0)
			{
				return TReturnCodes.lrOk;
			}
			else
			{
				return TReturnCodes.lrNoDataErr;
			}
		}

		public override void SaveToFile(TMyMemIniFile IniFile, string Section)
		{
			base.SaveToFile(IniFile, Section);
			IniFile.WriteString(Section, "OpenGraphString", m_OpenGraphString);
			int iCntr = 0;
			int iStop = 0;
			string sColTitles = Lra_Functions.Units.Lra_Functions.StringListToCommaDelimitedString(m_AlertsTableHeaders);
			IniFile.WriteString(Section, "TableTitles", sColTitles);

			((TCustomIniFile)IniFile).WriteBool(Section, "AlertsCalculated", m_AlertsCalculated);
			((TCustomIniFile)IniFile).WriteBool(Section, "UpdateOnRefresh", m_updateOnRefresh);
			((TCustomIniFile)IniFile).WriteInteger(Section, "AlertsCount", m_AlertsCount);
			((TCustomIniFile)IniFile).WriteInteger(Section, "ColAsLink", m_ColAsLink);
			((TCustomIniFile)IniFile).WriteBool(Section, "HeaderClassPerTD", m_ClassHeaderPerTD);
			IniFile.WriteString(Section, "HeadrColor", m_sHeadrColor);
			IniFile.WriteString(Section, "EvenColor", m_sEvenColor);
			IniFile.WriteString(Section, "UnEvenColor", m_sUnEvenColor);
			IniFile.WriteString(Section, "LinkStringHead", m_LinkStringHead);
			IniFile.WriteString(Section, "LinkStringTail", m_LinkStringTail);
			IniFile.WriteString(Section, "LinkFilterDims", m_FilterDims);
			((TCustomIniFile)IniFile).WriteInteger(Section, "MinItemsForScroll", m_MinItemsForScroll);

			// The row loop uses the list's own count rather than m_AlertsCount, writing one RowNo
			// key per row actually held.
			iStop = m_AlertsData.count - 1;
			for (iCntr = 0; iCntr <= iStop; iCntr++)
			{
				sColTitles = m_AlertsData[iCntr].AlertToStr();
				IniFile.WriteString(Section, "RowNo" + Borland.Vcl.Units.SysUtils.IntToStr(iCntr), sColTitles);
			}
		}

		public override void SetDataSource(TLra_Result Result, TLra_ChartFactory ChartFactory = null)
		{
			// The calculator gets its data sources only when the session has a valid alerts
			// configuration and alerts are required, otherwise it is left without them.
			if (SessionMgr.Units.SessionMgr.GSessionMgr.IsValidAlertsConfiguration && SessionMgr.Units.SessionMgr.GSessionMgr.IsAlertsRequired)
			{
                m_AlertsCalculator.Init((TLra_ResultMgr)(object)Result.Father, SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager);
            }
		}

		/// <summary>
		/// Only the head, tail and filter dimensions come from this field; the other out values are
		/// always returned empty.
		/// </summary>
		public void GetHeadAndTailTableLink(ref string sHead, ref string sTail, ref string sFilterDim, ref string sAddGroupByDim, ref string sBarsAddGroupByDim, ref string sLinkFrameTemplate, ref TStringList FilterDims)
		{
            sHead = m_LinkStringHead;
            sTail = m_LinkStringTail;
            sFilterDim = "";
            sAddGroupByDim = "";
            sBarsAddGroupByDim = "";
            sLinkFrameTemplate = "";
            // FilterDims is cleared before it is filled, so anything the caller placed in it is
            // discarded.
            FilterDims.Clear();
            Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(m_FilterDims, FilterDims, false);
        }

		public override string GetHTMLFormat(bool bForHTMLReport, string inPath, bool bWordReport = false)
		{
			string Result = "";
			TStrAppender temp = new TStrAppender(false);

			if (m_AlertsCount > 0)
			{
				int iCntr = 0;
				int iCnt = 0;
				int iVal = 0;
				int iLinkCol = 0;
				string sTemp = "";

				// A link column of -1 matches no cell index, so HTML report output never contains
				// alert links.
				if (bForHTMLReport)
				{
					iLinkCol = - 1;
				}
				else
				{
					iLinkCol = m_ColAsLink;
				}

				temp.AddStr("      <tr");

				// The header row takes the style class only when one exists and class-per-cell
				// mode is on; otherwise it falls back to the configured header colour.
				if (HasHeaderRowStyle() && m_ClassHeaderPerTD)
				{
					temp.Add2Str(" class=\"", m_sHeaderRowClass);
					temp.AddStr("\"");
				}
				else
				{
					temp.Add2Str(" bgcolor=\"", m_sHeadrColor);
					temp.AddStr("\"");
				}

				// When the row count reaches the scroll threshold, this style keeps the header row
				// pinned at the top while the body scrolls.
				if (NeedsScroll())
				{
					temp.AddStr(" style=\"position:relative;top:expression(this.offsetParent.scrollTop);\"");
				}

				temp.Add2Str(">", "\r\n");

				int tempLoopVar_iCntr = 0;
				int tempLoopVar_iStop = m_AlertsTableHeaders.Count - 1;
				for (iCntr = tempLoopVar_iCntr; iCntr <= tempLoopVar_iStop; iCntr++)
				{
					// Each header cell gets the id "Lra" plus its title, which data cells point to
					// through their headers attribute below.
					temp.Add2Str("        <td id=\"Lra", m_AlertsTableHeaders.get_Strings(iCntr));

					if (m_ClassHeaderPerTD)
					{
						temp.Add2Str("\" vAlign=\"top\" width=\"150\"><span class=\"Verdana2\">", m_AlertsTableHeaders.get_Strings(iCntr));
					}
					else
					{
						temp.Add2Str("\" class=\"" + m_sHeaderRowClass + "\" vAlign=\"top\" width=\"150\"><span class=\"Verdana2\">", m_AlertsTableHeaders.get_Strings(iCntr));
					}

					temp.Add2Str("</span></td>", "\r\n");
				}

				temp.Add2Str("      </tr>", "\r\n");

				int tempLoopVar_iCnt = 0;
				int tempLoopVar_iStop2 = m_AlertsCount - 1;
                for (iCnt = tempLoopVar_iCnt; iCnt <= tempLoopVar_iStop2; iCnt++)
				{
					temp.AddStr("      <tr");

					// Rows are striped by index: odd indexes (1, 3, ...) take the even style or
					// colour and even indexes (0, 2, ...) take the uneven one, so the first row
					// shown is the uneven one.
					if (iCnt%2 == 1)
					{
						if (HasEvenRowStyle())
						{
							temp.Add2Str(" class=\"", m_sEvenRowClass);
						}
						else
						{
							temp.Add2Str(" bgcolor=\"", m_sEvenColor);
						}
					}
					else
					{
						if (HasUnEvenRowStyle())
						{
							temp.Add2Str(" class=\"", m_sUnEvenRowClass);
						}
						else
						{
							temp.Add2Str(" bgcolor=\"", m_sUnEvenColor);
						}
					}

					temp.Add2Str("\">", "\r\n");

					int tempLoopVar_iCntr2 = 0;
					int tempLoopVar_iStop3 = m_AlertsData[iCnt].count - 1;
					for (iCntr = tempLoopVar_iCntr2; iCntr <= tempLoopVar_iStop3; iCntr++)
					{
						// The cell at column iCntr is tied to the header at the same index in
						// m_AlertsTableHeaders.
						temp.Add2Str("        <td headers=\"Lra", m_AlertsTableHeaders.get_Strings(iCntr));

						temp.AddStr("\">");
						if (iCntr == iLinkCol)
						{
							// The link URL is the cell value, then the link head, then each filter
							// value with separators, then the link tail.
							temp.Add2Str("        <a href=\"", m_AlertsData[iCnt][iCntr]);
							temp.AddStr(m_LinkStringHead);

							int tempLoopVar_i = 0;
							int tempLoopVar_istop = ((m_AlertsData[iCnt].FilterVals).Count - 1);
							for (iVal = tempLoopVar_i; iVal <= tempLoopVar_istop; iVal++)
							{
								sTemp = ((m_AlertsData[iCnt].FilterVals).get_Strings(iVal));
								// "//" must be replaced before "/", or each double slash would
								// turn into two slash tokens. For example "a//b/c?" becomes
								// "a###@###b/c?", then "a###@###b/c@*$*@", then
								// "a###@###b<#SLASH#>c@*$*@".
								sTemp = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(sTemp, "//", "###@###");
								sTemp = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(sTemp, "?", "@*$*@");
								sTemp = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(sTemp, "/", "<#SLASH#>");
								// Each escaped filter value is followed by the "<#:#>" separator,
								// including the last one.
								temp.Add2Str(sTemp, "<#:#>");
							}
							temp.AddStr(m_LinkStringTail);
							// The visible link text is the configured OpenGraphString, not the
							// cell value.
							temp.Add2Str("\" span class=\"VerBluUnd7\">", m_OpenGraphString);
							temp.Add2Str("</td>", "\r\n");
						}
						else
						{
							temp.Add2Str("        <span class=\"VerBl8\">", m_AlertsData[iCnt][iCntr]);
							temp.Add2Str("</td>", "\r\n");
						}
					}
					temp.Add2Str("      </tr>", "\r\n");
				}
			}
			else
			{
				// With no alerts, a single row with the no-alerts message replaces the table,
				// bolded when BoldenName is set.
				temp.Add2Str("      <tr>", "\r\n");
				temp.AddStr("        <td class=\"" + m_sTdClass + "\">");
				if (BoldenName)
				{
					temp.AddStr("<b>");
				}
				temp.AddStr(LraConstants.Units.LraConstants.MSG_NO_ALERTS);
				if (BoldenName)
				{
					temp.AddStr("</b>");
				}
				temp.Add2Str("</td>", "\r\n");
				temp.Add2Str("      </tr>", "\r\n");
			}
			Result = temp.GetString();
			// The appender is freed only after its text has been copied into Result.
			temp.Free();				
			return Result;
		}

		/// <summary>
		/// Always returns false and leaves the array untouched, so this field adds nothing to
		/// spreadsheet output.
		/// </summary>
		public override bool GetXLFormat(ref string[] OneFiled)
		{
			bool Result = false;

			return Result;
		}

		public override bool IsEmpty()
		{
			bool Result = m_AlertsCount <= 0;
			return Result;
		}

		public override bool NeedsScroll()
		{
			// With the default threshold of 10, ten alerts turn scrolling on and nine do not.
			bool Result= m_AlertsCount >= m_MinItemsForScroll;
			return Result;
		}

		public void DoUpdateOnNextRefresh()
		{
			// Sets a one-shot flag that the next GetData call acts on and then clears.
			m_doUpdateOnNextRefresh = true;
		}

		static TLra_AlertsField()
		{
			// Runs the type initializer of LraSummaryData.Units.LraSummaryData before this class
			// is first used.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraSummaryData.Units.LraSummaryData).TypeHandle);
		}

		public TLra_AlertsField(TLra_SummaryLine AOwner, string Name) : base(AOwner, Name)
		{
		}

		public TLra_AlertsField()
		{
		}


		[ComVisible(false), global::System.CLSCompliant(false)]
		public partial class id : TLra_SummaryField.TFieldMetaClass
		{
			public id()
			{
				// Records TLra_AlertsField as the type this class produces and links it to the
				// base field metaclass as its parent.
				FInstanceTypeHandle = typeof(TLra_AlertsField).TypeHandle;
				FClassParent = global::LraSummaryData.TLra_SummaryField.TFieldMetaClass.Instance;
			}

			public static new readonly id Instance;

			static id()
			{
				// The shared Instance is built first, and then the field class's own static
				// initializer is forced to run.
				Instance = new TLra_AlertsField.id();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraSummaryData.TLra_AlertsField).TypeHandle);
			}

			/// <summary>
			/// Each Create overload calls the field constructor with the same parameter list.
			/// </summary>
			public override object Create(TLra_SummaryLine AOwner)
			{
				object result = new TLra_AlertsField(AOwner);
				return result;
			}

			public virtual object Create(TLra_SummaryLine AOwner, string Name)
			{
				object result = new TLra_AlertsField(AOwner, Name);
				return result;
			}

			public virtual object Create()
			{
				object result = new TLra_AlertsField();
				return result;
			}
		}
	}
}
