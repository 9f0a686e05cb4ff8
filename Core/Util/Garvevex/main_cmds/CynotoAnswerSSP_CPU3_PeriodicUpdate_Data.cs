/*
 * Maps the 4-byte body of the SSP_CPU3_PeriodicUpdate answer onto a byte buffer. It contains only
 * a CynotoHeader at offset 0, which PrettyPrint renders one indent level deeper under a "header:"
 * label.
 */
using System;
using System.Linq;
using System.Text;
using Util.Structs;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
// Generated from file Main_Cmds\CynotoAnswerSSP_CPU3_PeriodicUpdate.yml

namespace Util.Garvevex.main_cmds
{
public class CynotoAnswerSSP_CPU3_PeriodicUpdate_Data : StructWrapper
{
    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;


    public  CynotoHeader header
    {
        get => _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_CPU3_PeriodicUpdate_Data::header()' is null.");
    }
    private readonly CynotoHeader _header;

    public CynotoAnswerSSP_CPU3_PeriodicUpdate_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Passing bitIdx through unchanged keeps the header aligned with the start of this struct
        // inside a larger shared buffer.
        this._header = new CynotoHeader (underlying, bitIdx + 0);
    }

    /// <summary>
    /// The parameterless form allocates its own zero-filled 4-byte buffer, so every header field
    /// reads as zero until it is set.
    /// </summary>
    public CynotoAnswerSSP_CPU3_PeriodicUpdate_Data() : this(new byte[SizeBytes], 0)
    { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string ind = new(' ', indent);
        StringBuilder sb = new StringBuilder();
		sb.AppendLine($"{ind}header: # CynotoHeader");
		sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
}
