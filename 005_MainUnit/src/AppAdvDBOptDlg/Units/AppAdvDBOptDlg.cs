/*
 * Pairs an empty static InitializeAdvDbOptions method with a private nested holder whose single
 * private static field has type TfrmAdvDBOptDlg.
 */
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using LRTypes.Units;
using LraBaseForm.Units;
using LraConstants.Units;
using LraHelpDefs.Units;

namespace AppAdvDBOptDlg.Units
{
	public sealed class AppAdvDBOptDlg
	{
		public static void InitializeAdvDbOptions()
		{
		}

		private static class AdvDbOptionsHolder
		{
			private static TfrmAdvDBOptDlg TfrmAdvDBOptDlg;
		}
	}
}
