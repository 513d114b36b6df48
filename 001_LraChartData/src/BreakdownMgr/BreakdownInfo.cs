/*
 * Bundles into one value-type record a series, a list of measurement dimension names, an object
 * array of dimension values, a group-by, an added filter and a second dimension list.
 */
using Borland.Delphi;

namespace BreakdownMgr
{
    
    
    using LraChart;
    
    
    
    
    
    
    
    /// <summary>
    /// Auto layout lets the runtime order these fields, so the record cannot be marshaled by
    /// layout.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct BreakdownInfo
    {
            // collection of breakdown information
            public LraSeries.TLra_Series Series;
            public Borland.Vcl.TStringList MsrDims;
            public object[] DimVals;
            public groupbydata.TLra_GroupByData BasicGroupBy;
            public filterdata.TLra_FilterData AddFilter;
            public Borland.Vcl.TStringList UndoBreakFromDims;
    }
}
