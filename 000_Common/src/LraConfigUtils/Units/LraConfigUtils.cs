namespace LraConfigUtils.Units
{
    public sealed partial class LraConfigUtils
    {
    }
}
