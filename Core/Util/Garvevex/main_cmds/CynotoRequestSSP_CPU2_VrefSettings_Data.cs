/*
 * Maps the 80-byte body of the SSP_CPU2_VrefSettings request onto a byte buffer. A CynotoHeader
 * covers bytes 0–3, and a 76-element byte array named data covers the rest. Both wrappers share
 * the caller's Memory, so writes through them land in that buffer. PrettyPrint lists the header
 * and then the array, each indented two spaces deeper.
 */
using System;
using System.Linq;
using System.Text;
using Util.Structs;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
// Generated from file Main_Cmds\CynotoRequestSSP_CPU2_VrefSettings.yml

namespace Util.Garvevex.main_cmds
{
public class CynotoRequestSSP_CPU2_VrefSettings_Data : StructWrapper
{
    public const int SizeBits = 640;
    public const int SizeBytes = 80;
    protected override int SizeBytesLocal => SizeBytes;


    public  CynotoHeader header
    {
        get => _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_CPU2_VrefSettings_Data::header()' is null.");
    }
    private readonly CynotoHeader _header;
    public  ArrayWrapper<byte> data
    {
        get => _data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Garvevex.main_cmds.CynotoRequestSSP_CPU2_VrefSettings_Data::data()' is null.");
    }

    private readonly ArrayWrapper<byte> _data;

    public CynotoRequestSSP_CPU2_VrefSettings_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this._header = new CynotoHeader (underlying, bitIdx + 0);
        // Bit 32 + bitIdx is byte 4. The 76 one-byte elements therefore run through byte 79,
        // exactly filling the 80 bytes of SizeBytes.
        this._data = new ArrayWrapper<byte>(32 + bitIdx, underlying, 76);
    }

    /// <summary>
    /// Allocates a zero-filled 80-byte buffer at bit 0, so the payload bytes all read as zero until
    /// written.
    /// </summary>
    public CynotoRequestSSP_CPU2_VrefSettings_Data() : this(new byte[SizeBytes], 0)
    { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string ind = new(' ', indent);
        StringBuilder sb = new StringBuilder();
		sb.AppendLine($"{ind}header: # CynotoHeader");
		sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
		sb.AppendLine($"{ind}data: # byte");
		sb.AppendLine($"{data.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
}
