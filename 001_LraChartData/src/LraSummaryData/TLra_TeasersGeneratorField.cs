/*
 * Summary field that emits an HTML block of two teaser links, one with the url "slaconfig:" and
 * one with "analyze:", for the on-screen view. It emits an empty string for HTML or Word reports,
 * or when an SLA supervisor exists with at least one defined rule. CreateTeaserStr builds each
 * link cell, and GetHTMLFormat wraps the two cells in a nested table, one row each. GetData loads
 * nothing and GetXLFormat adds no cells.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Borland.Vcl;

using LRTypes;
using SLASupervisorInf;
using MyIniFiles;


namespace LraSummaryData
{
    [Borland.Delphi.TUnitNameAttribute("LraSummaryData")]
    public partial class TLra_TeasersGeneratorField : TLra_SummaryField
    {
    	/// <summary>
    	/// Builds one cell: an opening td of class teaser_line plus CRLF, then prefix and a space,
    	/// an anchor to url around LinkStr, and a closing td plus CRLF. E.g. prefix "P", LinkStr
    	/// "L", url "u:" yield P &lt;a href="u:"&gt;L&lt;/a&gt; inside the cell.
    	/// </summary>
    	internal string CreateTeaserStr( string prefix, string LinkStr, string url)
    	{
    		string Result;
    		GeneralClasses.TStrAppender StrAppender;
    		
    		StrAppender = new GeneralClasses.TStrAppender(false);
    		
    		StrAppender.Add2Str("        <td class=\"teaser_line\">", "\r\n");
    		StrAppender.AddStr(string.Concat(prefix, " "));
    		StrAppender.AddStr(string.Concat("<a href=\"", url, "\">"));
    		StrAppender.AddStr(LinkStr);
    		StrAppender.AddStr("</a>");
    		StrAppender.Add2Str("</td>", "\r\n");
    		Result = StrAppender.GetString();
    		// The string is taken before Free releases the appender.
    		StrAppender.Free();
    		
    		return Result;
    	}
    	
    	public TLra_TeasersGeneratorField(TLra_SummaryLine AOwner) : base(AOwner)
    	{
    	}
    	
    	public TLra_TeasersGeneratorField(TLra_SummaryLine AOwner, string Name) : base(AOwner, Name)
    	{
    	}
    	
    	public TLra_TeasersGeneratorField() : base()
    	{
    	}
    	
    	public override LRTypes.TReturnCodes GetData()
    	{
    		LRTypes.TReturnCodes Result = default(LRTypes.TReturnCodes);
    		
    		// No data to load, so this always reports eNoError.
    		Result = LRTypes.TReturnCodes.eNoError;
    		
    		return Result;
    	}
    	
    	public override void ReadFormFile(Borland.Vcl.TCustomIniFile IniFile, string Section)
    	{
    		base.ReadFormFile(IniFile,Section);// Read default values
    	}
    	
    	public override void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, string Section)
    	{
    		base.SaveToFile(IniFile,Section);// Save default values
    	}
    	
    	public override string GetHTMLFormat(bool bForHTMLReport, string inPath, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool bWordReport)
    	{
    		string Result;
    		GeneralClasses.TStrAppender StrAppender;
    		SLASupervisorInf.TSLaSupervisorAbstract SLASupervisor;
    		LraResult.TLra_Result xResult;
    		
    		// Either report flag gives empty output, so teasers only appear in the on-screen view.
    		if( bForHTMLReport || bWordReport)
    		{
    			Result = Borland.Vcl.Units.SysUtils.EmptyStr;
    		}
    		else
    		{
    			xResult = GetResultObject();
    			SLASupervisor = xResult.SLASupervisor;
    			// Teasers are shown when there is no supervisor or it has zero rules; one or more
    			// rules hides them.
    			if (SLASupervisor != null && SLASupervisor.GetNumOfDefinedRules() > 0)
    			{
    				Result = Borland.Vcl.Units.SysUtils.EmptyStr;
    			}
    			else
    			{
    				
    				// The nested table holds two rows, each with one teaser cell; each Add2Str
    				// appends a CRLF after its text.
    				StrAppender = new GeneralClasses.TStrAppender(false);
    				
    				StrAppender.Add2Str("        <td>", "\r\n");
    				StrAppender.Add2Str("          <table>", "\r\n");
    				StrAppender.Add2Str("            <tr>", "\r\n");
    				
    				// The SLA teaser links to "slaconfig:" using the SLA prefix and link text
    				// constants.
    				StrAppender.Add2Str( this.CreateTeaserStr(LraConstants.Units.LraConstants.SLA_TEASER_PREFIX, LraConstants.Units.LraConstants.SLA_TEASER_LINK_STR, "slaconfig:"), "\r\n");
    				
    				StrAppender.Add2Str("            </tr>", "\r\n");
    				StrAppender.Add2Str("            <tr>", "\r\n");
    				
    				// The flow teaser links to "analyze:" using the FLOW prefix and link text
    				// constants.
    				StrAppender.Add2Str( this.CreateTeaserStr(LraConstants.Units.LraConstants.FLOW_TEASER_PREFIX, LraConstants.Units.LraConstants.FLOW_TEASER_LINK_STR, "analyze:"), "\r\n");
    				
    				StrAppender.Add2Str("            </tr>", "\r\n");
    				StrAppender.Add2Str("          </table>", "\r\n");
    				StrAppender.Add2Str("        </td>", "\r\n");
    				
    				Result = StrAppender.GetString();// Get Presentaion from the TStrAppender
    				StrAppender.Free();// Free Memory
    				
    				
    			}
    		}
    		return Result;
    	}
    	
    	public override bool GetXLFormat(ref string[] OneFiled)
    	{
    		bool Result = default(bool);
    		
    		// Returns true without writing anything into OneFiled.
    		Result = true;
    		
    		return Result;
    	}
    	static TLra_TeasersGeneratorField()
        {
            // Forces the LraSummaryData unit's class constructor to run before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
        }
    }
}
