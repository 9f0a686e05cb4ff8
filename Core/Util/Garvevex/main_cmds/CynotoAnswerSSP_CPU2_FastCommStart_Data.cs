/*
 * Maps an 8-byte message body onto a caller-supplied byte buffer. A CynotoHeader covers bytes 0–3
 * and a 4-byte array, init_2_to_1, covers bytes 4–7. Both wrappers are built once in the
 * constructor over the same Memory, so any later read or write goes through that buffer.
 * PrettyPrint renders both parts as indented, YAML-like text.
 */
using System;
using System.Linq;
using System.Text;
using Util.Structs;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
// Generated from file Main_Cmds\CynotoAnswerSSP_CPU2_FastCommStart.yml

namespace Util.Garvevex.main_cmds
{
public class CynotoAnswerSSP_CPU2_FastCommStart_Data : StructWrapper
{
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => SizeBytes;


    public  CynotoHeader header
    {
        get => _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_CPU2_FastCommStart_Data::header()' is null.");
    }
    private readonly CynotoHeader _header;
    public  ArrayWrapper<byte> init_2_to_1
    {
        get => _init2To1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Garvevex.main_cmds.CynotoAnswerSSP_CPU2_FastCommStart_Data::init_2_to_1()' is null.");
    }

    private readonly ArrayWrapper<byte> _init2To1;

    public CynotoAnswerSSP_CPU2_FastCommStart_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this._header = new CynotoHeader (underlying, bitIdx + 0);
        // Array offsets are given in bits. 32 + bitIdx places the array 4 bytes after the struct
        // start, and its 4 one-byte elements end at byte 8, the value of SizeBytes.
        this._init2To1 = new ArrayWrapper<byte>(32 + bitIdx, underlying, 4);
    }

    /// <summary>
    /// new byte[] is zero-filled, so a fresh instance starts with every header field and array byte
    /// at zero.
    /// </summary>
    public CynotoAnswerSSP_CPU2_FastCommStart_Data() : this(new byte[SizeBytes], 0)
    { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string ind = new(' ', indent);
        StringBuilder sb = new StringBuilder();
		sb.AppendLine($"{ind}header: # CynotoHeader");
		sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
		sb.AppendLine($"{ind}init_2_to_1: # byte");
		sb.AppendLine($"{init_2_to_1.PrettyPrint(indent + 2, hex)}");
        // Removes '\n' characters from both ends, so the text can be nested inside an outer
        // PrettyPrint.
        return sb.ToString().Trim('\n');
    }
}
}
