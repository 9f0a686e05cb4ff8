/*
 * Splits a 64-byte block in shared memory into two 16-element ushort array views, placed one after
 * the other.
 */
using System;
using System.Diagnostics;
using Util.C2.Protos;

namespace Util.c2
{
    public class MemoryTMOs : StructWrapper
    {
    public const int SizeBits = 512;
    public const int SizeBytes = 64;

    protected override int SizeBytesLocal => SizeBytes;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<ushort> memoryGrps;
    public ArrayWrapper<ushort> memory_grps => this.memoryGrps!;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<ushort> radioFramesMemoryGrps;
    public ArrayWrapper<ushort> radio_frames_memory_grps => this.radioFramesMemoryGrps!;
    /// <summary>
    /// memory_grps covers bytes 0–31. radio_frames_memory_grps starts at 16 × 16 = 256 bits, which
    /// is byte 32, and fills bytes 32–63. Both offsets add bitIdx, so they follow the struct's
    /// position.
    /// </summary>
    public MemoryTMOs(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { this.memoryGrps = new ArrayWrapper<ushort>(16 * 0 + bitIdx, underlying, 16); this.radioFramesMemoryGrps = new ArrayWrapper<ushort>(16 * 16 + bitIdx, underlying, 16); }
    public MemoryTMOs() : this(new byte[SizeBytes], 0) { }
    }
    }
