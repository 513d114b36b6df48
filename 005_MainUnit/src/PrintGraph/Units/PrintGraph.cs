/*
 * Defines page-layout constants for printed graphs in portrait and landscape variants, together
 * with a holder field for TPrintGraph and an empty load hook called from the static constructor.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using LraChart.Units;
using LraConstants.Units;
using MyIniFiles.Units;
using Lra_Functions.Units;
using LRView.Units;
using Workarounds.Units;
using LRHTMLView.Units;
using LogUtils.Units;
using LraChartData.Units;
using LraSeries.Units;

namespace PrintGraph.Units
{
	public sealed class PrintGraph
	{
		public static void EnsureGraphLoaded()
		{
		}


		public const byte STARTING_VERT_OFFSET = (byte)(0);
		/// <summary>
		/// The portrait size keeps a 2:1 ratio (740/370), while the landscape pair at 930x420 comes
		/// to about 2.2:1.
		/// </summary>
		public const ushort DEFAULT_GRAPH_WIDTH = (ushort)(740);
		public const ushort DEFAULT_GRAPH_HEIGHT = (ushort)(370);
		public const ushort DEFAULT_MAX_PRINT_OFFSET = (ushort)(6100);
		/// <summary>
		/// Typed as byte, so this limit and its landscape counterpart can be at most 255.
		/// </summary>
		public const byte DEFAULT_MAX_LETTERS_IN_LINE = (byte)(100);
		public const ushort DEFAULT_GRAPH_WIDTH_LANDSCAPE = (ushort)(930);
		public const ushort DEFAULT_GRAPH_HEIGHT_LANDSCAPE = (ushort)(420);
		/// <summary>
		/// Landscape lowers the maximum print offset from 6100 to 4400 and raises letters per line
		/// from 100 to 140.
		/// </summary>
		public const ushort DEFAULT_MAX_PRINT_OFFSET_LANDSCAPE = (ushort)(4400);
		public const byte DEFAULT_MAX_LETTERS_IN_LINE_LANDSCAPE = (byte)(140);

		private static class PrintGraphHolder
		{
			private static TPrintGraph TPrintGraph;
		}

		static PrintGraph()
		{
			EnsureGraphLoaded();
		}

	}
}
