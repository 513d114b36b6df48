namespace uReportItemsFormFactory
{
	using System;
	using System.Runtime.CompilerServices;

	[Borland.Delphi.TUnitNameAttribute("uReportItemsFormFactory")]
	public class EReportItemsFormFactory : System.Exception
	{
		/// <summary>
		/// Runs the static constructor of the unit class first, so the unit is initialised before
		/// this exception is used.
		/// </summary>
		static EReportItemsFormFactory()
		{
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
