/*
 * Defines an exception type for the RIForm unit that adds class-level factory and type-query
 * helpers to System.Exception. Each static member takes ERIEditForm.MetaClass as Self and passes
 * it, unchanged, either to Borland.Vcl.ExceptionHelper to build an exception or to
 * Borland.Delphi.TObjectHelper. The instance members pass this instead. The type declares no
 * fields. Its static constructor ties first use of the class to initialization of the
 * RIForm.Units.RIForm type.
 */
using System;
using Borland.Delphi;
using RIForm;

namespace RIForm
{
    [global::Borland.Delphi.TUnitName("RIForm")]
    public partial class ERIEditForm : global::System.Exception
    {
        /// <summary>
        /// Returns the exception built by ExceptionHelper instead of throwing it, so the caller has
        /// to throw the result. Args is a params array, so format arguments can be listed inline
        /// after Msg.
        /// </summary>
        [Borland.Delphi.TMethod(4u)]
        public static global::System.Exception CreateFmt(ERIEditForm.MetaClass Self, [global::System.Runtime.InteropServices.In] string Msg, [global::System.Runtime.InteropServices.In] params object[] Args)
        {
            return global::Borland.Vcl.ExceptionHelper.CreateFmt(Self, Msg, Args);
        }

        [Borland.Delphi.TMethod(4u)]
        public static global::System.Exception CreateHelp(ERIEditForm.MetaClass Self, [global::System.Runtime.InteropServices.In] string Msg, int AHelpContext)
        {
            return global::Borland.Vcl.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }

        /// <summary>
        /// Unlike CreateFmt and CreateResFmt, Args is not params here because C# requires a params
        /// array to be the last parameter and AHelpContext follows it. Callers must therefore pass
        /// an explicit object array.
        /// </summary>
        [Borland.Delphi.TMethod(4u)]
        public static global::System.Exception CreateFmtHelp(ERIEditForm.MetaClass Self, [global::System.Runtime.InteropServices.In] string Msg, [global::System.Runtime.InteropServices.In] object[] Args, int AHelpContext)
        {
            return global::Borland.Vcl.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }

        /// <summary>
        /// Msg arrives as a string and is forwarded untouched; this method does no lookup or
        /// formatting itself.
        /// </summary>
        [Borland.Delphi.TMethod(4u)]
        public static global::System.Exception CreateRes(ERIEditForm.MetaClass Self, [global::System.Runtime.InteropServices.In] string Msg)
        {
            return global::Borland.Vcl.ExceptionHelper.CreateRes(Self, Msg);
        }

        [Borland.Delphi.TMethod(4u)]
        public static global::System.Exception CreateResFmt(ERIEditForm.MetaClass Self, [global::System.Runtime.InteropServices.In] string Msg, [global::System.Runtime.InteropServices.In] params object[] Args)
        {
            return global::Borland.Vcl.ExceptionHelper.CreateResFmt(Self, Msg, Args);
        }

        /// <summary>
        /// Free and the other instance members pass this to TObjectHelper, so they need an existing
        /// exception object. The static members can work from Self alone.
        /// </summary>
        public void Free()
        {
            global::Borland.Delphi.TObjectHelper.Free(this);
        }

        [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
        public global::Borland.Delphi.TClass ClassType()
        {
            return global::Borland.Delphi.TObjectHelper.ClassType(this);
        }

        [Borland.Delphi.TMethod(4u)]
        public static string ClassName(ERIEditForm.MetaClass Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassName(Self);
        }

        [Borland.Delphi.TMethod(4u)]
        public static bool ClassNameIs(ERIEditForm.MetaClass Self, [global::System.Runtime.InteropServices.In] string Name)
        {
            return global::Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Borland.Delphi.TMethod(4u)]
        [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
        public static global::Borland.Delphi.TClass ClassParent(ERIEditForm.MetaClass Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Borland.Delphi.TMethod(4u)]
        public static global::System.Type ClassInfo(ERIEditForm.MetaClass Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Borland.Delphi.TMethod(4u)]
        public static bool InheritsFrom(ERIEditForm.MetaClass Self, Borland.Delphi.TClass AClass)
        {
            return global::Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Borland.Delphi.TMethod(4u)]
        public static global::System.Reflection.MemberInfo MethodAddress(ERIEditForm.MetaClass Self, [global::System.Runtime.InteropServices.In] string AName)
        {
            return global::Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Borland.Delphi.TMethod(4u)]
        public static string MethodName(ERIEditForm.MetaClass Self, global::System.Reflection.MemberInfo ACode)
        {
            return global::Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([global::System.Runtime.InteropServices.In] string AName)
        {
            return global::Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        /// <summary>
        /// Message is passed by ref, so TObjectHelper can change what the caller's variable refers
        /// to.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// RunClassConstructor forces the static constructor of RIForm.Units.RIForm to run before
        /// any static member or constructor of this exception type proceeds. The runtime runs a
        /// type initializer at most once, so reaching this line again does no repeated work.
        /// </summary>
        static ERIEditForm()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RIForm.Units.RIForm).TypeHandle);
        }

        /// <summary>
        /// The constructors add no state: message and innerException go straight to
        /// System.Exception, so Message and InnerException behave as they do on any exception.
        /// </summary>
        public ERIEditForm() : base()
        {
        }

        public ERIEditForm(global::System.String message) : base(message)
        {
        }

        public ERIEditForm(global::System.String message, global::System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
