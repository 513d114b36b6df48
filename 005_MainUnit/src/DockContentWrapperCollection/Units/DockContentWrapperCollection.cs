/*
 * Holds a private field of type TDockContentWrapperCollection in a nested class. The static
 * constructor calls EnsureCollectionLoaded, whose empty body means a call only triggers type
 * initialization.
 */
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using DockContentWrapper.Units;

namespace DockContentWrapperCollection.Units
{
	public sealed class DockContentWrapperCollection
	{
		public static void EnsureCollectionLoaded()
		{
		}

		private static class DockCollectionHolder
		{
			private static TDockContentWrapperCollection TDockContentWrapperCollection;
		}

		static DockContentWrapperCollection()
		{
			EnsureCollectionLoaded();
		}

	}
}
