/*
 * Holds resource key constants and the shared main form reference, and runs the DBCS system UI
 * setup from its static constructor.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace MainUnit.Units
{
	public static class MainUnit
	{
		[TResourceKeyString]
		public const string FormatStr = "MainUnit:TMainForm.CreateView:FormatStr";
		[TResourceKeyString]
		public const string URL_BEST_PRACTICES = "MainUnit:TMainForm.miBestPracticesClick:URL_BEST_PRACTICES";

		public static TMainForm MainForm;

		/// <summary>
		/// Runs on first static field or method access; const reads are inlined and do not trigger
		/// it.
		/// </summary>
		static MainUnit()
		{
			Initialize();
		}

		public static void Initialize()
		{
			Lra_Functions.Units.Lra_Functions.init_dbcs_system_ui();
		}
	}
}
