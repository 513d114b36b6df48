namespace database.Units
{
    /// <summary>Unit class of database.</summary>
    public sealed partial class database
    {
    }
}
