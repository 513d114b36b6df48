/*
 * Hosts chart settings pages as tabs of a modal dialog and shrinks the dialog to fit the tallest
 * page. AddTab places each page form in a new tab sheet, stores the form in the sheet's Tag and
 * records the height it needs; FormShow then applies that height. m_LastTag holds the form of the
 * page being left, so a page change can tell a TLra_GraphSettingsDlg page to close its editors.
 * The buttons only set ModalResult, and the caller acts on OK, Cancel or Retry.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using LraBaseForm;
using LraGraphSettings;

namespace LrGraphsSetting
{
    [TUnitNameAttribute("LrGraphsSetting")]
    public class TGraphsSetting : TAForm
    {
        public TPanel Panel2;
        public TPageControl PageControlGraphs;
        public TButton OKBtn;
        public TButton CancelBtn;
        public TButton HelpBtn;
        public TButton DefaulBtn;
        internal object m_LastTag;
        internal int m_LargestTabHeight;

        public void HelpBtnClick(object Sender)
        {
            // Opens help context 524, then resets ModalResult to mrNone so the help click does not
            // close the dialog.
            Borland.Vcl.Units.Forms.Application.HelpCommand(1, 524);
            ModalResult = Borland.Vcl.TModalResult.mrNone;
        }

        public void OKBtnClick(object Sender)
        {
            ModalResult = Borland.Vcl.TModalResult.mrOk;
        }

        public void CancelBtnClick(object Sender)
        {
            ModalResult = Borland.Vcl.TModalResult.mrCancel;
        }

        public void DefaulBtnClick(object Sender)
        {
            // Default is reported as mrRetry, so the caller can tell it apart from OK and Cancel.
            ModalResult = Borland.Vcl.TModalResult.mrRetry;
        }

        public void PageControlGraphsChange(object Sender)
        {
            // The previous page's form must be read before m_LastTag is overwritten with the new
            // page's Tag; only settings pages are notified.
            TLra_GraphSettingsDlg Settings = m_LastTag as TLra_GraphSettingsDlg;
            m_LastTag = PageControlGraphs.ActivePage.Tag;
            if (Settings != null)
            {
                Settings.TabMoved();
            }
        }

        public void FormShow(object Sender)
        {
            ResizeForm();
        }

        public void FormCreate(object Sender)
        {
            m_LargestTabHeight = 0;
        }

        internal void ResizeForm()
        {
            // Shrinks only when a height was recorded and the form is more than 15 pixels taller
            // than it; e.g. Height 600 with a largest tab of 400 gives Height 415 and Top (600 -
            // 415) / 2 = 92.
            if (m_LargestTabHeight > 0 && this.Height - m_LargestTabHeight > 15)
            {
                int OldHeight = this.Height;
                this.Height = m_LargestTabHeight + 15;
                this.Top = (OldHeight - this.Height) / 2;
            }
        }

        internal void SetLargestTabHeight(int aHeight)
        {
            if (aHeight > m_LargestTabHeight)
            {
                m_LargestTabHeight = aHeight;
            }
        }

        public TTabSheet AddTab(TForm ChartViewForm, string Title)
        {
            TTabSheet result = new TTabSheet(this);
            ChartViewForm.Parent = result;
            result.Caption = Title;
            result.Tag = ChartViewForm;
            ChartViewForm.Align = TAlign.alClient;
            result.PageControl = PageControlGraphs;
            this.PageControlGraphs.ActivePage = result;
            // The recorded height is the page form's height plus the dialog's space outside the
            // sheet; e.g. form 300, dialog 500 and sheet 420 give 380.
            SetLargestTabHeight(ChartViewForm.Height + Height - result.Height);
            ChartViewForm.Show();
            // Marks the new tab as the page being left on the next change.
            m_LastTag = result.Tag;
            return result;
        }
        static TGraphsSetting()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.LrGraphsSetting).TypeHandle);
        }

        public TGraphsSetting(System.ComponentModel.Component AOwner) : base(AOwner)
        {

        }

        [TIdentifierAttribute("CreateNew")]
        public TGraphsSetting(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In()] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a) : base(AOwner, Dummy, a)
        {

        }
    }
}
