/*
 * Extra data for a chart template: one string and one untyped object.
 */
namespace LRTypes
{
    public struct TChartTemplateAddInfo
    {
        public string sData;
        public object OData;
    }
}
