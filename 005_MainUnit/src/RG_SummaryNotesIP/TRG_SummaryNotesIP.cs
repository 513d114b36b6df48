/*
 * Processes the "SessionSummaryNotes" instruction. It emits a processing instruction with that
 * InstId, and on processing joins the summary report's tab user notes into one text and sets it as
 * the parent section's paragraph.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

namespace RG_SummaryNotesIP
{
  [TUnitName("RG_SummaryNotesIP")]
  public class TRG_SummaryNotesIP : RG_IPBase.TRG_IPBase
    , RG_NetIntfIPs.IRG_SummaryNotesIP
    , RCW_ReportGeneratorLib.IRG_InstProcessor
  {
    /// <summary>
    /// Sets InstId before the base writes it into the instruction.
    /// </summary>
    protected internal override void InsertInst(
      object Parent
      , RCW_ReportGeneratorLib.IRG_InstData Data)
    {
      InstId = "SessionSummaryNotes";
      base.InsertInst(Parent, Data);
    }

    void RCW_ReportGeneratorLib.IRG_InstProcessor.InsertInst(
      object Parent
      , RCW_ReportGeneratorLib.IRG_InstData Data)
    {
      InsertInst(Parent, Data);
    }

    public void ProcessInst(object Node)
    {
      int tmp;
      Borland.Vcl.TStringList tmpNotes;
      int tmp_1;
      LraSummaryData.TLra_SummaryData tmpSummary;
      string tmpNotesText = default;
      // A failed binding skips all processing without raising. The checks below throw COMException
      // with error code 1.
      if (AssignNodeReturnErrorCode(Node) == 0)
      {
        if (LraGlobals.Units.LraGlobals.GLra_SummaryDoc == null)
          throw new COMException("GLra_SummaryDoc is not assigned.", 1);

        tmpSummary = LraGlobals.Units.LraGlobals.GLra_SummaryDoc;
        // The global summary document must have a version number above 1.
        if (tmpSummary.VersionNumber <= 1)
          throw new COMException("GLra_SummaryDoc has old version.", 1);

        if (MainUnit.Units.MainUnit.MainForm == null
          || MainUnit.Units.MainUnit.MainForm.SummaryReport == null)
          throw new COMException(
            "MainForm is empty or has no summary report", 1);

        tmpNotes = MainUnit.Units.MainUnit.MainForm.SummaryReport
          .GetTabUserNotes();
        // Null notes leave the paragraph untouched. An empty list skips the loop and passes the
        // still-null text to SetText. Two notes "a" and "b" give "a\r\nb\r\n".
        if (tmpNotes != null)
        {
          int tmp_2 = 0;
          tmp = tmpNotes.Count - 1;
          tmp_1 = tmp_2;
          if (tmp >= tmp_1)
          {
            tmp++;
            do
            {
              tmpNotesText += tmpNotes[tmp_1] + "\r\n";
              tmp_1++;
            }
            while (tmp_1 != tmp);
          }

          ParentSection.Para.SetText(tmpNotesText);
        }

        // Reached only on success; an exception above skips this call.
        ReleaseNode();
      }
    }
  }
}
