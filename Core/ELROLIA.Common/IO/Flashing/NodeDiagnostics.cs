/*
 * Collects diagnostic data read from one node, from its identity and DSG description to its logs
 * and decoded fatal errors; every property has a public setter except the error list, which starts
 * empty and can only be added to, not replaced.
 */
using ELROLIA.Common.IO.Online;
using ELROLIA.Common.Protos.PgDsg;
using ELROLIA.Common.Util;
using SerialNumber = Util.SerialNumber;

namespace ELROLIA.Common.IO.Flashing;

public class NodeDiagnostics
{
    public SerialNumber ID { get; set; }
    public string? Name { get; set; }
    public string? DsgHash { get; set; }
    public DsgOutput? DsgProto { get; set; }
    public DsgSettings? DsgSettings { get; set; }
    public ReadOnlyMemoryBackedDsgMemoryMap? LogicHeader { get; set; }
    public List<QLog>? MemoryCardLogs { get; set; }
    public List<NiceFatalErrorInfo> FatalErrors { get; } = new();
}
