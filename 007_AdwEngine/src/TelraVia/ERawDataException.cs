/*
 * Defines an exception type with Delphi-style class-reference support. A nested MetaClass
 * singleton records the exception's runtime type handle. Static creation and reflection methods
 * take that metaclass as Self and forward it to ExceptionHelper or TObjectHelper, while instance
 * methods pass the exception itself. The static constructor forces the TelraVia unit class's type
 * initializer to run before this type is used.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using TelraVia.Units;


namespace TelraVia {
    [Serializable()]
    [TUnitName("TelraVia")]
    public partial class ERawDataException : Exception {
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public partial class MetaClass : TClass
        {
            /// <summary>
            /// This one shared instance is the class reference that callers pass as Self to the
            /// static methods below.
            /// </summary>
            public static MetaClass Instance = new MetaClass();
            public MetaClass()
            {
                // Stores the handle of ERawDataException, not of MetaClass, so this class
                // reference identifies the exception type it stands for; the field itself comes
                // from TClass.
                FInstanceTypeHandle = typeof(ERawDataException).TypeHandle;
            }
        }

        /// <summary>
        /// Self is the class reference handed on to ExceptionHelper, and the result comes back
        /// typed only as Exception, so callers must cast it to reach ERawDataException members.
        /// </summary>
        public static Exception CreateFmt(MetaClass Self, [In()] string Msg, [In()] params object[] Args) {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }
        
        public static Exception CreateHelp(MetaClass Self, [In()] string Msg, int AHelpContext) {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }
        
        public static Exception CreateFmtHelp(MetaClass Self, [In()] string Msg, [In()] object[] Args, int AHelpContext) {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }
        
        public static Exception CreateRes(MetaClass Self, [In()] string Msg) {
            return ExceptionHelper.CreateRes(Self, Msg);
        }
        
        public static Exception CreateResFmt(MetaClass Self, [In()] string Msg, [In()] params object[] Args) {
            return ExceptionHelper.CreateResFmt(Self, Msg, Args);
        }
        
        /// <summary>
        /// Instance members pass this object, unlike the class-level static members, which take a
        /// MetaClass instead.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        public TClass ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        public static string ClassName(MetaClass Self) {
            return TObjectHelper.ClassName(Self);
        }
        
        public static bool ClassNameIs(MetaClass Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        public static TClass ClassParent(MetaClass Self) {
            return TObjectHelper.ClassParent(Self);
        }
        
        public static Type ClassInfo(MetaClass Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        
        public static bool InheritsFrom(MetaClass Self, TClass AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        public static MemberInfo MethodAddress(MetaClass Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        public static string MethodName(MetaClass Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Runs once before first use of this type, so the TelraVia unit class's initializer
        /// finishes before any member here executes.
        /// </summary>
        static ERawDataException() {
            // Ensure type initialization took place.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TelraVia.Units.TelraVia).TypeHandle);
        }
        
        /// <summary>
        /// Each constructor passes its arguments straight to Exception and sets no help context.
        /// </summary>
        public ERawDataException() : 
                base() {
        }
        
        public ERawDataException(string message) : 
                base(message) {
        }
        
        public ERawDataException(string message, Exception innerException) : 
                base(message, innerException) {
        }
    }
}
