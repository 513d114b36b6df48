namespace JPEGWorkarounds.Units
{
    public sealed partial class JPEGWorkarounds
    {
    }
}
