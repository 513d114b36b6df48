/*
 * Holds an empty static InitializeWebPageBreakdown method and a private nested holder class whose
 * one private static field has type TfrmAppOptionsWebPageBreakdown.
 */
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using LRTypes.Units;
using LraBaseForm.Units;
using LraConstants.Units;

namespace AppOptionsWebPageBreakdownDlg.Units
{
	public sealed class AppOptionsWebPageBreakdownDlg
	{
		public static void InitializeWebPageBreakdown()
		{
		}

		private static class WebPageBreakdownHolder
		{
			private static TfrmAppOptionsWebPageBreakdown TfrmAppOptionsWebPageBreakdown;
		}
	}
}
