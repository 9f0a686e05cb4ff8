/*
 * Lays out a 348-byte block of shared per-CPU memory. It starts with the two signal blocks passed
 * between CPU1 and CPU2. Then come sixteen-entry raw and block-typed memory arrays for the global
 * and simplecan sets, ok flags, timeout tables, repeat delays and simplecan timeouts. Each member
 * is a wrapper at a fixed bit offset from bitIdx over the caller's buffer, so the CPU1 and CPU2
 * maps can place this block at different offsets. Offsets are packed end to end, so resizing any
 * member moves everything after it and SizeBits.
 */
namespace Util.c2
{
    using System;

    public class MemMapCPUCommon2 : StructWrapper
    {
        public const int SizeBits = 2784;
        public const int SizeBytes = 348;

        protected override int SizeBytesLocal => SizeBytes;


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly C2C_SignalsFromCPU1 _commCpu1to2;
        public C2C_SignalsFromCPU1 comm_cpu1to2 => _commCpu1to2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.C2C_SignalsFromCPU1 Util.c2.MemMapCPUCommon2::comm_cpu1to2()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly C2C_SignalsFromCPU2 _commCpu2to1;
        /// <summary>
        /// Same type as signals_from_cpu2 in C2C_CPU2To1Data, so both read a CPU2 signal block with
        /// one layout.
        /// </summary>
        public C2C_SignalsFromCPU2 comm_cpu2to1 => _commCpu2to1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.C2C_SignalsFromCPU2 Util.c2.MemMapCPUCommon2::comm_cpu2to1()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<ushort> _rawGlbMemories;
        public ArrayWrapper<ushort> raw_glb_memories => _rawGlbMemories ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.MemMapCPUCommon2::raw_glb_memories()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<ushort> _rawSimplecanMemories;
        public ArrayWrapper<ushort> raw_simplecan_memories => _rawSimplecanMemories ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.MemMapCPUCommon2::raw_simplecan_memories()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly CompoundArrayWrapper<UnionInt16Block> _glbMemories;
        public CompoundArrayWrapper<UnionInt16Block> glb_memories => _glbMemories ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c2.UnionInt16Block> Util.c2.MemMapCPUCommon2::glb_memories()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly CompoundArrayWrapper<UnionInt16Block> _simplecanMemories;
        public CompoundArrayWrapper<UnionInt16Block> simplecan_memories => _simplecanMemories ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c2.UnionInt16Block> Util.c2.MemMapCPUCommon2::simplecan_memories()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<ushort> _commDirectOkFlags;
        public ArrayWrapper<ushort> comm_direct_ok_flags => _commDirectOkFlags ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.MemMapCPUCommon2::comm_direct_ok_flags()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<ushort> _commTotalOkFlags;
        public ArrayWrapper<ushort> comm_total_ok_flags => _commTotalOkFlags ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.MemMapCPUCommon2::comm_total_ok_flags()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<ushort> _commSimplecanOkFlags;
        public ArrayWrapper<ushort> comm_simplecan_ok_flags => _commSimplecanOkFlags ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.MemMapCPUCommon2::comm_simplecan_ok_flags()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<ushort> _glbmemTmoDirect;
        public ArrayWrapper<ushort> glbmem_tmo_direct => _glbmemTmoDirect ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.MemMapCPUCommon2::glbmem_tmo_direct()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<ushort> _glbmemTmoTotal;
        public ArrayWrapper<ushort> glbmem_tmo_total => _glbmemTmoTotal ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.MemMapCPUCommon2::glbmem_tmo_total()' is null.");


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<byte> _glbmemRptDelay;
        public ArrayWrapper<byte> glbmem_rpt_delay => _glbmemRptDelay ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.MemMapCPUCommon2::glbmem_rpt_delay()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<ushort> _simplecanTmo;
        public ArrayWrapper<ushort> simplecan_tmo => _simplecanTmo ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.MemMapCPUCommon2::simplecan_tmo()' is null.");


        public MemMapCPUCommon2(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // Each signal block takes 128 bits, so comm_cpu2to1 starts at bit 128 and the raw
            // arrays start at bit 256.
            _commCpu1to2 = new C2C_SignalsFromCPU1(underlying, bitIdx);
            _commCpu2to1 = new C2C_SignalsFromCPU2(underlying, 128 + bitIdx);
            // Sixteen ushorts are 256 bits: raw_glb_memories covers bits 256–511 and
            // raw_simplecan_memories covers 512–767.
            _rawGlbMemories = new ArrayWrapper<ushort>(256 + bitIdx, underlying, new[] { 16 });
            _rawSimplecanMemories = new ArrayWrapper<ushort>(512 + bitIdx, underlying, new[] { 16 });
            // The block-typed arrays use 16-bit elements in their own regions (768–1023 and
            // 1024–1279). They do not overlay the raw arrays, so writing raw_glb_memories leaves
            // glb_memories unchanged.
            _glbMemories = new CompoundArrayWrapper<UnionInt16Block>(768 + bitIdx, 16, underlying, new[] { 16 });
            _simplecanMemories = new CompoundArrayWrapper<UnionInt16Block>(1024 + bitIdx, 16, underlying, new[] { 16 });
            // Each flag array is two ushorts, 32 bits: direct at bit 1280, total at 1312 and
            // simplecan at 1344.
            _commDirectOkFlags = new ArrayWrapper<ushort>(1280 + bitIdx, underlying, new[] { 2 });
            _commTotalOkFlags = new ArrayWrapper<ushort>(1312 + bitIdx, underlying, new[] { 2 });
            _commSimplecanOkFlags = new ArrayWrapper<ushort>(1344 + bitIdx, underlying, new[] { 2 });
            // Dimensions {16, 2} give 32 ushorts, or 512 bits. glbmem_tmo_direct covers bits
            // 1376–1887 and glbmem_tmo_total covers 1888–2399. The first dimension matches the
            // sixteen entries of the memory arrays.
            _glbmemTmoDirect = new ArrayWrapper<ushort>(1376 + bitIdx, underlying, new[] { 16, 2 });
            _glbmemTmoTotal = new ArrayWrapper<ushort>(1888 + bitIdx, underlying, new[] { 16, 2 });
            // Sixteen bytes, 128 bits, from bit 2400 to 2527.
            _glbmemRptDelay = new ArrayWrapper<byte>(2400 + bitIdx, underlying, new[] { 16 });
            // Sixteen ushorts starting at bit 2528 end at 2784, exactly SizeBits.
            _simplecanTmo = new ArrayWrapper<ushort>(2528 + bitIdx, underlying, new[] { 16 });
        }
        /// <summary>
        /// Allocates its own zeroed 348-byte buffer at bit 0. Used this way, the block is separate
        /// from any configuration map.
        /// </summary>
        public MemMapCPUCommon2() : this(new byte[SizeBytes], 0) { }

    }
}
