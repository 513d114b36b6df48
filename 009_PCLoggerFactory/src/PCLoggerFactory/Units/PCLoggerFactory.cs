/*
 * Holds the shared logger instance and the lock used to create it. The static constructor runs the
 * class constructors of the units it depends on, passes Finalization as a finalize handler, then
 * calls Init to set both fields.
 */
namespace PCLoggerFactory.Units
{
	public sealed class PCLoggerFactory
	{
		internal static TPCLoggerSingleton gpLogger;

		internal static object gSynchCreateInstance;


        static PCLoggerFactory()
        {
            // Static Constructor Invocation
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PCLoggerFactory).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
			Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi._FinalizeHandler(Finalization));
			Init();
        }


        /// <summary>
        /// Frees the shared logger through FreeAndNil on an object local and writes the result back
        /// into gpLogger.
        /// </summary>
        public static void Finalization()
        {
			object o = gpLogger;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref o);
			gpLogger = (TPCLoggerSingleton)o;
        }

		public static void Init()
		{
			PCLoggerFactory.gpLogger = null;
			// The lock object must exist before any GetInstance call, because GetInstance locks on
			// it.
			gSynchCreateInstance = new object();
		}

    }
}
