/*
 * Exposes three ushort array views over a 160-byte statistics block in shared memory, with no
 * scalar fields. Each view is built once in the constructor at a bit offset relative to the
 * struct.
 */
using System;
using System.Diagnostics;
using Util.C2.Protos;

namespace Util.c2
{
    public class MemoryStatistics : StructWrapper
    {
    public const int SizeBits = 1280;
    public const int SizeBytes = 160;

    protected override int SizeBytesLocal => SizeBytes;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<ushort> minTmoDirect;
    public ArrayWrapper<ushort> min_tmo_direct => this.minTmoDirect!;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<ushort> minTmoTotal;
    public ArrayWrapper<ushort> min_tmo_total => this.minTmoTotal!;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<ushort> minTmoSimplecan;
    public ArrayWrapper<ushort> min_tmo_simplecan => this.minTmoSimplecan!;
    /// <summary>
    /// The first two views start 512 bits (64 bytes) apart, which is room for 16 × 2 ushorts and
    /// matches their extra argument 2. The third view, at bit 1024 (byte 128), holds 16 ushorts (32
    /// bytes) and ends at byte 160.
    /// </summary>
    public MemoryStatistics(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { this.minTmoDirect = new ArrayWrapper<ushort>(16 * 0 + bitIdx, underlying, 16, 2); this.minTmoTotal = new ArrayWrapper<ushort>(16 * 32 + bitIdx, underlying, 16, 2); this.minTmoSimplecan = new ArrayWrapper<ushort>(16 * 64 + bitIdx, underlying, 16); }
    public MemoryStatistics() : this(new byte[SizeBytes], 0) { }
    }
    }
