namespace SmartConstants
{
    /// <summary>Which engine a smart-analysis request goes to.</summary>
    public enum TSmartRequestHandler
    {
        RH_Statistics = 0
    }

    /// <summary>Extra data on the measurements of a correlation request (their names, by index).</summary>
    public class TMeasurementsExstraData
    {
        public Borland.Vcl.TStringList Names = new Borland.Vcl.TStringList();

        public void Free()
        {
            Names.Free();
        }
    }

    /// <summary>The clusters of measurements: the cluster number of each measurement (by index).</summary>
    public class TLra_ClusterTable
    {
        public int[] ClusterOf = new int[0];
        public int NumClusters;
    }
}

namespace SmartConstants.Units
{
    [Borland.Delphi.TUnitName("SmartConstants")]
    public sealed class SmartConstants
    {
    }
}
