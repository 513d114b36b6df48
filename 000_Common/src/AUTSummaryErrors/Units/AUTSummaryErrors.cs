namespace AUTSummaryErrors.Units
{
    public sealed partial class AUTSummaryErrors
    {
    }
}
