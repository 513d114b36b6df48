using Borland.Delphi;

namespace LraChartForm
{
    using Borland.Vcl;
    using LraChartData;
    using LraAxis;
    using DateTimeTeeFunctions;
    using ScreenTip;
    using Breakdown;
    using LraChart;
    using GraphUtils;
    using MyIniFiles;
    using LRView;
    using LRDataMgr;
    using MnlrStringConst;
    using Axis;
    using ToolCtrlsEh;
    using LRAGraphEnums;
    using LraSeries;
    using TDateTimeTeeFunctionsPrecise;
    using LRAGraphTypes;
    using GraphMgrServices_TLB;
    using ActnList;
    using GeneralConstants_TLB;
    using GeneralConstants;
    using ChartTypeInfra_TLB;
    using TestMonitorServices;
    using LobSelectionFormServices;
    using Graph_TLB;
    using CriteriaGraphBase;
    using GraphMgrServices;
    using Exceptions;
    using LRValuesFilter;
    using UIInfoMsr;
    using CmnSettings;
    using FormStyleMsr;
    using SeqDimDlg;
    using GUIUtils;
    using Common;
    using Printers;
    using StrUtils;
    using Spin;
    using ADOLog;
    using ADODB;
    using LrCriExprFrm;
    using InfraConfigurationInf;
    using ChartWizardScenario;
    using ChartWizardManager;
    using ChartWizard;
    using LrOLAPServer;
    using Logger;
    using AnalysisFlow;
    using Interop.ErrorEng;
    using AutoExportConv;
    using AutoExportConvInf;
    using ScriptRepositoryInf;
    using Cyber_TLB;
    using VCLWrapperObjects_TLB;
    using LCUtilInf;
    using HelpConstants;

    /// <summary>
    /// Menu entry built from an action. SeparatorBefore adds a separator above it.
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
        FilterSet = 0,
        GroupBySet = 1,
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
