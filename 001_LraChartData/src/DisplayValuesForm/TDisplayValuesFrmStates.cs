using Borland.Delphi;

namespace DisplayValuesForm
{
    using Borland.Vcl;
    using LraSeries;
    using LraAxis;
    using LRDataMgr;
    using LraChartForm;
    using Axis;
    using Getdata;
    using GeneralConstants;
    using Graph;
    using LRAGraphEnums;
    using Const;
    using DateUtils;
    using GeneralConstants_TLB;
    using Common;
    using DataSortedList;
    using ExceptionsMsg;
    using GeneralClasses;
    using Event;
    using WindowsAPIUtils;
    using WindowsAPI;
    using MainUnit;
    using HistogramGraphBase;
    using SummaryAPI;
    using StrUtils;
    using HelpConstants;

    /// <summary>
    /// dvNone means no values are shown yet. dvSet means the form holds values.
    /// </summary>
    [TUnitNameAttribute("DisplayValuesForm")]
    public enum TDisplayValuesFrmStates : byte
    {
        dvNone = 0,
        dvSet = 1,
    }
}
