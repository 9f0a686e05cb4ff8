/*
 * Lays out a 640-byte block as three arrays of CombinedMemoryDbg and one array of uints, all views
 * onto the same buffer. With 32 bits between entries, the 64, 16 and 16 entries take 2048, 512 and
 * 512 bits, which places the arrays at bits 0, 2048 and 2560. my_data_copy's 64 uints then cover
 * bits 3072 to 5120, exactly SizeBits, so nothing is left unmapped. PrettyPrint emits the four
 * arrays in layout order.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class CanRadioNoneRepeatedBank1 : StructWrapper
{
    public const int SizeBits = 5120;
    public const int SizeBytes = 640;
    
    protected override int SizeBytesLocal => SizeBytes;
    

    public CompoundArrayWrapper<CombinedMemoryDbg> mem_simplecan { get; }
    public CompoundArrayWrapper<CombinedMemoryDbg> mem_gbc_tx { get; }
    public CompoundArrayWrapper<CombinedMemoryDbg> mem_gbc_rx { get; }
    public ArrayWrapper<uint> my_data_copy { get; }

    public CanRadioNoneRepeatedBank1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Offsets are relative to bitIdx and packed end to end, so resizing one array means
        // shifting every later offset by the same number of bits.
        mem_simplecan = new CompoundArrayWrapper<CombinedMemoryDbg>(bitIdx, 32, underlying, [64]);
        mem_gbc_tx = new CompoundArrayWrapper<CombinedMemoryDbg>(2048 + bitIdx, 32, underlying, [16]);
        mem_gbc_rx = new CompoundArrayWrapper<CombinedMemoryDbg>(2560 + bitIdx, 32, underlying, [16]);
        my_data_copy = new ArrayWrapper<uint>(3072 + bitIdx, underlying, [64]);
    }
    public CanRadioNoneRepeatedBank1(byte[] data) : this(new Memory<byte>(data), 0) { }
    public CanRadioNoneRepeatedBank1() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentStr = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indentStr}mem_simplecan: # CombinedMemoryDbg");
        sb.AppendLine($"{mem_simplecan.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}mem_gbc_tx: # CombinedMemoryDbg");
        sb.AppendLine($"{mem_gbc_tx.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}mem_gbc_rx: # CombinedMemoryDbg");
        sb.AppendLine($"{mem_gbc_rx.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}my_data_copy: # uint");
        sb.AppendLine($"{my_data_copy.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
}
