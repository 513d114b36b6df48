/*
 * Defines the exception type for the global filter unit and gives it Delphi-style class and object
 * methods. Each static member takes a ClassPointer Self, casts it to TClass and passes the call on
 * to ExceptionHelper for the factory methods or to TObjectHelper for class lookups. Instance
 * members pass this instead. The class holds no state of its own, and its constructors only hand
 * their arguments to System.Exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Borland.Delphi;
using Borland.Vcl;
using System.Resources;

namespace GlobalFilterForm
{
	/// <summary>
	/// From Unit globalfilterform
	/// </summary>

	[Borland.Delphi.TUnitName("GlobalFilterForm")]
	public partial class EGlobalFilterException : Exception
	{
		/// <summary>
		/// Self is a class reference rather than an instance, so the factory methods can be called
		/// before any exception object exists; the helper receives Msg and Args together and
		/// returns the new Exception.
		/// </summary>
		[Borland.Delphi.TMethod(4u)]
		public static new Exception CreateFmt(ClassPointer Self, [In] string Msg, [In] params object[] Args)
		{
			return ExceptionHelper.CreateFmt((TClass)Self, Msg, Args);
		}
		/// <summary>
		/// Same as CreateFmt, but the message is not formatted and an integer help context is
		/// passed along with it.
		/// </summary>
		[Borland.Delphi.TMethod(4u)]
		public static new Exception CreateHelp(ClassPointer Self, [In] string Msg, int AHelpContext)
		{
			return ExceptionHelper.CreateHelp((TClass)Self, Msg, AHelpContext);
		}
		[Borland.Delphi.TMethod(4u)]
		public static new Exception CreateFmtHelp(ClassPointer Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp((TClass)Self, Msg, Args, AHelpContext);
		}
		/// <summary>
		/// The Res variants forward Msg to the matching ExceptionHelper methods.
		/// </summary>
		[Borland.Delphi.TMethod(4u)]
		public static new Exception CreateRes(ClassPointer Self, [In] string Msg)
		{
			return ExceptionHelper.CreateRes((TClass)Self, Msg);
		}
		[Borland.Delphi.TMethod(4u)]
		public static new Exception CreateResFmt(ClassPointer Self, [In] string Msg, [In] params object[] Args)
		{
			return ExceptionHelper.CreateResFmt((TClass)Self, Msg, Args);
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(TClass))]
		public new TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// Works on the class reference, so a class name can be read or compared without an
		/// instance.
		/// </summary>
		[Borland.Delphi.TMethod(4u)]
		public static string ClassName(ClassPointer Self)
		{
			return TObjectHelper.ClassName((TClass)Self);
		}
		[Borland.Delphi.TMethod(4u)]
		public static bool ClassNameIs(ClassPointer Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((TClass)Self, Name);
		}
		[Borland.Delphi.TMethod(4u)]
		[return: TAliasType(typeof(TClass))]
		public static new TClass ClassParent(ClassPointer Self)
		{
			return TObjectHelper.ClassParent((TClass)Self);
		}
		[Borland.Delphi.TMethod(4u)]
		public static new Type ClassInfo(ClassPointer Self)
		{
			return TObjectHelper.ClassInfo((TClass)Self);
		}
		[Borland.Delphi.TMethod(4u)]
		public static bool InheritsFrom(ClassPointer Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom((TClass)Self, AClass);
		}
		[Borland.Delphi.TMethod(4u)]
		public static MemberInfo MethodAddress(ClassPointer Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((TClass)Self, AName);
		}
		[Borland.Delphi.TMethod(4u)]
		public static string MethodName(ClassPointer Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TClass)Self, ACode);
		}
		/// <summary>
		/// The lookup is done by name inside TObjectHelper, and the result comes back typed only as
		/// object.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static EGlobalFilterException()
		{
		}

		public EGlobalFilterException()
		{
		}

		/// <summary>
		/// The message goes straight to System.Exception; the next constructor also keeps an inner
		/// exception for chaining.
		/// </summary>
		public EGlobalFilterException(String message) : base(message)
		{
		}
		public EGlobalFilterException(String message, Exception innerException) : base(message, innerException)
		{
		}
		
	}
}
