using Borland.Delphi;

namespace SmartCorrTimeRangeFrm
{
    using GRRaw_TLB;
    using GeneralConstants;
    using Consts;
    using LrQueryUI;
    using DataModule;
    using SmartCorrMgr;
    using GeneralData;
    using Common;
    using GeneralFuncs;
    using LRDataMgr;
    using ITRsaIfc_TLB;
    using GeneralConstants_TLB;
    using Mask;
    using SmartCorrServices;
    using SmartDataTypes;
    using Spin;
    using UIGeneralServices;
    using VCLWrapperClasses;
    using VCLWrapperLib;
    using VCLWrapperTypes;
    using Graphics;
    using Printers;
    using Windows;
    using ComServ;
    using TeCanvas;
    using Plugin;
    using Axis;
    using Series;
    using Chart;
    using SegmentServices;
    using SegmentServices_TLB;
    using InformationBase;
    using GraphicName;
    using Grid;
    using SmartCorrData;

    /// <summary>
    /// Picks a segment relative to the current one, or the best-scoring segment.
    /// </summary>
    [TUnitNameAttribute("SmartCorrTimeRangeFrm")]
    public enum TWhichSeg : byte
    {
        WHICH_SEG_CURR = 0,
        WHICH_SEG_BEST = 1,
        WHICH_SEG_NEXT = 2,
        WHICH_SEG_PREV = 3,
    }
}
