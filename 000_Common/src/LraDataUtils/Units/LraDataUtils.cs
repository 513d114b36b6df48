namespace LraDataUtils.Units
{
    public sealed partial class LraDataUtils
    {
    }
}
