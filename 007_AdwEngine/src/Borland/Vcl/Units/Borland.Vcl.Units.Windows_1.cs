namespace Borland.Vcl.Units
{
    using Borland.Vcl;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// P/Invoke declarations for the kernel32 calls used here.
    /// </summary>
    internal sealed partial class Windows
    {
        [DllImport("kernel32.dll", EntryPoint="GetTimeZoneInformation", SetLastError=true, CharSet=CharSet.Ansi), SuppressUnmanagedCodeSecurity]
        internal static extern uint Win32GetTimeZoneInformation(out Borland.Vcl._TIME_ZONE_INFORMATION lpTimeZoneInformation);

        /// <summary>
        /// Reads the last Win32 error through the Delphi runtime.
        /// </summary>
        internal static uint GetLastError()
        {
            return (uint)Borland.Delphi.Units.System.GetLastError();
        }
    }
}
