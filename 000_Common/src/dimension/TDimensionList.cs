using System.Collections.Generic;

namespace dimension
{
    /// <summary>A list of dimensions that doesn't own them.</summary>
    public partial class TDimensionList : List<TLra_Dimension>
    {
        public void Free()
        {
            Clear();
        }
    }
}
