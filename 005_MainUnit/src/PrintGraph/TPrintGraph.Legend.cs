namespace PrintGraph
{
	public partial class TPrintGraph
	{
		/// <summary>
		/// Written from its caller (Print): prints the graph's legend under the image, one line a
		/// legend row with its columns (header first), in the 10pt text of the other sections.
		/// </summary>
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}

		protected internal void PrintLegend()
		{
			LraChartData.TLra_ChartData ChartData = ((LRView.TLra_ChartView)m_TabView).GetChartDocument().GetChartDataObject();
			Borland.Vcl.Units.Printers.Printer().Canvas.Font.Name = "Arial";
			Borland.Vcl.Units.Printers.Printer().Canvas.Font.Size = 10;
			Borland.Vcl.Units.Printers.Printer().Canvas.Font.Style = default(Borland.Vcl.TFontStyles);
			for (int s = 0; s <= ChartData.SeriesInfoCount - 1; s++)
			{
				LraSeries.TLra_SeriesInfo Info = ChartData[s];
				if (Info.LegendNumOfColumns == 0) Info.CreateLegendMatrix();
				string Line = "";
				for (int c = 0; c <= Info.LegendNumOfColumns - 1; c++) Line = Line + Info.GetColumnHeader(c) + "  ";
				SafeTextOut(50, m_Offset, Line);
				m_Offset = m_Offset + 96;
				for (int r = 0; r <= Info.LegendNumOfRows - 1; r++)
				{
					Line = "";
					for (int c = 0; c <= Info.LegendNumOfColumns - 1; c++) Line = Line + Info.GetMatrixValue(r, c) + "  ";
					SafeTextOut(50, m_Offset, Line);
					m_Offset = m_Offset + 96;
				}
			}
		}
	}
}
