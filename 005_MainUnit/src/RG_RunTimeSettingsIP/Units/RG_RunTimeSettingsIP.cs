/*
 * Copies an informal table from one XML section into another. CopyInformalTable copies the style,
 * adds one column group with the source's column count, then passes the first header row and first
 * body row to CopyInformalTableRow. CopyInformalTableRow copies those rows' entries one by one.
 */
namespace RG_RunTimeSettingsIP.Units
{
    public sealed class RG_RunTimeSettingsIP
    {
        /// <summary>
        /// Adds one new entry to TargetRow for each entry in SourceRow and copies its text in index
        /// order. An empty source row adds nothing.
        /// </summary>
        public static void CopyInformalTableRow(RG_XMLTree.IXMLRowType SourceRow, RG_XMLTree.IXMLRowType TargetRow)
        {
            int k;
            RG_XMLTree.IXMLEntryType Entry;
            int Cnt;

            Cnt = ((Borland.Vcl.IXMLNodeCollection)SourceRow).GetCount();
            for (k = 0; k < Cnt; k += 1)
            {
                Entry = ((RG_XMLTree.IXMLRowType)TargetRow).Add();
                ((RG_XMLTree.IXMLEntryType)Entry).Text = ((RG_XMLTree.IXMLEntryType)(((RG_XMLTree.IXMLRowType)SourceRow).get_Entry(k))).Text;
            };
        }
        public static void CopyInformalTable(RG_XMLTree.IXMLSectionType Source, RG_XMLTree.IXMLSectionType Target)
        {
            RG_XMLTree.IXMLTgroupType Group;

            ((RG_XMLTree.IXMLSectionType)Target).Informaltable.Tabstyle = ((RG_XMLTree.IXMLSectionType)Source).Informaltable.Tabstyle;
            // Only the source's first group and the first row of its header and body are copied.
            // Later lines read the target's Tgroup[0], which is the group added here only if the
            // target had no group before.
            Group = ((RG_XMLTree.IXMLSectionType)Target).Informaltable.Tgroup.Add();
            ((RG_XMLTree.IXMLTgroupType)Group).Cols = ((RG_XMLTree.IXMLSectionType)Source).Informaltable.Tgroup[0].Cols;
            CopyInformalTableRow(((RG_XMLTree.IXMLSectionType)Source).Informaltable.Tgroup[0].Thead.get_Row(0), ((RG_XMLTree.IXMLTgroupType)((RG_XMLTree.IXMLSectionType)Target).Informaltable.Tgroup[0]).Thead.Add());
            CopyInformalTableRow(((RG_XMLTree.IXMLSectionType)Source).Informaltable.Tgroup[0].Tbody.get_Row(0), ((RG_XMLTree.IXMLTgroupType)((RG_XMLTree.IXMLSectionType)Target).Informaltable.Tgroup[0]).Tbody.Add());
        }
    }
}
