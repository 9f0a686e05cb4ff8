/*
 * Lays out two per-CPU memory maps as views over one buffer that the caller passes in. Each
 * constructor builds its child wrappers at fixed bit offsets added to bitIdx, and all of them
 * index into that same underlying memory. Child structs take bit offsets, while the scalar
 * properties read at byte offsets from BytePtr. The two scales line up: led_indications ends at
 * bit 8256 + 16 × 8 = 8384, which is byte 1048, where synced_timer_from_fw starts. The CPU1 map is
 * 1080 bytes and the CPU2 map 448. Both use the common1, common2, common3 and my_data types, but
 * in a different order.
 */
using System;

namespace Util.c3.EmulInterface;
public class ConfigMemMapCPU1 : StructWrapper
{
    /// <summary>
    /// SizeBits is SizeBytes times 8 (1080 × 8 = 8640). new hides the base constants of the same
    /// names, so SizeBytesLocal is how the base class gets this struct's size.
    /// </summary>
    public new const int SizeBits = 8640;
    public new const int SizeBytes = 1080;
    protected override int SizeBytesLocal => SizeBytes;

    private readonly MemMapCPUCommon1 _common1;
    public MemMapCPUCommon1 common1 => _common1 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MemMapCPUCommon1 Util.c3.EmulInterface.ConfigMemMapCPU1::common1()' is null.");
    private readonly MemMapCPUCommon2 _common2;
    public MemMapCPUCommon2 common2 => _common2 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MemMapCPUCommon2 Util.c3.EmulInterface.ConfigMemMapCPU1::common2()' is null.");
    private readonly ConfigCPU1NonsafeMems _nonsafeMems;
    public ConfigCPU1NonsafeMems nonsafe_mems => _nonsafeMems ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.ConfigCPU1NonsafeMems Util.c3.EmulInterface.ConfigMemMapCPU1::nonsafe_mems()' is null.");
    private readonly MemMapCPUCommon3 _common3;
    public MemMapCPUCommon3 c3 => _common3 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MemMapCPUCommon3 Util.c3.EmulInterface.ConfigMemMapCPU1::c3()' is null.");
    private readonly CompoundArrayWrapper<UnionIntBlock> _myData;
    public CompoundArrayWrapper<UnionIntBlock> my_data => _myData ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c3.EmulInterface.UnionIntBlock> Util.c3.EmulInterface.ConfigMemMapCPU1::my_data()' is null.");
    private readonly CompoundArrayWrapper<UnionInt16Block> _nonSafeMemsRadioCan;
    public CompoundArrayWrapper<UnionInt16Block> non_safe_mems_radio_can => _nonSafeMemsRadioCan ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c3.EmulInterface.UnionInt16Block> Util.c3.EmulInterface.ConfigMemMapCPU1::non_safe_mems_radio_can()' is null.");
    private readonly CompoundArrayWrapper<UnionInt16Block> _nonSafeMemsSimpleCan;
    public CompoundArrayWrapper<UnionInt16Block> non_safe_mems_simplecan => _nonSafeMemsSimpleCan ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c3.EmulInterface.UnionInt16Block> Util.c3.EmulInterface.ConfigMemMapCPU1::non_safe_mems_simplecan()' is null.");
    private readonly MemoryStatistics _memoryStats;
    public MemoryStatistics memory_stats => _memoryStats ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MemoryStatistics Util.c3.EmulInterface.ConfigMemMapCPU1::memory_stats()' is null.");
    private readonly ArrayWrapper<byte> _ledIndications;
    public ArrayWrapper<byte> led_indications => _ledIndications ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.ConfigMemMapCPU1::led_indications()' is null.");
    /// <summary>
    /// Byte 1048 is bit 8384, the first bit after the 16 LED bytes.
    /// </summary>
    public uint synced_timer_from_fw { get => this.Underlying.Get<uint>(this.BytePtr + 1048); set => this.Underlying.Set<uint>(this.BytePtr + 1048, value); }
    public ushort aux_inputs { get => this.Underlying.Get<ushort>(this.BytePtr + 1052); set => this.Underlying.Set<ushort>(this.BytePtr + 1052, value); }
    public ushort logic_fatal_error { get => this.Underlying.Get<ushort>(this.BytePtr + 1054); set => this.Underlying.Set<ushort>(this.BytePtr + 1054, value); }
    public ushort reserved1 { get => this.Underlying.Get<ushort>(this.BytePtr + 1056); set => this.Underlying.Set<ushort>(this.BytePtr + 1056, value); }
    /// <summary>
    /// reserved1 ends at byte 1058, while logic_fatal_args starts at bit 8480, byte 1060, so bytes
    /// 1058 and 1059 belong to no member.
    /// </summary>
    private readonly ArrayWrapper<uint> _logicFatalArgs;
    public ArrayWrapper<uint> logic_fatal_args => _logicFatalArgs ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.ConfigMemMapCPU1::logic_fatal_args()' is null.");

    public ConfigMemMapCPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this._common1 = new MemMapCPUCommon1(underlying, bitIdx);
        // common2 starts 32 bits in, right after common1, and runs to bit 2432, where nonsafe_mems
        // begins; the CPU2 map gives it the same 2400-bit span.
        this._common2 = new MemMapCPUCommon2(underlying, 32 + bitIdx);
        this._nonsafeMems = new ConfigCPU1NonsafeMems(underlying, 2432 + bitIdx);
        this._common3 = new MemMapCPUCommon3(underlying, 4288 + bitIdx);
        // 64 elements spaced 32 bits apart fill bits 4416 to 6464, exactly where the radio CAN
        // array begins; the second argument matches that spacing.
        this._myData = new CompoundArrayWrapper<UnionIntBlock>(4416 + bitIdx, 32, underlying, new int[] {64});
        // Each of the two 16-element arrays of 16-bit blocks spans 256 bits: first 6464 to 6720,
        // then 6720 to 6976.
        this._nonSafeMemsRadioCan = new CompoundArrayWrapper<UnionInt16Block>(6464 + bitIdx, 16, underlying, new int[] {16});
        this._nonSafeMemsSimpleCan = new CompoundArrayWrapper<UnionInt16Block>(6720 + bitIdx, 16, underlying, new int[] {16});
        // memory_stats runs from bit 6976 up to 8256, 160 bytes, where the LED bytes begin.
        this._memoryStats = new MemoryStatistics(underlying, 6976 + bitIdx);
        this._ledIndications = new ArrayWrapper<byte>(8256 + bitIdx, underlying, new int[] {16});
        // Four uints from bit 8480 end at 8608, byte 1076, leaving the last four of the 1080 bytes
        // without a member.
        this._logicFatalArgs = new ArrayWrapper<uint>(8480 + bitIdx, underlying, new int[] {4});
    }

    /// <summary>
    /// Allocates a new zero-filled buffer of exactly SizeBytes and maps the struct from bit 0.
    /// </summary>
    public ConfigMemMapCPU1() : this(new byte[SizeBytes], 0) { }
}

/// <summary>
/// Follows the same pattern for the second CPU, but here my_data comes straight after common1 and
/// before common2, so offsets from the CPU1 map can't be reused.
/// </summary>
public class ConfigMemMapCPU2 : StructWrapper
{
    public new const int SizeBits = 3584;
    public new const int SizeBytes = 448;
    protected override int SizeBytesLocal => SizeBytes;

    private readonly MemMapCPUCommon1 _common1;
    public MemMapCPUCommon1 common1 => _common1 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MemMapCPUCommon1 Util.c3.EmulInterface.ConfigMemMapCPU2::common1()' is null.");
    private readonly CompoundArrayWrapper<UnionIntBlock> _myData;
    public CompoundArrayWrapper<UnionIntBlock> my_data => _myData ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c3.EmulInterface.UnionIntBlock> Util.c3.EmulInterface.ConfigMemMapCPU2::my_data()' is null.");
    private readonly MemMapCPUCommon2 _common2;
    public MemMapCPUCommon2 common2 => _common2 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MemMapCPUCommon2 Util.c3.EmulInterface.ConfigMemMapCPU2::common2()' is null.");
    private readonly MemMapCPUCommon3 _common3;
    public MemMapCPUCommon3 c3 => _common3 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MemMapCPUCommon3 Util.c3.EmulInterface.ConfigMemMapCPU2::c3()' is null.");


    public ConfigMemMapCPU2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this._common1 = new MemMapCPUCommon1(underlying, bitIdx);
        // 32 elements of 32 bits fill bits 32 to 1056, where common2 starts.
        this._myData = new CompoundArrayWrapper<UnionIntBlock>(32 + bitIdx, 32, underlying, new int[] {32});
        this._common2 = new MemMapCPUCommon2(underlying, 1056 + bitIdx);
        // common3 takes the last 128 bits, 3456 to 3584, the same width as in the CPU1 map, and
        // ends exactly at SizeBits.
        this._common3 = new MemMapCPUCommon3(underlying, 3456 + bitIdx);
    }

    public ConfigMemMapCPU2() : this(new byte[SizeBytes], 0) { }
}
