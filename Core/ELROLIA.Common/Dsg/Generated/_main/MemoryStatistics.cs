/*
 * Lays out three ushort arrays over a 160-byte buffer: two two-dimensional 16-by-2 tables, then a
 * flat list of 16 entries. Each array reads and writes the shared memory at a bit offset from
 * bitIdx, and PrettyPrint emits each array below its name line.
 */
namespace ELROLIA.Common.Dsg.Generated._main;
public class MemoryStatistics : StructWrapper
{
    public const int SizeBits = 1280;
    public const int SizeBytes = 160;

    protected override int SizeBytesLocal => SizeBytes;
    public ArrayWrapper<ushort> min_tmo_direct { get; }
    public ArrayWrapper<ushort> min_tmo_total { get; }
    public ArrayWrapper<ushort> min_tmo_simplecan { get; }

    public MemoryStatistics(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // A 16-by-2 ushort table holds 32 entries × 16 bits = 512 bits. So min_tmo_total starts at
        // 512 and min_tmo_simplecan at 1024, and the final 16 ushorts add 256 bits for the
        // 1280-bit total.
        min_tmo_direct = new ArrayWrapper<ushort>(0 + bitIdx, underlying, new int[] { 16, 2, });
        min_tmo_total = new ArrayWrapper<ushort>(512 + bitIdx, underlying, new int[] { 16, 2, });
        min_tmo_simplecan = new ArrayWrapper<ushort>(1024 + bitIdx, underlying, new int[] { 16, });
    }

    public MemoryStatistics(byte[] data) : this(new Memory<byte>(data), 0) { }
    /// <summary>
    /// Allocates a zeroed buffer of exactly SizeBytes, so every entry starts at 0.
    /// </summary>
    public MemoryStatistics() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indch = new(' ', indent);
        System.Text.StringBuilder sb = new();
        sb.AppendLine($"{indch}min_tmo_direct: # ushort");
        sb.AppendLine($"{min_tmo_direct.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indch}min_tmo_total: # ushort");
        sb.AppendLine($"{min_tmo_total.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indch}min_tmo_simplecan: # ushort");
        sb.AppendLine($"{min_tmo_simplecan.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
