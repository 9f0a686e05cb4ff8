/*
 * Maps a 692-byte block made of three nested groups, two ushort scalars and two ushort arrays, all
 * reading and writing the buffer in place. The constructor gives the nested groups and arrays bit
 * offsets plus bitIdx, while the scalars use byte offsets from BytePtr. PrettyPrint walks the
 * members in layout order and indents nested dumps by two spaces.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using ByteArrayExtensions = Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class ConfigCPU1UnsafeMems : StructWrapper
{
    public const int SizeBits = 5536;
    public const int SizeBytes = 692;
    
    protected override int SizeBytesLocal => SizeBytes;
    

    public MemgroupSetRadioUnsafe radio_mems { get; }
    public MemgroupSetSimpleCANUnsafe simplecan_mems { get; }
    public MemgroupSetBlackChannelUnsafe gbc_mems { get; }
    /// <summary>
    /// Byte 622 (bit 4976) is where gbc_mems must end, and since it starts at byte 492 that gives
    /// the group 130 bytes.
    /// </summary>
    public ushort age_aux_inp
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 622);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 622, value);
    }
    public ushort invalid_bits_aux_inputs
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 624);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 624, value);
    }
    /// <summary>
    /// Sixteen ushorts at bytes 626–657 (bit 5008). aux_outputs follows at bytes 658–689 (bit
    /// 5264), which leaves bytes 690–691 unmapped inside the 692-byte size.
    /// </summary>
    public ArrayWrapper<ushort> aux_inputs { get; }
    public ArrayWrapper<ushort> aux_outputs { get; }

    public ConfigCPU1UnsafeMems(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // radio_mems gets bytes 0–99 and simplecan_mems gets bytes 100–491 (bits 800 to 3936)
        // before gbc_mems begins.
        radio_mems = new MemgroupSetRadioUnsafe(underlying, bitIdx);
        simplecan_mems = new MemgroupSetSimpleCANUnsafe(underlying, 800 + bitIdx);
        gbc_mems = new MemgroupSetBlackChannelUnsafe(underlying, 3936 + bitIdx);
        aux_inputs = new ArrayWrapper<ushort>(5008 + bitIdx, underlying, [16]);
        aux_outputs = new ArrayWrapper<ushort>(5264 + bitIdx, underlying, [16]);
    }
    public ConfigCPU1UnsafeMems(byte[] data) : this(new Memory<byte>(data), 0) { }
    public ConfigCPU1UnsafeMems() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentStr = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indentStr}radio_mems: # MemgroupSetRadioUnsafe");
        sb.AppendLine($"{radio_mems.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}simplecan_mems: # MemgroupSetSimpleCANUnsafe");
        sb.AppendLine($"{simplecan_mems.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}gbc_mems: # MemgroupSetBlackChannelUnsafe");
        sb.AppendLine($"{gbc_mems.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "age_aux_inp:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{age_aux_inp:X4}" : age_aux_inp);
        sb.AppendFormat((indentStr + "invalid_bits_aux_inputs:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{invalid_bits_aux_inputs:X4}" : invalid_bits_aux_inputs);
        sb.AppendLine($"{indentStr}aux_inputs: # ushort");
        sb.AppendLine($"{aux_inputs.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}aux_outputs: # ushort");
        sb.AppendLine($"{aux_outputs.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
}
