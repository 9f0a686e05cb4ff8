/*
 * Maps a 108-byte radio packet: an 8-byte header of length, type, subtype, a 4-byte id_code and
 * counter_etc, followed by a 100-byte data array view.
 */
using System;
using System.Diagnostics;
using Util.C2.Protos;

namespace Util.c2
{
    public class RadioCfgCynotoTunnelPacket : StructWrapper
    {
    public const int SizeBits = 864;
    public const int SizeBytes = 108;

    protected override int SizeBytesLocal => SizeBytes;
    public byte pkt_length { get => this.Underlying.Span[this.BytePtr]; set => Underlying.Span[BytePtr] = value; }
    public RADIO_PKT_MAIN_TYPE pkt_type { get => (RADIO_PKT_MAIN_TYPE)this.Underlying.Get<byte>(this.BytePtr + 1); set => Underlying.Set<byte>(BytePtr + 1, (byte)value); }
    public byte pkt_subtype { get => this.Underlying.Span[this.BytePtr + 2]; set => Underlying.Span[BytePtr + 2] = value; }
    /// <summary>
    /// id_code starts at odd offset 3 and spans bytes 3–6, so it is read without 4-byte alignment.
    /// The first seven bytes have the same layout in RadioEnterCfgReply.
    /// </summary>
    public uint id_code { get => this.Underlying.Get<uint>(this.BytePtr + 3); set => Underlying.Set<uint>(BytePtr + 3, value); }
    public byte counter_etc { get => this.Underlying.Span[this.BytePtr + 7]; set => Underlying.Span[BytePtr + 7] = value; }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<byte> dataBytes;
    public ArrayWrapper<byte> data => this.dataBytes!;
    /// <summary>
    /// 16 × 4 = 64 bits puts data at byte 8, directly after counter_etc; 8 + 100 = 108, which is
    /// SizeBytes.
    /// </summary>
    public RadioCfgCynotoTunnelPacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { this.dataBytes = new ArrayWrapper<byte>(16 * 4 + bitIdx, underlying, 100); }
    public RadioCfgCynotoTunnelPacket() : this(new byte[SizeBytes], 0) { }
    }
    }
