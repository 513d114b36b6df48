using Borland.Vcl.Units;
using System.Runtime.InteropServices;


namespace Borland.Vcl.Units
{
	/// <summary>
	/// P/Invoke declarations for the two Win32 calls used by the charset adjustment on the base
	/// form. GetSystemDefaultLangID and GetStockObject (000_Common) call them, or answer as Windows
	/// would where they cannot run.
	/// </summary>
	internal sealed partial class Windows
	{
		[DllImport("kernel32.dll", EntryPoint = "GetSystemDefaultLangID", CharSet = CharSet.Ansi, SetLastError = true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		internal static extern ushort Win32GetSystemDefaultLangID();

		/// <summary>
		/// Returns a handle to a shared stock object. TFont.Free releases only the wrapper around
		/// it.
		/// </summary>
		[return: Borland.Vcl.THandle]
		[DllImport("gdi32.dll", EntryPoint = "GetStockObject", CharSet = CharSet.Ansi, SetLastError = true)]
		[System.Security.SuppressUnmanagedCodeSecurity()]
		internal static extern System.IntPtr Win32GetStockObject(int Index);
	}
}
