using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Design.DesignIntf;
using Borland.Vcl.Design.DesignEditors;
using Borland.Vcl.Design.ColnEdit;
using Borland.Vcl.Buttons;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Grids;
using Borland.Vcl.ImgList;
using Borland.Vcl.Buttons;
using Borland.Vcl.Tabs;
using Analysis.CommonUI.Controls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.StdCtrls;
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
		/// These static creators take the class reference as Self and pass it on, so the helper
		/// works with the class the call was made through. Args fills the format placeholders in
		/// Msg.
		/// </summary>
		[Borland.Delphi.TMethod(MemberMethodKind.StaticConstructor)]
		public static new Exception CreateFmt(ClassPointer Self, [In] string Msg, [In] params object[] Args)
		{
			return ExceptionHelper.CreateFmt((ClassHandle)Self, Msg, Args);
		}
		/// <summary>
		/// AHelpContext attaches a help context number to the message.
		/// </summary>
		[Borland.Delphi.TMethod(MemberMethodKind.StaticConstructor)]
		public static new Exception CreateHelp(ClassPointer Self, [In] string Msg, int AHelpContext)
		{
			return ExceptionHelper.CreateHelp((ClassHandle)Self, Msg, AHelpContext);
		}
		[Borland.Delphi.TMethod(MemberMethodKind.StaticConstructor)]
		public static new Exception CreateFmtHelp(ClassPointer Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp((ClassHandle)Self, Msg, Args, AHelpContext);
		}
		[Borland.Delphi.TMethod(MemberMethodKind.StaticConstructor)]
		public static new Exception CreateRes(ClassPointer Self, [In] string Msg)
		{
			return ExceptionHelper.CreateRes((ClassHandle)Self, Msg);
		}
		[Borland.Delphi.TMethod(MemberMethodKind.StaticConstructor)]
		public static new Exception CreateResFmt(ClassPointer Self, [In] string Msg, [In] params object[] Args)
		{
			return ExceptionHelper.CreateResFmt((ClassHandle)Self, Msg, Args);
		}
		/// <summary>
		/// The instance and class members below only forward to TObjectHelper, giving this error
		/// type the same object calls the host runtime offers on its other classes.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassHandle))]
		public new ClassHandle ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[Borland.Delphi.TMethod(MemberMethodKind.StaticConstructor)]
		public static string ClassName(ClassPointer Self)
		{
			return TObjectHelper.ClassName((ClassHandle)Self);
		}
		[Borland.Delphi.TMethod(MemberMethodKind.StaticConstructor)]
		public static bool ClassNameIs(ClassPointer Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassHandle)Self, Name);
		}
		[Borland.Delphi.TMethod(MemberMethodKind.StaticConstructor)]
		[return: TAliasType(typeof(ClassHandle))]
		public static new ClassHandle ClassParent(ClassPointer Self)
		{
			return TObjectHelper.ClassParent((ClassHandle)Self);
		}
		[Borland.Delphi.TMethod(MemberMethodKind.StaticConstructor)]
		public static new Type ClassInfo(ClassPointer Self)
		{
			return TObjectHelper.ClassInfo((ClassHandle)Self);
		}
		[Borland.Delphi.TMethod(MemberMethodKind.StaticConstructor)]
		public static bool InheritsFrom(ClassPointer Self, ClassHandle AClass)
		{
			return TObjectHelper.InheritsFrom((ClassHandle)Self, AClass);
		}
		[Borland.Delphi.TMethod(MemberMethodKind.StaticConstructor)]
		public static MemberInfo MethodAddress(ClassPointer Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassHandle)Self, AName);
		}
		[Borland.Delphi.TMethod(MemberMethodKind.StaticConstructor)]
		public static string MethodName(ClassPointer Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassHandle)Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the class constructor of the GlobalFilterForm unit class to run first, so
		/// unit-level initialization is done whichever member of this exception is touched first,
		/// including a static helper called before any instance exists.
		/// </summary>
		static EGlobalFilterException()
		{
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GlobalFilterForm.Units.GlobalFilterForm).TypeHandle);
		}

		/// <summary>
		/// With no message, the base Exception supplies its default text.
		/// </summary>
		public EGlobalFilterException()
		{
		}

		public EGlobalFilterException(String message) : base(message)
		{
		}
		/// <summary>
		/// Keeps the underlying cause as InnerException while giving it a filter-specific message.
		/// </summary>
		public EGlobalFilterException(String message, Exception innerException) : base(message, innerException)
		{
		}
		
	}
}
