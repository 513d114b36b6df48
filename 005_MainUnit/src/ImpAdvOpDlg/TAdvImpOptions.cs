/*
 * Edits the input-format settings for an import: date and time separators, AM/PM symbols, the
 * decimal point, and whether the custom values or the local ones apply. The caller loads a
 * settings record with SetSettings before showing the form and reads it back with GetSettings
 * afterwards. FormCreate creates a nested options dialog that btnSiteScopeClick shows, and
 * FormDestroy frees it. GetSettings saves that dialog's settings to file only if the user
 * confirmed it with OK.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;

namespace ImpAdvOpDlg 
{
	[TUnitName("ImpAdvOpDlg")]
	public class TAdvImpOptions : LraBaseForm.TAForm 
	{
		#region Instance fields

		public TGroupBox gbOS;

		public TEdit edDateSep;

		public TLabel lbDateSep;

		public TLabel lbTimeSep;

		public TEdit edTimeSep;

		public TEdit edAMSmbl;

		public TLabel lbAMSmbl;

		public TLabel lbPMSmbl;

		public TEdit edPMSmbl;

		public TButton btnSiteScope;

		public TButton btnCancel;

		public TButton btnHelp;

		public TButton btnOk;

		public TLabel lbDecimal;

		public TEdit edDecimal;

		public TRadioButton rbLocal;

		public TRadioButton rbCustom;

		/// <summary>
		/// Set to true when the nested options dialog closes with OK, and read by GetSettings to
		/// decide whether to save it. Only FormCreate resets it, so one OK keeps it true for the
		/// life of the form.
		/// </summary>
		internal Boolean m_bSaveSSS;

		/// <summary>
		/// Owned by this form: created in FormCreate and freed in FormDestroy. It must exist before
		/// btnSiteScopeClick or GetSettings runs.
		/// </summary>
		internal AdwOptions.TAdwOptionsDlg m_AdwOptionsDlg;
		#endregion Instance fields

		#region Constructors
		
		public TAdvImpOptions(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TAdvImpOptions(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0), In]TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e)
		{
		}
		#endregion Constructors

		#region Methods implementation

		public void btnSiteScopeClick(System.Object Sender)
		{
			// When install mode is 1, a message is shown instead of the nested dialog, and
			// m_bSaveSSS is left unchanged.
			if (Lra_Functions.Units.Lra_Functions.g_InstallMode == 1)
			{
				Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.MSG_SA_ONLY, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, -1);
			}
			else
			{
				// A cancel does not clear the flag, so an earlier OK still causes a save.
				if (m_AdwOptionsDlg.ShowModal() == (int)TModalResult.mrOk)
				{
					m_bSaveSSS = true;
				}
			}
		}

		public void FormCreate(System.Object Sender)
		{
			m_AdwOptionsDlg = new AdwOptions.TAdwOptionsDlg(this);
			m_bSaveSSS = false;
		}

		public void FormDestroy(System.Object Sender)
		{
			m_AdwOptionsDlg.Free();
		}

		public void btnOkClick(System.Object Sender)
		{
			this.ModalResult = TModalResult.mrOk;
		}

		public void btnCancelClick(System.Object Sender)
		{
			this.ModalResult = TModalResult.mrCancel;
		}

		/// <summary>
		/// The five edits and their labels follow rbCustom. SetSettings calls this with a null
		/// Sender so that the enabled state matches the record it just loaded.
		/// </summary>
		public void cbUseOsOverridesClick(System.Object Sender)
		{
			edDateSep.Enabled = rbCustom.Checked;
			edTimeSep.Enabled = rbCustom.Checked;
			edAMSmbl.Enabled = rbCustom.Checked;
			edPMSmbl.Enabled = rbCustom.Checked;
			edDecimal.Enabled = rbCustom.Checked;
			lbDateSep.Enabled = rbCustom.Checked;
			lbTimeSep.Enabled = rbCustom.Checked;
			lbAMSmbl.Enabled = rbCustom.Checked;
			lbPMSmbl.Enabled = rbCustom.Checked;
			lbDecimal.Enabled = rbCustom.Checked;
		}

		public void btnHelpClick(System.Object Sender)
		{
			const int HELP_CONTEXT = 1;
			const int HLP_IMPORT_ADV_OPTIONS = 1174;
			Borland.Vcl.Units.Forms.Application.HelpCommand(HELP_CONTEXT, HLP_IMPORT_ADV_OPTIONS);
		}

		public void SetSettings(LRTypes.TSrcImputSetRec SrcImputSettings)
		{
			edDateSep.Text = SrcImputSettings.sDateSep;
			edTimeSep.Text = SrcImputSettings.sTimeSep;
			edAMSmbl.Text = SrcImputSettings.sAMSymbol;
			edPMSmbl.Text = SrcImputSettings.sPMSymbol;
			edDecimal.Text = SrcImputSettings.sDecimalPoint;

			rbCustom.Checked = SrcImputSettings.bUseOSOverrides;
			// rbLocal is set to the opposite value explicitly, so exactly one radio button ends up
			// checked whatever their state was before.
			rbLocal.Checked = !rbCustom.Checked;
	   
			cbUseOsOverridesClick(null);
		}

		public void GetSettings(ref LRTypes.TSrcImputSetRec SrcImputSettings)
		{
			// Separators and the decimal point are trimmed, but the AM/PM symbols are kept exactly
			// as typed, spaces included. A field that is blank after trimming falls back to the
			// current SysUtils value. For example, a blank date separator with DateSeparator '.'
			// and a day-first mode gives "." and "dd.mm.yy". Fields not set here, such as
			// iDateMode, keep the values the caller passed in.
			SrcImputSettings.sDateSep = SysUtils.Trim(edDateSep.Text);
			SrcImputSettings.sTimeSep = SysUtils.Trim(edTimeSep.Text);
			SrcImputSettings.sAMSymbol = edAMSmbl.Text;
			SrcImputSettings.sPMSymbol = edPMSmbl.Text;
			SrcImputSettings.sDecimalPoint = SysUtils.Trim(edDecimal.Text);
			if (SrcImputSettings.sDateSep == "")
			{
				SrcImputSettings.sDateSep = SysUtils.DateSeparator.ToString();
			}
			if (SrcImputSettings.sTimeSep == "")
			{
				SrcImputSettings.sTimeSep = SysUtils.TimeSeparator.ToString();
			}
			if (SrcImputSettings.sDecimalPoint == "")
			{
				SrcImputSettings.sDecimalPoint = SysUtils.DecimalSeparator.ToString();
			}
			// Date modes 0 and 3 build a month-first pattern and every other mode builds a
			// day-first one, with "/" as separator giving "mm/dd/yy" or "dd/mm/yy". The stored
			// separator is used here, so the pattern always matches sDateSep.
			if ((SrcImputSettings.iDateMode == 0) || (SrcImputSettings.iDateMode == 3))
			{
				SrcImputSettings.sShortDateFmt = "mm" + SrcImputSettings.sDateSep + "dd" + SrcImputSettings.sDateSep + "yy";
			}
			else
			{
				SrcImputSettings.sShortDateFmt = "dd" + SrcImputSettings.sDateSep + "mm" + SrcImputSettings.sDateSep + "yy";
			}
			SrcImputSettings.bUseOSOverrides = rbCustom.Checked;
			// Each call to GetSettings after an OK in the nested dialog saves its settings again.
			if (m_bSaveSSS)
			{
				m_AdwOptionsDlg.SaveToFile();
			}
		}

		/// <summary>
		/// Enables btnSiteScope; nothing in this class disables it again.
		/// </summary>
		public void EnableAdvSS()
		{
			btnSiteScope.Enabled = true;
		}
		#endregion Methods implementation
	}
	
}
