/*
 * Wraps a few kernel32 and user32 calls for a Delphi-style runtime. CopyFile, GetTickCount and
 * LoadIcon first try the native entry point. Only when the library or entry point cannot be found
 * do they repeat the work with .NET APIs. Alongside sit colour-channel helpers, casts from the
 * loader's dialog enums to the VCL dialog enums, parsing of a scale state from its name, and
 * build-number constants. The static constructors force the class constructors of the units they
 * list to run, then call an InitializeUnit that is empty in this file.
 */
namespace Borland.Vcl.Units {
  using Borland.Delphi;
  using System;
  
  internal sealed partial class Windows {
    
    /// <summary>
    /// Raw CopyFile import; the CopyFile wrapper below calls it and catches a missing library or
    /// entry point.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint="CopyFile", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    internal extern static LongBool Win32CopyFile(
                string lpExistingFileName, 
                string lpNewFileName, 
                LongBool bFailIfExists) ;
    
    /// <summary>
    /// Win32 profile read: lpReturnedString must already have room for nSize characters, and the
    /// returned uint is the number of characters written into it.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint="GetProfileString", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    internal extern static uint GetProfileString(
                string lpAppName, 
                string lpKeyName, 
                string lpDefault, 
                [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.Text.StringBuilder lpReturnedString, 
                uint nSize) ;
    
    /// <summary>
    /// Native tick counter, tried first by the GetTickCount wrapper below.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint="GetTickCount", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    internal extern static uint Win32GetTickCount() ;
    
    [System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint="Sleep", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    internal extern static void Win32Sleep(uint dwMilliseconds) ;

    /// <summary>
    /// Copies a file. Without kernel32 (Mono on Linux) the copy is made as Windows would: false
    /// when the source is missing or, with bFailIfExists, when the target exists.
    /// </summary>
    internal static LongBool CopyFile(string lpExistingFileName, string lpNewFileName, LongBool bFailIfExists) {
      // Only DllNotFoundException and EntryPointNotFoundException fall through to the managed
      // path, so a native copy that simply fails returns its false result here and is not retried.
      try { return Win32CopyFile(lpExistingFileName, lpNewFileName, bFailIfExists); }
      catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { }
      try {
        // The LongBool is converted to a plain bool so it can take part in the condition below.
        bool FailIfExists = bFailIfExists;
        // Reproduces the native rules before copying: a missing source gives false, and with
        // FailIfExists an existing target gives false.
        if (!System.IO.File.Exists(lpExistingFileName) || (FailIfExists && System.IO.File.Exists(lpNewFileName))) return false;
        // Overwrite is passed as true because the check above has already refused the case where
        // overwriting is forbidden; any IO or access error is caught below and reported as false.
        System.IO.File.Copy(lpExistingFileName, lpNewFileName, true);
        return true;
      }
      catch (Exception) { return false; }
    }

    /// <summary>Milliseconds since the system started (kernel32, else the runtime's tick count).</summary>
    internal static uint GetTickCount() {
      // Same fallback pattern as CopyFile: only a missing library or entry point switches to the
      // runtime counter.
      try { return Win32GetTickCount(); }
      catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { }
      // Environment.TickCount is a signed int that turns negative after about 24.9 days; the
      // unchecked cast reinterprets its bits, so -1 becomes 4294967295 and the value counts on
      // like a 32-bit unsigned tick count that wraps to 0 after about 49.7 days.
      return unchecked((uint)Environment.TickCount);
    }

    /// <summary>
    /// No native call here: Thread.Sleep does the wait, and 0 just yields the rest of the current
    /// time slice.
    /// </summary>
    internal static void Sleep(uint dwMilliseconds) {
      System.Threading.Thread.Sleep((int)dwMilliseconds);
    }
    
    /// <summary>A stock icon (user32, else the runtime's system icon of that IDI_ number).</summary>
    internal static System.IntPtr LoadIcon(System.IntPtr hInstance, int lpIconId) {
      // Same fallback pattern: only a missing library or entry point reaches the managed icon
      // lookup.
      try { return Win32LoadIcon(hInstance, lpIconId); }
      catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { }
      // The fallback maps ids to shared SystemIcons: 32513 Hand, 32514 Question, 32515
      // Exclamation, 32516 Information, and any other id the Application icon; hInstance plays no
      // part on this path.
      System.Drawing.Icon I = lpIconId == 32513 ? System.Drawing.SystemIcons.Hand : lpIconId == 32514 ? System.Drawing.SystemIcons.Question
        : lpIconId == 32515 ? System.Drawing.SystemIcons.Exclamation : lpIconId == 32516 ? System.Drawing.SystemIcons.Information : System.Drawing.SystemIcons.Application;
      // Hands out the handle of a shared system icon; the Icon object is not disposed here.
      return I.Handle;
    }

    /// <summary>
    /// Native LoadIcon, tried first by the LoadIcon wrapper above.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="LoadIcon", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
    [return: Borland.Vcl.THandleAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    internal extern static System.IntPtr Win32LoadIcon(
                [Borland.Vcl.THandleAttribute()] System.IntPtr hInstance, 
                int lpIconId) ;
    
    
    /// <summary>
    /// No managed fallback wraps this import, so calling it where user32 cannot be loaded raises
    /// DllNotFoundException to the caller.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="PtInRect", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    internal extern static LongBool PtInRect(
                [System.Runtime.InteropServices.InAttribute()] ref Borland.Vcl.TRect lprc, 
                Borland.Vcl.TPoint pt) ;
    
    /// <summary>
    /// Like PtInRect, there is no fallback; the return reports whether the native call succeeded.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetWindowPos", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    internal extern static LongBool SetWindowPos(
                [Borland.Vcl.THandleAttribute()] System.IntPtr hWnd, 
                [Borland.Vcl.THandleAttribute()] System.IntPtr hWndInsertAfter, 
                int X, 
                int Y, 
                int cx, 
                int cy, 
                uint uFlags) ;
    
    /// <summary>
    /// A COLORREF keeps red in the low byte, green in the next and blue in the third; the byte cast
    /// keeps only the low 8 bits, so 0x00332211 gives 0x11.
    /// </summary>
    internal static byte GetRValue(uint rgb) {
      byte Result;
      Result = ((byte)(rgb));
      return Result;
    }
    
    internal static byte GetGValue(uint rgb) {
      byte Result;
      // Shift by 8, then truncate: 0x00332211 gives 0x22.
      Result = ((byte)((rgb >> 8)));
      return Result;
    }
    
    internal static byte GetBValue(uint rgb) {
      byte Result;
      // Shift by 16, then truncate: 0x00332211 gives 0x33, and the top byte is dropped.
      Result = ((byte)((rgb >> 16)));
      return Result;
    }
    
    internal static void InitializeUnit() {
    }
  }
  
  internal sealed partial class ShellAPI {
    
    
    /// <summary>
    /// Makes the listed units' class constructors run before InitializeUnit, so their static state
    /// is set up first.
    /// </summary>
    static ShellAPI() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ShellAPI).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      InitializeUnit();
    }
    
    internal static void InitializeUnit() {
    }
  }
}


namespace LoaderCallBacksImpl.Units {

  using Borland.Delphi;
  using Borland.Vcl;
  using System;
  using System.Windows.Forms;
  using LoaderCallbacksInfs;
  using UIGeneralClasses;
  
  
  /// <summary>
  /// Maps loader-side dialog enums onto the VCL message dialog enums.
  /// </summary>
  /// <summary>The loader's dialog kinds, in the order of TMsgDlgType (cast below).</summary>
  public enum DialogsType { dtWarning, dtError, dtInformation, dtConfirmation, dtCustom }
  /// <summary>The loader's dialog buttons, in the order of TMsgDlgBtn (cast below).</summary>
  public enum BtnType { btYes, btNo, btOK, btCancel, btAbort, btRetry, btIgnore, btAll, btNoToAll, btYesToAll, btHelp }

  public sealed class LoaderCallBacksImpl {
    /// <summary>
    /// Forces the dialog, loader-interface and Windows units to initialise before this unit's
    /// InitializeUnit.
    /// </summary>
    static LoaderCallBacksImpl() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LoaderCallBacksImpl).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LoaderCallbacksInfs.Units.LoaderCallbacksInfs).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIGeneralClasses.Units.UIGeneralClasses).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
      InitializeUnit();
    }
    
    /// <summary>
    /// The cast keeps the numeric value, so dtConfirmation (3) becomes the TMsgDlgType whose value
    /// is 3; there is no range check, and an undefined DialogsType value turns into an equally
    /// undefined TMsgDlgType.
    /// </summary>
    public static TMsgDlgType GetMsgDlgTypeFromLdEnum(DialogsType inDialogsType) {
      TMsgDlgType Result = (TMsgDlgType)inDialogsType;
      return Result;
    }
    
    /// <summary>
    /// Same numeric cast for buttons: btHelp (10) becomes the TMsgDlgBtn whose value is 10.
    /// </summary>
    public static TMsgDlgBtn GetMsgDlgBtnFromLdEnum(BtnType inBtnType) {
      TMsgDlgBtn Result = (TMsgDlgBtn)inBtnType;
      return Result;
    }
    
    public static void InitializeUnit() {
    }
  }
}


namespace LraDataBuilder.Units {
  using System;
  using Borland.Delphi;
  using Borland.Vcl;
  using ADODB;
  
  
  public sealed class LraDataBuilder {
    /// <summary>
    /// Forces the VCL, loader-thread, database, dimension and helper units to initialise before
    /// this unit's empty InitializeUnit.
    /// </summary>
    static LraDataBuilder() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraDataBuilder).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LoaderThread.Units.LoaderThread).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(database.Units.database).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIGeneralClasses.Units.UIGeneralClasses).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
      InitializeUnit();
    }
    
    public static void InitializeUnit() {
    }
  }
}


namespace build_num.Units {
  using Borland.Delphi;
  using System;
  
  
  public sealed class build_num {
    
    /// <summary>
    /// The three constants carry one build number in different forms: BUILD_VERSION_S "000" is the
    /// suffix of BUILD_VER, and BUILD_VERSION is its numeric value, so changing one means changing
    /// all three.
    /// </summary>
    public const string BUILD_VER = "Build: 000";
    
    public const byte BUILD_VERSION = 0;
    
    public const string BUILD_VERSION_S = "000";
    static build_num() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(build_num).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      InitializeUnit();
    }
    
    public static void InitializeUnit() {
    }
  }
}


namespace UIInfoMsr.Units {
  using Borland.Delphi;
  using Borland.Vcl;
  using System;
  
  
  public sealed class UIInfoMsr {
    
    /// <summary>
    /// The position of each name is the numeric value of the TScaleStat it stands for;
    /// ScaleStateFromStr relies on this order.
    /// </summary>
    internal readonly static String[] ScaleStateToStr;
    static UIInfoMsr() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIInfoMsr).TypeHandle);
      ScaleStateToStr = new string[] {
              "Undefined",
              "User",
              "Auto",
              "Std"};
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GeneralClasses.Units.GeneralClasses).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MyIniFiles.Units.MyIniFiles).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeEngine.Units.TeEngine).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
      InitializeUnit();
    }
    
    /// <summary>
    /// Linear, case-sensitive ordinal search; the matching index is cast to TScaleStat, so "Auto"
    /// gives (TScaleStat)2. Null, differently cased or unknown input leaves SCALE_UNDEFINED.
    /// </summary>
    internal static TScaleStat ScaleStateFromStr(String Str) {
      TScaleStat Result = TScaleStat.SCALE_UNDEFINED;
      for (int i = 0; i < UIInfoMsr.ScaleStateToStr.Length; i++) {
        if (string.Equals(UIInfoMsr.ScaleStateToStr[i], Str)) {
          Result = (TScaleStat)i;
          break;
        }
      }
      return Result;
    }
    
    public static void InitializeUnit() {
    }
  }
}
