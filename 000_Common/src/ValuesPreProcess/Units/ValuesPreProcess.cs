namespace ValuesPreProcess.Units
{
    public sealed partial class ValuesPreProcess
    {
    }
}
