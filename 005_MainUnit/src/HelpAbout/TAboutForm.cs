/*
 * Shows the application's About box by hosting a wrapped ActiveX about dialog inside the main
 * panel. FormCreate formats the caption and reads the application name from the general settings
 * file. FormShow builds and fills the wrapper on the first show only, then moves the OK button and
 * four picture labels onto it. FormDestroy calls ClearMIHelpAbout, which moves those controls back
 * to the form before freeing the wrapper and the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AxInterop.MIHelpAboutProj1;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Wrapper.HelpAboutWrapperLib;
using HelpAbout.Units;
using HelpAbout100;
using LraBaseForm;
using Lra_Functions.Units;
using LraConstants.Units;
using MyIniFiles;

namespace HelpAbout
{
	[Borland.Delphi.TUnitName("HelpAbout")]
	public class TAboutForm : TAForm
	{
		public TButton FOkButton;

		public TPanel pnlMain;

		public TLabel LabelAna81RnDPic;

		public TLabel LabelAnaQaPic;

		public TLabel LabelAnaRnDPic;

		public TLabel LabelAna81QAPic;

		public TPanel panTop;

		public TLabel LabelAna100;

		internal string m_ApplicationName;

		internal string m_ICOFileName;

		/// <summary>
		/// Guards FormShow so the wrapper is built only once, even if the form is shown again.
		/// </summary>
		internal bool m_FormShown;

		internal TImpHelpAboutWrapper ImpHelpAboutWrapper;

		internal AxMIHelpAbout m_EvbetiaGenAbotDlg;

		public void FormShow(object Sender)
		{
			int num = default(int);
			if (!m_FormShown)
			{
				ImpHelpAboutWrapper = new TImpHelpAboutWrapper(pnlMain);
				((TNetControlContainer)ImpHelpAboutWrapper).Align = TAlign.alClient;
				((TNetControlContainer)ImpHelpAboutWrapper).Visible = true;
				m_EvbetiaGenAbotDlg = ImpHelpAboutWrapper.GetMIHelpAbout();
				((TNetControlContainer)ImpHelpAboutWrapper).Align = TAlign.alClient;
				// The icon is read from the data directory; the remaining properties identify the
				// product, feature and build to the dialog.
				m_EvbetiaGenAbotDlg.IconPath = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "analysisui.ico";
				m_EvbetiaGenAbotDlg.ProductUIName = LraConstants.Units.LraConstants.ANALYSIS_STR;
				m_EvbetiaGenAbotDlg.Product = Lra_Functions.Units.Lra_Functions.g_ProductRegName;
				m_EvbetiaGenAbotDlg.Feature = "Analysis";
				m_EvbetiaGenAbotDlg.BuildNumber = LraConstants.Units.LraConstants.BUILD_STR + "8859";
				// Called after all identifying properties are set; the value returned through num
				// is not used afterwards.
				m_EvbetiaGenAbotDlg.LoadVersionsInfo(ref num);
				((TControl)ImpHelpAboutWrapper).HelpContext = 1147;
				((TControl)pnlMain).HelpContext = 1147;
				((TControl)FOkButton).Parent = ImpHelpAboutWrapper;
				// From here on, the OK button and the four labels are children of the wrapper, so
				// ClearMIHelpAbout must move them back before the wrapper is freed.
				FOkButton.TabOrder = 0;
				((TControl)FOkButton).HelpContext = 1147;
				((TControl)LabelAnaRnDPic).Parent = ImpHelpAboutWrapper;
				((TControl)LabelAnaQaPic).Parent = ImpHelpAboutWrapper;
				((TControl)LabelAna81RnDPic).Parent = ImpHelpAboutWrapper;
				((TControl)LabelAna81QAPic).Parent = ImpHelpAboutWrapper;
				m_FormShown = true;
			}
		}

		public void FormCreate(object Sender)
		{
			m_FormShown = false;
			// The caption set at design time is used as a format string and filled with the
			// application title.
			base.Caption = SysUtils.Format(base.Caption, new object[1] { Forms.Application.Title });
			// The ini file is freed in finally; the fixed default name applies when the key is
			// missing.
			MyIniFiles.TMyMemIniFile tMyMemIniFile = new MyIniFiles.TMyMemIniFile(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "GeneralSettings.txt", false);
			try
			{
				m_ApplicationName = tMyMemIniFile.ReadString("General", "AppName", "LoadRunner Analysis");
			}
			finally
			{
				((TCustomIniFile)tMyMemIniFile).Free();
			}
			LabelAnaRnDPic.Color = (TColor)(-16777201);
			LabelAnaQaPic.Color = (TColor)(-16777201);
			LabelAna81RnDPic.Color = (TColor)(-16777201);
			LabelAna81QAPic.Color = (TColor)(-16777201);
			pnlMain.Align = TAlign.alClient;
			pnlMain.Visible = true;
		}

		public void FOkButtonClick(object Sender)
		{
			Close();
		}

		public void btnReadMeClick(object Sender)
		{
			// Does nothing if the readme is absent; otherwise launches the default browser with
			// the readme path as its argument.
			string pathName = Lra_Functions.Units.Lra_Functions.GetProductDatDir() + "analysisreadme.htm";
			if (SysUtils.FileExists(pathName))
			{
				ShellAPI.ShellExecute(IntPtr.Zero, "open", Lra_Functions.Units.Lra_Functions.GetDefaultBrowserPath(), pathName, "", 3);
			}
		}

		public void FormDestroy(object Sender)
		{
			ClearMIHelpAbout();
		}

		public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
		{
			if (Key == 112)
			{
				Forms.Application.HelpContext(1147);
			}
		}

		public void LabelAna100MouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			// Opens the secondary about form only for a left click made with one specific
			// shift-state combination; that form is shown modally and freed afterwards.
			if (Button == TMouseButton.mbLeft && Shift == (TShiftState)14)
			{
				TFormHelpAbout100 tFormHelpAbout = new TFormHelpAbout100(null);
				try
				{
					((TCustomForm)tFormHelpAbout).ShowModal();
				}
				finally
				{
					((TControl)tFormHelpAbout).Free();
				}
			}
		}

		/// <summary>
		/// Moves the controls back to the form first, because freeing a VCL control also frees its
		/// children. FreeAndNil then works on object locals, and the casts store null back into the
		/// fields.
		/// </summary>
		internal void ClearMIHelpAbout()
		{
			((TControl)FOkButton).Parent = this;
			((TControl)LabelAnaRnDPic).Parent = this;
			((TControl)LabelAnaQaPic).Parent = this;
			((TControl)LabelAna81RnDPic).Parent = this;
			((TControl)LabelAna81QAPic).Parent = this;
			object wrapper = ImpHelpAboutWrapper;
			SysUtils.FreeAndNil(ref wrapper);
			ImpHelpAboutWrapper = wrapper as TImpHelpAboutWrapper;
			object helpAboutDlg = m_EvbetiaGenAbotDlg;
			SysUtils.FreeAndNil(ref helpAboutDlg);
			m_EvbetiaGenAbotDlg = helpAboutDlg as AxMIHelpAbout;
			Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(m_ICOFileName);
		}

		static TAboutForm()
		{
			// Makes sure the unit's class constructor has run before the form is used.
			RuntimeHelpers.RunClassConstructor(typeof(HelpAbout.Units.HelpAbout).TypeHandle);
		}

		public TAboutForm(Component AOwner)
			: base(AOwner)
		{
		}

		[Borland.Delphi.TIdentifier("CreateNew")]
		public TAboutForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 Reserved)
			: base(AOwner, Dummy, Reserved)
		{
		}
	}
}
