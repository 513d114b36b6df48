/*
 * Declares P/Invoke imports from kernel32, gdi32 and user32 for event creation, file deletion,
 * library unloading, integer scaling, device capabilities, bitmap stretching, hook chaining,
 * window enabling and class-name lookup. Every import sets SetLastError, so a failure reason can
 * be read with Marshal.GetLastWin32Error right after the call. Every import also skips the
 * per-call unmanaged-code security check. Handle parameters and returns carry the THandle
 * attribute.
 */
using Borland.Vcl.Units;

using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

namespace Borland.Vcl.Units
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Text;
	using System.Windows.Forms;
	
	internal sealed partial class Windows
	{

		/// <summary>
		/// CharSet.Auto lets the runtime bind the ANSI or wide export of CreateEvent. A null lpName
		/// yields an unnamed event, and the returned handle belongs to the caller.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "CreateEvent", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		[return: THandle]
		internal static extern IntPtr CreateEvent(IntPtr lpEventAttributes, LongBool bManualReset, LongBool bInitialState, string lpName);
		
		/// <summary>
		/// The Win32 prefix keeps this import apart from same-named managed helpers. A false result
		/// means the reason is in the last error.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "DeleteFile", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool Win32DeleteFile(string lpFileName);
		
		/// <summary>
		/// FreeLibrary takes no string argument, so the Ansi character set has no effect on
		/// marshalling here.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "FreeLibrary", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool Win32FreeLibrary([THandle] IntPtr hLibModule);
		
		/// <summary>
		/// MulDiv computes nNumber * nNumerator / nDenominator with a 64-bit intermediate and
		/// rounds. For example, MulDiv(10, 3, 4) gives 30 / 4 = 7.5, which rounds to 8. It returns
		/// -1 when the denominator is zero or the result overflows.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "MulDiv", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern int MulDiv(int nNumber, int nNumerator, int nDenominator);
		

		[DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern int GetDeviceCaps([THandle] IntPtr DC, int Index);

		/// <summary>
		/// BitsInfo must point to a bitmap info header that describes the layout of Bits. The
		/// return value is the number of scan lines copied, and 0 signals failure.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "StretchDIBits", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern int StretchDIBits([THandle] IntPtr DC, int DestX, int DestY, int DestWidth, int DestHeight, int SrcX, int SrcY, int SrcWidth, int SrcHeight, [In] byte[] Bits, IntPtr BitsInfo, uint Usage, uint Rop);
		
		/// <summary>
		/// Passes a hook event on to the next hook in the chain identified by hhk.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "CallNextHookEx", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		[return: THandle]
		internal static extern IntPtr CallNextHookEx([THandle] IntPtr hhk, int nCode, [THandle] IntPtr wParam, [THandle] IntPtr lParam);
		
		[DllImport("user32.dll", EntryPoint = "EnableWindow", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool EnableWindow([THandle] IntPtr hWnd, LongBool bEnable);
		
		/// <summary>
		/// The StringBuilder must have capacity for at least nMaxCount characters. The result is
		/// the count copied, without the terminator, and 0 on failure.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetClassName", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern int GetClassName([THandle] IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);


		
		/// <summary>
		/// Private fields named after Win32 type names, each holding IntPtr.Zero, a new LongBool or
		/// an unset struct.
		/// </summary>
		private class TypeAliases
		{
			private Borland.Delphi.LongBool BOOL = new Borland.Delphi.LongBool();
			private IntPtr LPCWSTR = System.IntPtr.Zero;
			private IntPtr PSID = System.IntPtr.Zero;
			private IntPtr PSECURITY_DESCRIPTOR = System.IntPtr.Zero;
			private IntPtr FARPROC = System.IntPtr.Zero;
			private IntPtr TFarProc = System.IntPtr.Zero;
			private IntPtr PROC_22 = System.IntPtr.Zero;
			private _STARTUPINFO TStartupInfo;
			private _STARTUPINFO STARTUPINFO;
			private IntPtr ENUMRESTYPEPROC = System.IntPtr.Zero;
			private IntPtr ENUMRESNAMEPROC = System.IntPtr.Zero;
			private IntPtr ENUMRESLANGPROC = System.IntPtr.Zero;
			private IntPtr TWinTrustSubject = System.IntPtr.Zero;
			private tagBITMAPINFOHEADER TBitmapInfoHeader;
			private tagBITMAPINFOHEADER BITMAPINFOHEADER;
			private tagBITMAPINFO TBitmapInfo;
			private tagBITMAPINFO BITMAPINFO;
			private tagMOUSEHOOKSTRUCT TMouseHookStruct;
			private tagMOUSEHOOKSTRUCT MOUSEHOOKSTRUCT;
			private IntPtr HDEVNOTIFY = System.IntPtr.Zero;
		}
	}
}
