/*
 * Gives a view of the 10-byte request for command 8210. A 4-byte CynotoHeader comes first, then
 * two 16-bit CAN rates, a channel byte and a flags byte. Each property reads and writes the
 * underlying memory at a fixed offset from BytePtr, so changes go straight into the buffer.
 * PrettyPrint nests the header and prints one padded line for each field.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Runtime.CompilerServices;
using System.Text;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoRequestSSP_SetupBigLoggerMode_Data : StructWrapper
{
    public const int SizeBits  = 80;
    public const int SizeBytes = 10;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }
    /// <summary>
    /// Fields sit at fixed offsets: can1 at 4-5, can2 at 6-7, radio_channel at 8 and flags at 9,
    /// ending at SizeBytes 10. A buffer shorter than BytePtr + 10 cannot hold all of them. The byte
    /// order of the 16-bit values is whatever Underlying.Get and Set use.
    /// </summary>
    public ushort can1_baudrate_kb { get => Underlying.Get<ushort>(BytePtr + 4); set => Underlying.Set<ushort>(BytePtr + 4, value); }
    public ushort can2_baudrate_kb { get => Underlying.Get<ushort>(BytePtr + 6); set => Underlying.Set<ushort>(BytePtr + 6, value); }
    /// <summary>
    /// A single byte is read straight from Underlying.Span, with no conversion.
    /// </summary>
    public byte radio_channel { get => Underlying.Span[BytePtr + 8]; set => Underlying.Span[BytePtr + 8] = value; }
    /// <summary>
    /// The flags byte at offset 9 is cast to the enum when read. Any byte value is accepted, and
    /// the setter stores only the low 8 bits of the enum value.
    /// </summary>
    public SSP_SETUP_BIG_LOGGER_MODE_FLAGS flags { get => (SSP_SETUP_BIG_LOGGER_MODE_FLAGS)Underlying.Get<byte>(BytePtr + 9); set => Underlying.Set<byte>(BytePtr + 9, (byte)value); }

    public CynotoRequestSSP_SetupBigLoggerMode_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
    }

    public CynotoRequestSSP_SetupBigLoggerMode_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    /// <summary>
    /// Allocates exactly 10 zeroed bytes, so the rates, channel and flags all start at 0.
    /// </summary>
    public CynotoRequestSSP_SetupBigLoggerMode_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();
        
        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // In hex mode X4 prints four digits, so a rate of 500 prints as 0x01F4. Otherwise the
        // decimal number is printed.
        sb.AppendFormat($"{indentStr}can1_baudrate_kb:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{can1_baudrate_kb:X4}" : can1_baudrate_kb);
        sb.AppendFormat($"{indentStr}can2_baudrate_kb:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{can2_baudrate_kb:X4}" : can2_baudrate_kb);
        sb.AppendFormat($"{indentStr}radio_channel:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{radio_channel:X2}" : radio_channel);
        // In hex mode flags is cast to byte for two digits. Otherwise the enum's ToString text is
        // printed.
        sb.AppendFormat($"{indentStr}flags:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : flags);

        var text = sb.ToString().Trim('\n');
        return text;
    }
}
