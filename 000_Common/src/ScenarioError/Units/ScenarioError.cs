namespace ScenarioError.Units
{
    public sealed partial class ScenarioError
    {
    }
}
