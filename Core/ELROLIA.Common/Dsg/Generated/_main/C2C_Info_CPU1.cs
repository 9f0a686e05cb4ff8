/*
 * Groups two C2C init records and two uint arrays into one 180-byte view. Every member is
 * constructed over the same buffer at its own bit offset, so a write through any of them changes
 * the shared bytes. PrettyPrint prints each member under a header, indented two spaces further.
 */
namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using ELROLIA.Common.Util;

public class C2C_Info_CPU1 : StructWrapper
{
    public const int SizeBits = 1440;
    public const int SizeBytes = 180;
    protected override int SizeBytesLocal => SizeBytes;
    public C2C_Init1to2 init1to2 { get; }
    public C2C_Init2to1 init2to1 { get; }
    // This is to make sure the outer structure is still 45 words long
    public ArrayWrapper<uint> empty { get; }
    public ArrayWrapper<uint> dbg { get; }
    public C2C_Info_CPU1(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        init1to2 = new C2C_Init1to2(underlying, bitIdx);
        // Starts at bit 768 (byte 96); empty begins at byte 100, so this record spans four bytes.
        init2to1 = new C2C_Init2to1(underlying, 768 + bitIdx);
        // Sixteen uints covering bytes 100 to 163.
        empty = new ArrayWrapper<uint>(800 + bitIdx, underlying, 16);
        // Bit 1312 is byte 164; four uints reach byte 180, the end of the struct.
        dbg = new ArrayWrapper<uint>(1312 + bitIdx, underlying, 4);
    }
    public C2C_Info_CPU1(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }
    public C2C_Info_CPU1()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indentStr}init1to2: # C2C_Init1to2");
        sb.AppendLine($"{init1to2.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}init2to1: # C2C_Init2to1");
        sb.AppendLine($"{init2to1.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}empty: # uint");
        sb.AppendLine($"{empty.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}dbg: # uint");
        sb.AppendLine($"{dbg.PrettyPrint(indent + 2, hex)}");
        // Trim trailing newline
        return sb.ToString().Trim('\n');
    }
}
