/*
 * Maps a 224-byte buffer as four ushort arrays laid end to end. Each array wrapper reads and
 * writes the shared memory directly, at a bit offset from bitIdx. The constructors either wrap
 * caller memory at a bit position, wrap a whole byte array, or allocate a zeroed buffer of
 * SizeBytes. PrettyPrint then renders each array as an indented block tagged with its element
 * type.
 */
namespace ELROLIA.Common.Dsg.Generated._main;
public class MemoryNonsafeInSafeArea : StructWrapper
{
    /// <summary>
    /// SizeBits must equal the end bit of the last array: gbc_rx starts at bit 1536 and holds 16
    /// ushorts (256 bits), so it ends at 1792, which is 224 bytes.
    /// </summary>
    public const int SizeBits = 1792;
    public const int SizeBytes = 224;

    protected override int SizeBytesLocal => SizeBytes;
    public ArrayWrapper<ushort> global_mems { get; }
    public ArrayWrapper<ushort> simple_can { get; }
    public ArrayWrapper<ushort> gbc_tx { get; }
    public ArrayWrapper<ushort> gbc_rx { get; }

    public MemoryNonsafeInSafeArea(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Offsets are in bits, relative to bitIdx. Here 16 ushorts of 16 bits fill bits 0 to 255,
        // so simple_can starts at 256. Its 64 entries take 1024 bits, which puts gbc_tx at 1280
        // and gbc_rx at 1536.
        global_mems = new ArrayWrapper<ushort>(0 + bitIdx, underlying, new int[] { 16, });
        simple_can = new ArrayWrapper<ushort>(256 + bitIdx, underlying, new int[] { 64, });
        gbc_tx = new ArrayWrapper<ushort>(1280 + bitIdx, underlying, new int[] { 16, });
        gbc_rx = new ArrayWrapper<ushort>(1536 + bitIdx, underlying, new int[] { 16, });
    }

    /// <summary>
    /// The Memory wraps the array without copying, so writes through the wrappers change the
    /// caller's array.
    /// </summary>
    public MemoryNonsafeInSafeArea(byte[] data) : this(new Memory<byte>(data), 0) { }
    public MemoryNonsafeInSafeArea() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indch = new(' ', indent);
        System.Text.StringBuilder sb = new();
        sb.AppendLine($"{indch}global_mems: # ushort");
        sb.AppendLine($"{global_mems.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indch}simple_can: # ushort");
        sb.AppendLine($"{simple_can.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indch}gbc_tx: # ushort");
        sb.AppendLine($"{gbc_tx.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indch}gbc_rx: # ushort");
        sb.AppendLine($"{gbc_rx.PrettyPrint(indent + 2, hex)}");
        // Each array block is printed at indent + 2 below its name line. Trim('\n') strips '\n'
        // characters from both ends so a parent can nest the result.
        return sb.ToString().Trim('\n');
    }
}
