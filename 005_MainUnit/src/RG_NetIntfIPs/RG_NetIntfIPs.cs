// Contracts of the session-level report info providers (unit RG_NetIntfIPs); the providers are
// reached through RCW_ReportGeneratorLib.IRG_InstProcessor, these name their kind.
namespace RG_NetIntfIPs
{
    public interface IRG_SummaryNotesIP { }
    public interface IRG_SLAResultsNotesIP { }
    public interface IRG_SLAResultsIP { }
    public interface IRG_FlowReportIP { }
    public interface IRG_BPDescIP { }
}
namespace RG_NetIntfIPs.Units
{
    public sealed class RG_NetIntfIPs
    {
    }
}
