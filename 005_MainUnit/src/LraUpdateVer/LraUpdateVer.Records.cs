namespace LraUpdateVer
{
    /// <summary>The [GraphDefs] switches of a conversion template (read by TConvertsionTemplate).</summary>
    public struct TUpdateGraphsDef_RemoveGraphTable
    {
        public bool bUpdateDimentions;
        public bool bRemoveGraphTable;
    }

    public partial class TLra_ConvertHelper
    {
        /// <summary>The converter a conversion step works for (its database and metadata modules).</summary>
        internal TLra_ConvertVersion m_Converter;
        /// <summary>The dimension-to-id conversions of the step.</summary>
        internal TConvertDimToIdsRec[] m_DimToIds;
    }
}
