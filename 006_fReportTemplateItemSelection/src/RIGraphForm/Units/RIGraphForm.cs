/*
 * Holds the module-level members of the RIGraphForm unit. It exposes a resource key for a "graph
 * not available" message. Its static constructor first forces the class constructors of every unit
 * it depends on, from the Borland runtime and VCL through the cx editor controls to the report and
 * chart units. It then calls its own initialization hook. No instance state exists here; every
 * member is static or constant.
 */
namespace RIGraphForm.Units
{
    using System.Runtime.CompilerServices;
    
    
    public sealed class RIGraphForm
    {
        
        
        /// <summary>
        /// The value is a lookup key, not the displayed text. The attribute marks it as a resource
        /// key string, and the key joins the unit, the form class, the button-click handler and the
        /// message name with colons.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute()]
        public const string MSG_GRAPH_NOT_AVAILABLE = "RIGraphForm:TFormRIGraph.boxGraphNamePropertiesButtonClick:MSG_GRAPH_NOT_A" +
            "VAILABLE";
        
        /// <summary>
        /// The listed types' static constructors run in the order written, so each dependency is
        /// initialized before UnitInitialization is called. Reordering the lines changes that
        /// order. RunClassConstructor does nothing for a type whose initializer has already run.
        /// </summary>
        static RIGraphForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(RIGraphForm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxPC.Units.cxPC).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxEdit.Units.cxEdit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxCheckBox.Units.cxCheckBox).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxSpinEdit.Units.cxSpinEdit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxTextEdit.Units.cxTextEdit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxMaskEdit.Units.cxMaskEdit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxButtonEdit.Units.cxButtonEdit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RIForm.Units.RIForm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(eReportSelectedItemsForm.Units.eReportSelectedItemsForm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ReportItemFilterForm.Units.ReportItemFilterForm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MainUnitInf.Units.MainUnitInf).TypeHandle);
            RIGraphForm.UnitInitialization();
        }
        
        /// <summary>
        /// Empty hook, called last from the static constructor after all dependency units are
        /// initialized. Setup added here can rely on those units being ready.
        /// </summary>
        public static void UnitInitialization()
        {
        }
        
        /// <summary>
        /// Declares one private static field typed as the form class TFormRIGraph. Because the
        /// nested class is private, only RIGraphForm can reach it.
        /// </summary>
        private static class FormTypeReference
        {
            private static TFormRIGraph TFormRIGraph;
        }
    }
}
