/*
 * Describes CPU1's 800-byte configuration memory map as a chain of wrappers over one byte buffer,
 * each at a bit offset from bitIdx. The common1, common2 and c3 blocks use the same types as the
 * CPU2 map. The my_data array, memory statistics and LED bytes give this layout its own size. Each
 * block starts where the previous one ends, so resizing one shifts every later offset.
 */
namespace Util.c2
{
    using System;

    public class ConfigMemMapCPU1 : StructWrapper
    {
        public const int SizeBits = 6400;
        public const int SizeBytes = 800;

        protected override int SizeBytesLocal => SizeBytes;


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly MemMapCPUCommon1 _common1;
        public MemMapCPUCommon1 common1 => _common1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.MemMapCPUCommon1 Util.c2.ConfigMemMapCPU1::common1()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly CompoundArrayWrapper<UnionIntBlock> _myData;
        public CompoundArrayWrapper<UnionIntBlock> my_data => _myData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c2.UnionIntBlock> Util.c2.ConfigMemMapCPU1::my_data()' is null.");


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly MemMapCPUCommon2 _common2;
        public MemMapCPUCommon2 common2 => _common2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.MemMapCPUCommon2 Util.c2.ConfigMemMapCPU1::common2()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly MemMapCPUCommon3 _c3;
        public MemMapCPUCommon3 c3 => _c3 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.MemMapCPUCommon3 Util.c2.ConfigMemMapCPU1::c3()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly MemoryStatistics _memoryStats;
        public MemoryStatistics memory_stats => _memoryStats ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.MemoryStatistics Util.c2.ConfigMemMapCPU1::memory_stats()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<byte> _ledIndications;
        public ArrayWrapper<byte> led_indications => _ledIndications ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.ConfigMemMapCPU1::led_indications()' is null.");


        public ConfigMemMapCPU1(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            _common1 = new MemMapCPUCommon1(underlying, bitIdx);
            // 64 elements of 32 bits take 2048 bits, so my_data spans bits 32 to 2079 and common2
            // begins at 2080. Changing the count moves every later member.
            _myData = new CompoundArrayWrapper<UnionIntBlock>(32 + bitIdx, 32, underlying, new[] { 64 });
            // MemMapCPUCommon2 is 2784 bits, so 2080 + 2784 = 4864 gives the start of c3.
            _common2 = new MemMapCPUCommon2(underlying, 2080 + bitIdx);
            _c3 = new MemMapCPUCommon3(underlying, 4864 + bitIdx);
            // c3 occupies the 128 bits from 4864 to 4991. memory_stats then runs for 1280 bits, up
            // to 6272.
            _memoryStats = new MemoryStatistics(underlying, 4992 + bitIdx);
            // Sixteen bytes are 128 bits, so 6272 + 128 = 6400 matches SizeBits with no gap at the
            // end.
            _ledIndications = new ArrayWrapper<byte>(6272 + bitIdx, underlying, new[] { 16 });
        }
        /// <summary>
        /// Allocates its own zeroed 800-byte buffer at bit 0.
        /// </summary>
        public ConfigMemMapCPU1() : this(new byte[SizeBytes], 0) { }

    }
}
