/*
 * Declares a private holder field for TSimpleProgressForm and a static constructor that calls
 * EnsureUnitsLoaded. The method body is empty, so a call only triggers this class's one-time
 * static initialization.
 */
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using LraBaseForm.Units;
using Lra_Functions.Units;
using LraConstants.Units;
using Lra_ComFunctions.Units;

namespace LRASimpleProgressForm.Units
{
	public sealed class LRASimpleProgressForm
	{
		public static void EnsureUnitsLoaded()
		{
		}

		private static class ProgressFormHolder
		{
			private static TSimpleProgressForm TSimpleProgressForm;
		}

		static LRASimpleProgressForm()
		{
			EnsureUnitsLoaded();
		}

	}
}
