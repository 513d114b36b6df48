/*
 * Declares an empty static InitializeCompDb method and a private nested holder that keeps one
 * TLraCompDbDlg field.
 */
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using LraBaseForm.Units;
using LraResult.Units;

namespace CompDbDlg.Units
{
	public sealed class CompDbDlg
	{
		public static void InitializeCompDb()
		{
		}

		private static class CompDbHolder
		{
			private static TLraCompDbDlg TLraCompDbDlg;
		}
	}
}
