namespace LogUtils.Units
{
    public sealed partial class LogUtils
    {
    }
}
