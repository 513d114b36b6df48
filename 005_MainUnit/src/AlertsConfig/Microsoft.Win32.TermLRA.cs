/*
 * Groups the two XML nodes of one alert rule with the controls that show that rule in the dialog:
 * value edit, text before and after it, enable checkbox and row separator. The dialog keeps one
 * entry per rule row in the shared array mapEditsAndNodes.
 */
namespace AlertsConfig {
    using System;
    using LraBaseForm;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Microsoft.Win32;
    using Math = System.Math;

    [Borland.Delphi.TUnitName("AlertsConfig")]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct TEditNodePair {
        public Borland.Vcl.IXMLNode xmlValueNode;
        public Borland.Vcl.IXMLNode xmlEnabledNode;
        public Borland.Vcl.TEdit txtEdit;
        public Borland.Vcl.TLabel lblBefore;
        public Borland.Vcl.TLabel lblAfter;
        public Borland.Vcl.TCheckBox chkEnabled;
        public Borland.Vcl.TShape lineSeparator;
        
        /// <summary>
        /// Makes the class constructor of AlertsConfig.Units.AlertsConfig run before this struct is
        /// used, so that unit's static state is initialized first.
        /// </summary>
        static TEditNodePair() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AlertsConfig.Units.AlertsConfig).TypeHandle);
        }
    }
}
