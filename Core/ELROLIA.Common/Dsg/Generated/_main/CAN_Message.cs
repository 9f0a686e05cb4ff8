/*
 * Maps a 16-byte CAN record: a CAN_Payload over the first eight bytes, then can_id, a flags byte,
 * is_valid, length and one byte of filler. Scalars are read and written in place at fixed byte
 * offsets; PrettyPrint lists them after the nested payload.
 */
namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using ELROLIA.Common.Util;
using ByteArrayExtensions = global::Util.ByteArrayExtensions;

public class CAN_Message : StructWrapper
{
    public const int SizeBits = 128;
    public const int SizeBytes = 16;
    protected override int SizeBytesLocal => SizeBytes;
    public CAN_Payload payload { get; }
    public uint can_id
    {
        // Bytes 8 to 11, so the payload view in front of it covers bytes 0 to 7.
        get { return ByteArrayExtensions.Get<uint>(Underlying, 8 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 8 + BytePtr, value); }
    }
    public CAN_MESSAGE_FLAGS flags
    {
        // One byte cast to the enum; the cast is unchecked, so unnamed bit patterns still
        // round-trip as numbers.
        get { return (CAN_MESSAGE_FLAGS) ByteArrayExtensions.Get<byte>(Underlying, 12 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 12 + BytePtr, (byte) value); }
    }
    public byte is_valid
    {
        get { return Underlying.Span[BytePtr + 13]; }
        set { Underlying.Span[BytePtr + 13] = value; }
    }
    public byte length
    {
        get { return Underlying.Span[BytePtr + 14]; }
        set { Underlying.Span[BytePtr + 14] = value; }
    }
    public ArrayWrapper<byte> pad { get; }
    public CAN_Message(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        payload = new CAN_Payload(underlying, bitIdx);
        // Bit 120 is byte 15, the single byte after length, which completes the 16 bytes.
        pad = new ArrayWrapper<byte>(120 + bitIdx, underlying, 1);
    }
    /// <summary>
    /// Wraps the caller's array; no copy is made.
    /// </summary>
    public CAN_Message(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }
    public CAN_Message()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indentStr}payload: # CAN_Payload");
        sb.AppendLine($"{payload.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "can_id:").PadRight(40) + "{0,-30} # u32\n",
            hex ? $"0x{can_id:X8}" : can_id);
        // Hex output casts flags to byte for a two-digit form; otherwise the enum's own ToString
        // text is printed.
        sb.AppendFormat((indentStr + "flags:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{(byte)flags:X2}" : flags);
        sb.AppendFormat((indentStr + "is_valid:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{is_valid:X2}" : is_valid);
        sb.AppendFormat((indentStr + "length:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{length:X2}" : length);
        sb.AppendLine($"{indentStr}pad: # byte");
        sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");
        // Trim trailing newline
        return sb.ToString().Trim('\n');
    }
}
