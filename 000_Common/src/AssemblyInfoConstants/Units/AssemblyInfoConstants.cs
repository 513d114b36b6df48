namespace AssemblyInfoConstants.Units
{
    public sealed partial class AssemblyInfoConstants
    {
    }
}
