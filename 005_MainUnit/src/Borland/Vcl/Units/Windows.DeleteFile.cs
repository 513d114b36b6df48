using Borland.Delphi;

namespace Borland.Vcl.Units
{
	using System;

	internal sealed partial class Windows
	{
		/// <summary>
		/// Deletes a file. Without kernel32 it answers as Windows does: false when the file is absent or
		/// can't be deleted.
		/// </summary>
		internal static LongBool DeleteFile(string lpFileName)
		{
			try { return Win32DeleteFile(lpFileName); }
			catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { }
			try
			{
				if (!System.IO.File.Exists(lpFileName)) return false;
				System.IO.File.Delete(lpFileName);
				return true;
			}
			catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException) { return false; }
		}
	}
}
