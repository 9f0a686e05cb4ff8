/*
 * Gives three overlapping views of one 184-byte buffer: a RadioTxTotalBuffer structure, 184 single
 * bytes, and 46 32-bit words, all built over the same underlying memory at the same starting bit.
 */
#pragma warning disable
#nullable enable
using System;
using System.Text;
using System.Dynamic;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using ELROLIA.Common.Garvevex.Generated._main;
namespace ELROLIA.Common.Dsg.Generated._main
{
public class RadioTxTotalBufferUnion: StructWrapper
{
    public const int SizeBits = 1472;
    public const int SizeBytes = 184;
    override protected int SizeBytesLocal => SizeBytes;
    public RadioTxTotalBuffer b {get;}
    public ArrayWrapper<Byte> u8 {get;}
    public ArrayWrapper<UInt32> u32 {get;}
    public RadioTxTotalBufferUnion(Memory<Byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.b = new RadioTxTotalBuffer(underlying, 0 + bitIdx);
        this.u8 = new ArrayWrapper<Byte>(0 + bitIdx, underlying, [184]);
        // All three views start at bitIdx. Because 46 words × 4 bytes = 184 bytes, the word view
        // covers the same span as the byte view, and SizeBits is 1472 = 184 × 8.
        this.u32 = new ArrayWrapper<UInt32>(0 + bitIdx, underlying, [46]);
    }
    public RadioTxTotalBufferUnion(Byte[] data) : this(new Memory<Byte>(data), 0)
    {}
    public RadioTxTotalBufferUnion() : this(new Memory<Byte>(new Byte[184]), 0)
    {}
    public override string PrettyPrint(int indent = 0, Boolean hex=false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}b: # RadioTxTotalBuffer");
        sb.AppendLine($"{this.b.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{prefix}u8: # byte");
        sb.AppendLine($"{this.u8.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{prefix}u32: # uint");
        // PrettyPrint dumps the same bytes three times, once per view.
        sb.AppendLine($"{this.u32.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim(['\n']);
    }
}
}
