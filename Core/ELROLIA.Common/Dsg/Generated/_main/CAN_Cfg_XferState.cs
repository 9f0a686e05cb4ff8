/*
 * Splits a 32-byte block into the outxfer and inxfer records, both views over the one buffer;
 * PrettyPrint prints each under its own header.
 */
namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using ELROLIA.Common.Util;

public class CAN_Cfg_XferState : StructWrapper
{
    public const int SizeBits = 256;
    public const int SizeBytes = 32;
    protected override int SizeBytesLocal => SizeBytes;
    public CAN_Cfg_OutXferState outxfer { get; }
    public CAN_Cfg_InXferState inxfer { get; }
    public CAN_Cfg_XferState(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        outxfer = new CAN_Cfg_OutXferState(underlying, bitIdx);
        // Bit 128 is byte 16, so each half is 16 bytes and inxfer ends at SizeBytes.
        inxfer = new CAN_Cfg_InXferState(underlying, 128 + bitIdx);
    }
    /// <summary>
    /// Shares the given array rather than copying it.
    /// </summary>
    public CAN_Cfg_XferState(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }
    /// <summary>
    /// Allocates a zeroed 32-byte buffer for both halves.
    /// </summary>
    public CAN_Cfg_XferState()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indentStr}outxfer: # CAN_Cfg_OutXferState");
        sb.AppendLine($"{outxfer.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}inxfer: # CAN_Cfg_InXferState");
        sb.AppendLine($"{inxfer.PrettyPrint(indent + 2, hex)}");
        // Trim trailing newline
        return sb.ToString().Trim('\n');
    }
}
