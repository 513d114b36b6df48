/*
 * Small types the chart form works with: a menu entry record, the filter and group-by selector,
 * and the signature of the event raised when the bar changes.
 */
using Borland.Delphi;

namespace LraChartForm
{
    using Borland.Vcl;
    using LraChartData;
    using LraChart;
    using MyIniFiles;
    using LRView;
    using LraSeries;
    using UIInfoMsr;
    using SeqDimDlg;
    using ADODB;

    /// <summary>
    /// Auto layout lets the runtime reorder the two fields, so this record is for managed use only.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct MenuActionItem
    {
        public bool SeparatorBefore;
        public Borland.Vcl.TCustomAction ActionAnyWay;
    }

    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    /// @enum TFilterGroupBy
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    [TUnitNameAttribute("LraChartForm")]
    public enum TFilterGroupBy : byte
    {
        /// <summary>
        /// FilterSet, 0, is what a new field of this type holds until it is set.
        /// </summary>
        FilterSet = 0,
        GroupBySet = 1,
        /// <summary>
        /// The enum has no Flags attribute and FilterSet is 0, so FilterAndGroupBy (2) is not
        /// FilterSet | GroupBySet, which gives 1; test for it by equality.
        /// </summary>
        FilterAndGroupBy = 2,
    }

    //---------------------------------------------------------------------------
    /// @param [in] Sender
    /// The object that calls event call (*TLra_ChartForm*).
    /// 
    /// @param [in] ShouldCreate
    /// Property defines whether the *ndxBar* should be recalculated or incrementally changed.
    /// 
    //---------------------------------------------------------------------------
    [TUnitNameAttribute("LraChartForm")]
    public delegate void TChartFormOndxBarChanged(object Sender, bool ShouldCreate);
}
