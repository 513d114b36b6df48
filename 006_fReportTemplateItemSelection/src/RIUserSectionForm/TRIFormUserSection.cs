/*
 * Edits a user-section report item through a title box and an embedded rich-text editor placed in
 * pnClient. Loading converts the item, keeps it in FObj, and pushes its content into the editor
 * and its title into edTitle. Saving writes both values back. While an item is held and a form
 * manager exists, each title edit goes straight to the item and is reported through
 * OnChangeRITitle. Executive-summary items get a read-only title with that change handler
 * detached.
 */
using RIForm;

namespace RIUserSectionForm
{
    [Borland.Delphi.TUnitNameAttribute("RIUserSectionForm")]    
    public partial class TRIFormUserSection : RIForm.TRIEditForm
    {
        public cxGroupBox.TcxGroupBox gbRTF;
        public cxTextEdit.TcxTextEdit edTitle;
        public Borland.Vcl.TPanel panTop;
        public Borland.Vcl.TLabel labTitle;
        public Borland.Vcl.TPanel pnBottom;
        public Borland.Vcl.TPanel pnClient;
        
        
        /// <summary>
        /// Item from the most recent load or save. It is null until then, and the title handler and
        /// SetTitle both check for that.
        /// </summary>
        internal Analysis.Reporting.ReportItems.RIUserSection FObj;
        internal eReportRTFTextForm.TfmRTFTextForm FRTFTextForm;
        public void FormCreate(object Sender)
        {
            // The editor is owned by this form and fills pnClient. Its tag button is hidden, so
            // placeholder tags can't be inserted from here.
            FRTFTextForm = new eReportRTFTextForm.TfmRTFTextForm(this);
            FRTFTextForm.HideTag();
            FRTFTextForm.Parent = pnClient;
            FRTFTextForm.Align = Borland.Vcl.TAlign.alClient;
        }
        
        public void edTitlePropertiesChange(object Sender)
        {
            // The handler can fire before any item is loaded or when no manager is attached. In
            // that case the edit changes only the text box.
            if ((FObj != null && FFormManager != null)) {
                FObj.DataObject.Title = edTitle.Text;
                FFormManager.OnChangeRITitle();
            }
        }
        
        internal Analysis.Reporting.ReportItems.RIUserSection ConvertReportItem(Analysis.Reporting.ReportItems.ReportItem aObj)
        {
            if (! (aObj is Analysis.Reporting.ReportItems.RIUserSection)) {
                // Any other type, or null, raises ERIUserSection, so FObj is never replaced by a
                // wrong-typed item.
                throw new ERIUserSection("Parameter should have RIUserSection class");
            }
            return ((Analysis.Reporting.ReportItems.RIUserSection) aObj);
        }
        
        protected internal override void InternalLoadFromObj(Analysis.Reporting.ReportItems.ReportItem aObj)
        {
            FObj = ConvertReportItem(aObj);
            FRTFTextForm.LoadFromObj(FObj.DataObject.Content);
            FRTFTextForm.Show();
            // For executive summaries the title is fixed: it is read-only, takes its parent's
            // colour, and has OnChange removed so that setting the text below can't write back to
            // the item. All other items get the handler reattached.
            if ((FObj is Analysis.Reporting.ReportItems.RIExecutiveSummary)) {
                edTitle.Properties.ReadOnly = true;
                edTitle.ParentColor = true;
                edTitle.Properties.OnChange = null;
            }
            else {
                edTitle.Properties.ReadOnly = false;
                edTitle.ParentColor = false;
                edTitle.Properties.OnChange = edTitlePropertiesChange;
            }
            edTitle.Text = FObj.DataObject.Title;
        }
        
        protected internal override void InternalSaveToObj(Analysis.Reporting.ReportItems.ReportItem aObj)
        {
            // Reassigns FObj, so later title edits and SetTitle refer to the item just saved.
            FObj = ConvertReportItem(aObj);
            FObj.DataObject.Title = edTitle.Text;
            FObj.DataObject.Content = FRTFTextForm.SaveToObj();
        }
        
        public override void SetTitle(string aTitle)
        {
            if ((FObj != null)) {
                // Once an item is held, the group box shows its class description name and aTitle
                // is ignored. Otherwise aTitle is used. Both are padded with one space on each
                // side, e.g. "Notes" becomes " Notes ".
                gbRTF.Caption = (" " + (FObj.ClassDescr.Name + " "));
            }
            else {
                gbRTF.Caption = (" " + (aTitle + " "));
            }
        }
        
        public TRIFormUserSection(System.ComponentModel.Component AOwner) : 
                base(AOwner)
        {
        }
        
        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TRIFormUserSection(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310) 0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 b) : 
                base(AOwner, Dummy, b)
        {
        }

        static TRIFormUserSection()
        {
            // Forces the unit type's static initializer to run before this class is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RIUserSectionForm.Units.RIUserSectionForm).TypeHandle);
        }
    }
    
}
