/*
 * Maps four single-byte hardware fields at offsets 0–3 from BytePtr onto shared memory.
 */
using System;
using Util.C2.Protos;

namespace Util.c2
{
    public class MemMapCPUCommon1 : StructWrapper
    {
    public const int SizeBits = 32;
    public const int SizeBytes = 4;

    /// <summary>
    /// The literal 4 equals SizeBytes; changing one without the other would make them disagree.
    /// </summary>
    protected override int SizeBytesLocal => 4;
    public byte hw_version { get => this.Underlying.Span[this.BytePtr]; set => Underlying.Span[BytePtr] = value; }
    public byte hw_index { get => this.Underlying.Span[this.BytePtr + 1]; set => Underlying.Span[BytePtr + 1] = value; }
    public byte hw_variant { get => this.Underlying.Span[this.BytePtr + 2]; set => Underlying.Span[BytePtr + 2] = value; }
    public byte pad { get => this.Underlying.Span[this.BytePtr + 3]; set => Underlying.Span[BytePtr + 3] = value; }
    public MemMapCPUCommon1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
    public MemMapCPUCommon1() : this(new byte[SizeBytes], 0) { }
    }
    }
