/*
 * Prints one tab view to the VCL printer. The constructor sets layout limits for the printer's
 * orientation, and GeneralSettings.txt in the data directory can override them. Print dispatches
 * by view type: HTML views print themselves, while other views with data print their image, then a
 * legend, then the details and user notes of a chart document. m_Offset is the shared vertical
 * cursor in printer units. Each step writes at m_Offset and then advances it, so the steps must
 * run in this order. SafeTextOut starts a new page and resets the cursor once a line would fall
 * past m_MaxPrintOffset. Exceptions raised while printing are logged, not rethrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Delphi.Units;
namespace PrintGraph
{
	[TUnitName("PrintGraph")]
	public partial class TPrintGraph
	{
		/// <summary>
		/// Vertical position for the next output, in printer units. It is reset to 0 on each new
		/// page.
		/// </summary>
		protected internal int m_Offset;
		protected internal bool m_GraphDetails;
		protected internal bool m_UseNotes;
		protected internal LRView.TLra_TabView m_TabView;
		/// <summary>
		/// Pixel size requested for the view's bitmap, not its printed size.
		/// </summary>
		protected internal int m_GraphWidth;
		protected internal int m_GraphHeight;
		/// <summary>
		/// Largest vertical offset at which text may still be printed on the current page.
		/// </summary>
		protected internal int m_MaxPrintOffset;
		/// <summary>
		/// Maximum characters per wrapped text line in DivideLongLines.
		/// </summary>
		protected internal int m_MaxLettersInLine;
		/// <summary>
		/// Prints the title at the top, then stretches the bitmap across the page width minus 80
		/// units on each side, keeping its aspect ratio. For example, with PageWidth 4960 and a
		/// 740x370 bitmap, PrintWidth is 4800 and PrintHeight is 2400. The image is drawn from y =
		/// 368 to 2768, and m_Offset ends at 288 + 2400 + 96 = 2784. The image is drawn directly,
		/// so it never triggers a page break.
		/// </summary>
		protected internal void PrintImg()
		{
			Borland.Vcl.TBitmap TempBitMap = null;
			int PrintWidth = 0, PrintHeight = 0;
			string GraphTitle = "";
			Borland.Vcl.TRect R = new Borland.Vcl.TRect();

			if (m_TabView.HasData())
			{
				GraphTitle = m_TabView.GetTabTitle();
				TempBitMap = m_TabView.GetImgAsBitMap(null, m_GraphWidth, m_GraphHeight);

				try
				{
					Borland.Vcl.Units.Printers.Printer().Canvas.Font.Name = "Arial";
					Borland.Vcl.Units.Printers.Printer().Canvas.Font.Size = 16;
					Borland.Vcl.Units.Printers.Printer().Canvas.Font.Style = Borland.Vcl.TFontStyles.fsBold | Borland.Vcl.TFontStyles.fsItalic;
					Borland.Vcl.Units.Printers.Printer().Canvas.TextOut(1, 1, GraphTitle);
					// Starts the cursor below the 16-point title line.
					m_Offset = 240 + 48;
					
					PrintWidth = (int)(Borland.Vcl.Units.Printers.Printer().PageWidth - 80 - 80);
					PrintHeight = (int)System.Math.Round((double)(TempBitMap.Height * PrintWidth) / (double)TempBitMap.Width);
					R.Left = 80;
					R.Top = m_Offset+80;
					R.Right = PrintWidth + 80;
					R.Bottom = PrintHeight + R.Top;
					Borland.Vcl.Units.Printers.Printer().Canvas.StretchDraw(R, TempBitMap);
					m_Offset += (int)(PrintHeight + 96);
				}
				finally
				{
					TempBitMap.Free();
				}
			}
		}
		
		protected internal void PrintGraphDetails()
		{
			int i;
			int upper;
			// The cast assumes a chart view; Print calls this only when HasChartDocument is true.
			LraChart.TLra_Chart TempChart = ( (LRView.TLra_ChartView)m_TabView).GetChartDocument();
			var GraphDescription = TempChart.GetDescription();
			var Details = new Borland.Vcl.TStringList() { };
			var TheCanvas = Borland.Vcl.Units.Printers.Printer().Canvas;
			TheCanvas.Font.Pitch = Borland.Vcl.TFontPitch.fpFixed;
			TheCanvas.Font.Name = "Arial";
			TheCanvas.Font.Size = 14;
			TheCanvas.Font.Style = Borland.Vcl.TFontStyles.fsBold;

			// -------------------------------------------------------------------
			SafeTextOut(0, m_Offset, "Graph Details: ");
			// Leaves room below the 14-point heading before the 10-point text.
			m_Offset = m_Offset+192;

			// Print out the graph description
			// -------------------------------
			var TheCanvas_1 = Borland.Vcl.Units.Printers.Printer().Canvas;
			TheCanvas_1.Font.Name = "Arial";
			TheCanvas_1.Font.Size = 10;
			TheCanvas_1.Font.Style = default(Borland.Vcl.TFontStyles);
			// Section type 0 makes wrapped description lines indent under the text after the
			// label.
			DivideLongLines("Description: " + GraphDescription, 0);
			
			// -------------------------------------------------------------------

			// Convert and print out the graph
			// name/description/axes stuff
			// -------------------------------
			try
			{
			TempChart.GetChartDataObject().GetDetails(ref Details);

			RemoveNonPrintableCharacters(Details);
			for(i=0,upper=((Details as Borland.Vcl.TStringList)).Count-1;i<=upper;i++)
			{
				// An empty detail line is printed as a single space, and the cursor still moves
				// down one line.
				if(!string.IsNullOrEmpty(((Details as Borland.Vcl.TStringList)).get_Strings(i)))
				 SafeTextOut(50,m_Offset,((Details as Borland.Vcl.TStringList)).get_Strings(i));
				else
				 SafeTextOut(50,m_Offset," ");
				m_Offset = m_Offset + 96;
			}
			}
			finally
			{
				Details.Free();
			}
			// -------------------------------------------------------------------
		}

		protected internal void PrintUseNotes()
		{
			Borland.Vcl.TStringList UserNotes;
			int i;
			int upper;
			var TempCanvas = default(Borland.Vcl.TCanvas);
			LraChart.TLra_Chart TempChart = ( (LRView.TLra_ChartView)m_TabView).GetChartDocument();
			UserNotes = new Borland.Vcl.TStringList();
			try
			{
				// The early return still runs the finally block, which frees UserNotes.
				if(TempChart.GetUserNotes==null)
				{
				  return;
				}
				UserNotes.Assign(TempChart.GetUserNotes);
				TempCanvas = Borland.Vcl.Units.Printers.Printer().Canvas;
				TempCanvas.Font.Name = "Arial";
				TempCanvas.Font.Size = 14;
				TempCanvas.Font.Style = Borland.Vcl.TFontStyles.fsBold;
				// Adds a gap after the preceding output before the Notes heading.
				m_Offset = m_Offset+96;

				SafeTextOut(0, m_Offset, "Notes: ");
				m_Offset = m_Offset+192;
				Borland.Vcl.Units.Printers.Printer().Canvas.Font.Style = default(Borland.Vcl.TFontStyles);
				Borland.Vcl.Units.Printers.Printer().Canvas.Font.Size = 10;
				

				RemoveNonPrintableCharacters(UserNotes);
				
				for(i=0,upper=((UserNotes as Borland.Vcl.TStringList)).Count -1;i<=upper;i++)
				{
				  // Non-empty notes are wrapped with section type 1, so their continuation lines
				  // are not indented.
				  if(!string.IsNullOrEmpty(((UserNotes as Borland.Vcl.TStringList)).get_Strings(i)))
					DivideLongLines(((UserNotes as Borland.Vcl.TStringList)).get_Strings(i),1);
				  else
					SafeTextOut(50,m_Offset," ");
				}
			}
			finally
			{
				UserNotes.Free();
			}
		}

		/// <summary>
		/// Prints LongLine in pieces of at most m_MaxLettersInLine characters, moving the cursor
		/// down 96 units per piece. A cut is moved back to the last space when one is found. For
		/// the description section (SectionType 0), each continuation line is prefixed with spaces
		/// the length of DESCRIPTION_STR, and its allowed width shrinks by the same amount, so the
		/// total line width stays the same. The last piece that fits is still printed before the
		/// loop ends.
		/// </summary>
		protected internal void DivideLongLines(string LongLine, int SectionType)
		{
			int i;
			bool FirstPass;
			int WidthAllowed;
			bool Finished = false;
			bool IsDescriptionSection = SectionType == 0;
			int upper;
			string CutDown;
			string TempS;
			string SpaceS;
			string TempCText;
			FirstPass = true;
			TempCText = LongLine;
			while(! (Finished))
			{
			  WidthAllowed = m_MaxLettersInLine;
			  //**** We need to allow extra for the description
			  if(IsDescriptionSection && !(FirstPass))
			   WidthAllowed = WidthAllowed - LraConstants.Units.LraConstants.DESCRIPTION_STR.Length;

			  CutDown = TempCText;
			  if((CutDown == null ? 0 : CutDown.Length)>WidthAllowed)
			  {
				if(CutDown==null)
				 CutDown = string.Empty;
				if(WidthAllowed>CutDown.Length)
				 CutDown = CutDown.PadRight(WidthAllowed);
				else
				 CutDown = CutDown.Substring(0,WidthAllowed);
					
				// When a space is found, CutDown.Length - TempS.Length + 1 characters are kept.
				// For example, if TempS holds 6 of the 100 characters, 95 are kept.
				TempS = Workarounds.Units.Workarounds.AnsiStrRScan(CutDown, ' ');
				if(TempS!=null)
				 CutDown = CutDown.Substring(0,CutDown.Length-TempS.Length+1);
			  }
			  else
			  {
				 Finished = true;
			  }
			  // If this is not the first pass then we need to put the description in
			  if(IsDescriptionSection && !(FirstPass))
			  {
				SpaceS = "";
				for(i=0,upper=LraConstants.Units.LraConstants.DESCRIPTION_STR.Length-1;i<=upper;i++)
				 SpaceS+=" ";
				CutDown = SpaceS+CutDown;
			  }
			  
			  SafeTextOut(50,m_Offset,CutDown);
			  m_Offset = m_Offset+96;
			  if(!(Finished))
			  {
				// CutDown includes the indent spaces here, so their length is subtracted to get
				// the number of text characters consumed.
				if(IsDescriptionSection && !(FirstPass)) 
				 TempCText=TempCText.Substring(CutDown.Length-LraConstants.Units.LraConstants.DESCRIPTION_STR.Length);
				else
				 TempCText=TempCText.Substring(CutDown.Length);
			  }
			  FirstPass = false;
			}
		}

		
		/// <summary>
		/// The comparison is strict, so an offset equal to m_MaxPrintOffset still prints on the
		/// current page.
		/// </summary>
		protected internal bool OffsetBeyondPage(int inOffset)
		{
			//You can't actually reach MaxPrintOffset on paper as it doesn't
			//go right to the bottom of the page.
			bool Result = new bool();
			Result = inOffset > m_MaxPrintOffset;
			return Result;
		}


		protected internal void StartANewPage()
		{
			Borland.Vcl.Units.Printers.Printer().NewPage();
			m_Offset = 0;
		}
		
		/// <summary>
		/// Negative offsets are clamped to 0. When VertOffset is past the page limit, a new page is
		/// started and the text goes at its top (m_Offset 0). Callers then add their line height to
		/// m_Offset, so output continues on the new page.
		/// </summary>
		protected internal void SafeTextOut(int HorizOffset, int VertOffset, string Text)
		{
			if(HorizOffset<0)
			 HorizOffset=0;
			if(VertOffset<0)
			 VertOffset=0;
			if(OffsetBeyondPage(VertOffset))
			{
			  StartANewPage();
			  Borland.Vcl.Units.Printers.Printer().Canvas.TextOut(HorizOffset, m_Offset, Text);
			}
			else
			 Borland.Vcl.Units.Printers.Printer().Canvas.TextOut(HorizOffset, VertOffset, Text);
		}

		/// <summary>
		/// The HTML view prints itself and receives only the notes flag; m_GraphDetails is not used
		/// on this path.
		/// </summary>
		protected internal void PrintHtmlView()
		{
		  var LLRA_HtmlView = (LRHTMLView.TLra_HtmlView)m_TabView;
		  LLRA_HtmlView.Print(m_UseNotes);
		}

		/// <summary>
		/// Replaces each character below a space, such as a tab or a line break, with a space. The
		/// string length stays the same, so the loop bound stays valid. A null list is ignored.
		/// </summary>
		protected internal void RemoveNonPrintableCharacters(Borland.Vcl.TStringList aList)
		{
			int i;
			int j=0;
			int FLength=0;
			int upper;
			if(aList!=null)
			{
				for(i=0,upper=((aList as Borland.Vcl.TStringList)).Count -1;i<=upper;i++)
				{
				  var entry = ((aList as Borland.Vcl.TStringList)).get_Strings(i);
				  for(j=1,FLength=(entry == null ? 0 : entry.Length);j<=FLength;j++)
				  {
					if(entry[j-1]<' ')
					 entry = entry.Substring(0, j-1) + " " + entry.Substring(j);
				  }
				  ((aList as Borland.Vcl.TStringList)).set_Strings(i,entry);
				}
			}
		}

		#region OO Constructor helper methods----------------
		public TPrintGraph(LRView.TLra_TabView TabView, bool GraphDetails, bool UseNotes)
		{ 

			m_TabView = TabView;
			m_GraphDetails = GraphDetails;
			m_UseNotes = UseNotes;
			m_Offset = 0;
			// Built-in portrait limits are a 740x370 bitmap, an offset limit of 6100, and 100
			// letters per line. Landscape uses 930x420, 4400 and 140.
			if(Borland.Vcl.Units.Printers.Printer().Orientation==Borland.Vcl.TPrinterOrientation.poPortrait)
			{
			  m_GraphWidth = 680+60;
			  m_GraphHeight = 370;
			  m_MaxPrintOffset = 6100;
			  m_MaxLettersInLine = 100;
			}
			else
			{
			  m_GraphWidth = 680 + 250;
			  m_GraphHeight = 420;
			  m_MaxPrintOffset = 4400;
			  m_MaxLettersInLine = 140;
			}

			// Now override with the info stored in GeneralSettings.txt if there is any
			var LPath = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath()+"GeneralSettings.txt";
			// If the file exists, its Print section overrides these values. Any missing key falls
			// back to the same built-in number for the orientation.
			if(Borland.Vcl.Units.SysUtils.FileExists(LPath))
			{
				var LIniFile = new MyIniFiles.TMyMemIniFile(LPath, false);
				try
				{
					if(Borland.Vcl.Units.Printers.Printer().Orientation==Borland.Vcl.TPrinterOrientation.poPortrait)
					{
					  m_GraphWidth = ((Borland.Vcl.TCustomIniFile)(LIniFile)).ReadInteger("Print","GraphWidth",740);
					  m_GraphHeight = ((Borland.Vcl.TCustomIniFile)(LIniFile)).ReadInteger("Print","GraphHeight",370);
					  m_MaxPrintOffset = ((Borland.Vcl.TCustomIniFile)(LIniFile)).ReadInteger("Print","MaxPrintOffset",6100);
					  m_MaxLettersInLine = ((Borland.Vcl.TCustomIniFile)(LIniFile)).ReadInteger("Print","MaxLettersInLine",100);
					}
					else
					{
					  m_GraphWidth = ((Borland.Vcl.TCustomIniFile)(LIniFile)).ReadInteger("Print","GraphWidthLandscape",930);
					  m_GraphHeight = ((Borland.Vcl.TCustomIniFile)(LIniFile)).ReadInteger("Print","GraphHeightLandscape",420);
					  m_MaxPrintOffset = ((Borland.Vcl.TCustomIniFile)(LIniFile)).ReadInteger("Print","MaxPrintOffsetLandscape",4400);
					  m_MaxLettersInLine = ((Borland.Vcl.TCustomIniFile)(LIniFile)).ReadInteger("Print","MaxLettersInLineLandscape",140);
					}
				}
				finally
				{
				   LIniFile.Free();
				}
			}

		}
		#endregion

		public void Print()
		{
			// HTML views are printed even when HasData is false. Other views with no data print
			// nothing.
			if(m_TabView is LRHTMLView.TLra_HtmlView)
			 PrintHtmlView();
			else if(m_TabView.HasData())
			{
				try
				{
					PrintImg();
					if(m_TabView.HasLegend())
					 PrintLegend();
					// Details and notes are printed only for views that have a chart document, and
					// each only when its flag is set.
					if(m_TabView.HasChartDocument())
					{
						if(m_GraphDetails)
						 PrintGraphDetails();
						if(m_UseNotes)
						 PrintUseNotes();
					}
				}
				catch(System.Exception E)
				{
					LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.llError, E);
				}
			}
		}
	}
}
