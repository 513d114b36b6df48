namespace TimeRangeFunction.Units
{
    public sealed partial class TimeRangeFunction
    {
    }
}
