/*
 * Wraps a 4-byte fatal-error request record that holds only a CynotoHeader over the same
 * Memory<byte>, so the request carries nothing beyond its header; PrettyPrint prints just that
 * header.
 */
using System;
using System.Text;
using Util;

namespace Util.Garvevex.main_cmds;

public class CynotoRequestSSP_GetFatalErrorInfo_Data : StructWrapper
{
    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;

    private readonly CynotoHeader header_ = null!;

    public CynotoHeader header => header_!;
    
    public CynotoRequestSSP_GetFatalErrorInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        header_ = new(underlying, bitIdx);
    }

    /// <summary>
    /// Allocates a zeroed 4-byte buffer, exactly the header's size.
    /// </summary>
    public CynotoRequestSSP_GetFatalErrorInfo_Data() : this(new byte[SizeBytes], 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spaces = new string(' ', indent);
        var builder = new StringBuilder();

        builder.AppendLine($"{spaces}header: # CynotoHeader");
        builder.AppendLine($"{header.PrettyPrint(indent+2, hex)}");

        // Trimming drops the trailing newline that AppendLine adds.
        return builder.ToString().Trim('\n')!;
    }
}
