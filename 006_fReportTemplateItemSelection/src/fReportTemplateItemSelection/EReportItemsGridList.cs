/*
 * Provides the exception type of the fReportTemplateItemSelection unit: a System.Exception
 * subclass whose members wrap Borland library helpers. Class-level operations take
 * EReportItemsGridList.MetaClass Self and hand it to Borland.Vcl.ExceptionHelper, which returns a
 * new exception. Alternatively they hand it to Borland.Delphi.TObjectHelper for ClassName,
 * ClassParent, InheritsFrom and related queries. Instance members forward this to TObjectHelper.
 * No fields are declared; the static constructor runs the class constructor of
 * fReportTemplateItemSelection.Units.fReportTemplateItemSelection first.
 */
using System;
using Borland.Delphi;
using fReportTemplateItemSelection;

namespace fReportTemplateItemSelection
{
    [global::Borland.Delphi.TUnitName("fReportTemplateItemSelection")]
    public partial class EReportItemsGridList : global::System.Exception
    {
        /// <summary>
        /// Returns the exception rather than throwing it, so write throw with the result. Format
        /// arguments go in the trailing params array; for example, CreateFmt(Self, Msg, a, b)
        /// passes Args as a two-element array.
        /// </summary>
        [Borland.Delphi.TMethod(4u)]
        public static global::System.Exception CreateFmt(EReportItemsGridList.MetaClass Self, [global::System.Runtime.InteropServices.In] string Msg, [global::System.Runtime.InteropServices.In] params object[] Args)
        {
            return global::Borland.Vcl.ExceptionHelper.CreateFmt(Self, Msg, Args);
        }

        [Borland.Delphi.TMethod(4u)]
        public static global::System.Exception CreateHelp(EReportItemsGridList.MetaClass Self, [global::System.Runtime.InteropServices.In] string Msg, int AHelpContext)
        {
            return global::Borland.Vcl.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }

        /// <summary>
        /// AHelpContext comes after Args, and C# allows params only on the last parameter, so Args
        /// must be built explicitly here, e.g. new object[] { count }.
        /// </summary>
        [Borland.Delphi.TMethod(4u)]
        public static global::System.Exception CreateFmtHelp(EReportItemsGridList.MetaClass Self, [global::System.Runtime.InteropServices.In] string Msg, [global::System.Runtime.InteropServices.In] object[] Args, int AHelpContext)
        {
            return global::Borland.Vcl.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }

        [Borland.Delphi.TMethod(4u)]
        public static global::System.Exception CreateRes(EReportItemsGridList.MetaClass Self, [global::System.Runtime.InteropServices.In] string Msg)
        {
            return global::Borland.Vcl.ExceptionHelper.CreateRes(Self, Msg);
        }

        /// <summary>
        /// Same shape as CreateFmt but routed to ExceptionHelper.CreateResFmt; Msg is still a plain
        /// string.
        /// </summary>
        [Borland.Delphi.TMethod(4u)]
        public static global::System.Exception CreateResFmt(EReportItemsGridList.MetaClass Self, [global::System.Runtime.InteropServices.In] string Msg, [global::System.Runtime.InteropServices.In] params object[] Args)
        {
            return global::Borland.Vcl.ExceptionHelper.CreateResFmt(Self, Msg, Args);
        }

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
        public static string ClassName(EReportItemsGridList.MetaClass Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassName(Self);
        }

        /// <summary>
        /// Name is passed through as given; any case rules of the comparison belong to
        /// TObjectHelper.
        /// </summary>
        [Borland.Delphi.TMethod(4u)]
        public static bool ClassNameIs(EReportItemsGridList.MetaClass Self, [global::System.Runtime.InteropServices.In] string Name)
        {
            return global::Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Borland.Delphi.TMethod(4u)]
        [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
        public static global::Borland.Delphi.TClass ClassParent(EReportItemsGridList.MetaClass Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Borland.Delphi.TMethod(4u)]
        public static global::System.Type ClassInfo(EReportItemsGridList.MetaClass Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Borland.Delphi.TMethod(4u)]
        public static bool InheritsFrom(EReportItemsGridList.MetaClass Self, Borland.Delphi.TClass AClass)
        {
            return global::Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// AName is forwarded as given, and a MemberInfo comes back. MethodName accepts the same
        /// MemberInfo type, so the result of one can be passed to the other.
        /// </summary>
        [Borland.Delphi.TMethod(4u)]
        public static global::System.Reflection.MemberInfo MethodAddress(EReportItemsGridList.MetaClass Self, [global::System.Runtime.InteropServices.In] string AName)
        {
            return global::Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Borland.Delphi.TMethod(4u)]
        public static string MethodName(EReportItemsGridList.MetaClass Self, global::System.Reflection.MemberInfo ACode)
        {
            return global::Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
        }
        /// <summary>
        /// FieldAddress and Dispatch act on this instance. Dispatch takes Message by ref, so the
        /// helper can change what the caller's variable refers to.
        /// </summary>
        public object FieldAddress([global::System.Runtime.InteropServices.In] string AName)
        {
            return global::Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Running that unit's class constructor here means it has completed before any member of
        /// this exception type executes. The runtime runs it only once, however many times this
        /// line is reached.
        /// </summary>
        static EReportItemsGridList()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(fReportTemplateItemSelection.Units.fReportTemplateItemSelection).TypeHandle);
        }

        /// <summary>
        /// All three constructors forward to System.Exception and add no state of their own.
        /// </summary>
        public EReportItemsGridList() : base()
        {
        }

        public EReportItemsGridList(global::System.String message) : base(message)
        {
        }

        public EReportItemsGridList(global::System.String message, global::System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
