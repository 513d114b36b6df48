namespace Borland.Vcl.Units
{
    using Borland.Vcl;
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// P/Invoke wrapper. With CharSet.Auto, the string arguments are marshalled as Unicode on
    /// NT-based Windows.
    /// </summary>
    internal sealed class ShellAPI
    {
        [DllImport("shell32.dll", SetLastError=true, CharSet=CharSet.Auto), SuppressUnmanagedCodeSecurity]
        [return: THandle]
        internal static extern IntPtr ShellExecute([THandle] IntPtr hWnd, IntPtr Operation, [MarshalAs(UnmanagedType.LPTStr)] string FileName, [MarshalAs(UnmanagedType.LPTStr)] string Parameters, [MarshalAs(UnmanagedType.LPTStr)] string Directory, int ShowCmd);
    }
}
