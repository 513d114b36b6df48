/*
 * Defines the exception type ESelectableItemsColumnWithFrm on top of System.Exception and gives it
 * Delphi-style class and object methods. None of these methods has logic of its own: each hands
 * its arguments, with the instance or the MetaClass value Self, to Borland.Vcl.ExceptionHelper or
 * Borland.Delphi.TObjectHelper and returns the result unchanged. Before the type is first used,
 * its static constructor runs the type initializer of the unit class
 * ColumnWidthForm.Units.ColumnWidthForm.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace ColumnWidthForm.Units
{
public partial class ColumnWidthForm
{
}
}

namespace ColumnWidthForm
{
[Borland.Delphi.TUnitNameAttribute("ColumnWidthForm")]
public partial class ESelectableItemsColumnWithFrm
  : System.Exception
{
  /// <summary>
  /// Self, Msg and Args go to the helper unchanged. The result is typed only as System.Exception,
  /// so a caller needing this type must cast it.
  /// </summary>
  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Exception CreateFmt
    (ESelectableItemsColumnWithFrm.MetaClass Self, 
     [System.Runtime.InteropServices.InAttribute()] string Msg, 
     [System.Runtime.InteropServices.InAttribute()] params object[] Args)
  {
    return Borland.Vcl.ExceptionHelper.CreateFmt(Self, Msg, Args);
  }

  /// <summary>
  /// AHelpContext is passed on as given, with no range check here.
  /// </summary>
  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Exception CreateHelp
    (ESelectableItemsColumnWithFrm.MetaClass Self, 
     [System.Runtime.InteropServices.InAttribute()] string Msg, 
     int AHelpContext)
  {
    return Borland.Vcl.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
  }

  /// <summary>
  /// Args is a plain array here, not params, so the caller must build the array itself.
  /// </summary>
  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Exception CreateFmtHelp
    (ESelectableItemsColumnWithFrm.MetaClass Self, 
     [System.Runtime.InteropServices.InAttribute()] string Msg, 
     [System.Runtime.InteropServices.InAttribute()] object[] Args, 
     int AHelpContext)
  {
    return Borland.Vcl.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
  }

  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Exception CreateRes
    (ESelectableItemsColumnWithFrm.MetaClass Self, 
     [System.Runtime.InteropServices.InAttribute()] string Msg)
  {
    return Borland.Vcl.ExceptionHelper.CreateRes(Self, Msg);
  }

  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Exception CreateResFmt
    (ESelectableItemsColumnWithFrm.MetaClass Self, 
     [System.Runtime.InteropServices.InAttribute()] string Msg, 
     [System.Runtime.InteropServices.InAttribute()] params object[] Args)
  {
    return Borland.Vcl.ExceptionHelper.CreateResFmt(Self, Msg, Args);
  }

  /// <summary>
  /// From here on, the methods without Self act on this instance and the static ones act on the
  /// class passed as Self.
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
  public static string ClassName(ESelectableItemsColumnWithFrm.MetaClass Self)
  {
    return Borland.Delphi.TObjectHelper.ClassName(Self);
  }

  [Borland.Delphi.TMethodAttribute(4u)]
  public static bool ClassNameIs
    (ESelectableItemsColumnWithFrm.MetaClass Self, 
     [System.Runtime.InteropServices.InAttribute()] string Name)
  {
    return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
  }

  [Borland.Delphi.TMethodAttribute(4u)]
  [return: Borland.Delphi.TAliasTypeAttribute(typeof(TClass))]
  public static TClass ClassParent
    (ESelectableItemsColumnWithFrm.MetaClass Self)
  {
    return Borland.Delphi.TObjectHelper.ClassParent(Self);
  }

  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Type ClassInfo(ESelectableItemsColumnWithFrm.MetaClass Self)
  {
    return Borland.Delphi.TObjectHelper.ClassInfo(Self);
  }

  [Borland.Delphi.TMethodAttribute(4u)]
  public static bool InheritsFrom
    (ESelectableItemsColumnWithFrm.MetaClass Self, TClass AClass)
  {
    return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
  }

  /// <summary>
  /// MethodAddress maps a name to a MemberInfo and MethodName maps a MemberInfo back to a name,
  /// both for the class given as Self.
  /// </summary>
  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Reflection.MemberInfo MethodAddress
    (ESelectableItemsColumnWithFrm.MetaClass Self, 
     [System.Runtime.InteropServices.InAttribute()] string AName)
  {
    return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
  }

  [Borland.Delphi.TMethodAttribute(4u)]
  public static string MethodName
    (ESelectableItemsColumnWithFrm.MetaClass Self, System.Reflection.MemberInfo ACode)
  {
    return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
  }

  public object FieldAddress
    ([System.Runtime.InteropServices.InAttribute()] string AName)
  {
    return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
  }

  /// <summary>
  /// Message is passed by ref, so any value that TObjectHelper.Dispatch stores in it is seen by the
  /// caller afterwards.
  /// </summary>
  public void Dispatch(ref object Message)
  {
    Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
  }

  /// <summary>
  /// The runtime runs this once, before the first instance or static member is used.
  /// RunClassConstructor makes the unit class's type initializer run first, and it does not run it
  /// a second time.
  /// </summary>
  static ESelectableItemsColumnWithFrm()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ColumnWidthForm.Units.ColumnWidthForm).TypeHandle);
  }

  /// <summary>
  /// Like the two constructors below, this one only passes its arguments on to System.Exception.
  /// </summary>
  public ESelectableItemsColumnWithFrm()
  {
  }

  public ESelectableItemsColumnWithFrm(string message) 
    : 
    base(message)
  {
  }

  public ESelectableItemsColumnWithFrm(string message, System.Exception innerException) 
    : 
    base(message, innerException)
  {
  }
}
}
