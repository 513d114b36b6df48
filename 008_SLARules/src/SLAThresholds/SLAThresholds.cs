using System;
using System.Collections;
using System.Collections.Generic;
using SLAThresholdsInf;
using SLAExceptions;

namespace SLAThresholds {
    [Serializable]
    public partial class SLAThreshold : ISLAThreshold {
        public SLAThreshold() {
            stackTrace = "";
        }
    } // of class SLAThreshold

    [Serializable]
    public class SLAThresholdsContainer : ISLAThresholdsContainer {
    }   // of class SLAThresholdsContainer

    /// <summary>
    /// Sorts thresholds ascending by order().
    /// </summary>
    public class ThresholdsComparer : IComparer {
        public int Compare(object a, object b) {
            ISLAThreshold thresholds1;
            ISLAThreshold thresholds2;
            // A wrong-type or null argument, or a throwing order(), all surface as
            // TSLAException("internal error"), dropping the original exception.
            try {
                thresholds1 = (ISLAThreshold) a;
                thresholds2 = (ISLAThreshold) b;
                return thresholds1.order().CompareTo(thresholds2.order());
            } catch {
                throw new TSLAException("internal error");
            }
        }
    } // of class ThresholdsComparer
}
