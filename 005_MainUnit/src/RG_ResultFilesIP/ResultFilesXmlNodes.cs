/*
 * Groups the entry, row and Tgroup nodes of an XML tree, with runtime-chosen field layout.
 */
using System.Runtime.InteropServices;

namespace RG_ResultFilesIP
{
    [StructLayout(LayoutKind.Auto)]
    internal struct ResultFilesXmlNodes
    {
        public RG_XMLTree.IXMLEntryType Entry;
        public RG_XMLTree.IXMLRowType Row;
        public RG_XMLTree.IXMLTgroupType Tgroup;
    }
}
