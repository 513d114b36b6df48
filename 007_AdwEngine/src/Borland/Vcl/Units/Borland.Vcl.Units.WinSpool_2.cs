namespace Borland.Vcl.Units
{
    /// <summary>
    /// Declares no members.
    /// </summary>
    internal sealed partial class WinSpool
    {
    }
}
