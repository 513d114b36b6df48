/*
 * Sends the tree-view set-item message to a window handle. The message number is chosen by the
 * runtime's default character size. The static constructor first initializes the unit classes this
 * code depends on.
 */
using Borland.Vcl.Units;

using Borland.Delphi;
using Borland.Delphi.Units;

namespace Borland.Vcl.Units
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	
	using Marshal = System.Runtime.InteropServices.Marshal;

	internal  sealed class CommCtrl
	{
		
		static CommCtrl()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
		}

		/// <summary>
		/// The message result is narrowed to int, rewrapped as IntPtr and converted to LongBool, so
		/// only its low 32 bits decide the returned flag.
		/// </summary>
		internal static LongBool TreeView_SetItem([THandle] IntPtr hwnd, [In] tagTVITEM pitem)
		{
			LongBool result; 			
			// SystemDefaultCharSize is 1 on ANSI platforms and 2 on Unicode ones, so 4365 goes out
			// only in the one-byte case and 4415 otherwise.
			if (Marshal.SystemDefaultCharSize == 1)
			{
				result = (LongBool) ((System.IntPtr) ((int) Messages.SendStructMessage(hwnd, 4365, System.IntPtr.Zero, pitem)));
			}
			else
			{
				result = (LongBool) ((System.IntPtr) ((int) Messages.SendStructMessage(hwnd, 4415, System.IntPtr.Zero, pitem)));
			}
			return (Borland.Delphi.LongBool) result;
		}

		/// <summary>
		/// Holds three private tagTVITEM fields, and only the first is given a new instance.
		/// </summary>
		private  class ExtraTVItemInfo
		{
			private tagTVITEM _TV_ITEM = new tagTVITEM();
			
			private tagTVITEM TTVItem;
			private tagTVITEM TV_ITEM;
		}
	}
}
