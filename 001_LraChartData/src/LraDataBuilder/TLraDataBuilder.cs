namespace LraDataBuilder
{
    using Borland.Delphi;

    /// <summary>
    /// Summary description for LraDataBuilder.
    /// </summary>
    [Borland.Delphi.TUnitName("LraDataBuilder")]
    public partial class TLraDataBuilder : System.IDisposable
    {

    }
}
