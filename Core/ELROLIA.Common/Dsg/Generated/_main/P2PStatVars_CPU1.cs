/*
 * Wraps a 4-byte buffer holding a single 32-bit counter, read and written through the Get and Set
 * helpers brought in by the using directives.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
namespace ELROLIA.Common.Dsg.Generated._main;
public class P2PStatVars_CPU1 : StructWrapper
{
    public const int SizeBits = 32;
    public const int SizeBytes = 4;

    /// <summary>
    /// The literal 4 must stay equal to SizeBytes.
    /// </summary>
    protected override int SizeBytesLocal => 4;
    public uint dbg_lost_link_count
    {
        get => Underlying.Get<uint>(BytePtr);
        set => Underlying.Set<uint>(BytePtr, value);
    }

    public P2PStatVars_CPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public P2PStatVars_CPU1(byte[] data) : this(new Memory<byte>(data), 0) { }
    public P2PStatVars_CPU1() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indch = new(' ', indent);
        System.Text.StringBuilder sb = new();
        // In hex mode the value is padded to eight hex digits, so 300 prints as 0x0000012C.
        sb.AppendFormat($"{indch + nameof(dbg_lost_link_count) + ':',-40}{{0,-30}} # u32\n", hex ? $"0x{dbg_lost_link_count:X8}" : dbg_lost_link_count);
        return sb.ToString().Trim('\n');
    }
}
