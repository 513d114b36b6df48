/*
 * Declares the exception type of the version update unit: a System.Exception subclass extended
 * with the Delphi object-model surface. Static factories such as CreateFmt and CreateHelp, and the
 * class-level name and inheritance queries, receive the class reference Self and delegate to
 * Borland helpers. The instance members Free, ClassType, FieldAddress and Dispatch pass this
 * instead. Its static constructor triggers the unit type's initialization before the class is
 * used.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace LraUpdateVer
{         
	[Borland.Delphi.TUnitNameAttribute("LraUpdateVer")]
  public partial class TConvertException : System.Exception
  {
    /// <summary>
    /// Formats Msg with Args through the runtime helper and returns the result as a plain
    /// System.Exception. Cast the result to use it as this type.
    /// </summary>
    [Borland.Delphi.TMethodAttribute(4u)]  public static System.Exception CreateFmt(TConvertException.ConvertExceptionClass Self, [In] string Msg, [In] params object [] Args) { return Borland.Vcl.ExceptionHelper.CreateFmt(Self, Msg, Args); }
    [Borland.Delphi.TMethodAttribute(4u)]  public static System.Exception CreateHelp(TConvertException.ConvertExceptionClass Self, [In] string Msg, int AHelpContext) { return Borland.Vcl.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext); }
    /// <summary>
    /// Combines formatting with a help context number. The arguments come in the order message,
    /// format arguments, then context.
    /// </summary>
    [Borland.Delphi.TMethodAttribute(4u)]  public static System.Exception CreateFmtHelp(TConvertException.ConvertExceptionClass Self, [In] string Msg, [In] object [] Args, int AHelpContext) { return Borland.Vcl.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext); }
    [Borland.Delphi.TMethodAttribute(4u)]  public static System.Exception CreateRes(TConvertException.ConvertExceptionClass Self, [In] string Msg) { return Borland.Vcl.ExceptionHelper.CreateRes(Self, Msg); }
    [Borland.Delphi.TMethodAttribute(4u)]  public static System.Exception CreateResFmt(TConvertException.ConvertExceptionClass Self, [In] string Msg, [In] params object [] Args) { return Borland.Vcl.ExceptionHelper.CreateResFmt(Self, Msg, Args); }
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }

    [return:  Borland.Delphi.TAliasType(typeof(TClass))]    public TClass ClassType()    {      return Borland.Delphi.TObjectHelper.ClassType(this);    }
    [Borland.Delphi.TMethodAttribute(4u)]
    public static   string ClassName(TConvertException.ConvertExceptionClass Self)
    {
      string Result;
      Result = Borland.Delphi.TObjectHelper.ClassName(Self);
      return Result;

    }

    /// <summary>
    /// Compares the class name of Self with Name through the helper. The matching rules are
    /// whatever TObjectHelper applies.
    /// </summary>
    [Borland.Delphi.TMethodAttribute(4u)]
    public static   bool ClassNameIs(TConvertException.ConvertExceptionClass Self, [In] string Name)
    {
      bool Result;
      Result = Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
      return Result;

    }

    [Borland.Delphi.TMethodAttribute(4u)]
    [return:  Borland.Delphi.TAliasType(typeof(TClass))]
    public static   TClass ClassParent(TConvertException.ConvertExceptionClass Self)
    {
      return Borland.Delphi.TObjectHelper.ClassParent(Self);

    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static   System.Type ClassInfo(TConvertException.ConvertExceptionClass Self)
    {
      return Borland.Delphi.TObjectHelper.ClassInfo(Self);

    }

    /// <summary>
    /// Asks whether the class Self is AClass or descends from it, answering from the class
    /// reference alone.
    /// </summary>
    [Borland.Delphi.TMethodAttribute(4u)]
    public static   bool InheritsFrom(TConvertException.ConvertExceptionClass Self, TClass AClass)
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);

    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static   System.Reflection.MemberInfo MethodAddress(TConvertException.ConvertExceptionClass Self, [In] string AName)
    {
      return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);

    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static   string MethodName(TConvertException.ConvertExceptionClass Self, System.Reflection.MemberInfo ACode)
    {
      return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);

    }

    public object FieldAddress([In] string AName)
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);

    }

    /// <summary>
    /// The by-reference parameter lets the helper hand back a changed message object.
    /// </summary>
    public void Dispatch([In, Out] ref object Message)
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);

    }

    /// <summary>
    /// Makes the unit's class constructor run before this type is initialized, so unit setup comes
    /// before any use of this type. Repeated calls have no effect once the unit's initializer has
    /// run.
    /// </summary>
    static TConvertException()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.LraUpdateVer).TypeHandle);
    }

    /// <summary>
    /// Plain constructors for use with new. They do nothing beyond what System.Exception does.
    /// </summary>
    public TConvertException(): base() {}
    public TConvertException(string message): base(message) {}
    public TConvertException(string message,  System.Exception innerException): base(message, innerException) {}
  }

}
