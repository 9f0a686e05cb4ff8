/*
 * Splits a 200-byte block into two nested debug structs over the same buffer. pri_data starts at
 * bitIdx and comm_info at bit 256 (byte 32) after it, so pri_data has 32 bytes before comm_info
 * begins. PrettyPrint lists both in that order, each under its own header line.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class CanRadioNoneRepeatedBank0 : StructWrapper
{
    public const int SizeBits = 1600;
    public const int SizeBytes = 200;
    
    protected override int SizeBytesLocal => SizeBytes;
    

    public CanRadioPrimaryDebugData pri_data { get; }
    public CanRadioCommDbgData comm_info { get; }

    public CanRadioNoneRepeatedBank0(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        pri_data = new CanRadioPrimaryDebugData(underlying, bitIdx);
        comm_info = new CanRadioCommDbgData(underlying, 256 + bitIdx);
    }
    public CanRadioNoneRepeatedBank0(byte[] data) : this(new Memory<byte>(data), 0) { }
    /// <summary>
    /// Starts from a zeroed 200-byte buffer owned by this instance.
    /// </summary>
    public CanRadioNoneRepeatedBank0() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentStr = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indentStr}pri_data: # CanRadioPrimaryDebugData");
        sb.AppendLine($"{pri_data.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}comm_info: # CanRadioCommDbgData");
        sb.AppendLine($"{comm_info.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
}
