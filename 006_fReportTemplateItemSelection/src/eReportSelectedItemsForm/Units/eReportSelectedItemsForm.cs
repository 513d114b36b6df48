/*
 * Declares ExceptionReportSelectedItemsForm, an exception derived from System.Exception that
 * carries Delphi-style factory, type-query and object methods. Each of these methods only
 * forwards: the factories call Borland.Vcl.ExceptionHelper and the rest call
 * Borland.Delphi.TObjectHelper, passing either this instance or the MetaClass value Self, and they
 * return whatever comes back. The type's static constructor first runs the type initializer of
 * eReportSelectedItemsForm.Units.eReportSelectedItemsForm, so that unit class is initialized
 * before any of these exceptions is built.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace eReportSelectedItemsForm.Units
{
public partial class eReportSelectedItemsForm
{
}
}

namespace eReportSelectedItemsForm
{
[Borland.Delphi.TUnitNameAttribute("eReportSelectedItemsForm")]
public partial class ExceptionReportSelectedItemsForm
  : System.Exception
{
  /// <summary>
  /// The format string and its arguments are forwarded untouched. Because the return type is
  /// System.Exception, code that needs ExceptionReportSelectedItemsForm members must cast.
  /// </summary>
  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Exception CreateFmt
    (ExceptionReportSelectedItemsForm.MetaClass Self, 
     [System.Runtime.InteropServices.InAttribute()] string Msg, 
     [System.Runtime.InteropServices.InAttribute()] params object[] Args)
  {
    return Borland.Vcl.ExceptionHelper.CreateFmt(Self, Msg, Args);
  }

  /// <summary>
  /// The help context number goes through as given, and nothing here validates it.
  /// </summary>
  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Exception CreateHelp
    (ExceptionReportSelectedItemsForm.MetaClass Self, 
     [System.Runtime.InteropServices.InAttribute()] string Msg, 
     int AHelpContext)
  {
    return Borland.Vcl.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
  }

  /// <summary>
  /// Unlike CreateFmt, Args is not a params array, so callers must pass an explicit object[].
  /// </summary>
  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Exception CreateFmtHelp
    (ExceptionReportSelectedItemsForm.MetaClass Self, 
     [System.Runtime.InteropServices.InAttribute()] string Msg, 
     [System.Runtime.InteropServices.InAttribute()] object[] Args, 
     int AHelpContext)
  {
    return Borland.Vcl.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
  }

  /// <summary>
  /// The string given as Msg is forwarded as is.
  /// </summary>
  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Exception CreateRes
    (ExceptionReportSelectedItemsForm.MetaClass Self, 
     [System.Runtime.InteropServices.InAttribute()] string Msg)
  {
    return Borland.Vcl.ExceptionHelper.CreateRes(Self, Msg);
  }

  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Exception CreateResFmt
    (ExceptionReportSelectedItemsForm.MetaClass Self, 
     [System.Runtime.InteropServices.InAttribute()] string Msg, 
     [System.Runtime.InteropServices.InAttribute()] params object[] Args)
  {
    return Borland.Vcl.ExceptionHelper.CreateResFmt(Self, Msg, Args);
  }

  /// <summary>
  /// Instance members such as Free work on this object, while the static members that follow take
  /// the class to query as Self.
  /// </summary>
  public void Free()
  {
    Borland.Delphi.TObjectHelper.Free(this);
  }

  [return: Borland.Delphi.TAliasTypeAttribute(typeof(TClass))]
  public TClass ClassType()
  {
    return Borland.Delphi.TObjectHelper.ClassType(this);
  }

  [Borland.Delphi.TMethodAttribute(4u)]
  public static string ClassName(ExceptionReportSelectedItemsForm.MetaClass Self)
  {
    return Borland.Delphi.TObjectHelper.ClassName(Self);
  }

  [Borland.Delphi.TMethodAttribute(4u)]
  public static bool ClassNameIs
    (ExceptionReportSelectedItemsForm.MetaClass Self, 
     [System.Runtime.InteropServices.InAttribute()] string Name)
  {
    return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
  }

  [Borland.Delphi.TMethodAttribute(4u)]
  [return: Borland.Delphi.TAliasTypeAttribute(typeof(TClass))]
  public static TClass ClassParent
    (ExceptionReportSelectedItemsForm.MetaClass Self)
  {
    return Borland.Delphi.TObjectHelper.ClassParent(Self);
  }

  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Type ClassInfo(ExceptionReportSelectedItemsForm.MetaClass Self)
  {
    return Borland.Delphi.TObjectHelper.ClassInfo(Self);
  }

  /// <summary>
  /// The answer depends on Self, the class passed in, not on any exception instance.
  /// </summary>
  [Borland.Delphi.TMethodAttribute(4u)]
  public static bool InheritsFrom
    (ExceptionReportSelectedItemsForm.MetaClass Self, TClass AClass)
  {
    return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
  }

  /// <summary>
  /// MethodAddress goes from a name to a MemberInfo and MethodName goes the reverse way, both
  /// through TObjectHelper for the class Self.
  /// </summary>
  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Reflection.MemberInfo MethodAddress
    (ExceptionReportSelectedItemsForm.MetaClass Self, 
     [System.Runtime.InteropServices.InAttribute()] string AName)
  {
    return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
  }

  [Borland.Delphi.TMethodAttribute(4u)]
  public static string MethodName
    (ExceptionReportSelectedItemsForm.MetaClass Self, System.Reflection.MemberInfo ACode)
  {
    return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
  }

  public object FieldAddress
    ([System.Runtime.InteropServices.InAttribute()] string AName)
  {
    return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
  }

  /// <summary>
  /// Because Message is a ref parameter, any replacement that the helper assigns is visible to the
  /// caller.
  /// </summary>
  public void Dispatch(ref object Message)
  {
    Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
  }

  /// <summary>
  /// The runtime runs this once before first use. RunClassConstructor guarantees that the unit
  /// class's static initialization has run, and it does not repeat it.
  /// </summary>
  static ExceptionReportSelectedItemsForm()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(eReportSelectedItemsForm.Units.eReportSelectedItemsForm).TypeHandle);
  }

  /// <summary>
  /// The three constructors add nothing and only pass message and innerException to
  /// System.Exception.
  /// </summary>
  public ExceptionReportSelectedItemsForm()
  {
  }

  public ExceptionReportSelectedItemsForm(string message) 
    : 
    base(message)
  {
  }

  public ExceptionReportSelectedItemsForm(string message, System.Exception innerException) 
    : 
    base(message, innerException)
  {
  }
}
}
