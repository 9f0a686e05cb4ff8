/*
 * Defines two small fixed-size records over a buffer the caller passes in: a radio packet split
 * into a header and a payload union, and a CAN packet wrapped with a tick index and a receive
 * slot. Both place child structs at bit offsets from bitIdx and read scalars at byte offsets from
 * BytePtr.
 */
using System;

namespace Util.c3.EmulInterface;

public class RadioMisc_Packet : StructWrapper
{
    public new const int SizeBits = 984;
    public new const int SizeBytes = 123;
    protected override int SizeBytesLocal => SizeBytes;

    private readonly RadioMisc_Header _header;
    public RadioMisc_Header header => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.RadioMisc_Header Util.c3.EmulInterface.RadioMisc_Packet::header()' is null.");
    private readonly RadioMisc_AllPayloadsUnion _payload;
    public RadioMisc_AllPayloadsUnion payload => _payload ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.RadioMisc_AllPayloadsUnion Util.c3.EmulInterface.RadioMisc_Packet::payload()' is null.");

    public RadioMisc_Packet(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this._header = new RadioMisc_Header(underlying, bitIdx);
        // The header occupies the first 64 bits, and the payload union starts right after it,
        // within the remaining 920 bits up to 984.
        this._payload = new RadioMisc_AllPayloadsUnion(underlying, 64 + bitIdx);
    }

    public RadioMisc_Packet() : this(new byte[SizeBytes], 0) { }
}

public class SimpleCAN_DelayPacket : StructWrapper
{
    public new const int SizeBits = 128;
    public new const int SizeBytes = 16;
    protected override int SizeBytesLocal => SizeBytes;

    private readonly SimpleCAN_Packet _pkt;
    public SimpleCAN_Packet pkt => _pkt ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.SimpleCAN_Packet Util.c3.EmulInterface.SimpleCAN_DelayPacket::pkt()' is null.");
    /// <summary>
    /// ftick_idx and rx_slot are bytes 12 and 13 of the 16-byte record, and pkt begins at the
    /// record's own first bit; bytes 14 and 15 have no member.
    /// </summary>
    public byte ftick_idx { get => this.Underlying.Span[this.BytePtr + 12]; set => this.Underlying.Span[this.BytePtr + 12] = value; }
    public byte rx_slot { get => this.Underlying.Span[this.BytePtr + 13]; set => this.Underlying.Span[this.BytePtr + 13] = value; }

    public SimpleCAN_DelayPacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this._pkt = new SimpleCAN_Packet(underlying, bitIdx);
    }

    public SimpleCAN_DelayPacket() : this(new byte[SizeBytes], 0) { }
}
