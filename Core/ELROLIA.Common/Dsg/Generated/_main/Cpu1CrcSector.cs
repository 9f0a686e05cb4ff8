/*
 * Wraps a 12-byte record holding a single array of three uints, crcSector, over a shared byte
 * buffer. The array view is created in the constructor, and PrettyPrint dumps it under one header.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using System.Numerics;
using static global::Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class Cpu1CrcSector : StructWrapper
{
    public const int SizeBits = 96;
    public const int SizeBytes = 12;
    protected override int SizeBytesLocal => SizeBytes;

    public ArrayWrapper<uint> crcSector { get; }

    public Cpu1CrcSector(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        // Three 32-bit elements from bit 0 make 96 bits, exactly SizeBits.
        crcSector = new ArrayWrapper<uint>(bitIdx + 0, underlying, new int[]{3});
    }

    public Cpu1CrcSector(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }

    public Cpu1CrcSector()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentString = new string(' ', indent);

        StringBuilder sb = new StringBuilder();
        // The array prints two spaces deeper than its header, in hex when requested.
        sb.AppendLine($"{indentString}crcSector: # uint");
        sb.AppendLine($"{crcSector.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
