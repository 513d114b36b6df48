/*
 * Wraps a graph's user granularity in one TLra_GranularityData that lives as long as this object;
 * Assign copies its items, while Dispose and Free release nothing.
 */
using System;

namespace groupbydata
{
    /// <summary>A graph's granularity (the user's steps of the continuous axes).</summary>
    public partial class TLra_Granularity : System.MarshalByRefObject, IDisposable
    {
        public readonly TLra_GranularityData AdditionalGranularity = new TLra_GranularityData();

        public void Assign(object Source)
        {
            TLra_Granularity g = Source as TLra_Granularity;
            // A source of any other type is ignored and the items stay as they were.
            if (g != null) AdditionalGranularity.Assign(g.AdditionalGranularity);
        }

        public void Dispose() { }

        public void Free()
        {
            Dispose();
        }
    }
}
