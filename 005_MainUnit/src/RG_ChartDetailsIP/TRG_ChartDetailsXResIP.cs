/*
 * Turns the chart tab's detail lines into a two-column header/value table in the bound report
 * section. ProcessInst asks TabView for its detail strings and splits each non-empty line at the
 * first colon into a header and a value. AddEntry starts a row with the header, and AddValue wraps
 * the value into 50-character pieces. A line whose header contains the current-result label is
 * followed by one value line for each further result, consumed as header-less rows. The node is
 * released and the list freed in the finally block.
 */
using RCW_ReportGeneratorLib;
using RG_NetIntfIPs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using PCLoggerFactory;
using Borland.Delphi;
using LRView;
using Borland.Vcl;
using Borland.Vcl.Units;
using SysUtils = Borland.Vcl.Units.SysUtils;
using StrUtils = Borland.Vcl.Units.StrUtils;
using Lra_Functions.Units;
using LraConstants.Units;
using LraGlobals.Units;
using RG_IPBase;
using RG_XMLTree;
using Workarounds.Units;

namespace RG_ChartDetailsIP
{   
	[TUnitNameAttribute("RG_ChartDetailsIP")]
    public partial class TRG_ChartDetailsXResIP : TRG_IPChartBase, IRG_InstProcessor  
    { 
        protected internal override void InsertInst(object Parent, IRG_InstData Data)
        {
        	this.InstId = "ChartDetails";
        	base.InsertInst(Parent, Data);
        }
        
        protected internal void ProcessInst(object Node)
        {
            int iLoop;
            int iRow;
            ChartDetailsIPVector Vector = default(ChartDetailsIPVector);
            string HeaderText;
            string TextLine;
            TStringList TabDetails = new TStringList();
            

            if (this.AssignNodeReturnErrorCode(Node) == 0)
            	try
            	{
	            	this.TabView.GetTabDetails(ref TabDetails);
	            	
	            	// Returning here still runs the finally block, so the node is released and the
	            	// list freed.
	            	if (TabDetails.Count == 0)
	            		return;

					IXMLInformaltableType ITable = this.ParentSection.Informaltable;
					// Two columns match the header cell and value cell that AddEntry and AddValue
					// write into each row.
					ITable.Tabstyle = SysUtils.IntToStr(2);
					Vector.Tgroup = ITable.Tgroup.Add();
					Vector.Tgroup.Cols = SysUtils.IntToStr(2);
					
					for (iLoop = 0; iLoop < TabDetails.Count; iLoop++)
					{
						if (!string.IsNullOrEmpty(TabDetails[iLoop]))
						{
							TextLine = Lra_Functions.Units.Lra_Functions.RemoveChar(TabDetails[iLoop], (char) ('\t'));
							HeaderText = Workarounds.Units.Workarounds.AnsiStrPos(TextLine, ":");
							// Removes as many trailing characters as AnsiStrPos returned and
							// appends a colon. If that result is the tail from the first colon,
							// 'Name:Value' yields 'Name:'. If there is no result, the whole line
							// plus ':' becomes the header.
							HeaderText = System.String.Concat(System.Convert.ToString(TextLine.Remove(TextLine.Length - (HeaderText?.Length ?? 0), HeaderText?.Length ?? 0)), ":");
							// MidStr from position 2 skips the first character of that tail, the
							// colon, leaving the value text.
							TextLine = Borland.Vcl.Units.StrUtils.MidStr(Workarounds.Units.Workarounds.AnsiStrPos(TextLine, ":"), 2, int.MaxValue);
							AddEntry(ref Vector, HeaderText, TextLine);
							// A non-empty t1 means the header contains the current-result label
							// followed by a colon.
							string t1 = Workarounds.Units.Workarounds.AnsiStrPos(HeaderText, SysUtils.Trim(System.Convert.ToString(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_CUR_RES") + ":")));
							if (!string.IsNullOrEmpty(t1))
						
								for (iRow = 1; iRow <= LraGlobals.Units.LraGlobals.GLra_ResultManager.GetResultCount() - 1; iRow++)
								{
									// Advances the outer index so these lines are not treated as
									// header lines again. With 3 results, two more lines are
									// consumed; TabDetails must hold them or the indexer goes out
									// of range.
									iLoop++;
									HeaderText = SysUtils.EmptyStr;
									TextLine = Lra_Functions.Units.Lra_Functions.RemoveChar(TabDetails[iLoop], (char) ('\t'));
									AddEntry(ref Vector, HeaderText, TextLine);
								}
						}
					}
            	}
    			finally
    			{
    				this.ReleaseNode();
    				TabDetails.Free();
    			}
        }

        void IRG_InstProcessor.ProcessInst(object Node)
        {
            this.ProcessInst(Node);
        }     
    	
        /// <summary>
        /// Writes the trimmed Value in 50-character chunks. The first chunk goes into the current
        /// row, and each further chunk goes into a new row. The loop bound uses the length of Value
        /// as passed. For a 120-character value the cut points are 1, 51 and 101, giving three
        /// rows, and 151 ends the loop. A null Value gives only the first entry.
        /// </summary>
        private static void AddValue([In] ref ChartDetailsIPVector Vector, [In] string Value)
        {
            int vFirstCutPoint;

            vFirstCutPoint = 1;

            Vector.Entry = Vector.Row.Add();
            ((Borland.Vcl.IXMLNode)(Vector.Entry)).SetText(Borland.Vcl.Units.StrUtils.MidStr(SysUtils.Trim(Value), vFirstCutPoint, 50));
            vFirstCutPoint += 50;

            while (vFirstCutPoint < (Value?.Length ?? 0))
            {
                Vector.Row = Vector.Tgroup.Tbody.Add();

                Vector.Entry = Vector.Row.Add();
                // The second Add leaves the first cell of the continuation row empty, so the chunk
                // lines up under the value column.
                Vector.Entry = Vector.Row.Add();
                ((Borland.Vcl.IXMLNode)(Vector.Entry)).SetText(Borland.Vcl.Units.StrUtils.MidStr(SysUtils.Trim(Value), vFirstCutPoint, 50));
                vFirstCutPoint += 50;   
            }
            return;
        }

        /// <summary>
        /// Starts a new body row with Header in the first cell and the value after it. Vector is
        /// passed by reference, so the row and entry it advances to stay current for the caller.
        /// </summary>
        private static void AddEntry([In] ref ChartDetailsIPVector Vector, [In] string Header, [In] string Data)
            {
            Vector.Row = Vector.Tgroup.Tbody.Add();

            Vector.Entry = Vector.Row.Add();
            ((Borland.Vcl.IXMLNode)(Vector.Entry)).SetText(Header);

            AddValue(ref Vector, Data);

	    return;
            }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class bu : TRG_IPChartBase.MetaClass
        {
      public static new bu Instance;

            static bu()
            {
                Instance = new TRG_ChartDetailsXResIP.bu();
                RuntimeHelpers.RunClassConstructor(typeof(TRG_ChartDetailsXResIP).TypeHandle);
            }

            public bu()
            {
                this.FInstanceTypeHandle = typeof(TRG_ChartDetailsXResIP).TypeHandle;
                this.FClassParent = TRG_IPChartBase.MetaClass.Instance;
            }

            public virtual object Create()
            {
                // Factory used through the metaclass; it returns a new, not yet inserted
                // processor.
                object vResult = new TRG_ChartDetailsXResIP();
                return vResult;
            }

        }


        static TRG_ChartDetailsXResIP()
        {
        }

    }
}
