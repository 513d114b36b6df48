/*
 * Declares a private holder field for TStandardDCW. The static constructor calls
 * EnsureStandardLoaded, which is empty, so a call only triggers type initialization.
 */
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using WeifenLuo.WinFormsUI.Docking;
using DockContentWrapper.Units;

namespace StandardDCW.Units
{
	public sealed class StandardDCW
	{
		public static void EnsureStandardLoaded()
		{
		}

		private static class StandardHolder
		{
			private static TStandardDCW TStandardDCW;
		}

		static StandardDCW()
		{
			EnsureStandardLoaded();
		}

	}
}
