// Stand-in for the shell calls of Delphi's ShellAPI unit (Borland.Vcl.Units.ShellAPI): each tries shell32 and,
// where it cannot run (Mono), does what Windows would for the call the code makes.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace Borland.Vcl.Units
{
	internal sealed partial class ShellAPI
	{
		internal const uint FO_MOVE = 1, FO_COPY = 2, FO_DELETE = 3, FO_RENAME = 4;
		internal const ushort FOF_SILENT = 0x4, FOF_NOCONFIRMATION = 0x10, FOF_FILESONLY = 0x80, FOF_NOCONFIRMMKDIR = 0x200;
		const int ERROR_FILE_NOT_FOUND = 2;

		[DllImport("shell32.dll", EntryPoint = "ShellExecute", CharSet = CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
		static extern IntPtr Win32ShellExecute(IntPtr hWnd, string Operation, string FileName, string Parameters, string Directory, int ShowCmd);

		[DllImport("shell32.dll", EntryPoint = "SHFileOperation", CharSet = CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
		static extern int Win32SHFileOperation([In] ref Borland.Vcl._SHFILEOPSTRUCT lpFileOp);

		[DllImport("shell32.dll", EntryPoint = "SHFileOperation", CharSet = CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
		static extern int Win32SHFileOperation64([In] ref Borland.Vcl._SHFILEOPSTRUCT64 lpFileOp);

		/// <summary>
		/// Opens (or runs) FileName with Parameters. Without shell32 the system's opener starts it.
		/// Returns a value above 32 on success, else an error code, as Windows does.
		/// </summary>
		[return: Borland.Vcl.THandle]
		internal static IntPtr ShellExecute([Borland.Vcl.THandle] IntPtr hWnd, string Operation, string FileName, string Parameters, string Directory, int ShowCmd)
		{
			try { return Win32ShellExecute(hWnd, Operation, FileName, Parameters, Directory, ShowCmd); }
			catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { }
			try
			{
				ProcessStartInfo I = new ProcessStartInfo(FileName, Parameters ?? "") { UseShellExecute = true };
				if (!string.IsNullOrEmpty(Directory)) I.WorkingDirectory = Directory;
				Process.Start(I);
				return new IntPtr(42);
			}
			catch (Exception) { return new IntPtr(ERROR_FILE_NOT_FOUND); }
		}

		/// <summary>
		/// The default verb (Operation is a null pointer).
		/// </summary>
		[return: Borland.Vcl.THandle]
		internal static IntPtr ShellExecute([Borland.Vcl.THandle] IntPtr hWnd, IntPtr Operation, string FileName, string Parameters, string Directory, int ShowCmd)
		{
			return ShellExecute(hWnd, Operation == IntPtr.Zero ? null : Marshal.PtrToStringAuto(Operation), FileName, Parameters, Directory, ShowCmd);
		}

		/// <summary>
		/// No parameters (Parameters is a null pointer).
		/// </summary>
		[return: Borland.Vcl.THandle]
		internal static IntPtr ShellExecute([Borland.Vcl.THandle] IntPtr hWnd, IntPtr Operation, string FileName, IntPtr Parameters, string Directory, int ShowCmd)
		{
			return ShellExecute(hWnd, Operation, FileName, Parameters == IntPtr.Zero ? null : Marshal.PtrToStringAuto(Parameters), Directory, ShowCmd);
		}

		internal static int _SHFileOperation([In] ref Borland.Vcl._SHFILEOPSTRUCT lpFileOp)
		{
			try { return Win32SHFileOperation(ref lpFileOp); }
			catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { }
			return FileOperation(lpFileOp.wFunc, lpFileOp.pFrom, lpFileOp.pTo, lpFileOp.fFlags);
		}

		internal static int SHFileOperation([In] ref Borland.Vcl._SHFILEOPSTRUCT64 lpFileOp)
		{
			try { return Win32SHFileOperation64(ref lpFileOp); }
			catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { }
			return FileOperation(lpFileOp.wFunc, lpFileOp.pFrom, lpFileOp.pTo, lpFileOp.fFlags);
		}

		/// <summary>
		/// The shell's copy, move and delete done with System.IO: pFrom is a list of paths (wildcards
		/// allowed) ended by two nulls, pTo the target folder; with FOF_FILESONLY a wildcard takes
		/// files only. Returns 0 on success, else an error code.
		/// </summary>
		static int FileOperation(uint Func, string From, string To, ushort Flags)
		{
			try
			{
				string Target = (To ?? "").Split('\0')[0];
				foreach (string Src in (From ?? "").Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries))
				{
					string Dir = Path.GetDirectoryName(Src), Mask = Path.GetFileName(Src);
					bool Wild = Mask.IndexOfAny(new[] { '*', '?' }) >= 0;
					string[] Items = Wild ? Directory.GetFiles(string.IsNullOrEmpty(Dir) ? "." : Dir, Mask) : new[] { Src };
					if (Wild && (Flags & FOF_FILESONLY) == 0) Items = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(Items, Directory.GetDirectories(string.IsNullOrEmpty(Dir) ? "." : Dir, Mask)));
					foreach (string Item in Items)
					{
						if (Func == FO_DELETE) { if (Directory.Exists(Item)) Directory.Delete(Item, true); else File.Delete(Item); continue; }
						Directory.CreateDirectory(Target);
						string Dest = Path.Combine(Target, Path.GetFileName(Item));
						if (Directory.Exists(Item)) { CopyTree(Item, Dest); if (Func == FO_MOVE) Directory.Delete(Item, true); }
						else if (Func == FO_MOVE) { if (File.Exists(Dest)) File.Delete(Dest); File.Move(Item, Dest); }
						else File.Copy(Item, Dest, true);
					}
				}
				return 0;
			}
			catch (Exception) { return ERROR_FILE_NOT_FOUND; }
		}

		static void CopyTree(string From, string To)
		{
			Directory.CreateDirectory(To);
			foreach (string F in Directory.GetFiles(From)) File.Copy(F, Path.Combine(To, Path.GetFileName(F)), true);
			foreach (string D in Directory.GetDirectories(From)) CopyTree(D, Path.Combine(To, Path.GetFileName(D)));
		}
	}
}
