namespace SLAThresholdsInf.Units {
    /// <summary>
    /// Start-up holder for the SLA thresholds contract unit.
    /// </summary>
    public sealed class SLAThresholdsInf {
        static SLAThresholdsInf() {
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}

namespace SLAThresholdsInf {
    /// <summary>One load range [start, end) and the threshold that applies in it.</summary>
    public interface ISLAThreshold {
        double GetStartLoadValue();
        double GetEndLoadValue();
        double GetThresholdLoadValue();
    }

    public interface ISLAThresholdsContainer {
        int GetContainerSize();
        ISLAThreshold GetThreshold(int aIndex);
        double GetThresholdValueByLoadValue(double loadValue);
    }
}
