using System;

namespace filterdata
{
    /// <summary>A graph's filters: the basic one (from the graph's definition), the additional
    /// one (the user's), and the one raw data adds.</summary>
    public partial class TLra_Filter : System.MarshalByRefObject, IDisposable
    {
        public readonly TLra_FilterData BasicFilter = new TLra_FilterData();
        public readonly TLra_FilterData AdditionalFilter = new TLra_FilterData();
        public readonly TLra_FilterData RawDataFilter = new TLra_FilterData();

        public void Assign(object Source)
        {
            TLra_Filter f = Source as TLra_Filter;
            if (f == null) return;
            BasicFilter.Assign(f.BasicFilter);
            AdditionalFilter.Assign(f.AdditionalFilter);
            RawDataFilter.Assign(f.RawDataFilter);
        }

        public void Dispose()
        {
            BasicFilter.Free();
            AdditionalFilter.Free();
            RawDataFilter.Free();
        }

        public void Free()
        {
            Dispose();
        }
    }
}
