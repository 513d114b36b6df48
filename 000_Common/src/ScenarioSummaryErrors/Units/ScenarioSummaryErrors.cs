namespace ScenarioSummaryErrors.Units
{
    public sealed partial class ScenarioSummaryErrors
    {
    }
}
