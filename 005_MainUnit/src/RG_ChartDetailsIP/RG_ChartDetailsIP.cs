/*
 * Two structs with identical fields, each holding an entry, row and Tgroup node of the XML tree;
 * Auto layout lets the runtime order their fields.
 */
using System.Runtime.InteropServices;

namespace RG_ChartDetailsIP
{
    [StructLayout(LayoutKind.Auto)]
    internal struct ChartXmlNodes
    {
        public RG_XMLTree.IXMLEntryType Entry;
        public RG_XMLTree.IXMLRowType Row;
        public RG_XMLTree.IXMLTgroupType Tgroup;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ChartDetailsXmlNodes
    {
        public RG_XMLTree.IXMLEntryType Entry;
        public RG_XMLTree.IXMLRowType Row;
        public RG_XMLTree.IXMLTgroupType Tgroup;
    }
}
