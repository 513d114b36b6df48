namespace Analysis.ApiDL
{
    /// <summary>When a DbReaderHelper closes the connection its reader came from.</summary>
    public enum DbReaderOwnerCloseMode
    {
        IfReaderOwner
    }
}
