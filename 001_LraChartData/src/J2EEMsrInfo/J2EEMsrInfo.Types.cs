namespace J2EEMsrInfo
{
    /// <summary>The statistics of a J2EE measurement's values (sum, count, sum of squares, min, max, mean, std) and its share of its parent's.</summary>
    public struct TJ2EEValStats
    {
        public double PercentRoot;
        public double Val;
        public double Count;
        public double Sum;
        public double SS;
        public double Min;
        public double Max;
        public double Std;
        public double PercentParent;
        public double MaxChildPercentParent;
        public bool HasMaxFromParent;
        public bool IsMaxFromParent;
    }

    /// <summary>A J2EE measurement configuration (a J2EE measurement tree).</summary>
    public interface IJ2EEMsrInfosCfg : MsrInfo.IMsrInfosCfg
    {
    }

    /// <summary>The data of a J2EE measurement: what it is (Meaning), where (layer, package, class, method, arguments) and its values.</summary>
    public partial class TJ2EEMsrData
    {
        internal TJ2EEValMeaning FMeaning;
        internal string FLayerName = "";
        internal string FPackageName = "";
        internal string FAppClassName = "";
        internal string FAppMethodName = "";
        internal string FArguments = "";
        internal int FArgumentsID = -1;
        internal TJ2EEValStats FVal;

        public TJ2EEValMeaning Meaning { get { return FMeaning; } }
        public string LayerName { get { return FLayerName; } set { FLayerName = value; } }
        public string PackageName { get { return FPackageName; } set { FPackageName = value; } }
        public string AppClassName { get { return FAppClassName; } }
        public string AppMethodName { get { return FAppMethodName; } set { FAppMethodName = value; } }
        public string Arguments { get { return FArguments; } }
        public int ArgumentsID { get { return FArgumentsID; } }
        public TJ2EEValStats Val { get { return FVal; } set { FVal = value; } }

        public virtual MsrInfo.TMsrType GetMsrType()
        {
            return MsrInfo.TMsrType.mtJ2EE;
        }

        public MsrInfo.IMsrData Clone()
        {
            return (MsrInfo.IMsrData)MemberwiseClone();
        }
    }

    public partial class TJ2EEMsrInfosCfg
    {
        internal LraChartData.TLra_ChartData[] FChartDatas;
    }
}

namespace J2EE_SR_MsrInfo
{
    /// <summary>A J2EE server-request measurement configuration.</summary>
    public interface IJ2EE_SR_MsrInfosCfg : MsrInfo.IMsrInfosCfg
    {
    }

    /// <summary>The data of a J2EE server-request measurement.</summary>
    public class TJ2EE_SR_MsrData : J2EEMsrInfo.TJ2EEMsrData, IJ2EE_SR_MsrData
    {
        public new J2EEMsrInfo.TJ2EEValMeaning Meaning { get { return FMeaning; } set { FMeaning = value; } }

        public override MsrInfo.TMsrType GetMsrType()
        {
            return MsrInfo.TMsrType.mtJ2EE_SR;
        }
    }

    public partial class TJ2EE_SR_MsrInfosCfg
    {
        internal LraChartData.TLra_ChartData[] FChartDatas;

        [System.CLSCompliant(false)]
        public class MetaClass : Borland.Delphi.TClass
        {
            public static readonly MetaClass Instance = new MetaClass();
            public MetaClass() { FInstanceTypeHandle = typeof(TJ2EE_SR_MsrInfosCfg).TypeHandle; }
        }
    }
}

namespace SARMMsrInfo
{
    /// <summary>The statistics of a SARM measurement's values.</summary>
    public struct TSARMValStats
    {
        public double PercentRoot;
        public double Val;
        public double Count;
        public double Sum;
        public double SS;
        public double Min;
        public double Max;
        public double Std;
        public double PercentParent;
        public double MaxChildPercentParent;
        public bool HasMaxFromParent;
        public bool IsMaxFromParent;
    }

    /// <summary>A SARM measurement configuration.</summary>
    public interface ISARMMsrInfosCfg : MsrInfo.IMsrInfosCfg
    {
    }

    /// <summary>The data of a SARM measurement: what it is (Meaning), its layer and area and its values.</summary>
    public partial class TSARMMsrData : ISARMMsrData
    {
        public TSARMValMeaning FMeaning;
        public TSARMValMeaning Meaning { get { return FMeaning; } set { FMeaning = value; } }
        public string LayerName { get; set; } = "";
        public string AreaDesc { get; set; } = "";
        public string AreaName { get; set; } = "";
        public string SubAreaDesc { get; set; } = "";
        public string SubAreaName { get; set; } = "";
        public TSARMValStats Val { get; set; }

        public MsrInfo.TMsrType GetMsrType()
        {
            return MsrInfo.TMsrType.mtSARM;
        }

        public MsrInfo.IMsrData Clone()
        {
            return (MsrInfo.IMsrData)MemberwiseClone();
        }
    }

    public partial class TSARMMsrInfosCfg
    {
        internal LraChartData.TLra_ChartData[] FChartDatas;
    }
}
