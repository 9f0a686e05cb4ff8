/*
 * Wraps a 1172-byte record as a union: data and idxes are both built at the same starting bit, so
 * they read and write the same bytes under two layouts, and a write through one changes what the
 * other returns.
 */
using System;

namespace Util.c3.EmulInterface;
public class CanRadioDbgDataInstanceUnion : StructWrapper
{
    public new const int SizeBits = 9376;
    public new const int SizeBytes = 1172;
    protected override int SizeBytesLocal => SizeBytes;

    private readonly CanRadioDbgDataEmbInstance _data;
    public CanRadioDbgDataEmbInstance data => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.CanRadioDbgDataEmbInstance Util.c3.EmulInterface.CanRadioDbgDataInstanceUnion::data()' is null.");
    private readonly ArrayWrapper<uint> _idxes;
    public ArrayWrapper<uint> idxes => _idxes ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.CanRadioDbgDataInstanceUnion::idxes()' is null.");

    public CanRadioDbgDataInstanceUnion(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this._data = new CanRadioDbgDataEmbInstance(underlying, bitIdx);
        // idxes covers only the first 50 uints of the 9376-bit union, which is 1600 bits or 200
        // bytes.
        this._idxes = new ArrayWrapper<uint>(bitIdx, underlying, new int[] {50});
    }

    public CanRadioDbgDataInstanceUnion() : this(new byte[SizeBytes], 0) { }
}
