/*
 * Offers an empty static InitializeGeneralOptions method and a private nested holder class with
 * one private static field of type TfrmAppOptionsGeneral.
 */
using Borland.Vcl;
using MyIniFiles.Units;
using LraBaseForm.Units;
using LraConstants.Units;
using Lra_Functions.Units;
using LRTypes.Units;
using Borland.Vcl.Units;
using Borland.Delphi.Units;

namespace AppOptionsGeneralDlg.Units
{
	public sealed class AppOptionsGeneralDlg
	{
		public static void InitializeGeneralOptions()
		{
		}

		private static class GeneralOptionsHolder
		{
			private static TfrmAppOptionsGeneral TfrmAppOptionsGeneral;
		}
	}
}
