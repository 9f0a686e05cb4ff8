/*
 * Maps a 7-byte packet with no array fields: a length byte, the packet type, a flags byte, and a
 * 4-byte id_code at offsets 3–6.
 */
using System;
using Util.C2.Protos;

namespace Util.c2
{
    public class RadioEnterCfgPacket : StructWrapper
    {
    public const int SizeBits = 56;
    public const int SizeBytes = 7;

    /// <summary>
    /// The literal 7 matches SizeBytes and sits just past id_code's last byte at offset 6.
    /// </summary>
    protected override int SizeBytesLocal => 7;
    public byte pkt_length { get => this.Underlying.Span[this.BytePtr]; set => Underlying.Span[BytePtr] = value; }
    public RADIO_PKT_MAIN_TYPE pkt_type { get => (RADIO_PKT_MAIN_TYPE)this.Underlying.Get<byte>(this.BytePtr + 1); set => Underlying.Set<byte>(BytePtr + 1, (byte)value); }
    /// <summary>
    /// Byte 2 is cast straight to RADIO_ENTER_CFG_FLAGS, so any bit pattern is kept, including ones
    /// the enum does not name.
    /// </summary>
    public RADIO_ENTER_CFG_FLAGS new_channel_and_flags { get => (RADIO_ENTER_CFG_FLAGS)this.Underlying.Get<byte>(this.BytePtr + 2); set => Underlying.Set<byte>(BytePtr + 2, (byte)value); }
    public uint id_code { get => this.Underlying.Get<uint>(this.BytePtr + 3); set => Underlying.Set<uint>(BytePtr + 3, value); }
    public RadioEnterCfgPacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
    public RadioEnterCfgPacket() : this(new byte[SizeBytes], 0) { }
    }
    }
