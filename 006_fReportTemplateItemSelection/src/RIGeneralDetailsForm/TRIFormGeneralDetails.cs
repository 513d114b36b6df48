/*
 * Edits a general-details report item by handing all of the work to an embedded selected-items
 * form. FormCreate builds that child inside panTop. The load and save overrides then check the
 * item's type and pass it to the child's LoadFromObject or SaveToObject. FormCreate therefore has
 * to run before either override is called.
 */
using RIForm;

namespace RIGeneralDetailsForm
{
    [Borland.Delphi.TUnitNameAttribute("RIGeneralDetailsForm")]    
    public partial class TRIFormGeneralDetails : RIForm.TRIEditForm
    {
        public cxGroupBox.TcxGroupBox grCenter;
        public Borland.Vcl.TPanel panTop;
        
        /// <summary>
        /// Set only in FormCreate, and both overrides dereference it, so they depend on FormCreate
        /// having run first.
        /// </summary>
        internal eReportSelectedItemsForm.TfmReportSelectedItemsForm FReportSelectedItemsForm;
        public void FormCreate(object Sender)
        {
            FReportSelectedItemsForm = eReportSelectedItemsForm.TfmReportSelectedItemsForm.CreateInParent(eReportSelectedItemsForm.TfmReportSelectedItemsForm.MetaClass.Instance, panTop);
        }
        
        /// <summary>
        /// Narrows the generic item to RIGeneralDetails and returns the same instance. Any other
        /// type, or null (the is test is false for null), raises a plain Exception instead of
        /// returning null.
        /// </summary>
        internal Analysis.Reporting.ReportItems.RIGeneralDetails ConvertReportItem(Analysis.Reporting.ReportItems.ReportItem aObj)
        {
            if (! (aObj is Analysis.Reporting.ReportItems.RIGeneralDetails)) {
                throw new System.Exception("Parameter should have RIGeneralDetails class");
            }
            return ((Analysis.Reporting.ReportItems.RIGeneralDetails) aObj);
        }
        
        protected internal override void InternalLoadFromObj(Analysis.Reporting.ReportItems.ReportItem aObj)
        {
            FReportSelectedItemsForm.LoadFromObject(ConvertReportItem(aObj));
        }
        
        protected internal override void InternalSaveToObj(Analysis.Reporting.ReportItems.ReportItem aObj)
        {
            FReportSelectedItemsForm.SaveToObject(ConvertReportItem(aObj));
        }
        
        public TRIFormGeneralDetails(System.ComponentModel.Component AOwner) : 
                base(AOwner)
        {
        }
        
        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TRIFormGeneralDetails(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310) 0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 b) : 
                base(AOwner, Dummy, b)
        {
        }

        static TRIFormGeneralDetails()
        {
            // Forces the unit type's static initializer to run before this class is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RIGeneralDetailsForm.Units.RIGeneralDetailsForm).TypeHandle);
        }
    }
    
}
