/*
 * Gives typed access to the test-vector block mapped from the library: two ints at byte offsets 0
 * and 4, and a 100 by 100 by 14 sbyte array at a fixed offset. The declared size equals the size
 * the wrapper maps.
 */
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.IO.Online.Simulation;

public class TestVectorsInDll : StructWrapper
{
    public int vector_idx
    {
        get => Underlying.Get<int>(BytePtr);
        set => Underlying.Set(BytePtr, value);
    }
    public int ftick_at_start
    {
        get => Underlying.Get<int>(BytePtr + 4);
        set => Underlying.Set(BytePtr + 4, value);
    }
    protected override int SizeBytesLocal => 33698728;
    
    public ArrayWrapper<sbyte> io_copy { get; }
    public TestVectorsInDll(Memory<byte> underlying) : base(underlying, 0)
    {
        io_copy = new ArrayWrapper<sbyte>(0x10008640, underlying, new[] { 100, 100, 14 });
        
    }
}
