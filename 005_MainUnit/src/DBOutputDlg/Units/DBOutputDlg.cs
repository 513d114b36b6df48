/*
 * Declares an empty static InitializeDbOutput method and a private nested holder that keeps one
 * TDBTestDlg field.
 */
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using LraBaseForm.Units;

namespace DBOutputDlg.Units
{
	public sealed class DBOutputDlg
	{
		public static void InitializeDbOutput()
		{
		}

		private static class DbOutputHolder
		{
			private static TDBTestDlg TDBTestDlg;
		}
	}
}
