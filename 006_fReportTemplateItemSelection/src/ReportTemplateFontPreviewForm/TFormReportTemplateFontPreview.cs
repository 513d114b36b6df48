/*
 * Shows a style toolbar above a live preview of sample paragraphs, so a report text or table-row
 * style can be edited and seen at the same time. FormCreate builds both controls, and
 * OnSomeStyleChanged forwards each toolbar change to the matching preview property. SetStyleText
 * and SetStyleTableRow load a style into the toolbar and then copy every setting to the preview.
 * The Get methods read the edited style back from the toolbar alone. FormCreate must run first,
 * since FToolBar and FPreview are created there.
 */
using System.Drawing;
using ReportTemplateToolBarForm;
using ReportTextPreviewControl;
using Analysis.Reporting;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using ReportTemplateFontPreviewForm.Units;

namespace ReportTemplateFontPreviewForm
{
	[Borland.Delphi.TUnitName("ReportTemplateFontPreviewForm")]
	public class TFormReportTemplateFontPreview : TForm
	{
		public TPanel pnTop;
		public TPanel pnBottom;
		public TPanel pnCenter;
		public TImage Image1;
		public TLabel Label1;
		internal TFormReportTemplateToolBar FToolBar;
		internal TReportTextPreviewControl FPreview;
		public virtual void FormCreate(object Sender)
		{
			FToolBar = new TFormReportTemplateToolBar(this);
			FToolBar.Parent = pnTop;
			FToolBar.Align = TAlign.alClient;
			// Subscribed before Show so that edits made from now on reach the preview.
			FToolBar.OnElementChanged = OnSomeStyleChanged;
			FToolBar.Show();
			FPreview = new TReportTextPreviewControl(this);
			FPreview.Parent = pnCenter;
			FPreview.Align = TAlign.alClient;
			FPreview.Show();
		}

		internal virtual void OnSomeStyleChanged(TFormReportTemplateToolBar Sender, TFormReportTemplateToolBarElement aElement, object aNewValue)
		{
			// Each case copies only the changed setting; elements not listed here leave the
			// preview as it is.
			switch (aElement)
			{
				case TFormReportTemplateToolBarElement.teFontName:
				case TFormReportTemplateToolBarElement.teFontSize:
				case TFormReportTemplateToolBarElement.teFontBold:
				case TFormReportTemplateToolBarElement.teFontItalic:
				case TFormReportTemplateToolBarElement.teFontUnderline:
				case TFormReportTemplateToolBarElement.teFontColor:
					// All six font elements copy the whole font, since GetDelphiFont fills every
					// font property; the preview repaints through its font change handler.
					Sender.GetDelphiFont(FPreview.Font);
					break;
				case TFormReportTemplateToolBarElement.teFontAlignment:
					FPreview.FontAlignment = Sender.Alignment;
					break;
				case TFormReportTemplateToolBarElement.teBackgroundColor:
					FPreview.Color = Sender.DelphiBackgroundColor;
					break;
				case TFormReportTemplateToolBarElement.teBorderWidth:
					FPreview.BorderWidth = Sender.BorderWidth;
					break;
				case TFormReportTemplateToolBarElement.teBorderLeft:
					FPreview.BorderLeft = Sender.BorderLeft;
					break;
				case TFormReportTemplateToolBarElement.teBorderRight:
					FPreview.BorderRight = Sender.BorderRight;
					break;
				case TFormReportTemplateToolBarElement.teBorderTop:
					FPreview.BorderTop = Sender.BorderTop;
					break;
				case TFormReportTemplateToolBarElement.teBorderBottom:
					FPreview.BorderBottom = Sender.BorderBottom;
					break;
				case TFormReportTemplateToolBarElement.teBorderColor:
					FPreview.BorderColor = Sender.DelphiBorderColor;
					break;
				case TFormReportTemplateToolBarElement.teBorderStyle:
					FPreview.BorderDashStyle = Sender.BorderDashStyle;
					break;
			}
		}

		/// <summary>
		/// Copies in one pass every setting that OnSomeStyleChanged copies one by one, so the
		/// preview matches after a whole style is loaded into the toolbar.
		/// </summary>
		internal virtual void MakePreviewSameToToolBar()
		{
			FToolBar.GetDelphiFont(FPreview.Font);
			FPreview.FontAlignment = FToolBar.Alignment;
			FPreview.Color = FToolBar.DelphiBackgroundColor;
			FPreview.BorderWidth = FToolBar.BorderWidth;
			FPreview.BorderLeft = FToolBar.BorderLeft;
			FPreview.BorderRight = FToolBar.BorderRight;
			FPreview.BorderTop = FToolBar.BorderTop;
			FPreview.BorderBottom = FToolBar.BorderBottom;
			FPreview.BorderColor = FToolBar.DelphiBorderColor;
			FPreview.BorderDashStyle = FToolBar.BorderDashStyle;
		}

		[Browsable(false)]
		public TFormReportTemplateToolBar ToolBar
		{
			get
			{
				TFormReportTemplateToolBar Result = FToolBar;
				return Result;
			}
		}

		public virtual void AlignForNormalFont()
		{
			FToolBar.AlignForNormalFont();
			// The top panel height matches the toolbar layout chosen: 60 pixels here and for table
			// rows, 115 for headings.
			pnTop.Height = 60;
		}

		public virtual void AlignForTableRow()
		{
			FToolBar.AlignForTableRow();
			pnTop.Height = 60;
		}

		public virtual void AlignForHeading()
		{
			FToolBar.AlignForHeading();
			pnTop.Height = 115;
		}

		public virtual void GetStyleText(StyleText aText)
		{
			// The preview keeps no style of its own, so the toolbar is the only source.
			FToolBar.GetStyleText(aText);
		}

		public virtual void SetStyleText(StyleText aText)
		{
			FToolBar.SetStyleText(aText);
			// Without this the preview would keep showing the previous style until the next
			// toolbar edit.
			MakePreviewSameToToolBar();
		}

		public virtual void GetStyleTableRow(StyleTableRow aRow)
		{
			FToolBar.GetStyleTableRow(aRow);
		}

		public virtual void SetStyleTableRow(StyleTableRow aRow)
		{
			FToolBar.SetStyleTableRow(aRow);
			MakePreviewSameToToolBar();
		}

		static TFormReportTemplateFontPreview()
		{
			// Runs the static initialisation of the unit class before this form type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.ReportTemplateFontPreviewForm).TypeHandle);
		}

        public TFormReportTemplateFontPreview(Component AOwner) : base(AOwner)
        {

        }

        [TIdentifierAttribute("CreateNew")]
        public TFormReportTemplateFontPreview(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 AFormMode) : base(AOwner, Dummy, AFormMode)
        {

        }
    }
}
