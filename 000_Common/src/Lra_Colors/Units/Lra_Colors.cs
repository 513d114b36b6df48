namespace Lra_Colors.Units
{
    public sealed partial class Lra_Colors
    {
    }
}
