/*
 * Fills the bound section from an INI-style terminology file in the data directory. When
 * g_ProductCode is 2, the "_pt" file is used instead. Each INI section becomes a subsection whose
 * title comes from its "Title" key, followed by a two-column Term/Definition table with one body
 * row for every other key in that section.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

namespace RG_TerminologyIP
{
  [TUnitName("RG_TerminologyIP")]
  public class TRG_TerminologyIP : RG_IPBase.TRG_IPBase
    , RCW_ReportGeneratorLib.IRG_InstProcessor
  {
    /// <summary>
    /// Declared without override, so it hides the base method. Calls through the IRG_InstProcessor
    /// interface land here, set InstId to "Terminology" and then write the instruction.
    /// </summary>
    protected internal void InsertInst(
      object Parent
      , RCW_ReportGeneratorLib.IRG_InstData Data)
    {
      InstId = "Terminology";
      base.InsertInst(Parent, Data);
    }

    void RCW_ReportGeneratorLib.IRG_InstProcessor.InsertInst(
      object Parent
      , RCW_ReportGeneratorLib.IRG_InstData Data)
    {
      InsertInst(Parent, Data);
    }

    /// <summary>
    /// Does nothing if binding fails. Otherwise ReleaseNode and the freeing of the lists and the
    /// file run in finally blocks, even when table building throws.
    /// </summary>
    protected internal void ProcessInst(object Node)
    {
      if (AssignNodeReturnErrorCode(Node) == 0)
      {
        int tmp;
        Borland.Vcl.TStringList tmpCols;
        int tmp_1;
        Borland.Vcl.TStringList tmpSections;
        MyIniFiles.TMyMemIniFile tmpTerminologyFile;
        string tmpTermFileName;

        if (Lra_Functions.Units.Lra_Functions.g_ProductCode == 2)
          tmpTermFileName = Lra_Functions.Units.Lra_Functions
              .GetDatDirectoryPath()
            + "Terminology_pt.asc";
        else
          tmpTermFileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath()
            + "Terminology.asc";

        // A missing file throws before any content is added to the section.
        if (!Borland.Vcl.Units.SysUtils.FileExists(tmpTermFileName))
          throw new COMException("File not exists: " + tmpTermFileName, -2147418113);

        tmpTerminologyFile = new MyIniFiles.TMyMemIniFile(tmpTermFileName, false);

        try
        {
          tmpSections = new Borland.Vcl.TStringList();
          tmpCols = new Borland.Vcl.TStringList();

          try
          {
            // Every section name in the file drives one pass of the outer loop, in the order
            // ReadSections returns them.
            tmpTerminologyFile.ReadSections(tmpSections);
            int tmp_2 = 0;
            RG_XMLTree.IXMLSectionType tmpSection;
            int tmp_3;
            RG_XMLTree.IXMLInformaltableType tmpInfTable;
            RG_XMLTree.IXMLTgroupType tmpTGroup;
            RG_XMLTree.IXMLRowType tmpTRow;
            RG_XMLTree.IXMLEntryType tmpTEntry;
            int tmp_4 = tmpSections.Count - 1;
            tmp_3 = tmp_2;
            if (tmp_4 >= tmp_3)
            {
              tmp_4++;
              do
              {
                // Cleared for each section so one section's keys do not carry over into the next.
                tmpCols.Clear();
                tmpTerminologyFile.ReadSection(tmpSections[tmp_3], tmpCols);
                tmpSection = ParentSection.Section.Add();
                tmpSection.Title.SetText(tmpTerminologyFile.ReadString(tmpSections[tmp_3],
                  "Title",
                  ""));
                tmpInfTable = tmpSection.Informaltable;
                // Table style and column count are stored as strings: "5" and "2".
                tmpInfTable.Tabstyle = Borland.Vcl.Units.SysUtils.IntToStr(5);
                tmpTGroup = tmpInfTable.Tgroup.Add();
                tmpTGroup.Cols = Borland.Vcl.Units.SysUtils.IntToStr(2);
                // The header row always holds exactly two cells, Term and Definition.
                tmpTRow = tmpTGroup.Thead.Add();

                tmpTEntry = tmpTRow.Add();
                tmpTEntry.SetText("Term");

                tmpTEntry = tmpTRow.Add();
                tmpTEntry.SetText("Definition");

                int tmp_5 = 0;
                tmp = tmpCols.Count - 1;
                tmp_1 = tmp_5;
                if (tmp >= tmp_1)
                {
                  tmp++;
                  do
                  {
                    // CompareStr is case-sensitive, so only a key spelled exactly "Title" is
                    // skipped. For example, a section with Title=Network and key RTT yields the
                    // title "Network" and a single row for RTT.
                    if (Borland.Delphi.Units.System.CompareStr(
                        tmpCols[tmp_1]
                        , "Title")
                      != 0)
                    {
                      tmpTRow = tmpTGroup.Tbody.Add();

                      tmpTEntry = tmpTRow.Add();
                      tmpTEntry.Align = "Left";
                      tmpTEntry.SetText(tmpCols[tmp_1]);

                      tmpTEntry = tmpTRow.Add();
                      tmpTEntry.Align = "Left";
                      // A key with no value gets an empty definition cell.
                      tmpTEntry.SetText(tmpTerminologyFile.ReadString(
                        tmpSections[tmp_3],
                        tmpCols[tmp_1],
                        ""));
                    }

                    tmp_1++;
                  }
                  while (tmp_1 != tmp);
                }

                tmp_3++;
              }
              while (tmp_3 != tmp_4);
            }
          }
          finally
          {
            // Runs before the lists are freed; the terminology file is freed last, by the outer
            // finally.
            ReleaseNode();
            tmpSections.Free();
            tmpCols.Free();
          }
        }
        finally
        {
          tmpTerminologyFile.Free();
        }
      }
    }

    /// <summary>
    /// The interface entry point routes to the class's own ProcessInst.
    /// </summary>
    void RCW_ReportGeneratorLib.IRG_InstProcessor.ProcessInst(object Node)
    {
      ProcessInst(Node);
    }
  }
}
