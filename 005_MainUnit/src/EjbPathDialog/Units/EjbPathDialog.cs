/*
 * Keeps private holder fields for TPathObj and TEjbPathDlg. EnsureEjbLoaded has an empty body, so
 * an outside call only forces the static constructor to run, and the constructor's own call to it
 * does nothing.
 */
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using MyIniFiles.Units;
using LraBaseForm.Units;
using Lra_Functions.Units;
using LraConstants.Units;
using LraHelpDefs.Units;
using LraConfigUtils.Units;

namespace EjbPathDialog.Units
{
	public sealed class EjbPathDialog
	{
		public static void EnsureEjbLoaded()
		{
		}

		private static class EjbPathHolder
		{
			private static TPathObj TPathObj;
			private static TEjbPathDlg TEjbPathDlg;
		}

		static EjbPathDialog()
		{
			EnsureEjbLoaded();
		}

	}
}
