/*
 * Defines ERIFilterForm, an exception type derived from System.Exception that carries Delphi-style
 * class and instance methods. Each method only forwards its arguments to ExceptionHelper or
 * TObjectHelper and returns their result. Static members pass a MetaClass as Self, while instance
 * members pass this. The static constructor runs the ReportItemFilterForm unit's class constructor
 * first.
 */
namespace ReportItemFilterForm
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    using Borland.Vcl;
    using Borland.Delphi;

    using TClass = Borland.Delphi.TClass;

    [TUnitNameAttribute("ReportItemFilterForm")]
	public partial class ERIFilterForm : Exception
	{
		 /// <summary>
		 /// The static creation methods hand the message, format arguments and help context to
		 /// ExceptionHelper together with the MetaClass, and return the Exception it builds instead
		 /// of constructing one here.
		 /// </summary>
		 [TMethodAttribute(4u)]
         public static Exception CreateFmt (MetaClass Self, string Msg, params object[] Args)
		{
			return ExceptionHelper.CreateFmt (Self, Msg, Args);
		}

		 [TMethodAttribute(4u)]
         public static Exception CreateHelp (MetaClass Self, string Msg, int AHelpContext)
		{
			return ExceptionHelper.CreateHelp (Self, Msg, AHelpContext);
		}

		 [TMethodAttribute(4u)]
         public static Exception CreateFmtHelp (MetaClass Self, string Msg, [In] object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp (Self, Msg, Args, AHelpContext);
		}

		 [TMethodAttribute(4u)]
         public static Exception CreateRes (MetaClass Self, string Msg)
		{
			return ExceptionHelper.CreateRes (Self, Msg);
		}
		 [TMethodAttribute(4u)]
         public static Exception CreateResFmt (MetaClass Self, string Msg, params object[] Args)
		{
			return ExceptionHelper.CreateResFmt (Self, Msg, Args);
		}


		/// <summary>
		/// Free passes this instance to TObjectHelper, which does the actual release work.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		 /// <summary>
		 /// The class-level queries receive the MetaClass explicitly because they are static and
		 /// have no instance to pass.
		 /// </summary>
		 [TMethodAttribute(4u)]
         public static string ClassName (MetaClass Self)
		{
			return TObjectHelper.ClassName (Self);
		}

		 [TMethodAttribute(4u)]
         public static bool ClassNameIs (MetaClass Self, string Name)
		{
			return TObjectHelper.ClassNameIs (Self, Name);
		}

		 [TMethodAttribute(4u)]
         public static TClass ClassParent (MetaClass Self)
		{
			return TObjectHelper.ClassParent (Self);
		}

		 [TMethodAttribute(4u)]
         public static Type ClassInfo (MetaClass Self)
		{
			return TObjectHelper.ClassInfo (Self);
		}

		 [TMethodAttribute(4u)]
         public static bool InheritsFrom (MetaClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom (Self, AClass);
		}

		 [TMethodAttribute(4u)]
         public static MemberInfo MethodAddress (MetaClass Self, string AName)
		{
			return TObjectHelper.MethodAddress (Self, AName);
		}

		 [TMethodAttribute(4u)]
         public static string MethodName (MetaClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName (Self, ACode);
		}

		/// <summary>
		/// FieldAddress and Dispatch pass this, so lookups and message handling act on this
		/// exception object.
		/// </summary>
		public object FieldAddress(string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
         public void Dispatch (ref object Message)
		{
			TObjectHelper.Dispatch (this, ref Message);
		}
		/// <summary>
		/// Running the unit's class constructor here makes its static initialization happen before
		/// any member of this exception type is used.
		/// </summary>
		static ERIFilterForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ReportItemFilterForm.Units.ReportItemFilterForm).TypeHandle);
		}
		/// <summary>
		/// The three constructors pass the message and inner exception straight to
		/// System.Exception.
		/// </summary>
		public ERIFilterForm() {}
		public ERIFilterForm(string message) : base(message) {}
		public ERIFilterForm(string message, Exception innerException) : base(message, innerException) {}
	}
}
