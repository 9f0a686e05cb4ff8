/*
 * Maps 8 bytes: a two-byte header record followed by a 32-bit upper_frame_counter, a radio_frame
 * byte and ms_in_radio_frame_1kHz, each read and written in place. PrettyPrint shows the header as
 * a nested block and the rest as aligned scalar lines.
 */
namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using ELROLIA.Common.Util;
using ByteArrayExtensions = global::Util.ByteArrayExtensions;

public class C2C_TimerInfo : StructWrapper
{
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => SizeBytes;
    public C2C_PktCommonInEnd header { get; }
    /// <summary>
    /// Bytes 2 to 5, directly after the header, which leaves the header only bytes 0 and 1.
    /// </summary>
    public uint upper_frame_counter
    {
        get { return ByteArrayExtensions.Get<uint>(Underlying, 2 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 2 + BytePtr, value); }
    }
    public byte radio_frame
    {
        get { return Underlying.Span[BytePtr + 6]; }
        set { Underlying.Span[BytePtr + 6] = value; }
    }
    /// <summary>
    /// Last byte of the struct, byte 7.
    /// </summary>
    public byte ms_in_radio_frame_1kHz
    {
        get { return Underlying.Span[BytePtr + 7]; }
        set { Underlying.Span[BytePtr + 7] = value; }
    }
    public C2C_TimerInfo(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        // Built over the same buffer at this struct's own start, so header writes and the first
        // two bytes of this struct are the same memory.
        header = new C2C_PktCommonInEnd(underlying, bitIdx);
    }
    public C2C_TimerInfo(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }
    /// <summary>
    /// Allocates a zeroed 8-byte buffer.
    /// </summary>
    public C2C_TimerInfo()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indentStr}header: # C2C_PktCommonInEnd");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "upper_frame_counter:").PadRight(40) + "{0,-30} # u32\n",
            hex ? $"0x{upper_frame_counter:X8}" : upper_frame_counter);
        sb.AppendFormat((indentStr + "radio_frame:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{radio_frame:X2}" : radio_frame);
        sb.AppendFormat((indentStr + "ms_in_radio_frame_1kHz:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{ms_in_radio_frame_1kHz:X2}" : ms_in_radio_frame_1kHz);
        // Trim trailing newline
        return sb.ToString().Trim('\n');
    }
}
