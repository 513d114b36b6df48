/*
 * Wraps the user32 SetFocus import so that, when the native library or its entry point cannot be
 * loaded, focus is given through Windows Forms instead.
 */
namespace Borland.Vcl.Units {
  using Borland.Vcl;
  using System;
  using System.Runtime.InteropServices;
  using System.Security;

  internal sealed partial class Windows {
    private static class DeclarationTypes {
      private static IntPtr LPCWSTR;
      private static IntPtr PSID;
      private static IntPtr PSECURITY_DESCRIPTOR;
      private static IntPtr FARPROC;
      private static IntPtr TFarProc;
      private static IntPtr PROC_22;
      private static IntPtr ENUMRESTYPEPROC;
      private static IntPtr ENUMRESNAMEPROC;
      private static IntPtr ENUMRESLANGPROC;
      private static IntPtr TWinTrustSubject;
      private static IntPtr HDEVNOTIFY;
    }
    [DllImport("user32.dll", EntryPoint = "SetFocus", CharSet = CharSet.Ansi, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [return: THandle()]
    internal static extern IntPtr Win32SetFocus([THandle()] IntPtr hWnd);

    /// <summary>
    /// Without user32 (Mono) the control of the handle takes the focus; the window that had it is not
    /// known, so none is returned.
    /// </summary>
    [return: THandle()]
    internal static IntPtr SetFocus([THandle()] IntPtr hWnd) {
      // Only failures to load the native library or its entry point are caught here; any other
      // exception from the call still reaches the caller.
      try { return Win32SetFocus(hWnd); }
      catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) {
        // Control.FromHandle returns null when no Windows Forms control owns the handle, so the
        // null-conditional skips focusing instead of throwing.
        System.Windows.Forms.Control.FromHandle(hWnd)?.Focus();
        return IntPtr.Zero;
      }
    }
  }
}
