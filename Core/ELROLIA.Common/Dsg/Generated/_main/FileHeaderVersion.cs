// AUTO-GENERATED. Run generate script to update.

using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Lays a 128-byte header record over a shared buffer. The record holds a 7-byte name, eight
/// single-byte version and index fields, two arrays of nested records, a 52-byte area and a
/// trailing u32 named crc32 at bytes 124..127. Byte fields are read straight from Underlying.Span,
/// and the arrays are wrappers that the constructor creates over the same buffer. PrettyPrint
/// prints everything in layout order and nests the arrays two spaces deeper.
/// </summary>
public class FileHeaderVersion : StructWrapper
{
    public const int SizeBits = 1024;

    public const int SizeBytes = 128;

    protected override int SizeBytesLocal => SizeBytes;

    public ArrayWrapper<byte> name { get; }

    public byte version
    {
        // name takes bytes 0..6, so the single-byte fields run from byte 7 to byte 15, and
        // cpuSwVersion starts right after, at bit 128 (byte 16).
        get => Underlying.Span[BytePtr + 7];
        set => Underlying.Span[BytePtr + 7] = value;
    }

    public byte swMajor
    {
        get => Underlying.Span[BytePtr + 8];
        set => Underlying.Span[BytePtr + 8] = value;
    }

    public byte swMinor
    {
        get => Underlying.Span[BytePtr + 9];
        set => Underlying.Span[BytePtr + 9] = value;
    }

    public byte swVersion
    {
        get => Underlying.Span[BytePtr + 10];
        set => Underlying.Span[BytePtr + 10] = value;
    }

    public byte swPreVersion
    {
        get => Underlying.Span[BytePtr + 11];
        set => Underlying.Span[BytePtr + 11] = value;
    }

    public byte startArbitratorIndex
    {
        get => Underlying.Span[BytePtr + 12];
        set => Underlying.Span[BytePtr + 12] = value;
    }

    public byte cfgC1Index
    {
        get => Underlying.Span[BytePtr + 13];
        set => Underlying.Span[BytePtr + 13] = value;
    }

    public byte cfgC2Index
    {
        get => Underlying.Span[BytePtr + 14];
        set => Underlying.Span[BytePtr + 14] = value;
    }

    public byte settingsIndex
    {
        get => Underlying.Span[BytePtr + 15];
        set => Underlying.Span[BytePtr + 15] = value;
    }

    public CompoundArrayWrapper<SwVersion> cpuSwVersion { get; }

    public CompoundArrayWrapper<Cpu1CrcSector> cpu1Crc { get; }

    public ArrayWrapper<byte> reserver2 { get; }

    /// <summary>
    /// crc32 takes the last four bytes, 124..127, and so ends exactly at SizeBytes = 128.
    /// </summary>
    public uint crc32
    {
        get => Underlying.Get<uint>(BytePtr + 124);
        set => Underlying.Set<uint>(BytePtr + 124, value);
    }

    public FileHeaderVersion(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.name = new(bitIdx, underlying, 7);
        // The second argument matches the width of each element in bits. Five elements × 32 bits =
        // 160, so cpuSwVersion ends at 128 + 160 = 288, where cpu1Crc begins; that array's 3 × 96
        // = 288 bits then reach bit 576, or byte 72.
        this.cpuSwVersion = new(128 + bitIdx, 32, underlying, 5);
        this.cpu1Crc = new(288 + bitIdx, 96, underlying, 3);
        // reserver2's 52 bytes span bytes 72..123, which leaves 124..127 for crc32.
        this.reserver2 = new(576 + bitIdx, underlying, 52);
    }

    /// <summary>
    /// Views the caller's array directly from bit 0, so writes through this object change that
    /// array.
    /// </summary>
    public FileHeaderVersion(byte[] data) : this(data, 0)
    {
    }

    public FileHeaderVersion() : this(new byte[SizeBytes])
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();

        sb.AppendLine($"{indentStr}name: # byte");
        sb.AppendLine($"{name.PrettyPrint(indent + 2, hex)}");
        // In hex mode a u8 prints as two hex digits, so 10 becomes 0x0A.
        sb.AppendFormat((indentStr + "version:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{version:X2}" : version);
        sb.AppendFormat((indentStr + "swMajor:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{swMajor:X2}" : swMajor);
        sb.AppendFormat((indentStr + "swMinor:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{swMinor:X2}" : swMinor);
        sb.AppendFormat((indentStr + "swVersion:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{swVersion:X2}" : swVersion);
        sb.AppendFormat((indentStr + "swPreVersion:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{swPreVersion:X2}" : swPreVersion);
        sb.AppendFormat((indentStr + "startArbitratorIndex:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{startArbitratorIndex:X2}" : startArbitratorIndex);
        sb.AppendFormat((indentStr + "cfgC1Index:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cfgC1Index:X2}" : cfgC1Index);
        sb.AppendFormat((indentStr + "cfgC2Index:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cfgC2Index:X2}" : cfgC2Index);
        sb.AppendFormat((indentStr + "settingsIndex:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{settingsIndex:X2}" : settingsIndex);
        sb.AppendLine($"{indentStr}cpuSwVersion: # SwVersion");
        sb.AppendLine($"{cpuSwVersion.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}cpu1Crc: # Cpu1CrcSector");
        sb.AppendLine($"{cpu1Crc.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}reserver2: # byte");
        sb.AppendLine($"{reserver2.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "crc32:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{crc32:X8}" : crc32);

        return sb.ToString().Trim('\n');
    }
}
