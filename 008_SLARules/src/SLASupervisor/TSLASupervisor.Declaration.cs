#define Debug

using System;

using SLADataProvider;
using System.Timers;
using SLASupervisorInf;

using SLADataProviderInf;

namespace SLASupervisor {
    /// <summary>
    /// Serialization also needs the base TSLaSupervisorAbstract to be serializable.
    /// </summary>
    public partial class TSLASupervisor : TSLaSupervisorAbstract
    {
    }

}
