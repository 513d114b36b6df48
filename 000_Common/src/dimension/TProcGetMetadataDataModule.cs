namespace dimension
{
    /// <summary>Gives the session's metadata module to dimensions made without one.</summary>
    public delegate metadata.TLra_MetadataDataModule TProcGetMetadataDataModule();
}
