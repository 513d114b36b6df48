/*
 * Declares a VCL progress form with a memo and a panel for text, a gauge for progress and a cancel
 * button. The static constructor makes the unit's class initializer run before the form type is
 * first used.
 */
namespace LRASimpleProgressForm {
    using Borland.Vcl;
    using System.ComponentModel;
    using Borland.Delphi;
    [TUnitName("LRASimpleProgressForm")]
    public class TSimpleProgressForm : TForm {
        
        public TMemo memText;
        
        public TPanel pnlText;
        
        public TGauge ProgressGauge;
        
        public TButton btnCancel;
        
        public TSimpleProgressForm(Component AOwner) : 
                base(AOwner) {
        }
        
        /// <summary>
        /// Bound to the name CreateNew; passes the owner and the Dummy value to the base form
        /// together with wpDefault.
        /// </summary>
        [TIdentifier("CreateNew")]
        public TSimpleProgressForm(Component AOwner, int Dummy) : 
                base(AOwner, Dummy, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault) {
        }
        
        static TSimpleProgressForm() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRASimpleProgressForm.Units.LRASimpleProgressForm).TypeHandle);
        }
    }
}
