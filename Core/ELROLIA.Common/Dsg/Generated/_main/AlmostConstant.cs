/*
 * Gives typed access to a 208-byte block held in a Memory<byte> by placing four nested views over
 * consecutive bit ranges: flash_hash at bit 0, aux_inputs_tmo at 1280, card at 1536 and
 * nrml_consts at 1600. Each child offset is added to bitIdx, so the block can start anywhere
 * inside a larger buffer. The parameterless constructor instead allocates a fresh zeroed array of
 * SizeBytes. PrettyPrint prints the children in that same order, each two spaces deeper.
 */
#nullable enable
using System.Buffers.Binary;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main;

// ReSharper disable InconsistentNaming
// ReSharper disable NotAccessedField.Local
// ReSharper disable RedundantUsingDirective
// ReSharper disable ArrangeDefaultValueWhenTypeNotEvident
#pragma warning disable CA1822
// ReSharper disable PartialTypeWithSinglePart



public class AlmostConstant : StructWrapper
{
    public const int SizeBits = 1664;
    public const int SizeBytes = 208;
    
    protected override int SizeBytesLocal => SizeBytes;


    public FlashHashDataInfoCPU123 flash_hash { get; }
    public ArrayWrapper<ushort> aux_inputs_tmo { get; }
    public MemoryCard card { get; }
    public NrmlPacketConsts nrml_consts { get; }

    public AlmostConstant(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        flash_hash = new FlashHashDataInfoCPU123(underlying, bitIdx);
        // Sixteen ushorts of 16 bits each take 256 bits, so aux_inputs_tmo runs from bit 1280
        // (byte 160) up to bit 1536, where card begins.
        aux_inputs_tmo = new ArrayWrapper<ushort>(1280 + bitIdx, underlying, new[] {16});
        card = new MemoryCard(underlying, 1536 + bitIdx);
        nrml_consts = new NrmlPacketConsts(underlying, 1600 + bitIdx);
    }
    
    public AlmostConstant(byte[] data) : this(data, 0) { }
    public AlmostConstant() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string ind = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendLine($"{ind}flash_hash: # FlashHashDataInfoCPU123");
        sb.AppendLine($"{flash_hash.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}aux_inputs_tmo: # ushort");
        sb.AppendLine($"{aux_inputs_tmo.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}card: # MemoryCard");
        sb.AppendLine($"{card.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}nrml_consts: # NrmlPacketConsts");
        sb.AppendLine($"{nrml_consts.PrettyPrint(indent + 2, hex)}");
        // Trim drops '\n' characters from both ends of the built text before it is handed back,
        // which in nested use means back to a parent's PrettyPrint.
        return sb.ToString().Trim('\n');
    }
    #region Standard Methods

    #endregion
}

#pragma warning restore CA1822
// ReSharper restore PartialTypeWithSinglePart
// ReSharper restore RedundantUsingDirective
// ReSharper restore ArrangeDefaultValueWhenTypeNotEvident
// ReSharper restore NotAccessedField.Local
// ReSharper restore InconsistentNaming
