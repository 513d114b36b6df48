namespace RG_ChartDetailsIP
{
    /// <summary>Where a details table is being written: its group, current row and cell (written
    /// from its users: the chart details and result files info providers).</summary>
    public struct ChartDetailsIPVector
    {
        public RG_XMLTree.IXMLTgroupType Tgroup;
        public RG_XMLTree.IXMLRowType Row;
        public RG_XMLTree.IXMLEntryType Entry;
    }
}
