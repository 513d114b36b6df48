using Borland.Delphi;

namespace Borland.Vcl.Units
{
	using System;

	internal sealed partial class Windows
	{
		/// <summary>
		/// Frees a loaded library. Without kernel32 it answers as Windows does for a handle that no
		/// LoadLibrary returned here (the program loads none): false.
		/// </summary>
		internal static LongBool FreeLibrary(IntPtr hLibModule)
		{
			try { return Win32FreeLibrary(hLibModule); }
			catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { }
			return false;
		}
	}
}
