namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using Common.Util;
using System.Buffers.Binary;


public class RadioNormalPacketMaxSafePayload : StructWrapper
{
    public const int SizeBits = RadioNormalPacketMaxSafePayload.SizeBytes * 8;
    public const int SizeBytes = 40;
    protected override int SizeBytesLocal => SizeBytes;
    public ArrayWrapper<ushort> asU16 { get; }
    public ArrayWrapper<byte> asU8 { get; }
    public RadioNormalPacketMaxSafePayload(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // 0x14 is 20 elements × 2 bytes and 0x28 is 40 elements × 1 byte; both equal SizeBytes.
        asU16 = new ArrayWrapper<ushort>(0x0 + bitIdx, underlying, 0x14);
        asU8 = new ArrayWrapper<byte>(0x0 + bitIdx, underlying, 0x28);
    }
    public RadioNormalPacketMaxSafePayload(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
        
    }
    /// <summary>
    /// Allocates a zeroed 40-byte buffer, so every element reads as 0 until it is set.
    /// </summary>
    public RadioNormalPacketMaxSafePayload()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
        
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}asU16: # ushort");
        sb.AppendLine($"{asU16.PrettyPrint(indent+2, hex)}");
        sb.AppendLine($"{prefix}asU8: # byte");
        sb.AppendLine($"{asU8.PrettyPrint(indent+2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
