namespace Borland.Vcl.Units
{
    using Borland.Vcl;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Kernel32 helpers used here (GetTimeZoneInformation is in 000_Common's Windows piece).
    /// </summary>
    internal sealed partial class Windows
    {
        /// <summary>
        /// Reads the last Win32 error through the Delphi runtime.
        /// </summary>
        internal static uint GetLastError()
        {
            return (uint)Borland.Delphi.Units.System.GetLastError();
        }
    }
}
