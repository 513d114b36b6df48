namespace database
{
    /// <summary>
    /// The session database module the program creates; the ADO.NET module it derives from does
    /// the work.
    /// </summary>
    public partial class TLra_DatabaseDataModule : TLra_AdoNet_DatabaseDataModule
    {
        public TLra_DatabaseDataModule(LRTypes.DBConfigRec ConfigData) : base(ConfigData)
        {
        }
    }
}
