/*
 * Maps a 136-byte block: general_timeout_ms, a two-byte pad, communicator_id and then sixteen
 * BlackChannelSettings records, all read and written in place in the shared buffer. PrettyPrint
 * lists the three scalars and then the settings array indented by two.
 */
namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using ELROLIA.Common.Util;
using ByteArrayExtensions = global::Util.ByteArrayExtensions;

public class BlackChannels : StructWrapper
{
    public const int SizeBits = 1088;
    public const int SizeBytes = 136;
    protected override int SizeBytesLocal => SizeBytes;
    public ushort general_timeout_ms
    {
        get { return ByteArrayExtensions.Get<ushort>(Underlying, BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, BytePtr, value); }
    }
    /// <summary>
    /// Filler that keeps communicator_id on byte 4; it is still printed like any other field.
    /// </summary>
    public ushort pad
    {
        get { return ByteArrayExtensions.Get<ushort>(Underlying, 2 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 2 + BytePtr, value); }
    }
    public uint communicator_id
    {
        get { return ByteArrayExtensions.Get<uint>(Underlying, 4 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 4 + BytePtr, value); }
    }
    public CompoundArrayWrapper<BlackChannelSettings> ch { get; }
    public BlackChannels(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        // Sixteen 64-bit (8-byte) records from bit 64, which is byte 8; 8 + 16 × 8 = 136 fills the
        // struct exactly.
        ch = new CompoundArrayWrapper<BlackChannelSettings>(64 + bitIdx, 64, underlying, 16);
    }
    /// <summary>
    /// Shares the given array rather than copying it.
    /// </summary>
    public BlackChannels(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }
    public BlackChannels()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();
        // In hex mode 16-bit values print as four digits, so 500 shows as 0x01F4.
        sb.AppendFormat((indentStr + "general_timeout_ms:").PadRight(40) + "{0,-30} # u16\n",
            hex ? $"0x{general_timeout_ms:X4}" : general_timeout_ms);
        sb.AppendFormat((indentStr + "pad:").PadRight(40) + "{0,-30} # u16\n",
            hex ? $"0x{pad:X4}" : pad);
        sb.AppendFormat((indentStr + "communicator_id:").PadRight(40) + "{0,-30} # u32\n",
            hex ? $"0x{communicator_id:X8}" : communicator_id);
        sb.AppendLine($"{indentStr}ch: # BlackChannelSettings");
        sb.AppendLine($"{ch.PrettyPrint(indent + 2, hex)}");
        // Trim trailing newline
        return sb.ToString().Trim('\n');
    }
}
