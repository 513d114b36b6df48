namespace BreakdownMgrData
{
    /// <summary>The breakdown manager's data module: it owns the measurement-group builds (from its .dfm, as a VCL data module's) and the actions' image list.</summary>
    public partial class TBreakdownMgrDataModule : Borland.Vcl.TComponent
    {
        public Borland.Vcl.TImageList ImageListForActions;

        public TBreakdownMgrDataModule(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            ImageListForActions = new Borland.Vcl.TImageList(this);
            Borland.Vcl.TDfmLoader.Load(this);
        }
    }
}
