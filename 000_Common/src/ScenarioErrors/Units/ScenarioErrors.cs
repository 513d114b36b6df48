namespace ScenarioErrors.Units
{
    public sealed partial class ScenarioErrors
    {
    }
}
