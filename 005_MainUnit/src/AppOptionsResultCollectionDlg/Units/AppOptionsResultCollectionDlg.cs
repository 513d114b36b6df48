/*
 * Declares an empty static InitializeResultCollection method and a private holder for one
 * TfrmAppOptionsResultCollection field, and it imports both AggCfgDlg.Units and
 * AppOptionsDlg.Units, while AppOptionsDlg.Units imports this unit in return.
 */
using System.Windows.Forms;
using Borland.Vcl;
using MyIniFiles.Units;
using PCLoggerFactory.Units;
using LraBaseForm.Units;
using LraConstants.Units;
using LraTime.Units;
using AggCfgDlg.Units;
using AppOptionsDlg.Units;
using Lra_Functions.Units;
using LRTypes.Units;
using Borland.Vcl.Units;
using Borland.Delphi.Units;

namespace AppOptionsResultCollectionDlg.Units
{
	public sealed class AppOptionsResultCollectionDlg
	{
		public static void InitializeResultCollection()
		{
		}

		private static class ResultCollectionHolder
		{
			private static TfrmAppOptionsResultCollection TfrmAppOptionsResultCollection;
		}
	}
}
