/*
 * Declares two exception types for the LraChartData unit, EIniDataMissingException and
 * EBadIniData, both deriving directly from System.Exception. Each carries the same block of
 * support members, and every one of them forwards in a single call to ExceptionHelper or
 * TObjectHelper from the Borland runtime. The static members take a MetaClass argument named Self,
 * and the instance members pass this. Each type's static constructor runs the type initializer of
 * LraChartData.Units.LraChartData before the type is first used, and each offers the three usual
 * Exception constructors.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
namespace LraChartData
{
	using System;
	
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using System.Data.OleDb;
	using System.Data.SqlClient;

[Serializable()]
[TUnitNameAttribute("LraChartData")]
public partial class EIniDataMissingException : System.Exception
{
	
	#region DelphiSupportClasses
	/// <summary>
	/// Hands Self, Msg and Args to ExceptionHelper.CreateFmt and returns its result typed only as
	/// Exception, so a caller that needs EIniDataMissingException members must cast it.
	/// </summary>
	[TMethod(4u)]
	public static Exception CreateFmt(MetaClass Self, [In] string Msg, [In] params object[] Args)
	{
		return ExceptionHelper.CreateFmt(Self, Msg, Args);
	}
	
	/// <summary>
	/// Like CreateFmt, but passes a help context number to ExceptionHelper in place of format
	/// arguments.
	/// </summary>
	[TMethod(4u)]
	public static Exception CreateHelp(MetaClass Self, [In] string Msg, int AHelpContext)
	{
		return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
	}
	
	[TMethod(4u)]
	public static Exception CreateFmtHelp(MetaClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
	{
		return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
	}
	
	[TMethod(4u)]
	public static Exception CreateRes(MetaClass Self, [In] string Msg)
	{
		return ExceptionHelper.CreateRes(Self, Msg);
	}
	
	[TMethod(4u)]
	public static Exception CreateResFmt(MetaClass Self, [In] string Msg, [In] params object[] Args)
	{
		return ExceptionHelper.CreateResFmt(Self, Msg, Args);
	}
	
	public void Free()
	{
		TObjectHelper.Free(this);
	}
	
	[return: TAliasType(typeof(TClass))]
	public TClass ClassType()
	{
		return TObjectHelper.ClassType(this);
	}
	
	/// <summary>
	/// Static members in this region work from the MetaClass given as Self, so they can be called
	/// without an exception instance. Instance members such as ClassType and FieldAddress pass this
	/// instead.
	/// </summary>
	[TMethod(4u)]
	public static string ClassName(MetaClass Self)
	{
		return TObjectHelper.ClassName(Self);
	}
	
	[TMethod(4u)]
	public static bool ClassNameIs(MetaClass Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}
	
	[TMethod(4u)]
	[return: TAliasType(typeof(TClass))]
	public static TClass ClassParent(MetaClass Self)
	{
		return TObjectHelper.ClassParent(Self);
	}
	
	[TMethod(4u)]
	public static Type ClassInfo(MetaClass Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}
	
	[TMethod(4u)]
	public static bool InheritsFrom(MetaClass Self, TClass AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}
	
	[TMethod(4u)]
	public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}
	
	[TMethod(4u)]
	public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}
	
	public System.Object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}
	
	public void Dispatch(ref Object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}

	#endregion

	/// <summary>
	/// Forces the type initializer of LraChartData.Units.LraChartData to run before this exception
	/// type is first used, so the static state that class sets up exists before one of these
	/// exceptions is created. RunClassConstructor does nothing if that initializer has already run.
	/// </summary>
	static EIniDataMissingException()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
	}
	
	/// <summary>
	/// The constructors only pass their arguments on to System.Exception, so message and
	/// innerException end up in the base Message and InnerException properties.
	/// </summary>
	public EIniDataMissingException() : 
			base()
	{
	}
	
	public EIniDataMissingException(string message) : 
			base(message)
	{
	}
	
	/// <summary>
	/// A null innerException is accepted and simply leaves InnerException null, as with any
	/// System.Exception.
	/// </summary>
	public EIniDataMissingException(string message, Exception innerException) : 
			base(message, innerException)
	{
	}
	
}

[Serializable()]
[TUnitNameAttribute("LraChartData")]
public partial class EBadIniData : System.Exception
{
	
	#region DelphiSupportClasses
	/// <summary>
	/// Forwards to ExceptionHelper exactly as the matching EIniDataMissingException member does.
	/// Only the Self value given by the caller differs.
	/// </summary>
	[TMethod(4u)]
	public static Exception CreateFmt(MetaClass Self, [In] string Msg, [In] params object[] Args)
	{
		return ExceptionHelper.CreateFmt(Self, Msg, Args);
	}
	
	[TMethod(4u)]
	public static Exception CreateHelp(MetaClass Self, [In] string Msg, int AHelpContext)
	{
		return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
	}
	
	[TMethod(4u)]
	public static Exception CreateFmtHelp(MetaClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
	{
		return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
	}
	
	[TMethod(4u)]
	public static Exception CreateRes(MetaClass Self, [In] string Msg)
	{
		return ExceptionHelper.CreateRes(Self, Msg);
	}
	
	[TMethod(4u)]
	public static Exception CreateResFmt(MetaClass Self, [In] string Msg, [In] params object[] Args)
	{
		return ExceptionHelper.CreateResFmt(Self, Msg, Args);
	}
	
	public void Free()
	{
		TObjectHelper.Free(this);
	}
	
	[return: TAliasType(typeof(TClass))]
	public TClass ClassType()
	{
		return TObjectHelper.ClassType(this);
	}
	
	[TMethod(4u)]
	public static string ClassName(MetaClass Self)
	{
		return TObjectHelper.ClassName(Self);
	}
	
	[TMethod(4u)]
	public static bool ClassNameIs(MetaClass Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}
	
	[TMethod(4u)]
	[return: TAliasType(typeof(TClass))]
	public static TClass ClassParent(MetaClass Self)
	{
		return TObjectHelper.ClassParent(Self);
	}
	
	[TMethod(4u)]
	public static Type ClassInfo(MetaClass Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}
	
	[TMethod(4u)]
	public static bool InheritsFrom(MetaClass Self, TClass AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}
	
	[TMethod(4u)]
	public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}
	
	[TMethod(4u)]
	public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}
	
	public System.Object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}
	
	public void Dispatch(ref Object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}

	#endregion

	/// <summary>
	/// Creates the same initializer dependency as EIniDataMissingException. Whichever of the two
	/// types is used first runs the LraChartData.Units.LraChartData initializer, and the other then
	/// finds it already done.
	/// </summary>
	static EBadIniData()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
	}
	
	/// <summary>
	/// These constructors mirror those of EIniDataMissingException and add no state of their own.
	/// </summary>
	public EBadIniData() : 
			base()
	{
	}
	
	public EBadIniData(string message) : 
			base(message)
	{
	}
	
	public EBadIniData(string message, Exception innerException) : 
			base(message, innerException)
	{
	}
	
}
}
