namespace ScenarioSummaryError.Units
{
    public sealed partial class ScenarioSummaryError
    {
    }
}
