namespace AUTSummaryError.Units
{
    public sealed partial class AUTSummaryError
    {
    }
}
