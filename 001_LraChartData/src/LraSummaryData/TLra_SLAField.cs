/*
 * Shows the status of one named SLA rule as an LED image cell in a summary line and saves that
 * status as an integer in an INI section. GetData looks the rule up on the result's SLA supervisor
 * and falls back to rsNoData when the supervisor or the rule is missing. GetHTMLFormat and
 * GetXLFormat then render the stored status, whether it came from GetData or from ReadFormFile.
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

	public partial class TLra_SLAField : TLra_SummaryField
	{
		protected internal override void Initialize(TLra_SummaryLine AOwner)
		{
			base.Initialize(AOwner);
			m_Status = TRulesStatusEnum.rsNoData;
		}

		public TLra_SLAField(TLra_SummaryLine AOwner) : base(AOwner)
		{
		}

		public override TReturnCodes GetData()
		{
			// Resetting the status first means a missing supervisor or rule leaves rsNoData rather
			// than a stale status. The method returns lrOk in every case.
			Status = TRulesStatusEnum.rsNoData;

			TSLaSupervisorAbstract SLASupervisor = null;
			var Result = GetResultObject();
			SLASupervisor = Result.SLASupervisor;
			if (SLASupervisor != null)
			{
				ISLARuleResult SLARuleResult = SLASupervisor.GetRuleResultByName(m_SLARuleMeasurement);
				if (SLARuleResult != null)
				{
					Status = SLARuleResult.GetStatus();
				}
			}
			return TReturnCodes.lrOk;
		}

		public override void SaveToFile(TMyMemIniFile IniFile, string Section)
		{
			base.SaveToFile(IniFile, Section);
			((TCustomIniFile)IniFile).WriteInteger(Section, "SLAStatus", (int)m_Status);
		}

		public override void ReadFormFile(TCustomIniFile IniFile, string Section)
		{
			base.ReadFormFile(IniFile, Section);
			// When the key is missing, the default integer 2 is cast to the status enum.
			m_Status = (TRulesStatusEnum)IniFile.ReadInteger(Section, "SLAStatus", 2);
		}

		public override string GetHTMLFormat(bool bForHTMLReport, string inPath, bool bWordReport = false)
		{
			string sTD = " class=\"";
			string Result = "        <td";

			if (!string.IsNullOrEmpty(m_sHeaders))
			{
				Result += " headers=\"" + m_sHeaders + "\"";
			}

			// When a cell style class exists it replaces the width, border colour and align
			// attributes. Without one, a width class takes precedence over a plain width.
			if (HasTdStyle())
			{
				sTD = AddClassAttribute(sTD, m_sTdClass);
			}
			else
			{
				if (!string.IsNullOrEmpty(m_WidthClass))
				{
					sTD = AddClassAttribute(sTD, m_WidthClass);
				}
				else if (!string.IsNullOrEmpty(m_sWidth))
				{
					Result += " width=\"" + m_sWidth + "\"";
				}

				if (!string.IsNullOrEmpty(m_sBorderColor))
				{
					Result += " bordercolor=\"" + m_sBorderColor + "\"";
				}

				if (!string.IsNullOrEmpty(m_sAlign))
				{
					Result += " align=\"" + m_sAlign + "\"";
				}
			}

			sTD += "\"";

			// When no class name was added, sTD equals the empty class form and is left out of the
			// tag.
			if (sTD != " class=\"\"")
			{
				Result += sTD;
			}

			Result += ">";

			// The slarules: link naming the rule is added only outside HTML reports.
			if (!bForHTMLReport)
			{
				Result += "<a href=\"" + "slarules:" + m_SLARuleMeasurement;
				Result += "\">";
			}

			// Only rsPass, rsFail and rsNoData add an image source; any other status value adds
			// none.
			switch (Status)
			{
				case TRulesStatusEnum.rsPass:
				{
					Result += "<img src=\"" + "led_ok.gif";
					break;
				}
				case TRulesStatusEnum.rsFail:
				{
					Result += "<img src=\"" + "led_error.gif";
					break;
				}
				case TRulesStatusEnum.rsNoData:
				{
					Result += "<img src=\"" + "led_no_data.gif";
					break;
				}
			}

			Result += "\" alt=\"" + LraConstants.Units.LraConstants.SLA_LEDS_TOOLTIP;

			Result += "\" border=0></a>" + "\r\n";

			Result += "</td>";

			return Result;
		}

		public override bool GetXLFormat(ref string[] OneFiled)
		{
			bool Result = false;

			string[] NewFiled = new string[1];
			// The result is always a new one-element array whose single entry is then set to the
			// status text, and the method returns true.
			if (OneFiled != null)
			{
				global::System.Array.Copy(OneFiled, NewFiled, (1 > OneFiled.Length? OneFiled.Length: 1));
			}
			OneFiled = NewFiled;
			OneFiled[0] = FormatSLAStatusAsString(m_Status);
			Result = true;
			return Result;
		}


        [global::System.ComponentModel.Browsable(false)]
        public TRulesStatusEnum Status
		{
			get
			{
				TRulesStatusEnum Result = m_Status;
				return Result;
			}

			set
			{
				m_Status = value;
			}
		}

		static TLra_SLAField()
		{
			// Runs the type initializer of LraSummaryData.Units.LraSummaryData before this class
			// is first used.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraSummaryData.Units.LraSummaryData).TypeHandle);
		}

		public TLra_SLAField(TLra_SummaryLine AOwner, string Name) : base(AOwner, Name)
		{
		}

		public TLra_SLAField()
		{
		}


		[ComVisible(false), global::System.CLSCompliant(false)]
		public partial class ij : TLra_SummaryField.TFieldMetaClass
		{
			public ij()
			{
				// Records TLra_SLAField as the type this class produces, with the base field
				// metaclass as its parent.
				FInstanceTypeHandle = typeof(TLra_SLAField).TypeHandle;
				FClassParent = global::LraSummaryData.TLra_SummaryField.TFieldMetaClass.Instance;
			}

			public static new readonly ij Instance;

			static ij()
			{
				// The shared Instance is built first, and then the field class's own static
				// initializer is forced to run.
				Instance = new TLra_SLAField.ij();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraSummaryData.TLra_SLAField).TypeHandle);
			}

			/// <summary>
			/// Each Create overload calls the TLra_SLAField constructor with the same parameter
			/// list.
			/// </summary>
			public override object Create(TLra_SummaryLine AOwner)
			{
				object result = new TLra_SLAField(AOwner);
				return result;
			}

			public virtual object Create(TLra_SummaryLine AOwner, string Name)
			{
				object result = new TLra_SLAField(AOwner, Name);
				return result;
			}

			public virtual object Create()
			{
				object result = new TLra_SLAField();
				return result;
			}
		}
	}
}
