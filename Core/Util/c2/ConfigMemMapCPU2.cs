/*
 * CPU2's 496-byte configuration map is built like the CPU1 map, from the same common1, common2 and
 * c3 blocks over one byte buffer. It has a 32-entry my_data array and no statistics or LED
 * section. Because my_data is half as long, every later block sits at a smaller offset than in the
 * CPU1 map.
 */
namespace Util.c2
{
    using System;

    public class ConfigMemMapCPU2 : StructWrapper
    {
        public const int SizeBits = 3968;
        public const int SizeBytes = 496;

        protected override int SizeBytesLocal => SizeBytes;


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly MemMapCPUCommon1 _common1;
        public MemMapCPUCommon1 common1 => _common1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.MemMapCPUCommon1 Util.c2.ConfigMemMapCPU2::common1()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly CompoundArrayWrapper<UnionIntBlock> _myData;
        public CompoundArrayWrapper<UnionIntBlock> my_data => _myData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c2.UnionIntBlock> Util.c2.ConfigMemMapCPU2::my_data()' is null.");


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly MemMapCPUCommon2 _common2;
        public MemMapCPUCommon2 common2 => _common2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.MemMapCPUCommon2 Util.c2.ConfigMemMapCPU2::common2()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly MemMapCPUCommon3 _c3;
        public MemMapCPUCommon3 c3 => _c3 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.MemMapCPUCommon3 Util.c2.ConfigMemMapCPU2::c3()' is null.");


        public ConfigMemMapCPU2(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            _common1 = new MemMapCPUCommon1(underlying, bitIdx);
            // 32 elements of 32 bits span 1024 bits, so common2 starts at 32 + 1024 = 1056.
            _myData = new CompoundArrayWrapper<UnionIntBlock>(32 + bitIdx, 32, underlying, new[] { 32 });
            _common2 = new MemMapCPUCommon2(underlying, 1056 + bitIdx);
            // 1056 + 2784 (MemMapCPUCommon2.SizeBits) = 3840. c3's 128 bits then end at 3968,
            // exactly SizeBits.
            _c3 = new MemMapCPUCommon3(underlying, 3840 + bitIdx);
        }
        public ConfigMemMapCPU2() : this(new byte[SizeBytes], 0) { }

    }
}
