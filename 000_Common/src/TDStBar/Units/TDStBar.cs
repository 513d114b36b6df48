namespace TDStBar.Units
{
    public sealed partial class TDStBar
    {
    }
}
