/*
 * Declares an empty static InitializeAppOptions method and a private nested holder with one
 * private static TAppOptionDlg field, and its using list brings in the web page breakdown,
 * database, result collection and general option units declared alongside it.
 */
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using LraBaseForm.Units;
using LraConstants.Units;
using LraResult.Units;
using LRTypes.Units;
using AppOptionsWebPageBreakdownDlg.Units;
using AppOptionsDatabaseDlg.Units;
using AppOptionsResultCollectionDlg.Units;
using AppOptionsGeneralDlg.Units;
using FlowAdvancedForm.Units;
using FlowSettings.Units;
using Lra_Functions.Units;
using LraHelpDefs.Units;

namespace AppOptionsDlg.Units
{
	public sealed class AppOptionsDlg
	{
		public static void InitializeAppOptions()
		{
		}

		private static class AppOptionsHolder
		{
			private static TAppOptionDlg TAppOptionDlg;
		}
	}
}
