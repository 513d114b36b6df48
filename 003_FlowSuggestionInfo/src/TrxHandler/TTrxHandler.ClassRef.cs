/*
 * Gives TTrxHandler a metaclass, __ClassType, whose single static Instance stands for the type and
 * whose Create returns a new handler.
 */
namespace TrxHandler {
    using System;

    using System.Runtime.CompilerServices;

    using System.Runtime.InteropServices;

    using Borland.Delphi;


    

    
    /// <summary>
    ///* Contains TTrxHandler class.</summary>
    [TUnitName("TrxHandler")]
    public partial class TTrxHandler {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class __ClassType : TClass {
            public static __ClassType Instance;

            public __ClassType() {
                // Links the inherited FInstanceTypeHandle to TTrxHandler, matching the type that
                // Create builds.
                FInstanceTypeHandle = typeof(TTrxHandler).TypeHandle;
            }

            static __ClassType() {
                Instance = new __ClassType();
                // Makes sure TTrxHandler's static setup has happened once the metaclass is usable.
                RuntimeHelpers.RunClassConstructor(typeof(TTrxHandler).TypeHandle);
            }

            public virtual Object Create() {
                TTrxHandler result = new TTrxHandler();
                return result;
            }
        }
    }

} // namespace TrxHandler
