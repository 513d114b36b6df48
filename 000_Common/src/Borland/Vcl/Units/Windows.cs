// Stand-in for the Win32 calls of Delphi's Windows unit (Borland.Vcl.Units.Windows) that the parts call but do
// not declare, and for those that cannot run under Mono: each tries Win32 and otherwise answers as Windows
// would for the call the code makes.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using Borland.Delphi;

namespace Borland.Vcl
{
	/// <summary>
	/// A critical section (CRITICAL_SECTION): here a managed lock, made on first use.
	/// </summary>
	public struct _RTL_CRITICAL_SECTION
	{
		internal object Lock;
	}

	/// <summary>
	/// A date and time as Win32 gives it (SYSTEMTIME); in time-zone rules wMonth 0 means "no rule".
	/// </summary>
	public struct _SYSTEMTIME
	{
		public ushort wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
	}

	/// <summary>
	/// The local time zone (TIME_ZONE_INFORMATION): UTC = local time + Bias minutes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct _TIME_ZONE_INFORMATION
	{
		public int Bias;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string StandardName;
		public _SYSTEMTIME StandardDate;
		public int StandardBias;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string DaylightName;
		public _SYSTEMTIME DaylightDate;
		public int DaylightBias;
	}

	/// <summary>
	/// A tree-view item (TVITEM) as TVM_SETITEM takes it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagTVITEM
	{
		public uint mask;
		public IntPtr hItem;
		public uint state, stateMask;
		public string pszText;
		public int cchTextMax, iImage, iSelectedImage, cChildren;
		public IntPtr lParam;
	}

	/// <summary>
	/// A shell file operation (SHFILEOPSTRUCT), packed as on 32-bit Windows; lists in pFrom/pTo
	/// end with two nulls.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
	public struct _SHFILEOPSTRUCT
	{
		public IntPtr Wnd;
		public uint wFunc;
		public string pFrom, pTo;
		public ushort fFlags;
		public bool fAnyOperationsAborted;
		public IntPtr hNameMappings;
		public string lpszProgressTitle;
	}

	/// <summary>
	/// SHFILEOPSTRUCT as 64-bit Windows lays it out.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _SHFILEOPSTRUCT64
	{
		public IntPtr Wnd;
		public uint wFunc;
		public string pFrom, pTo;
		public ushort fFlags;
		public bool fAnyOperationsAborted;
		public IntPtr hNameMappings;
		public string lpszProgressTitle;
	}

	/// <summary>
	/// How a new process's window starts (STARTUPINFO).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _STARTUPINFO
	{
		public int cb;
		public string lpReserved, lpDesktop, lpTitle;
		public int dwX, dwY, dwXSize, dwYSize, dwXCountChars, dwYCountChars, dwFillAttribute, dwFlags;
		public short wShowWindow, cbReserved2;
		public IntPtr lpReserved2, hStdInput, hStdOutput, hStdError;
	}

	/// <summary>
	/// A device-independent bitmap's header (BITMAPINFOHEADER).
	/// </summary>
	public struct tagBITMAPINFOHEADER
	{
		public int biSize, biWidth, biHeight;
		public short biPlanes, biBitCount;
		public int biCompression, biSizeImage, biXPelsPerMeter, biYPelsPerMeter, biClrUsed, biClrImportant;
	}

	/// <summary>
	/// BITMAPINFO: the header and the first color-table entry.
	/// </summary>
	public struct tagBITMAPINFO
	{
		public tagBITMAPINFOHEADER bmiHeader;
		public int bmiColors;
	}

	/// <summary>
	/// What a mouse hook gets (MOUSEHOOKSTRUCT).
	/// </summary>
	public struct tagMOUSEHOOKSTRUCT
	{
		public Borland.Vcl.TPoint pt;
		public IntPtr hwnd;
		public uint wHitTestCode;
		public IntPtr dwExtraInfo;
	}

	/// <summary>
	/// A window message as GetMessage returns it (MSG).
	/// </summary>
	public struct tagMSG
	{
		public IntPtr hwnd;
		public uint message;
		public IntPtr wParam;
		public IntPtr lParam;
		public uint time;
		public Borland.Vcl.TPoint pt;
	}
}

namespace Borland.Vcl.Units
{
	internal sealed partial class Windows
	{
		[DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
		static extern LongBool Win32PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		[DllImport("kernel32.dll", EntryPoint = "GetTimeZoneInformation", SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
		static extern uint Win32GetTimeZoneInformation(out Borland.Vcl._TIME_ZONE_INFORMATION lpTimeZoneInformation);

		internal const int DEFAULT_GUI_FONT = 17;
		internal const int MB_OK = 0x0, MB_OKCANCEL = 0x1, MB_YESNO = 0x4, MB_ICONSTOP = 0x10, MB_ICONQUESTION = 0x20,
			MB_ICONWARNING = 0x30, MB_ICONEXCLAMATION = 0x30, MB_ICONINFORMATION = 0x40, MB_DEFBUTTON = 0x0, MB_DEFBUTTON2 = 0x100;
		internal const int IDOK = 1, IDYES = 6;
		internal const int SW_SHOWMAXIMIZED = 3;
		internal const int DEFAULT_CHARSET = 1;
		internal const int HELP_CONTEXT = 1;
		internal const int FILE_ATTRIBUTE_READONLY = 1;

		/// <summary>
		/// The local time zone. Without kernel32 it is read from TimeZoneInfo.Local as Windows
		/// would give it: Bias = -(standard offset) in minutes, DaylightBias = -60 style offset
		/// of daylight time, the rule months set when the zone has daylight time. Returns 0, 1
		/// (standard time now) or 2 (daylight time now).
		/// </summary>
		internal static uint GetTimeZoneInformation(out Borland.Vcl._TIME_ZONE_INFORMATION lpTimeZoneInformation)
		{
			try { return Win32GetTimeZoneInformation(out lpTimeZoneInformation); }
			catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { }
			TimeZoneInfo Z = TimeZoneInfo.Local;
			lpTimeZoneInformation = new Borland.Vcl._TIME_ZONE_INFORMATION();
			lpTimeZoneInformation.Bias = -(int)Z.BaseUtcOffset.TotalMinutes;
			lpTimeZoneInformation.StandardName = Z.StandardName;
			lpTimeZoneInformation.DaylightName = Z.DaylightName;
			TimeZoneInfo.AdjustmentRule Rule = null;
			foreach (TimeZoneInfo.AdjustmentRule R in Z.GetAdjustmentRules())
				if (R.DateStart <= DateTime.Today && R.DateEnd >= DateTime.Today) Rule = R;
			if (Rule == null || !Z.SupportsDaylightSavingTime) return 0;
			lpTimeZoneInformation.DaylightBias = -(int)Rule.DaylightDelta.TotalMinutes;
			lpTimeZoneInformation.DaylightDate.wMonth = (ushort)Rule.DaylightTransitionStart.Month;
			lpTimeZoneInformation.StandardDate.wMonth = (ushort)Rule.DaylightTransitionEnd.Month;
			return Z.IsDaylightSavingTime(DateTime.Now) ? 2u : 1u;
		}

		/// <summary>
		/// The system's default language: the Win32 answer, or the installed UI culture's LCID.
		/// </summary>
		internal static ushort GetSystemDefaultLangID()
		{
			try { return Win32GetSystemDefaultLangID(); }
			catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
			{
				return (ushort)(CultureInfo.InstalledUICulture.LCID & 0xFFFF);
			}
		}

		/// <summary>
		/// A stock GDI object's handle. Without GDI, DEFAULT_GUI_FONT answers with a handle of the
		/// system's dialog font (what TFont.Handle then reads), other indexes with zero.
		/// </summary>
		[return: Borland.Vcl.THandle]
		internal static IntPtr GetStockObject(int Index)
		{
			try { return Win32GetStockObject(Index); }
			catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
			{
				if (Index != DEFAULT_GUI_FONT) return IntPtr.Zero;
				try { return System.Drawing.SystemFonts.MessageBoxFont.ToHfont(); }
				catch (Exception) { return IntPtr.Zero; }
			}
		}

		internal static void InitializeCriticalSection(out Borland.Vcl._RTL_CRITICAL_SECTION lpCriticalSection)
		{
			lpCriticalSection.Lock = new object();
		}

		internal static void DeleteCriticalSection(ref Borland.Vcl._RTL_CRITICAL_SECTION lpCriticalSection)
		{
			lpCriticalSection.Lock = null;
		}

		internal static void EnterCriticalSection(ref Borland.Vcl._RTL_CRITICAL_SECTION lpCriticalSection)
		{
			if (lpCriticalSection.Lock == null)
				Interlocked.CompareExchange(ref lpCriticalSection.Lock, new object(), null);
			Monitor.Enter(lpCriticalSection.Lock);
		}

		internal static void LeaveCriticalSection(ref Borland.Vcl._RTL_CRITICAL_SECTION lpCriticalSection)
		{
			Monitor.Exit(lpCriticalSection.Lock);
		}

		/// <summary>
		/// The active window of this program (its handle), zero when none is active.
		/// </summary>
		[return: Borland.Vcl.THandle]
		internal static IntPtr GetActiveWindow()
		{
			System.Windows.Forms.Form F = System.Windows.Forms.Form.ActiveForm;
			return F == null ? IntPtr.Zero : F.Handle;
		}

		/// <summary>
		/// Activates the window and returns the one active before.
		/// </summary>
		[return: Borland.Vcl.THandle]
		internal static IntPtr SetActiveWindow([Borland.Vcl.THandle] IntPtr hWnd)
		{
			IntPtr Old = GetActiveWindow();
			System.Windows.Forms.Form F = System.Windows.Forms.Control.FromHandle(hWnd) as System.Windows.Forms.Form;
			if (F != null) F.Activate();
			return Old;
		}
	
		internal const uint WM_SETFOCUS = 0x0007, WM_PAINT = 0x000F;

		/// <summary>
		/// Queues a message for a window. Without user32, the message goes to the window's own
		/// message loop: its VCL control's message method for that id runs (Dispatch), WM_PAINT
		/// repaints and WM_SETFOCUS focuses. False when there is no such window.
		/// </summary>
		internal static LongBool PostMessage([Borland.Vcl.THandle] IntPtr hWnd, uint Msg, [Borland.Vcl.THandle] IntPtr wParam, [Borland.Vcl.THandle] IntPtr lParam)
		{
			try { return Win32PostMessage(hWnd, Msg, wParam, lParam); }
			catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { }
			System.Windows.Forms.Control C = System.Windows.Forms.Control.FromHandle(hWnd);
			if (C == null || C.IsDisposed) return false;
			C.BeginInvoke(new Action(() =>
			{
				if (C.IsDisposed) return;
				object M = new Borland.Vcl.TMessage { Msg = (int)Msg, WParam = wParam, LParam = lParam };
				if (C.Tag != null && Borland.Delphi.TObjectHelper.Dispatch(C.Tag, ref M)) return;
				if (Msg == WM_PAINT) C.Invalidate();
				else if (Msg == WM_SETFOCUS) C.Focus();
			}));
			return true;
		}

		/// <summary>
		/// Waits for the next message. Without user32 this runs the pending messages of the
		/// program's message loop, then waits briefly; it returns false only once the program is
		/// quitting (WM_QUIT).
		/// </summary>
		internal static LongBool GetMessage(out Borland.Vcl.tagMSG lpMsg, [Borland.Vcl.THandle] IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax)
		{
			lpMsg = new Borland.Vcl.tagMSG();
			System.Windows.Forms.Application.DoEvents();
			Thread.Sleep(10);
			return System.Windows.Forms.Application.OpenForms.Count > 0;
		}

		/// <summary>
		/// GetMessage has already handled the message; nothing is left to translate.
		/// </summary>
		internal static LongBool TranslateMessage(ref Borland.Vcl.tagMSG lpMsg)
		{
			return false;
		}

		/// <summary>
		/// GetMessage has already dispatched the message.
		/// </summary>
		internal static int DispatchMessage(ref Borland.Vcl.tagMSG lpMsg)
		{
			return 0;
		}
	}
}
