/*
 * Places the CPU1 and CPU2 maps back to back in one 1536-byte buffer, followed by a node step
 * counter.
 */
using System;

namespace Util.c3.EmulInterface;
public class MemMapCPU1And2 : StructWrapper
{
    public new const int SizeBits = 12288;
    public new const int SizeBytes = 1536;
    protected override int SizeBytesLocal => SizeBytes;

    private readonly ConfigMemMapCPU1 _cpu1;
    public ConfigMemMapCPU1 cpu1 => _cpu1 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.ConfigMemMapCPU1 Util.c3.EmulInterface.MemMapCPU1And2::cpu1()' is null.");
    private readonly ConfigMemMapCPU2 _cpu2;
    public ConfigMemMapCPU2 cpu2 => _cpu2 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.ConfigMemMapCPU2 Util.c3.EmulInterface.MemMapCPU1And2::cpu2()' is null.");
    public uint node_step_counter { get => this.Underlying.Get<uint>(this.BytePtr + 1528); set => this.Underlying.Set<uint>(this.BytePtr + 1528, value); }

    public MemMapCPU1And2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this._cpu1 = new ConfigMemMapCPU1(underlying, bitIdx);
        // cpu2 starts at bit 8640, which is ConfigMemMapCPU1.SizeBits, and its 3584 bits end at
        // 12224, byte 1528, where node_step_counter begins; the counter ends at byte 1532, four
        // bytes short of SizeBytes.
        this._cpu2 = new ConfigMemMapCPU2(underlying, 8640 + bitIdx);
    }

    public MemMapCPU1And2() : this(new byte[SizeBytes], 0) { }
}
