/*
 * Pairs the group-by dimensions from the graph definition with the ones the user added. Each list
 * is kept in its own TLra_GroupByData for the object's lifetime, and Assign copies both.
 */
using System;

namespace groupbydata
{
    /// <summary>A graph's group-by: the basic one (from its definition) and the user's.</summary>
    public partial class TLra_GroupBy : System.MarshalByRefObject, IDisposable
    {
        public readonly TLra_GroupByData BasicGroupBy = new TLra_GroupByData();
        public readonly TLra_GroupByData AdditionalGroupBy = new TLra_GroupByData();

        public void Assign(object Source)
        {
            TLra_GroupBy g = Source as TLra_GroupBy;
            // A source of any other type leaves both lists unchanged.
            if (g == null) return;
            BasicGroupBy.Assign(g.BasicGroupBy);
            AdditionalGroupBy.Assign(g.AdditionalGroupBy);
        }

        public void Dispose() { }

        public void Free()
        {
            Dispose();
        }
    }
}
