/*
 * Defines an exception type with Delphi-style class and object helpers attached. The static
 * members take an ObjectHandle Self, cast it to Borland.Delphi.TClass and hand it to
 * ExceptionHelper or TObjectHelper, returning whatever they produce. The instance members pass
 * this instead. Before the type is first used, its static constructor runs the
 * uAnalysisTemplateGridStorer unit's class constructor.
 */
using System;



namespace uAnalysisTemplateGridStorer
{
    [Borland.Delphi.TUnitNameAttribute("uAnalysisTemplateGridStorer")]
    public partial class ERichReportGridDataSource : System.Exception
    {
        /// <summary>
        /// Class-level factory. Self is a class handle, cast to TClass and passed to
        /// ExceptionHelper. The new exception is returned, and this method contains no throw.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Exception CreateFmt(ERichReportGridDataSource.ObjectHandle Self, [System.Runtime.InteropServices.In] string Msg, [System.Runtime.InteropServices.In] params System.Object[] Args) { return Borland.Vcl.ExceptionHelper.CreateFmt((Borland.Delphi.TClass)Self, Msg, Args); }

        /// <summary>
        /// Returns an exception carrying Msg and the help context from ExceptionHelper. Nothing
        /// here throws, so the caller must throw the result itself.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Exception CreateHelp(ERichReportGridDataSource.ObjectHandle Self, [System.Runtime.InteropServices.In] string Msg, int AHelpContext) { return Borland.Vcl.ExceptionHelper.CreateHelp((Borland.Delphi.TClass)Self, Msg, AHelpContext); }

        /// <summary>
        /// Unlike CreateFmt and CreateResFmt, Args is not params here, so callers must build the
        /// argument array explicitly before passing the help context.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Exception CreateFmtHelp(ERichReportGridDataSource.ObjectHandle Self, [System.Runtime.InteropServices.In] string Msg, [System.Runtime.InteropServices.In] System.Object[] Args, int AHelpContext) { return Borland.Vcl.ExceptionHelper.CreateFmtHelp((Borland.Delphi.TClass)Self, Msg, Args, AHelpContext); }

        /// <summary>
        /// Msg goes to ExceptionHelper.CreateRes unchanged, and its result is returned as is.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Exception CreateRes(ERichReportGridDataSource.ObjectHandle Self, [System.Runtime.InteropServices.In] string Msg) { return Borland.Vcl.ExceptionHelper.CreateRes((Borland.Delphi.TClass)Self, Msg); }

        /// <summary>
        /// Args is params, so format arguments can be listed inline; the returned exception is not
        /// thrown here.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Exception CreateResFmt(ERichReportGridDataSource.ObjectHandle Self, [System.Runtime.InteropServices.In] string Msg, [System.Runtime.InteropServices.In] params System.Object[] Args) { return Borland.Vcl.ExceptionHelper.CreateResFmt((Borland.Delphi.TClass)Self, Msg, Args); }

        /// <summary>
        /// Passes this instance to TObjectHelper.Free; nothing else is released in this class.
        /// </summary>
        public void Free() { Borland.Delphi.TObjectHelper.Free(this); }

        /// <summary>
        /// Instance counterpart of the static helpers below: it starts from this rather than from a
        /// class handle.
        /// </summary>
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
        public Borland.Delphi.TClass ClassType() { return Borland.Delphi.TObjectHelper.ClassType(this); }

        /// <summary>
        /// Like the other static helpers, it needs no instance; it works only from the handle cast
        /// to TClass.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string ClassName(ERichReportGridDataSource.ObjectHandle Self) { return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.TClass)Self); }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(ERichReportGridDataSource.ObjectHandle Self, [System.Runtime.InteropServices.In] string Name) { return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.TClass)Self, Name); }

        [Borland.Delphi.TMethodAttribute(4u)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
        public static Borland.Delphi.TClass ClassParent(ERichReportGridDataSource.ObjectHandle Self) { return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.TClass)Self); }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(ERichReportGridDataSource.ObjectHandle Self) { return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.TClass)Self); }

        /// <summary>
        /// Passes the class from Self and AClass to TObjectHelper, which decides the result.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(ERichReportGridDataSource.ObjectHandle Self, Borland.Delphi.TClass AClass) { return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.TClass)Self, AClass); }

        /// <summary>
        /// The lookup by name yields a reflection MemberInfo, which can later be given to
        /// MethodName.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ERichReportGridDataSource.ObjectHandle Self, [System.Runtime.InteropServices.In] string AName) { return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.TClass)Self, AName); }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(ERichReportGridDataSource.ObjectHandle Self, System.Reflection.MemberInfo ACode) { return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.TClass)Self, ACode); }

        /// <summary>
        /// Returns System.Object rather than a typed value, so callers must cast the result.
        /// </summary>
        public System.Object FieldAddress([System.Runtime.InteropServices.In] string AName) { return Borland.Delphi.TObjectHelper.FieldAddress(this, AName); }

        /// <summary>
        /// Message is passed by ref, so the helper can replace the caller's object.
        /// </summary>
        public void Dispatch(ref System.Object Message) { Borland.Delphi.TObjectHelper.Dispatch(this, ref Message); }

        /// <summary>
        /// Runs the unit class's constructor first, so unit-level initialization is complete before
        /// any member of this exception is used.
        /// </summary>
        static ERichReportGridDataSource() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.uAnalysisTemplateGridStorer).TypeHandle); }

        /// <summary>
        /// These three constructors pass straight to System.Exception and do no setup of their own.
        /// </summary>
        public ERichReportGridDataSource() { }

        public ERichReportGridDataSource(string message) : base(message) { }

        public ERichReportGridDataSource(string message, Exception innerException) : base(message, innerException) { }


    }
}
