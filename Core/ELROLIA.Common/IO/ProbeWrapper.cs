using ELROLIA.Common.Dsg.Generated._main;

namespace ELROLIA.Common.IO;

/// <summary>
/// The answer to a probe, with its operation flags.
/// </summary>
public class ProbeWrapper(CynotoAnswerProbe probe)
{
    public CynotoAnswerProbe Probe { get; } = probe;
    public PROBE_OP_FLAGS OpFlags => Probe.Data.op_flags;
    public bool IsBooty => OpFlags.HasFlag(PROBE_OP_FLAGS.BOOTY);
    public bool IsInBigBootloader => OpFlags.HasFlag(PROBE_OP_FLAGS.IN_BIG_BOOTLOADER);
}
