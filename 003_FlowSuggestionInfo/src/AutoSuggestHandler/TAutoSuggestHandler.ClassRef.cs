/*
 * Gives TAutoSuggestHandler a metaclass object, __ClassType, derived from the Borland.Delphi
 * TClass, so code can hold the type as a value and build handlers through it.
 */
namespace AutoSuggestHandler {
    using System;

    using System.Runtime.CompilerServices;

    using System.Runtime.InteropServices;

    using Borland.Delphi;


    using TimeRangeSuggestorInf;

    using LraProgress;

    

    
    /// <summary>
    ///* Contains TAutoSuggestHandler class.</summary>
    /// <remarks>Implements
    ///    TimeRangeSuggestorInf.ITimeRangeSuggestor</remarks>
    [TUnitName("AutoSuggestHandler")]
    public partial class TAutoSuggestHandler : ITimeRangeSuggestor, IExposesProgress {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class __ClassType : TClass {
            /// <summary>
            /// Single shared metaclass object, set once by the static constructor below.
            /// </summary>
            public static __ClassType Instance;

            public __ClassType() {
                FInstanceTypeHandle = typeof(TAutoSuggestHandler).TypeHandle;
            }

            static __ClassType() {
                Instance = new __ClassType();
                // Runs the handler's own static initialisation after Instance exists; the runtime
                // skips it if that type's class constructor already ran.
                RuntimeHelpers.RunClassConstructor(typeof(TAutoSuggestHandler).TypeHandle);
            }

            public virtual Object Create() {
                TAutoSuggestHandler result = new TAutoSuggestHandler();
                return result;
            }
        }
    }

} // namespace AutoSuggestHandler
