/*
 * Supplies the main unit's overlay exception type together with the class reference object that
 * its static helpers expect. OverlayExceptionClass keeps a shared Instance whose constructor
 * records this exception's type handle. That object is what the Create* factories and class
 * queries take as Self before calling the Borland runtime helpers. Instance members pass this to
 * the same helpers, and the static constructor runs the main unit type's initializer before first
 * use.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace MainUnit
{           
	[Borland.Delphi.TUnitNameAttribute("MainUnit")]
  public partial class EOverlayException : System.Exception
  {
    /// <summary>
    /// Passes the class reference and the format pieces to the helper, which returns the new
    /// exception typed as System.Exception.
    /// </summary>
    [Borland.Delphi.TMethodAttribute(4u)]  public static System.Exception CreateFmt(EOverlayException.OverlayExceptionClass Self, [In] string Msg, [In] params object [] Args) { return Borland.Vcl.ExceptionHelper.CreateFmt(Self, Msg, Args); }
    [Borland.Delphi.TMethodAttribute(4u)]  public static System.Exception CreateHelp(EOverlayException.OverlayExceptionClass Self, [In] string Msg, int AHelpContext) { return Borland.Vcl.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext); }
    [Borland.Delphi.TMethodAttribute(4u)]  public static System.Exception CreateFmtHelp(EOverlayException.OverlayExceptionClass Self, [In] string Msg, [In] object [] Args, int AHelpContext) { return Borland.Vcl.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext); }
    [Borland.Delphi.TMethodAttribute(4u)]  public static System.Exception CreateRes(EOverlayException.OverlayExceptionClass Self, [In] string Msg) { return Borland.Vcl.ExceptionHelper.CreateRes(Self, Msg); }
    /// <summary>
    /// Resource-style factory that also applies Args to Msg.
    /// </summary>
    [Borland.Delphi.TMethodAttribute(4u)]  public static System.Exception CreateResFmt(EOverlayException.OverlayExceptionClass Self, [In] string Msg, [In] params object [] Args) { return Borland.Vcl.ExceptionHelper.CreateResFmt(Self, Msg, Args); }
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }

    [return:  Borland.Delphi.TAliasType(typeof(TClass))]    public TClass ClassType()    {      return Borland.Delphi.TObjectHelper.ClassType(this);    }
    [Borland.Delphi.TMethodAttribute(4u)]
    public static   string ClassName(EOverlayException.OverlayExceptionClass Self)
    {
      string Result;
      Result = Borland.Delphi.TObjectHelper.ClassName(Self);
      return Result;

    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static   bool ClassNameIs(EOverlayException.OverlayExceptionClass Self, [In] string Name)
    {
      bool Result;
      Result = Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
      return Result;

    }

    /// <summary>
    /// Returns the parent class reference as the helper reports it, typed as TClass.
    /// </summary>
    [Borland.Delphi.TMethodAttribute(4u)]
    [return:  Borland.Delphi.TAliasType(typeof(TClass))]
    public static   TClass ClassParent(EOverlayException.OverlayExceptionClass Self)
    {
      return Borland.Delphi.TObjectHelper.ClassParent(Self);

    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static   System.Type ClassInfo(EOverlayException.OverlayExceptionClass Self)
    {
      return Borland.Delphi.TObjectHelper.ClassInfo(Self);

    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static   bool InheritsFrom(EOverlayException.OverlayExceptionClass Self, TClass AClass)
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);

    }

    /// <summary>
    /// Resolves a method name to reflection metadata. MethodName below performs the reverse
    /// mapping, from a MemberInfo back to a name.
    /// </summary>
    [Borland.Delphi.TMethodAttribute(4u)]
    public static   System.Reflection.MemberInfo MethodAddress(EOverlayException.OverlayExceptionClass Self, [In] string AName)
    {
      return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);

    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static   string MethodName(EOverlayException.OverlayExceptionClass Self, System.Reflection.MemberInfo ACode)
    {
      return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);

    }

    /// <summary>
    /// Looks up a field by name on this instance and returns whatever the helper finds, typed as
    /// object.
    /// </summary>
    public object FieldAddress([In] string AName)
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);

    }

    public void Dispatch([In, Out] ref object Message)
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);

    }

    /// <summary>
    /// Sets initialization order: the main unit type's class constructor is forced to run before
    /// this type's statics are used.
    /// </summary>
    static EOverlayException()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnit.Units.MainUnit).TypeHandle);
    }

    public EOverlayException(): base() {}
    public EOverlayException(string message): base(message) {}
    public EOverlayException(string message,  System.Exception innerException): base(message, innerException) {}

    /// <summary>The class reference of EOverlayException (what the class-level helpers take as Self).</summary>
    [System.CLSCompliant(false)]
    public class OverlayExceptionClass : Borland.Delphi.TClass
    {
      /// <summary>
      /// A shared, read-only class reference, created once when OverlayExceptionClass is
      /// initialized. Callers can pass it as Self without building their own.
      /// </summary>
      public static readonly OverlayExceptionClass Instance = new OverlayExceptionClass();
      /// <summary>
      /// Each instance records EOverlayException's type handle in the inherited FInstanceTypeHandle
      /// field. As a result, every instance, not only Instance, refers to the same exception class.
      /// </summary>
      public OverlayExceptionClass() { FInstanceTypeHandle = typeof(EOverlayException).TypeHandle; }
    }
  }

} 
