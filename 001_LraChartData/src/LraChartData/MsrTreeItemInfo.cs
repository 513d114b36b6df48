/*
 * Value record pairing a measurement tree item with a boolean array of type codes and an object
 * list.
 */
using Borland.Delphi;

namespace LraChartData
{
    
    using Borland.Vcl;
    

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct MsrTreeItemInfo
    {
        public MsrsTree.TMsrTreeItem MsrTreeItem;
        public bool[] MsrTypeCodes;
        public TObjectList FloatingBD;
    }
}
