/*
 * Exception type for the uReportItemsFormFactory unit, with a class-reference object, that makes
 * sure the unit's static setup has run before the exception is first used.
 */
namespace uReportItemsFormFactory
{
	using System;
	using System.Runtime.CompilerServices;

	[Borland.Delphi.TUnitNameAttribute("uReportItemsFormFactory")]
	public class EReportItemsFormFactory : System.Exception
	{
        /// <summary>Class reference of EReportItemsFormFactory, passed as Self to its class methods.</summary>
        public class TMeta : Borland.Delphi.TClass
        {
            public static readonly TMeta Instance = new TMeta();
            public TMeta()
            {
                // Ties this class reference to the exception's runtime type through its type
                // handle.
                this.FInstanceTypeHandle = typeof(EReportItemsFormFactory).TypeHandle;
            }
        }
		static EReportItemsFormFactory()
		{
			// Runs the static initializer of the Units.uReportItemsFormFactory class if it has not
			// already run.
			RuntimeHelpers.RunClassConstructor(typeof(global::uReportItemsFormFactory.Units.uReportItemsFormFactory).TypeHandle);
		}

		public EReportItemsFormFactory()
		{
		}

		public EReportItemsFormFactory(string message) : base(message)
		{
		}

		public EReportItemsFormFactory(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
