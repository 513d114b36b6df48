/*
 * Supplies TFindingsUIHandler with a TClass-derived metaclass whose shared Instance records the
 * handler's type handle and whose Create builds a fresh handler.
 */
namespace FindingsUIHandler {
    using System;

    using System.Runtime.CompilerServices;

    using System.Runtime.InteropServices;

    using Borland.Delphi;


    

    
    /// <summary>
    ///* Contains TFindingsUIHandler class.</summary>
    [TUnitName("FindingsUIHandler")]
    public partial class TFindingsUIHandler {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class __ClassType : TClass {
            public static __ClassType Instance;

            public __ClassType() {
                // Ties this metaclass to TFindingsUIHandler by storing its runtime type handle in
                // the inherited field.
                FInstanceTypeHandle = typeof(TFindingsUIHandler).TypeHandle;
            }

            static __ClassType() {
                Instance = new __ClassType();
                RuntimeHelpers.RunClassConstructor(typeof(TFindingsUIHandler).TypeHandle);
            }

            /// <summary>
            /// Virtual, so a derived metaclass can return another object; this one returns a new
            /// handler typed as Object.
            /// </summary>
            public virtual Object Create() {
                TFindingsUIHandler result = new TFindingsUIHandler();
                return result;
            }
        }
    }

} // namespace FindingsUIHandler
