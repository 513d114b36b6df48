/*
 * Calls the shell file-operation routine with a caller-built structure. In a 32-bit process the
 * structure is passed as is. Otherwise it is copied field by field into the 64-bit layout first.
 */
using Borland.Delphi.Units;


using Borland.Delphi;

namespace Borland.Vcl.Units
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Drawing;
	using System.Windows.Forms;

	internal sealed partial class ShellAPI
		{
		
		
		
		

		internal static int SHFileOperation([In] _SHFILEOPSTRUCT lpFileOp)
		{
			int result;
			// IntPtr.Size is 4 only in a 32-bit process, where the 32-bit structure layout matches
			// what the native call expects.
			if (IntPtr.Size == 4)
			{
				result = ShellAPI._SHFileOperation(ref lpFileOp);
			}
			else
			{
				// Eight fields are copied one by one; a field left out here would reach the native
				// call at its default value.
				_SHFILEOPSTRUCT64 _TSHFILEOPSTRUCT = new _SHFILEOPSTRUCT64();
				_TSHFILEOPSTRUCT.Wnd = lpFileOp.Wnd;
				_TSHFILEOPSTRUCT.wFunc = lpFileOp.wFunc;
				_TSHFILEOPSTRUCT.pFrom = lpFileOp.pFrom;
				_TSHFILEOPSTRUCT.pTo = lpFileOp.pTo;
				_TSHFILEOPSTRUCT.fFlags = lpFileOp.fFlags;
				_TSHFILEOPSTRUCT.fAnyOperationsAborted = lpFileOp.fAnyOperationsAborted;
				_TSHFILEOPSTRUCT.hNameMappings = lpFileOp.hNameMappings;
				_TSHFILEOPSTRUCT.lpszProgressTitle = lpFileOp.lpszProgressTitle;
                // This resolves to the overload taking the 64-bit structure by reference, not back
                // to this method, because the argument type differs.
                result = ShellAPI.SHFileOperation(ref _TSHFILEOPSTRUCT);
			}
			return result;
		}

		private  class ShellExecuteError
		{
			private _SHFILEOPSTRUCT TSHFileOpStruct = new _SHFILEOPSTRUCT();
			private _SHFILEOPSTRUCT SHFILEOPSTRUCT;
			private _SHFILEOPSTRUCT64 TSHFileOpStruct64 = new _SHFILEOPSTRUCT64();
			private _SHFILEOPSTRUCT64 SHFILEOPSTRUCT64;
		}
	}
}
