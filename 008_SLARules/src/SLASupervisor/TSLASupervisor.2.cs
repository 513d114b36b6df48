#define Debug

using System;

using SLADataProvider;
using SLAConfigurationInf;
using System.Timers;
using SLASupervisorInf;

using SLASupervisorExceptions;
using SLAConsts;
using SLADataProviderInf;
using SLAConfigServices;

namespace SLASupervisor {
    /// <summary>
    /// Serialization also needs the base TSLaSupervisorAbstract to be serializable.
    /// </summary>
    [Serializable]
    public class TSLASupervisor : TSLaSupervisorAbstract
    {
    }

}
