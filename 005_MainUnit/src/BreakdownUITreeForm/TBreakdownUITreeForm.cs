/*
 * A tab-view form that exposes a public tree control field; its constructor passes the owner to
 * the base form and adds no setup of its own.
 */
namespace BreakdownUITreeForm
{
    #region Interface

    using System.ComponentModel;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using LraBaseForm;
    using LraConstants.Units;
    using Lra_Functions;
    using LRView;
    using LRView.Units;
    using RTSWrapperLib;
    using RTSWrapperLib.Controls;
    using TreeViewFix;
    using TreeViewFix.Units;
    #endregion Interface

    #region Implementation

    /// <summary>
    /// Implementation of Pascal unit BreakdownUITreeForm in file BreakdownUITreeForm.pas.
    /// </summary>
    [TUnitName("BreakdownUITreeForm")]
    public partial class TBreakdownUITreeForm : TLra_TabView
    {
        /// <summary>
        /// Public, so code outside the form can reach the tree control directly.
        /// </summary>
        public TTreeViewFix BreakdownUITree;

        #region Stuff for the Designer

        /// <summary>
        /// The owner is passed straight to the base form, and the body does nothing further.
        /// </summary>
        public TBreakdownUITreeForm(Component AOwner) : base(AOwner)
        {
        }
        #endregion Stuff for the Designer
    }
    #endregion
}
