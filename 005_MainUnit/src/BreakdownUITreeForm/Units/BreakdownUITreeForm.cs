/*
 * Declares a private holder field of type TBreakdownUITreeForm and a static constructor that calls
 * EnsureTreeLoaded, so the class does its only work at type initialization.
 */
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using LraBaseForm.Units;
using LRView.Units;
using LraConstants.Units;
using TreeViewFix.Units;

namespace BreakdownUITreeForm.Units
{
	public sealed class BreakdownUITreeForm
	{
		/// <summary>
		/// The body is empty, so calling it only makes sure the static constructor has run.
		/// </summary>
		public static void EnsureTreeLoaded()
		{
		}

		private static class BreakdownHolder
		{
			private static TBreakdownUITreeForm TBreakdownUITreeForm;
		}

		static BreakdownUITreeForm()
		{
			EnsureTreeLoaded();
		}

	}
}
