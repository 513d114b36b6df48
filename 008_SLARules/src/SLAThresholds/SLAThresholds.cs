using System;
using System.Collections;
using System.Collections.Generic;
using SLAThresholdsInf;
using SLAExceptions;

namespace SLAThresholds {
    public partial class SLAThreshold : ISLAThreshold {
    } // of class SLAThreshold

    public partial class SLAThresholdsContainer : ISLAThresholdsContainer {
    }   // of class SLAThresholdsContainer

    public partial class ThresholdsComparer : IComparer {
    } // of class ThresholdsComparer
}
