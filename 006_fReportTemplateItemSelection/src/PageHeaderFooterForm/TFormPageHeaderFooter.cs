/*
 * Edits a report page header or footer as three text columns, each with an optional logo checkbox,
 * plus a flag for including it on the cover page. FormCreate builds a formatting toolbar inside
 * pnToolbar. The toolbar's style changes are copied to all three memos, and its macro text goes
 * into whichever memo has focus. LoadFromObj fills the controls from a
 * ReportTemplatePageHeaderFooter and SaveToObj writes them back. The logo-availability flag kept
 * in FIsLogoAvailable decides which checkboxes and memos can be used. FormCreate must run before
 * LoadFromObj or SaveToObj, because both go through FToolBar.
 */
using System;
using System.Drawing;
using ReportTemplateToolBarForm;
using Analysis.Reporting;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using cxCheckBox;
using cxMemo;
using PageHeaderFooterForm.Units;

namespace PageHeaderFooterForm
{
	[Borland.Delphi.TUnitName("PageHeaderFooterForm")]
	public class TFormPageHeaderFooter : TForm
	{
		public TPanel pnToolbar;
		public TPanel pnBottom;
		public TcxCheckBox cbIncludeInCoverPage;
		public TPanel pnCenter;
		public TPanel pnRightColumn;
		public TLabel Label3;
		public TcxMemo mmRightColumn;
		public TPanel pnLeftColumn;
		public TcxMemo mmLeftColumn;
		public TLabel Label1;
		public TPanel pnMiddleColumn;
		public TcxMemo mmMidleColumn;
		public TLabel Label2;
		public TPanel pnLeftColumnLogo;
		public TPanel pnMiddleColumnLogo;
		public TPanel pnRightColumnLogo;
		public TcxCheckBox chbLogoHereLeft;
		public TcxCheckBox chbLogoHereMiddle;
		public TcxCheckBox chbLogoHereRight;
		/// <summary>
		/// Created in FormCreate and null before that.
		/// </summary>
		internal TFormReportTemplateToolBar FToolBar;
		/// <summary>
		/// Whether a logo can be placed at all; it drives the enabled state of the three logo
		/// checkboxes and memos.
		/// </summary>
		internal bool FIsLogoAvailable;
		public virtual void FormCreate(object Sender)
		{
			FToolBar = new TFormReportTemplateToolBar(this);
			FToolBar.SameFontFaceButton.Visible = false;
			FToolBar.Parent = pnToolbar;
			FToolBar.AlignForPageHeaderAndFooter();
			FToolBar.Align = TAlign.alClient;
			FToolBar.Show();
			FToolBar.OnElementChanged = ToolBarElementChanged;
			FToolBar.OnInsertMacroText = ToolBarInsertMacro;
			// Only the field is reset here; the controls' enabled state is first recomputed when
			// IsLogoAvailable is assigned.
			FIsLogoAvailable = false;
		}

		public virtual void chbLogoHereClick(object Sender)
		{
			// All three logo checkboxes share this handler; Sender picks which column's memo to
			// enable or disable.
			if (object.Equals(Sender, chbLogoHereLeft))
			{
				SetColumnComponentsEnabled(mmLeftColumn, chbLogoHereLeft);
			}
			else if (object.Equals(Sender, chbLogoHereMiddle))
			{
				SetColumnComponentsEnabled(mmMidleColumn, chbLogoHereMiddle);
			}
			else if (object.Equals(Sender, chbLogoHereRight))
			{
				SetColumnComponentsEnabled(mmRightColumn, chbLogoHereRight);
			}
		}

		internal virtual void ToolBarElementChanged(TFormReportTemplateToolBar Sender, TFormReportTemplateToolBarElement aElement, object aNewValue)
		{
			SetFontPropertiesToMemo(mmLeftColumn, Sender);
			SetFontPropertiesToMemo(mmRightColumn, Sender);
			SetFontPropertiesToMemo(mmMidleColumn, Sender);
		}

		internal virtual void ToolBarInsertMacro(TFormReportTemplateToolBar Sender, string aMacroText)
		{
			TcxMemo vMemo;
			vMemo = GetActiveMemo();
			// With no memo focused the macro text is dropped; otherwise it replaces the current
			// selection or is inserted at the caret.
			if (vMemo != null)
			{
				vMemo.SelText = aMacroText;
			}
		}

		internal virtual TcxMemo GetActiveMemo()
		{
			TcxMemo result;
			if (mmLeftColumn.Focused())
			{
				result = mmLeftColumn;
			}
			else if (mmMidleColumn.Focused())
			{
				result = mmMidleColumn;
			}
			else if (mmRightColumn.Focused())
			{
				result = mmRightColumn;
			}
			else
			{
				result = null;
			}
			return result;
		}

		internal virtual void SetFontPropertiesToMemo(TcxMemo aMemo, TFormReportTemplateToolBar aToolBar)
		{
			aToolBar.GetDelphiFont(aMemo.Font);
			aMemo.Properties.Alignment = aToolBar.Alignment;
		}

		internal virtual void SetColumnComponentsEnabled(TcxMemo aMemo, TcxCheckBox aCheck)
		{
			// Example: with no logo available the checkbox is disabled and the memo enabled
			// whatever the check; with a logo available, checked disables the memo and unchecked
			// leaves it enabled.
			aCheck.Enabled = FIsLogoAvailable;
			aMemo.Enabled = !(FIsLogoAvailable && aCheck.Checked);
		}

		internal virtual void SetIsLogoAvailable([In] bool aIsLogoAvailable)
		{
			FIsLogoAvailable = aIsLogoAvailable;
			SetColumnComponentsEnabled(mmLeftColumn, chbLogoHereLeft);
			SetColumnComponentsEnabled(mmMidleColumn, chbLogoHereMiddle);
			SetColumnComponentsEnabled(mmRightColumn, chbLogoHereRight);
		}

		public virtual void LoadFromObj(ReportTemplatePageHeaderFooter aObj, [In] bool aGeneralLogoIsActive)
		{
			FToolBar.SetStylePageHeaderFooter(aObj.Style);
			cbIncludeInCoverPage.Checked = aObj.IncludeInCoverPage;
			mmLeftColumn.Lines.Text = aObj.LeftColumn.Text;
			mmMidleColumn.Lines.Text = aObj.MiddleColumn.Text;
			mmRightColumn.Lines.Text = aObj.RightColumn.Text;
			chbLogoHereLeft.Checked = aObj.LeftColumn.UseLogo;
			chbLogoHereMiddle.Checked = aObj.MiddleColumn.UseLogo;
			chbLogoHereRight.Checked = aObj.RightColumn.UseLogo;
			// Assigned last so the enable pass sees the logo check states just loaded.
			IsLogoAvailable = aGeneralLogoIsActive;
		}

		public virtual void SaveToObj(ReportTemplatePageHeaderFooter aObj)
		{
			// The toolbar writes its current style into aObj.Style, mirroring
			// SetStylePageHeaderFooter in LoadFromObj.
			FToolBar.GetStylePageHeaderFooter(aObj.Style);
			aObj.IncludeInCoverPage = cbIncludeInCoverPage.Checked;
			aObj.LeftColumn.Text = mmLeftColumn.Lines.Text;
			aObj.RightColumn.Text = mmRightColumn.Lines.Text;
			aObj.MiddleColumn.Text = mmMidleColumn.Lines.Text;
			aObj.LeftColumn.UseLogo = chbLogoHereLeft.Checked;
			aObj.MiddleColumn.UseLogo = chbLogoHereMiddle.Checked;
			aObj.RightColumn.UseLogo = chbLogoHereRight.Checked;
		}

		[Browsable(false)]
		public bool IsLogoAvailable
		{
			get
			{
				bool Result = FIsLogoAvailable;
				return Result;
			}
			[param: In]
			set
			{
				// Setting re-evaluates all three columns, so toggling availability enables or
				// disables them at once.
				SetIsLogoAvailable(value);
			}
		}

        public TFormPageHeaderFooter(Component AOwner) :base(AOwner)
        {

        }

        [TIdentifierAttribute("CreateNew")]
        public TFormPageHeaderFooter(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 AFormMode) : base(AOwner, Dummy, AFormMode)
        {

        }

        static TFormPageHeaderFooter()
		{
			// Makes sure the static initialisation of the PageHeaderFooterForm unit class has run
			// before this form type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.PageHeaderFooterForm).TypeHandle);
		}
	}
}
