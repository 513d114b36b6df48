namespace PCLoggerFactory
{
    using Borland.Delphi.System;
    using Borland.Delphi;
    using System;
    using System.Runtime.InteropServices;
    using Borland.Vcl;

    [TUnitName("PCLoggerFactory")] // Borland.Delphi.TUnitNameAttribute
    public partial class TPCLoggerSingleton  :IDisposable 
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : Borland.Delphi.__na21253d601aa31a4612b438b 
        {
            public MetaClass() 
            {
                // Ties this metaclass to TPCLoggerSingleton's type.
                this.FInstanceTypeHandle = typeof(TPCLoggerSingleton).TypeHandle;
            }
            
            static MetaClass() 
            {
                MetaClass.e = new TPCLoggerSingleton.MetaClass();
                // Forces TPCLoggerSingleton's static constructor to run now, so its class-level
                // setup happens before the metaclass is used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPCLoggerSingleton).TypeHandle);
            }
            
            protected internal virtual object CreateInstance([In()] string sFolderName) 
            {
                object i;
                // Every call constructs a new object for the given folder; nothing here reuses an
                // earlier instance.
                i = new TPCLoggerSingleton(sFolderName);
                return i;
            }
            
        
        }

    }

}
