namespace ADOWorkarounds.Units
{
    public sealed partial class ADOWorkarounds
    {
    }
}
