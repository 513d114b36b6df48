namespace LraConstants
{
    /// <summary>Raised when a definition ini file (graph template, names map) lacks a needed entry.</summary>
    public class EIniFileException : System.Exception
    {
        public EIniFileException(string Msg) : base(Msg)
        {
        }
    }
}
