// Replaces the Stimulsoft Reports.Net viewer (Stimulsoft.Report.Viewer): a control that shows the
// rendered pages of a report as text, one page after another.
using System;
using System.Text;
using System.Windows.Forms;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Viewer
{
	public enum StiPageViewMode { SinglePage, Continuous, MultiplePages }

	public class StiViewerControl : UserControl
	{
		readonly TextBox FText = new TextBox();
		StiReport FReport;
		public StiPageViewMode PageViewMode = StiPageViewMode.Continuous;

		public StiViewerControl()
		{
			FText.Multiline = true;
			FText.ReadOnly = true;
			FText.ScrollBars = ScrollBars.Both;
			FText.Dock = DockStyle.Fill;
			Controls.Add(FText);
		}
		public StiReport Report
		{
			get { return FReport; }
			set
			{
				FReport = value;
				FText.Text = FReport == null ? "" : PagesText(FReport);
			}
		}
		/// <summary>The text of the rendered pages: texts as lines, tables as tab-separated rows, images as their size.</summary>
		public static string PagesText(StiReport aReport)
		{
			StringBuilder sb = new StringBuilder();
			for (int p = 0; p < aReport.RenderedPages.Count; p++)
			{
				if (p > 0)
					sb.AppendLine(new string('-', 40));
				foreach (StiComponent c in aReport.RenderedPages[p].Components)
				{
					if (c is StiText)
						sb.AppendLine(((StiText)c).Text);
					else if (c is StiTable)
						foreach (string[] r in ((StiTable)c).Rows)
							sb.AppendLine(string.Join("\t", r));
					else if (c is StiImage)
						sb.AppendLine(string.Format("[{0} x {1}]", ((StiImage)c).Width, ((StiImage)c).Height));
				}
			}
			return sb.ToString();
		}
	}
}
