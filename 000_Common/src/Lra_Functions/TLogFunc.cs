namespace Lra_Functions
{
    /// <summary>A logging callback (g_LogFunc).</summary>
    public delegate void TLogFunc(string Msg);
}
