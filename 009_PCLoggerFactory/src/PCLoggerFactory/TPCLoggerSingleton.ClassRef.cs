/*
 * Supplies a Delphi-style class reference for TPCLoggerSingleton: one shared MetaClass instance,
 * tied to the type's handle through its TClass base, whose CreateInstance builds a logger for a
 * given folder name and returns it as object.
 */
namespace PCLoggerFactory
{
    using Borland.Delphi;
    using System;
    using System.Runtime.InteropServices;
    using Borland.Vcl;

    public partial class TPCLoggerSingleton  :IDisposable 
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : Borland.Delphi.TClass 
        {
            public static MetaClass Instance;

            public MetaClass() 
            {
                this.FInstanceTypeHandle = typeof(TPCLoggerSingleton).TypeHandle;
            }
            
            static MetaClass() 
            {
                MetaClass.Instance = new TPCLoggerSingleton.MetaClass();
                // Forces TPCLoggerSingleton's static constructor to run now, so its static state
                // is set up before the metaclass is used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPCLoggerSingleton).TypeHandle);
            }
            
            protected internal virtual object CreateInstance([In()] string sFolderName) 
            {
                object i;
                i = new TPCLoggerSingleton(sFolderName);
                return i;
            }
            
        
        }

    }

}
