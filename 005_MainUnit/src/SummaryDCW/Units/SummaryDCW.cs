/*
 * Declares a private holder field for TSummaryDCW. The static constructor calls
 * EnsureSummaryLoaded, which is empty, so a call only triggers type initialization.
 */
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using WeifenLuo.WinFormsUI.Docking;
using DockContentWrapper.Units;

namespace SummaryDCW.Units
{
	public sealed class SummaryDCW
	{
		public static void EnsureSummaryLoaded()
		{
		}

		private static class SummaryHolder
		{
			private static TSummaryDCW TSummaryDCW;
		}

		static SummaryDCW()
		{
			EnsureSummaryLoaded();
		}

	}
}
