namespace TreeViewFix
{
    /// <summary>The program's tree view: the VCL tree view, used for the graphs, breakdown and monitor trees.</summary>
    public partial class TTreeViewFix : Borland.Vcl.TTreeView
    {
        public TTreeViewFix(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }
}
