namespace metadata
{
    /// <summary>The metadata module the program creates; the ADO.NET module does the work.</summary>
    public partial class TLra_MetadataDataModule : TLra_AdoNet_MetadataDataModule
    {
        public TLra_MetadataDataModule() : base()
        {
        }
    }
}
