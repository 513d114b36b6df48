namespace BreakdownUITreeForm
{
    #region Interface

    using System.ComponentModel;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Comctrls;
    using Contnrs;
    using DataLayer;
    using Graphics;
    using Hacks;
    using Hacks.Units;
    using Logger;
    using Logger.Units;
    using LogLib;
    using LraBaseForm;
    using LRAConstants;
    using LraConstants.Units;
    using Lra_Functions;
    using LRView;
    using LRView.Units;
    using MMResultTypeUtil;
    using OpenLRAInterface;
    using RTSWrapperLib;
    using RTSWrapperLib.Controls;
    using SHRTSWrapperLib;
    using Stdctrls;
    using SysInit.Units;
    using TestResultsUtil;
    using TreeViewFix;
    using TreeViewFix.Units;
    using Types;
    using Types.Units;
    using uAnalysisDataObject;
    using uAnalysisDataObject.Units;
    using uBreakdownUITreeView;
    using uBreakdownUITreeView.Units;
    using uCMDBDataManager;
    using uCMDBDataManager.Units;
    using uCMDBInitDialog;
    using uCMDBInitDialog.Units;
    using uDataManager;
    using uDataManager.Units;
    using uLocalFileWorkingsFrame;
    using uLocalFileWorkingsFrame.Units;
    using uLRView;
    using uLRView.Units;
    using uNetMonConn;
    using uNetMonConn.Units;
    using uOVReportDefs;
    using uOVReportDefs.Units;
    #endregion Interface

    #region Implementation

    /// <summary>
    /// Implementation of Pascal unit BreakdownUITreeForm in file BreakdownUITreeForm.pas.
    /// </summary>
    [TUnitName("BreakdownUITreeForm")]
    public partial class TBreakdownUITreeForm : TLra_TabView
    {
        public TTreeViewFix BreakdownUITree;

        #region Stuff for the Designer

        public TBreakdownUITreeForm(Component AOwner) : base(AOwner)
        {
        }
        #endregion Stuff for the Designer
    }
    #endregion
}
