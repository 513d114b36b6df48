/*
 * Exposes one shared static TPrintConfiguration field next to a private holder of the same type,
 * and calls the empty EnsureConfigLoaded from the static constructor.
 */
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using LraBaseForm.Units;
using LRView.Units;
using LraHelpDefs.Units;

namespace PrintConfig.Units
{
	public sealed class PrintConfig
	{
		public static void EnsureConfigLoaded()
		{
		}

		private static class PrintConfigHolder
		{
			private static TPrintConfiguration TPrintConfiguration;
		}

		/// <summary>
		/// Nothing in this class assigns it, so it keeps the type's default value until other code
		/// sets it.
		/// </summary>
		public static TPrintConfiguration PrintConfiguration;

		static PrintConfig()
		{
			EnsureConfigLoaded();
		}

	}
}
