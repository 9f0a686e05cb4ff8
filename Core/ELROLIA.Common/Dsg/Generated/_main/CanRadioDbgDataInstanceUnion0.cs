/*
 * Views one 1228-byte region two ways: as a CanRadioDbgDataEmbInstance0 structure and as an array
 * of 178 uints. Both are built at bitIdx over the same memory, so they describe overlapping bytes
 * rather than consecutive fields, and the caller picks whichever view fits. PrettyPrint prints the
 * structured view first, then the uint array.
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



public class CanRadioDbgDataInstanceUnion0 : StructWrapper
{
    public const int SizeBits = 9824;
    public const int SizeBytes = 1228;
    
    protected override int SizeBytesLocal => SizeBytes;


    public CanRadioDbgDataEmbInstance0 data { get; }
    public ArrayWrapper<uint> idxes { get; }

    public CanRadioDbgDataInstanceUnion0(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        data = new CanRadioDbgDataEmbInstance0(underlying, bitIdx);
        // 178 uints cover 178 × 4 = 712 bytes, fewer than the 1228 bytes of SizeBytes, so this
        // view reaches only the first part of the region.
        idxes = new ArrayWrapper<uint>(bitIdx, underlying, new[] {178});
    }
    
    public CanRadioDbgDataInstanceUnion0(byte[] data) : this(data, 0) { }
    public CanRadioDbgDataInstanceUnion0() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string ind = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendLine($"{ind}data: # CanRadioDbgDataEmbInstance0");
        sb.AppendLine($"{data.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}idxes: # uint");
        sb.AppendLine($"{idxes.PrettyPrint(indent + 2, hex)}");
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
