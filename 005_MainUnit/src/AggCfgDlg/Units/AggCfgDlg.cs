/*
 * Declares an empty static initialization method and a private nested holder class that keeps one
 * private static field of type TAggConfigDlg.
 */
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using LraBaseForm.Units;
using LRTypes.Units;
using Lra_Functions.Units;
using LraConstants.Units;
using LraHelpDefs.Units;

namespace AggCfgDlg.Units
{
	public sealed class AggCfgDlg
	{
		public static void InitializeAggConfig()
		{
		}

		private static class AggConfigHolder
		{
			private static TAggConfigDlg TAggConfigDlg;
		}
	}
}
