/*
 * Wraps one TLra_SelectStringData holding a graph's select items; Assign copies another wrapper's
 * items and ignores any other source, and Free only calls Dispose, which does nothing.
 */
using System;

namespace selectstring
{
    /// <summary>A graph's select strings (its value columns).</summary>
    public partial class TLra_SelectString : System.MarshalByRefObject, IDisposable
    {
        public readonly TLra_SelectStringData BasicSelectString = new TLra_SelectStringData();

        public void Assign(object Source)
        {
            TLra_SelectString s = Source as TLra_SelectString;
            if (s != null) BasicSelectString.Assign(s.BasicSelectString);
        }

        public void Dispose() { }

        public void Free()
        {
            Dispose();
        }
    }
}
