/*
 * Exposes the alert texts as properties that load a resource string, keyed "AlertsConstants:" plus
 * the name.
 */
namespace AlertsConstants.Units
{
    /// <summary>The alerts' texts: resource strings, looked up by key ("AlertsConstants:NAME").</summary>
    public sealed partial class AlertsConstants
    {
        private static string Res(string Name)
        {
            return Borland.Delphi.Units.System.LoadResString(typeof(AlertsConstants), "AlertsConstants:" + Name);
        }

        /// <summary>
        /// Each get looks the string up again; nothing is cached.
        /// </summary>
        public static string ALL_TRANSACTIONS_PRESENTATION { get { return Res("ALL_TRANSACTIONS_PRESENTATION"); } }
        public static string ALL_SERVERS_PRESENTATION { get { return Res("ALL_SERVERS_PRESENTATION"); } }
    }
}
