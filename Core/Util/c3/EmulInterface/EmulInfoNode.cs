/*
 * Maps a 940-byte emulator node record onto a buffer the caller passes in. It holds hardware
 * identity bytes, memory-map inputs and outputs for two CPUs, and CPU-to-CPU data in both
 * directions, kept twice. After that come pin voltages, counters, per-CPU common blocks and radio
 * sync state. The constructor places each child wrapper at a bit offset added to bitIdx, and the
 * scalar properties read at byte offsets from BytePtr. The offsets are contiguous, with each child
 * starting where the previous one ends. The onwire and arrived blocks use the same types but
 * occupy separate bit ranges, so each direction has two independent copies.
 */
using System;

namespace Util.c3.EmulInterface;
public class EmulInfoNode : StructWrapper
{
    public new const int SizeBits = 7520;
    public new const int SizeBytes = 940;
    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// hw_version and hw_variant are single bytes indexed straight from the span at bytes 0 and 1,
    /// without a Get call.
    /// </summary>
    public byte hw_version { get => this.Underlying.Span[this.BytePtr + 0]; set => this.Underlying.Span[this.BytePtr + 0] = value; }
    public byte hw_variant { get => this.Underlying.Span[this.BytePtr + 1]; set => this.Underlying.Span[this.BytePtr + 1] = value; }

    private readonly ArrayWrapper<byte> _pad;
    public ArrayWrapper<byte> pad => _pad ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.EmulInfoNode::pad()' is null.");
    private readonly EmulMemoryMapInputsCPU1 _inputs1;
    public EmulMemoryMapInputsCPU1 inputs1 => _inputs1 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.EmulMemoryMapInputsCPU1 Util.c3.EmulInterface.EmulInfoNode::inputs1()' is null.");
    private readonly EmulMemoryMapOutputsCPU1 _outputs1;
    public EmulMemoryMapOutputsCPU1 outputs1 => _outputs1 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.EmulMemoryMapOutputsCPU1 Util.c3.EmulInterface.EmulInfoNode::outputs1()' is null.");
    private readonly EmulMemoryMapInputsCPU2 _inputs2;
    public EmulMemoryMapInputsCPU2 inputs2 => _inputs2 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.EmulMemoryMapInputsCPU2 Util.c3.EmulInterface.EmulInfoNode::inputs2()' is null.");
    private readonly EmulMemoryMapOutputsCPU2 _outputs2;
    public EmulMemoryMapOutputsCPU2 outputs2 => _outputs2 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.EmulMemoryMapOutputsCPU2 Util.c3.EmulInterface.EmulInfoNode::outputs2()' is null.");
    private readonly C2C_CPU1To2Data _c2cOnwire1To2;
    public C2C_CPU1To2Data c2c_onwire_1to2 => _c2cOnwire1To2 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.C2C_CPU1To2Data Util.c3.EmulInterface.EmulInfoNode::c2c_onwire_1to2()' is null.");
    private readonly C2C_CPU2To1Data _c2cOnwire2To1;
    public C2C_CPU2To1Data c2c_onwire_2to1 => _c2cOnwire2To1 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.C2C_CPU2To1Data Util.c3.EmulInterface.EmulInfoNode::c2c_onwire_2to1()' is null.");
    private readonly C2C_CPU1To2Data _c2cArrived1To2;
    public C2C_CPU1To2Data c2c_arrived_1to2 => _c2cArrived1To2 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.C2C_CPU1To2Data Util.c3.EmulInterface.EmulInfoNode::c2c_arrived_1to2()' is null.");
    private readonly C2C_CPU2To1Data _c2cArrived2To1;
    public C2C_CPU2To1Data c2c_arrived_2to1 => _c2cArrived2To1 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.C2C_CPU2To1Data Util.c3.EmulInterface.EmulInfoNode::c2c_arrived_2to1()' is null.");
    /// <summary>
    /// Byte 760 equals bit 6080, the end of c2c_arrived_2to1 (4896 + 1184).
    /// </summary>
    public uint input_voltage { get => this.Underlying.Get<uint>(this.BytePtr + 760); set => this.Underlying.Set<uint>(this.BytePtr + 760, value); }
    private readonly ArrayWrapper<uint> _ioPinMv;
    public ArrayWrapper<uint> io_pin_mv => _ioPinMv ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.EmulInfoNode::io_pin_mv()' is null.");
    private readonly ArrayWrapper<uint> _ioPinMvSrc;
    public ArrayWrapper<uint> io_pin_mv_src => _ioPinMvSrc ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.EmulInfoNode::io_pin_mv_src()' is null.");
    private readonly MainCounters _countersCpu1;
    public MainCounters counters_cpu1 => _countersCpu1 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MainCounters Util.c3.EmulInterface.EmulInfoNode::counters_cpu1()' is null.");
    private readonly MainCounters _countersCpu2;
    public MainCounters counters_cpu2 => _countersCpu2 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MainCounters Util.c3.EmulInterface.EmulInfoNode::counters_cpu2()' is null.");
    private readonly MEMMAP_CPU_Common _commonCpu1;
    public MEMMAP_CPU_Common common_cpu1 => _commonCpu1 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MEMMAP_CPU_Common Util.c3.EmulInterface.EmulInfoNode::common_cpu1()' is null.");
    private readonly MEMMAP_CPU_Common _commonCpu2;
    public MEMMAP_CPU_Common common_cpu2 => _commonCpu2 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MEMMAP_CPU_Common Util.c3.EmulInterface.EmulInfoNode::common_cpu2()' is null.");
    public byte radio_synced_state { get => this.Underlying.Span[this.BytePtr + 932]; set => this.Underlying.Span[this.BytePtr + 932] = value; }
    /// <summary>
    /// radio_num_good_syncs starts at byte 936, leaving bytes 933 to 935 unused, and ends at 940,
    /// the full record size.
    /// </summary>
    public uint radio_num_good_syncs { get => this.Underlying.Get<uint>(this.BytePtr + 936); set => this.Underlying.Set<uint>(this.BytePtr + 936, value); }

    public EmulInfoNode(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // pad covers bytes 2 and 3, so inputs1 starts at bit 32.
        this._pad = new ArrayWrapper<byte>(16 + bitIdx, underlying, new int[] {2});
        this._inputs1 = new EmulMemoryMapInputsCPU1(underlying, 32 + bitIdx);
        // inputs1 spans 256 bits, outputs1 576 (288 to 864), inputs2 224 and outputs2 64, which
        // brings the next block to bit 1152.
        this._outputs1 = new EmulMemoryMapOutputsCPU1(underlying, 288 + bitIdx);
        this._inputs2 = new EmulMemoryMapInputsCPU2(underlying, 864 + bitIdx);
        this._outputs2 = new EmulMemoryMapOutputsCPU2(underlying, 1088 + bitIdx);
        // A 1-to-2 block is 1280 bits and a 2-to-1 block 1184 bits, so the onwire pair fills bits
        // 1152 to 3616 and the arrived pair fills 3616 to 6080.
        this._c2cOnwire1To2 = new C2C_CPU1To2Data(underlying, 1152 + bitIdx);
        this._c2cOnwire2To1 = new C2C_CPU2To1Data(underlying, 2432 + bitIdx);
        this._c2cArrived1To2 = new C2C_CPU1To2Data(underlying, 3616 + bitIdx);
        this._c2cArrived2To1 = new C2C_CPU2To1Data(underlying, 4896 + bitIdx);
        // Each array holds 14 uints of 32 bits, indexed 0 to 13: io_pin_mv spans bits 6112 to 6560
        // and io_pin_mv_src spans 6560 to 7008.
        this._ioPinMv = new ArrayWrapper<uint>(6112 + bitIdx, underlying, new int[] {14});
        this._ioPinMvSrc = new ArrayWrapper<uint>(6560 + bitIdx, underlying, new int[] {14});
        // Each MainCounters takes 160 bits and each MEMMAP_CPU_Common 64, so the four blocks end
        // at bit 7456, byte 932, where radio_synced_state sits.
        this._countersCpu1 = new MainCounters(underlying, 7008 + bitIdx);
        this._countersCpu2 = new MainCounters(underlying, 7168 + bitIdx);
        this._commonCpu1 = new MEMMAP_CPU_Common(underlying, 7328 + bitIdx);
        this._commonCpu2 = new MEMMAP_CPU_Common(underlying, 7392 + bitIdx);
    }

    public EmulInfoNode() : this(new byte[SizeBytes], 0) { }
}
