namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using Common.Util;
using System.Buffers.Binary;


public class CAN_Payload : StructWrapper
{
    public const int SizeBits = CAN_Payload.SizeBytes * 8;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => SizeBytes;
    public ArrayWrapper<uint> u32 { get; }
    public ArrayWrapper<ushort> u16 { get; }
    public ArrayWrapper<byte> u8 { get; }
    public CAN_Payload(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // The last argument is the element count: 2×4, 4×2 and 8×1 bytes each cover exactly the 8
        // bytes of SizeBytes.
        u32 = new ArrayWrapper<uint>(0x0 + bitIdx, underlying, 0x2);
        u16 = new ArrayWrapper<ushort>(0x0 + bitIdx, underlying, 0x4);
        u8 = new ArrayWrapper<byte>(0x0 + bitIdx, underlying, 0x8);
    }
    /// <summary>
    /// Wraps the array without copying it, so writes through u32, u16 or u8 change the caller's
    /// array.
    /// </summary>
    public CAN_Payload(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
        
    }
    public CAN_Payload()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
        
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}u32: # uint");
        sb.AppendLine($"{u32.PrettyPrint(indent+2, hex)}");
        sb.AppendLine($"{prefix}u16: # ushort");
        sb.AppendLine($"{u16.PrettyPrint(indent+2, hex)}");
        sb.AppendLine($"{prefix}u8: # byte");
        sb.AppendLine($"{u8.PrettyPrint(indent+2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
