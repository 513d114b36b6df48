namespace J2EEMsrInfo
{
    using MsrInfo;

    /// <summary>
    /// The tree columns of a measurement's values by the configs' property IDs (TMsrProp): the
    /// tree and the property frames show them. Other IDs (the name) are the tree item's.
    /// </summary>
    internal static class TMsrDataProps
    {
        internal static object GetProp(int PropId, double Val, double Count, double Min, double Max, double Std, double Sum, double PercentParent, double PercentRoot)
        {
            switch ((TMsrProp)PropId)
            {
                case TMsrProp.mpAvgCallerValid: return Val;
                case TMsrProp.mpCountCallerValid: return Count;
                case TMsrProp.mpMinCallerValid: return Min;
                case TMsrProp.mpMaxCallerValid: return Max;
                case TMsrProp.mpStdCallerValid: return Std;
                case TMsrProp.mpTotalValCallerValid: return Sum;
                case TMsrProp.mpPercentInParentValid: return PercentParent;
                case TMsrProp.mpPercentInValid: return PercentRoot;
                default: return null;
            }
        }

        /// <summary>A count as a whole number, a percentage with two decimals (the frames add the sign), a time with three.</summary>
        internal static string Fmt(int PropId, object Value)
        {
            if (Value == null) return null;
            double D = (double)Value;
            switch ((TMsrProp)PropId)
            {
                case TMsrProp.mpCountCallerValid: return System.Math.Round(D).ToString();
                case TMsrProp.mpPercentInParentValid:
                case TMsrProp.mpPercentInValid: return D.ToString("0.00");
                default: return D.ToString("0.000");
            }
        }
    }

    public partial class TJ2EEMsrData : IMsrDataProps
    {
        public object GetProp(int PropId)
        {
            if (PropId == (int)TJ2EEProp.JEP_APP_METHODNAME) return FAppMethodName;
            return TMsrDataProps.GetProp(PropId, FVal.Val, FVal.Count, FVal.Min, FVal.Max, FVal.Std, FVal.Sum, FVal.PercentParent, FVal.PercentRoot);
        }

        public string GetPropFmt(int PropId)
        {
            if (PropId == (int)TJ2EEProp.JEP_APP_METHODNAME) return FAppMethodName;
            return TMsrDataProps.Fmt(PropId, GetProp(PropId));
        }
    }
}

namespace SARMMsrInfo
{
    public partial class TSARMMsrData : MsrInfo.IMsrDataProps
    {
        public object GetProp(int PropId)
        {
            TSARMValStats V = Val;
            return J2EEMsrInfo.TMsrDataProps.GetProp(PropId, V.Val, V.Count, V.Min, V.Max, V.Std, V.Sum, V.PercentParent, V.PercentRoot);
        }

        public string GetPropFmt(int PropId)
        {
            return J2EEMsrInfo.TMsrDataProps.Fmt(PropId, GetProp(PropId));
        }
    }
}
