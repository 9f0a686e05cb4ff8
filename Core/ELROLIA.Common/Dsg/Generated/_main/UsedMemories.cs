namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using Common.Util;
using System.Buffers.Binary;


public class UsedMemories : StructWrapper
{
    public const int SizeBits = UsedMemories.SizeBytes * 8;
    public const int SizeBytes = 224;
    protected override int SizeBytesLocal => SizeBytes;
    public ArrayWrapper<ushort> glb_mems { get; }
    public ArrayWrapper<ushort> simplecan { get; }
    public ArrayWrapper<ushort> gbc_tx { get; }
    public ArrayWrapper<ushort> gbc_rx { get; }
    public UsedMemories(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Offsets are in bits. glb_mems holds 16 elements, or 256 bits, so simplecan starts at
        // 0x100; its 64 elements take 1024 bits, placing gbc_tx at 0x500; gbc_tx's 256 bits put
        // gbc_rx at 0x600.
        glb_mems = new ArrayWrapper<ushort>(0x0 + bitIdx, underlying, 0x10);
        simplecan = new ArrayWrapper<ushort>(0x100 + bitIdx, underlying, 0x40);
        gbc_tx = new ArrayWrapper<ushort>(0x500 + bitIdx, underlying, 0x10);
        // gbc_rx ends at bit 0x700, which is 1792 bits, or SizeBytes 224 times 8.
        gbc_rx = new ArrayWrapper<ushort>(0x600 + bitIdx, underlying, 0x10);
    }
    public UsedMemories(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
        
    }
    public UsedMemories()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
        
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}glb_mems: # ushort");
        sb.AppendLine($"{glb_mems.PrettyPrint(indent+2, hex)}");
        sb.AppendLine($"{prefix}simplecan: # ushort");
        sb.AppendLine($"{simplecan.PrettyPrint(indent+2, hex)}");
        sb.AppendLine($"{prefix}gbc_tx: # ushort");
        sb.AppendLine($"{gbc_tx.PrettyPrint(indent+2, hex)}");
        sb.AppendLine($"{prefix}gbc_rx: # ushort");
        sb.AppendLine($"{gbc_rx.PrettyPrint(indent+2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
