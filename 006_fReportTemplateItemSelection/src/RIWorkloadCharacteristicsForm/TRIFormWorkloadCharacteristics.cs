/*
 * Edits a workload-characteristics report item using a checkbox for including the workload scheme,
 * a selected-items form embedded in panMain and a filter editor on the tsFilter tab. FormCreate
 * builds both children and selects the first tab. Load and save convert the item once. They then
 * pass the same object to the checkbox, the selected-items form and the filter editor, in that
 * order.
 */
using RIForm;

namespace RIWorkloadCharacteristicsForm
{
    [Borland.Delphi.TUnitNameAttribute("RIWorkloadCharacteristicsForm")]    
    public partial class TRIFormWorkloadCharacteristics : RIForm.TRIEditForm
    {
        public Borland.Vcl.TPanel panTop;
        public cxCheckBox.TcxCheckBox boxIncludeWorkloadScheme;
        public cxPC.TcxPageControl Pages;
        public cxPC.TcxTabSheet tsColumns;
        public cxPC.TcxTabSheet tsFilter;
        public Borland.Vcl.TPanel panMain;
        
        
        /// <summary>
        /// Both children are created in FormCreate, and every load and save dereferences them, so
        /// FormCreate must run first.
        /// </summary>
        internal eReportSelectedItemsForm.TfmReportSelectedItemsForm FSelectedItemsForm;
        internal ReportItemFilterForm.TRIFilterForm FFilterEditor;
        public void FormCreate(object Sender)
        {
            FSelectedItemsForm = eReportSelectedItemsForm.TfmReportSelectedItemsForm.CreateInParent(eReportSelectedItemsForm.TfmReportSelectedItemsForm.MetaClass.Instance, panMain);
            FFilterEditor = ReportItemFilterForm.TRIFilterForm.CreateInParent(ReportItemFilterForm.TRIFilterForm.MetaClass.Instance, tsFilter);
            // Page index 0 is the first tab, so the form always opens there.
            Pages.ActivePageIndex = 0;
        }
        
        internal Analysis.Reporting.ReportItems.RIWorkloadCharacteristics ConvertReportItem(Analysis.Reporting.ReportItems.ReportItem aObj)
        {
            // Any other type, or null, raises a plain Exception. The returned value is the same
            // instance.
            if (! (aObj is Analysis.Reporting.ReportItems.RIWorkloadCharacteristics)) {
                throw new System.Exception("Parameter should have RIWorkloadCharacteristics class");
            }
            return ((Analysis.Reporting.ReportItems.RIWorkloadCharacteristics) aObj);
        }
        
        protected internal override void InternalLoadFromObj(Analysis.Reporting.ReportItems.ReportItem aObj)
        {
            Analysis.Reporting.ReportItems.RIWorkloadCharacteristics lObj;
            lObj = ConvertReportItem(aObj);
            boxIncludeWorkloadScheme.Checked = lObj.IncludeWorkloadScheme;
            FSelectedItemsForm.LoadFromObject(lObj);
            // The filter editor receives the same object viewed as ReportItemWithFilter, so its
            // filter is read from the item being edited. Save passes lObj without the cast, which
            // relies on the same conversion.
            FFilterEditor.LoadFromObject((Analysis.Reporting.ReportItems.ReportItemWithFilter) lObj);
        }
        
        protected internal override void InternalSaveToObj(Analysis.Reporting.ReportItems.ReportItem aObj)
        {
            Analysis.Reporting.ReportItems.RIWorkloadCharacteristics lObj;
            lObj = ConvertReportItem(aObj);
            lObj.IncludeWorkloadScheme = boxIncludeWorkloadScheme.Checked;
            FSelectedItemsForm.SaveToObject(lObj);
            FFilterEditor.SaveToObject(lObj);
        }
        
        public TRIFormWorkloadCharacteristics(System.ComponentModel.Component AOwner) : 
                base(AOwner)
        {
        }
        
        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TRIFormWorkloadCharacteristics(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310) 0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 b) : 
                base(AOwner, Dummy, b)
        {
        }

        static TRIFormWorkloadCharacteristics()
        {
            // Forces the unit type's static initializer to run before this class is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RIWorkloadCharacteristicsForm.Units.RIWorkloadCharacteristicsForm).TypeHandle);
        }
    }
    
}
