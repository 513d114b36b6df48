/*
 * Byte-sized enumeration of four tree view parts, valued zero to three.
 */
namespace GraphsTreeViewForm
{
    public enum TGraphsTreeViewParts : byte
    {
        SLA = 0,
        FLOW = 1,
        GRAPH = 2,
        REPORT = 3,
    }
}
