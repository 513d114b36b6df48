/*
 * Initializes the units SessionDocument depends on, in a fixed order, whenever its static
 * constructor runs; calling the empty Initialize from outside sets this off. Unlike the other
 * units, it declares no nested type list.
 */
using LRTypes.Units;
using SessionMgr.Units;
using Borland.Delphi.Units;
using LraChart.Units;
using LraResult.Units;
using LraConstants.Units;
using Lra_Functions.Units;
using Borland.Vcl.Units;
using System;

namespace SessionDocument.Units
{
    public sealed class SessionDocument
    {
        
        /// <summary>
        /// Empty. A call from outside matters only because it makes the static constructor run
        /// first.
        /// </summary>
        public static void Initialize()
        {
        }
        
        static SessionDocument()
        {
            // Names this class during its own initialization, so the call returns at once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SessionDocument).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
            // LraResult's initializer runs SessionMgr, SysUtils, Math, Lra_Functions and others,
            // so the later calls for those units return at once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SessionMgr.Units.SessionMgr).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            // Runs after all eleven listed units are initialized.
            Initialize();
        }
    }
}
