namespace Borland.Vcl.Units {
using System;
using System.Security;
using System.Runtime.InteropServices;
using Borland.Vcl;

internal sealed partial class Windows {

  [DllImport("user32.dll", EntryPoint="DrawText", CharSet=CharSet.Auto, SetLastError=true)]
  [SuppressUnmanagedCodeSecurity()]
  internal static extern int DrawText([THandle] IntPtr hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat);

  [DllImport("user32.dll", EntryPoint="keybd_event", CharSet=CharSet.Ansi, SetLastError=true)]
  [SuppressUnmanagedCodeSecurity()]
  internal static extern void keybd_event(byte bVk, byte bScan, [THandle] IntPtr dwFlags, [THandle] IntPtr dwExtraInfo);

  /// <summary>
  /// Packs channels as red in the low byte, green next, blue above that. For example, RGB(255, 0,
  /// 0) gives 0x0000FF and RGB(0, 0, 255) gives 0xFF0000.
  /// </summary>
  internal static uint RGB (byte r, byte g, byte b) {
    uint Result = default;
    Result = (uint) (r) | ((uint) (g) << 8) | ((uint) (b) << 16);
    return Result;
  }

}
}
