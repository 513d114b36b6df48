/*
 * Pairs TTimeRangeSuggestorHandler with a metaclass that exists as one static Instance; creating
 * that instance also forces the handler's class constructor to run, and Create makes handlers
 * through the parameterless constructor.
 */
namespace TimeRangeSuggestorHandler {
    using System;

    using System.Runtime.CompilerServices;

    using System.Runtime.InteropServices;

    using Borland.Delphi;


    using LraProgress;

    

    
    /// <summary>
    ///* Contains TTimeRangeSuggestorHandler class.</summary>
    /// <remarks>Implements
    ///    LraProgress.IExposesProgress</remarks>
    [TUnitName("TimeRangeSuggestorHandler")]
    public partial class TTimeRangeSuggestorHandler : IExposesProgress {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class __ClassType : TClass {
            public static __ClassType Instance;

            public __ClassType() {
                FInstanceTypeHandle = typeof(TTimeRangeSuggestorHandler).TypeHandle;
            }

            static __ClassType() {
                // Instance is assigned before the handler's class constructor runs, so code in
                // that constructor can already read it.
                Instance = new __ClassType();
                RuntimeHelpers.RunClassConstructor(typeof(TTimeRangeSuggestorHandler).TypeHandle);
            }

            public virtual Object Create() {
                // Uses the handler's parameterless constructor; no arguments reach it.
                TTimeRangeSuggestorHandler result = new TTimeRangeSuggestorHandler();
                return result;
            }
        }
    }

} // namespace TimeRangeSuggestorHandler
