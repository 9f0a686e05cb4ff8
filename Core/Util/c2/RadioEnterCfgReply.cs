/*
 * Maps a 12-byte reply. It starts with the same length, type, subtype and id_code header as the
 * tunnel packet, followed by mode and active_channel bytes and a 3-byte reserved array view.
 */
using System;
using System.Diagnostics;
using Util.C2.Protos;

namespace Util.c2
{
    public class RadioEnterCfgReply : StructWrapper
    {
    public const int SizeBits = 96;
    public const int SizeBytes = 12;

    protected override int SizeBytesLocal => SizeBytes;
    public byte pkt_length { get => this.Underlying.Span[this.BytePtr]; set => Underlying.Span[BytePtr] = value; }
    public RADIO_PKT_MAIN_TYPE pkt_type { get => (RADIO_PKT_MAIN_TYPE)this.Underlying.Get<byte>(this.BytePtr + 1); set => Underlying.Set<byte>(BytePtr + 1, (byte)value); }
    public byte pkt_subtype { get => this.Underlying.Span[this.BytePtr + 2]; set => Underlying.Span[BytePtr + 2] = value; }
    public uint id_code { get => this.Underlying.Get<uint>(this.BytePtr + 3); set => Underlying.Set<uint>(BytePtr + 3, value); }
    public byte mode { get => this.Underlying.Span[this.BytePtr + 7]; set => Underlying.Span[BytePtr + 7] = value; }
    public byte active_channel { get => this.Underlying.Span[this.BytePtr + 8]; set => Underlying.Span[BytePtr + 8] = value; }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<byte> reservedBytes;
    public ArrayWrapper<byte> reserved => this.reservedBytes!;
    /// <summary>
    /// Unlike the other views, this offset is written directly as 72 bits, which is byte 9, right
    /// after active_channel; 9 + 3 = 12, which is SizeBytes. Adding bitIdx keeps the offset
    /// relative to the struct's start.
    /// </summary>
    public RadioEnterCfgReply(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { this.reservedBytes = new ArrayWrapper<byte>(72 + bitIdx, underlying, 3); }
    public RadioEnterCfgReply() : this(new byte[SizeBytes], 0) { }
    }
    }
