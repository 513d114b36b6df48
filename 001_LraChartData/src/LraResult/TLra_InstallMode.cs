namespace LraResult
{
    /// <summary>
    /// Install modes, compared with Lra_Functions.g_InstallMode (read at start from the general
    /// settings' [General] InstallMode): 0 the standalone install, 1 the remote-monitor install,
    /// where the dialogs refuse the standalone-only features (MSG_SA_ONLY) and the main window
    /// offers import/export of the monitor settings.
    /// </summary>
    public static class TLra_InstallMode
    {
        public const int RMTMON = 1;
    }
}
