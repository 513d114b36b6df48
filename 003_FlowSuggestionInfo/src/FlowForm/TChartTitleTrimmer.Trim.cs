using System;
using Borland.Delphi;

namespace FlowForm
{
	/// <summary>
	/// Shortens a chart title to the width of its chart.
	/// </summary>
	public partial class TChartTitleTrimmer
	{
		public enum TTrimStyle
		{
			Default
		}

		/// <summary>
		/// Cuts Title (ending it with "...") until it fits the chart's width in the default font;
		/// true when it had to be cut.
		/// </summary>
		public static bool SetChartTitleTrimmed(TTrimStyle Style, ref string Title, Chart.TChart Chart)
		{
			const string Ellipsis = "...";
			System.Drawing.Font Font = System.Drawing.SystemFonts.DefaultFont;
			int MaxWidth = Chart.Width;
			if (string.IsNullOrEmpty(Title) || MaxWidth <= 0 || System.Windows.Forms.TextRenderer.MeasureText(Title, Font).Width <= MaxWidth)
				return false;
			string Text = Title;
			while (Text.Length > 0 && System.Windows.Forms.TextRenderer.MeasureText(Text + Ellipsis, Font).Width > MaxWidth)
				Text = Text.Substring(0, Text.Length - 1);
			Title = Text + Ellipsis;
			return true;
		}
	}
}
