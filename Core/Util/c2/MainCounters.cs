/*
 * Maps a 12-byte counter block onto shared memory: one uint at offset 0, then eight single-byte
 * counters at offsets 4 to 11, each read or written in place through BytePtr.
 */
using System;
using Util.C2.Protos;

namespace Util.c2
{
    public class MainCounters : StructWrapper
    {
    public const int SizeBits = 96;
    public const int SizeBytes = 12;

    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// This is the only multi-byte field. The byte fields follow from offset 4 with no gaps, so
    /// SizeBytes is 4 + 8 = 12.
    /// </summary>
    public uint ftick_16kHz { get => this.Underlying.Get<uint>(this.BytePtr); set => Underlying.Set<uint>(BytePtr, value); }
    public byte ftick_mux_16kHz { get => this.Underlying.Span[this.BytePtr + 4]; set => Underlying.Span[BytePtr + 4] = value; }
    public byte ftick_idx_16kHz { get => this.Underlying.Span[this.BytePtr + 5]; set => Underlying.Span[BytePtr + 5] = value; }
    public byte tick_1kHz { get => this.Underlying.Span[this.BytePtr + 6]; set => Underlying.Span[BytePtr + 6] = value; }
    public byte radio_frame { get => this.Underlying.Span[this.BytePtr + 7]; set => Underlying.Span[BytePtr + 7] = value; }
    public byte radio_channel_select { get => this.Underlying.Span[this.BytePtr + 8]; set => Underlying.Span[BytePtr + 8] = value; }
    public byte index_in_radio_frame_1kHz { get => this.Underlying.Span[this.BytePtr + 9]; set => Underlying.Span[BytePtr + 9] = value; }
    public byte slot { get => this.Underlying.Span[this.BytePtr + 10]; set => Underlying.Span[BytePtr + 10] = value; }
    public byte index_in_slot_1kHz { get => this.Underlying.Span[this.BytePtr + 11]; set => Underlying.Span[BytePtr + 11] = value; }
    public MainCounters(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
    /// <summary>
    /// Creates its own zeroed 12-byte buffer at bit 0, so all counters start at 0.
    /// </summary>
    public MainCounters() : this(new byte[SizeBytes], 0) { }
    }
    }
