/*
 * Defines fixed-layout views over a caller-supplied Memory<byte>. Each class passes the buffer and
 * a starting bit index to StructWrapper and reads or writes its fields in place; it does not copy
 * them out. The plain classes reach scalar fields through byte offsets from BytePtr and reach
 * arrays through ArrayWrapper at bit offsets. StdCANPacket_BB,
 * not_used_RadioPacketSpecialHeader_BB and old_CanRadioDebugData_BB place each field at 32 times
 * the bit offset its same-named field has in the plain class, so their SizeBits is 32 times
 * larger. Every parameterless constructor allocates a zeroed buffer of exactly SizeBytes and
 * starts at bit 0.
 */
using System;
using System.Diagnostics;
using Util;

namespace Serial.Dalsavel.Gen;

/// <summary>
/// Fields start at bit offsets 0, 512, 1024 and 1280, shifted by bitIdx, which are the same offsets
/// StdCANPacket_BB uses. The 768 bits left for crc run up to SizeBits.
/// </summary>
public class SimpleCANPacket_BB : StructWrapper
{
    /// <summary>
    /// 2048 bits is 64 × 32, the 64-bit StdCANPacket size scaled by 32, so SizeBytes is 256.
    /// </summary>
    public const int SizeBits = 2048;
    public const int SizeBytes = SizeBits / 8;

    /// <summary>
    /// Hidden from debugger views so the wrapper appears only once, through its public property.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _memory3;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _info1;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _info2;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _crc;

    /// <summary>
    /// Overrides the base's size hook with this layout's SizeBytes (256 here).
    /// </summary>
    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// Returns the wrapper built in the constructor. The ?? throw turns a null backing field into
    /// InvalidOperationException instead of handing out null.
    /// </summary>
    public ArrayWrapper<uint> memory3 => _memory3 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.SimpleCANPacket_BB::memory3()' is null.");

    public ArrayWrapper<uint> info1 => _info1 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.SimpleCANPacket_BB::info1()' is null.");

    public ArrayWrapper<uint> info2 => _info2 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.SimpleCANPacket_BB::info2()' is null.");

    public ArrayWrapper<uint> crc => _crc ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.SimpleCANPacket_BB::crc()' is null.");

    /// <summary>
    /// Every ArrayWrapper gets its fixed offset plus bitIdx. With bitIdx 2048, for example, memory3
    /// starts at bit 2048 and crc at 3328, all in the same buffer.
    /// </summary>
    public SimpleCANPacket_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // memory3 is given 16 × 32 = 512 bits (0–511), so info1 starts right after at 512.
        _memory3 = new ArrayWrapper<uint>(bitIdx, underlying, 16);
        _info1 = new ArrayWrapper<uint>(512 + bitIdx, underlying, 16);
        // info2 is given 8 × 32 = 256 bits, which puts crc at 1024 + 256 = 1280.
        _info2 = new ArrayWrapper<uint>(1024 + bitIdx, underlying, 8);
        // Takes two size arguments, 3 and 8. The space from 1280 to SizeBits is 3 × 8 × 32 = 768
        // bits.
        _crc = new ArrayWrapper<uint>(1280 + bitIdx, underlying, 3, 8);
    }

    /// <summary>
    /// Allocates a zero-filled 256-byte buffer, equal to SizeBytes, and places the packet at bit 0.
    /// </summary>
    public SimpleCANPacket_BB() : this(new Memory<byte>(new byte[256]), 0)
    {
    }
}
/// <summary>
/// An 8-byte layout: memory1 in bytes 0–1, memory2 in 2–3, info in byte 4, and crc as three bytes
/// from bit 40 (byte 5). crc ends exactly at byte 8.
/// </summary>
public class StdCANPacket : StructWrapper
{
    public const int SizeBits = 64;
    public const int SizeBytes = SizeBits / 8;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<byte> _crc;

    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// Reads and writes two bytes at BytePtr directly in the shared buffer, so any other view over
    /// the same Memory sees the change. Byte order is whatever Underlying.Get and Set use.
    /// </summary>
    public ushort memory1
    {
        get
        {
            return Underlying.Get<ushort>(BytePtr);
        }
        set
        {
            Underlying.Set(BytePtr, value);
        }
    }

    public ushort memory2
    {
        get
        {
            return Underlying.Get<ushort>(BytePtr + 2);
        }
        set
        {
            Underlying.Set(BytePtr + 2, value);
        }
    }

    public byte info
    {
        get
        {
            // Span indexing throws IndexOutOfRangeException if BytePtr + 4 falls past the end of
            // the buffer.
            return Underlying.Span[BytePtr + 4];
        }
        set
        {
            Underlying.Span[BytePtr + 4] = value;
        }
    }

    public ArrayWrapper<byte> crc => _crc ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Dalsavel.Gen.StdCANPacket::crc()' is null.");

    public StdCANPacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Bit 40 is byte 5, and the three byte elements fill bytes 5, 6 and 7, the end of
        // SizeBytes.
        _crc = new ArrayWrapper<byte>(40 + bitIdx, underlying, 3);
    }

    /// <summary>
    /// The zeroed 8-byte buffer matches SizeBytes, with the packet at bit 0.
    /// </summary>
    public StdCANPacket() : this(new Memory<byte>(new byte[8]), 0)
    {
    }
}
/// <summary>
/// Uses StdCANPacket's bit offsets scaled by 32: memory1 at bit 0 → 0, memory2 at bit 16 → 512,
/// info at bit 32 → 1024, crc at bit 40 → 1280.
/// </summary>
public class StdCANPacket_BB : StructWrapper
{
    /// <summary>
    /// 64 bits × 32 = 2048 bits, or 256 bytes.
    /// </summary>
    public const int SizeBits = 2048;
    public const int SizeBytes = SizeBits / 8;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _memory1;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _memory2;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _info;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _crc;

    protected override int SizeBytesLocal => SizeBytes;

    public ArrayWrapper<uint> memory1 => _memory1 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.StdCANPacket_BB::memory1()' is null.");

    public ArrayWrapper<uint> memory2 => _memory2 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.StdCANPacket_BB::memory2()' is null.");

    public ArrayWrapper<uint> info => _info ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.StdCANPacket_BB::info()' is null.");

    public ArrayWrapper<uint> crc => _crc ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.StdCANPacket_BB::crc()' is null.");

    public StdCANPacket_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // memory1 and memory2 are 16-bit ushorts in StdCANPacket. Here each is given 16 × 32 = 512
        // bits.
        _memory1 = new ArrayWrapper<uint>(bitIdx, underlying, 16);
        _memory2 = new ArrayWrapper<uint>(512 + bitIdx, underlying, 16);
        // info is a single byte in StdCANPacket and is given 8 × 32 = 256 bits here, ending at
        // 1280.
        _info = new ArrayWrapper<uint>(1024 + bitIdx, underlying, 8);
        // crc's three 8-bit bytes span 3 × 8 × 32 = 768 bits, from 1280 to 2048.
        _crc = new ArrayWrapper<uint>(1280 + bitIdx, underlying, 3, 8);
    }

    public StdCANPacket_BB() : this(new Memory<byte>(new byte[256]), 0)
    {
    }
}
/// <summary>
/// Holds three one-byte fields at byte offsets 0, 1 and 2 from BytePtr. There are no arrays, so the
/// constructor sets up nothing beyond the base.
/// </summary>
public class not_used_RadioPacketSpecialHeader : StructWrapper
{
    /// <summary>
    /// 24 bits, giving a SizeBytes of 3.
    /// </summary>
    public const int SizeBits = 3 * 8;
    public const int SizeBytes = SizeBits / 8;

    protected override int SizeBytesLocal => SizeBytes;

    public byte pkt_length
    {
        get
        {
            // Reads the buffer on every access; no value is cached in the object.
            return Underlying.Span[BytePtr + 0];
        }
        set
        {
            Underlying.Span[BytePtr + 0] = value;
        }
    }

    public byte pkt_type
    {
        get
        {
            return Underlying.Span[BytePtr + 1];
        }
        set
        {
            Underlying.Span[BytePtr + 1] = value;
        }
    }

    public byte pkt_subtype
    {
        get
        {
            return Underlying.Span[BytePtr + 2];
        }
        set
        {
            Underlying.Span[BytePtr + 2] = value;
        }
    }

    /// <summary>
    /// All state lives in the base. Every property indexes the buffer afresh on each get or set.
    /// </summary>
    public not_used_RadioPacketSpecialHeader(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public not_used_RadioPacketSpecialHeader() : this(new Memory<byte>(new byte[3]), 0)
    {
    }
}
/// <summary>
/// Each one-byte header field is given 8 × 32 = 256 bits: pkt_length at 0–255, pkt_type at 256–511
/// and pkt_subtype at 512–767.
/// </summary>
public class not_used_RadioPacketSpecialHeader_BB : StructWrapper
{
    /// <summary>
    /// 24 bits × 32 = 768 bits, or 96 bytes.
    /// </summary>
    public const int SizeBits = 3 * 8 * 32;
    public const int SizeBytes = SizeBits / 8;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _pktLength;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _pktType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _pktSubtype;

    protected override int SizeBytesLocal => SizeBytes;

    public ArrayWrapper<uint> pkt_length => _pktLength ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.not_used_RadioPacketSpecialHeader_BB::pkt_length()' is null.");

    public ArrayWrapper<uint> pkt_type => _pktType ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.not_used_RadioPacketSpecialHeader_BB::pkt_type()' is null.");

    public ArrayWrapper<uint> pkt_subtype => _pktSubtype ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.not_used_RadioPacketSpecialHeader_BB::pkt_subtype()' is null.");

    public not_used_RadioPacketSpecialHeader_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // The offsets 0, 256 and 512 are the plain byte offsets 0, 1 and 2, times 8 bits, times
        // 32.
        _pktLength = new ArrayWrapper<uint>(bitIdx, underlying, 8);
        _pktType = new ArrayWrapper<uint>(256 + bitIdx, underlying, 8);
        _pktSubtype = new ArrayWrapper<uint>(512 + bitIdx, underlying, 8);
    }

    /// <summary>
    /// 96 bytes = 768 / 8, with the header at bit 0.
    /// </summary>
    public not_used_RadioPacketSpecialHeader_BB() : this(new Memory<byte>(new byte[96]), 0)
    {
    }
}
/// <summary>
/// A 48-byte layout that mixes bytes, ushorts and uints at fixed byte offsets from BytePtr.
/// internalSignals is an ArrayWrapper of eight ushorts at bit 128 (bytes 16–31). Bytes 46 and 47
/// lie inside SizeBytes, but no property reads them.
/// </summary>
public class old_CanRadioDebugData : StructWrapper
{
    /// <summary>
    /// 48 bytes × 8 = 384 bits.
    /// </summary>
    public const int SizeBits = 48 * 8;
    public const int SizeBytes = SizeBits / 8;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<ushort> _internalSignals;

    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// Bytes 0–3 hold four single-byte fields in order: frameNr, mappingVersion, u8FrameNrAccuracy
    /// and instantFailedIODetected.
    /// </summary>
    public byte frameNr
    {
        get
        {
            return Underlying.Span[BytePtr + 0];
        }
        set
        {
            Underlying.Span[BytePtr + 0] = value;
        }
    }

    public byte mappingVersion
    {
        get
        {
            return Underlying.Span[BytePtr + 1];
        }
        set
        {
            Underlying.Span[BytePtr + 1] = value;
        }
    }

    public byte u8FrameNrAccuracy
    {
        get
        {
            return Underlying.Span[BytePtr + 2];
        }
        set
        {
            Underlying.Span[BytePtr + 2] = value;
        }
    }

    public byte instantFailedIODetected
    {
        get
        {
            return Underlying.Span[BytePtr + 3];
        }
        set
        {
            Underlying.Span[BytePtr + 3] = value;
        }
    }

    /// <summary>
    /// Four bytes at 4–7, placed right after the four single-byte fields.
    /// </summary>
    public uint serialNr
    {
        get
        {
            return Underlying.Get<uint>(BytePtr + 4);
        }
        set
        {
            Underlying.Set(BytePtr + 4, value);
        }
    }

    /// <summary>
    /// temperature and voltage take bytes 8 and 9, just before the ushort at 10.
    /// </summary>
    public byte temperature
    {
        get
        {
            return Underlying.Span[BytePtr + 8];
        }
        set
        {
            Underlying.Span[BytePtr + 8] = value;
        }
    }

    public byte voltage
    {
        get
        {
            return Underlying.Span[BytePtr + 9];
        }
        set
        {
            Underlying.Span[BytePtr + 9] = value;
        }
    }

    /// <summary>
    /// old_ioStatus (bytes 10–11) and io_status (bytes 40–41) are separate storage, so writing one
    /// leaves the other unchanged.
    /// </summary>
    public ushort old_ioStatus
    {
        get
        {
            return Underlying.Get<ushort>(BytePtr + 10);
        }
        set
        {
            Underlying.Set(BytePtr + 10, value);
        }
    }

    /// <summary>
    /// networkID takes bytes 12–15, and internalSignals follows at byte 16.
    /// </summary>
    public uint networkID
    {
        get
        {
            return Underlying.Get<uint>(BytePtr + 12);
        }
        set
        {
            Underlying.Set(BytePtr + 12, value);
        }
    }

    /// <summary>
    /// Eight ushort elements from bit 128 (byte 16) end at byte 32, where cpu1majorVersion begins.
    /// </summary>
    public ArrayWrapper<ushort> internalSignals => _internalSignals ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Serial.Dalsavel.Gen.old_CanRadioDebugData::internalSignals()' is null.");

    /// <summary>
    /// Bytes 32–35 hold four single-byte version fields, before the ushorts start at 36.
    /// </summary>
    public byte cpu1majorVersion
    {
        get
        {
            return Underlying.Span[BytePtr + 32];
        }
        set
        {
            Underlying.Span[BytePtr + 32] = value;
        }
    }

    public byte cpu1preVersion
    {
        get
        {
            return Underlying.Span[BytePtr + 33];
        }
        set
        {
            Underlying.Span[BytePtr + 33] = value;
        }
    }

    public byte cpu2majorVersion
    {
        get
        {
            return Underlying.Span[BytePtr + 34];
        }
        set
        {
            Underlying.Span[BytePtr + 34] = value;
        }
    }

    public byte cpu2preVersion
    {
        get
        {
            return Underlying.Span[BytePtr + 35];
        }
        set
        {
            Underlying.Span[BytePtr + 35] = value;
        }
    }

    /// <summary>
    /// Five ushorts run from byte 36 to 45. The last, not_long_tmo, ends at byte 46.
    /// </summary>
    public ushort led_grn
    {
        get
        {
            return Underlying.Get<ushort>(BytePtr + 36);
        }
        set
        {
            Underlying.Set(BytePtr + 36, value);
        }
    }

    public ushort led_red
    {
        get
        {
            return Underlying.Get<ushort>(BytePtr + 38);
        }
        set
        {
            Underlying.Set(BytePtr + 38, value);
        }
    }

    public ushort io_status
    {
        get
        {
            return Underlying.Get<ushort>(BytePtr + 40);
        }
        set
        {
            Underlying.Set(BytePtr + 40, value);
        }
    }

    public ushort io_is_valid
    {
        get
        {
            return Underlying.Get<ushort>(BytePtr + 42);
        }
        set
        {
            Underlying.Set(BytePtr + 42, value);
        }
    }

    public ushort not_long_tmo
    {
        get
        {
            return Underlying.Get<ushort>(BytePtr + 44);
        }
        set
        {
            Underlying.Set(BytePtr + 44, value);
        }
    }

    public old_CanRadioDebugData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // 128 is byte offset 16 expressed in bits, plus bitIdx, because ArrayWrapper is positioned
        // in bits, not bytes.
        _internalSignals = new ArrayWrapper<ushort>(128 + bitIdx, underlying, 8);
    }

    /// <summary>
    /// The zeroed 48-byte buffer matches SizeBytes.
    /// </summary>
    public old_CanRadioDebugData() : this(new Memory<byte>(new byte[48]), 0)
    {
    }
}
/// <summary>
/// Each old_CanRadioDebugData field offset is multiplied by 32 here. For example, serialNr is at
/// byte 4 (bit 32) in the plain layout and at 32 × 32 = 1024 here, and networkID moves from bit 96
/// to 3072. Every field, scalar or not, is exposed as ArrayWrapper&lt;uint&gt;.
/// </summary>
public class old_CanRadioDebugData_BB : StructWrapper
{
    /// <summary>
    /// 384 bits × 32 = 12288 bits, or 1536 bytes. notLongTmo ends at 11264 + 512 = 11776, and the
    /// last 512 bits match bytes 46–47, which no property of old_CanRadioDebugData reads.
    /// </summary>
    public const int SizeBits = 48 * 8 * 32;
    public const int SizeBytes = SizeBits / 8;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _frameNr;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _mappingVersion;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _u8FrameNrAccuracy;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _instantFailedIODetected;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _serialNr;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _temperature;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _voltage;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _oldIoStatus;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _networkID;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _internalSignals;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _cpu1majorVersion;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _cpu1preVersion;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _cpu2majorVersion;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _cpu2preVersion;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _ledGrn;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _ledRed;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _ioStatus;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _ioIsValid;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _notLongTmo;

    protected override int SizeBytesLocal => SizeBytes;

    public ArrayWrapper<uint> frameNr => _frameNr ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::frameNr()' is null.");

    public ArrayWrapper<uint> mappingVersion => _mappingVersion ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::mappingVersion()' is null.");

    public ArrayWrapper<uint> u8FrameNrAccuracy => _u8FrameNrAccuracy ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::u8FrameNrAccuracy()' is null.");

    public ArrayWrapper<uint> instantFailedIODetected => _instantFailedIODetected ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::instantFailedIODetected()' is null.");

    public ArrayWrapper<uint> serialNr => _serialNr ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::serialNr()' is null.");

    public ArrayWrapper<uint> temperature => _temperature ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::temperature()' is null.");

    public ArrayWrapper<uint> voltage => _voltage ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::voltage()' is null.");

    public ArrayWrapper<uint> old_ioStatus => _oldIoStatus ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::old_ioStatus()' is null.");

    public ArrayWrapper<uint> networkID => _networkID ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::networkID()' is null.");

    public ArrayWrapper<uint> internalSignals => _internalSignals ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::internalSignals()' is null.");

    public ArrayWrapper<uint> cpu1majorVersion => _cpu1majorVersion ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::cpu1majorVersion()' is null.");

    public ArrayWrapper<uint> cpu1preVersion => _cpu1preVersion ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::cpu1preVersion()' is null.");

    public ArrayWrapper<uint> cpu2majorVersion => _cpu2majorVersion ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::cpu2majorVersion()' is null.");

    public ArrayWrapper<uint> cpu2preVersion => _cpu2preVersion ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::cpu2preVersion()' is null.");

    public ArrayWrapper<uint> led_grn => _ledGrn ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::led_grn()' is null.");

    public ArrayWrapper<uint> led_red => _ledRed ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::led_red()' is null.");

    public ArrayWrapper<uint> io_status => _ioStatus ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::io_status()' is null.");

    public ArrayWrapper<uint> io_is_valid => _ioIsValid ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::io_is_valid()' is null.");

    public ArrayWrapper<uint> not_long_tmo => _notLongTmo ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugData_BB::not_long_tmo()' is null.");

    public old_CanRadioDebugData_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // The four one-byte fields each take 256 bits: 0, 256, 512 and 768. serialNr then starts
        // at 1024.
        _frameNr = new ArrayWrapper<uint>(bitIdx, underlying, 8);
        _mappingVersion = new ArrayWrapper<uint>(256 + bitIdx, underlying, 8);
        _u8FrameNrAccuracy = new ArrayWrapper<uint>(512 + bitIdx, underlying, 8);
        _instantFailedIODetected = new ArrayWrapper<uint>(768 + bitIdx, underlying, 8);
        // serialNr's 32 bits take 32 × 32 = 1024 bits, so temperature starts at 2048 (byte 8 × 8 ×
        // 32).
        _serialNr = new ArrayWrapper<uint>(1024 + bitIdx, underlying, 32);
        _temperature = new ArrayWrapper<uint>(2048 + bitIdx, underlying, 8);
        _voltage = new ArrayWrapper<uint>(2304 + bitIdx, underlying, 8);
        // The 16-bit old_ioStatus spans 2560–3071, and networkID follows at 3072 (byte 12 × 8 ×
        // 32).
        _oldIoStatus = new ArrayWrapper<uint>(2560 + bitIdx, underlying, 16);
        _networkID = new ArrayWrapper<uint>(3072 + bitIdx, underlying, 32);
        // Eight 16-bit signals span 8 × 16 × 32 = 4096 bits, from 4096 to 8192, where
        // cpu1majorVersion starts (byte 32 × 8 × 32).
        _internalSignals = new ArrayWrapper<uint>(4096 + bitIdx, underlying, 8, 16);
        _cpu1majorVersion = new ArrayWrapper<uint>(8192 + bitIdx, underlying, 8);
        _cpu1preVersion = new ArrayWrapper<uint>(8448 + bitIdx, underlying, 8);
        _cpu2majorVersion = new ArrayWrapper<uint>(8704 + bitIdx, underlying, 8);
        _cpu2preVersion = new ArrayWrapper<uint>(8960 + bitIdx, underlying, 8);
        // From here each 16-bit field steps 512 bits: 9216, 9728, 10240, 10752 and 11264.
        _ledGrn = new ArrayWrapper<uint>(9216 + bitIdx, underlying, 16);
        _ledRed = new ArrayWrapper<uint>(9728 + bitIdx, underlying, 16);
        _ioStatus = new ArrayWrapper<uint>(10240 + bitIdx, underlying, 16);
        _ioIsValid = new ArrayWrapper<uint>(10752 + bitIdx, underlying, 16);
        _notLongTmo = new ArrayWrapper<uint>(11264 + bitIdx, underlying, 16);
    }

    /// <summary>
    /// 1536 bytes equals SizeBytes, with the block at bit 0.
    /// </summary>
    public old_CanRadioDebugData_BB() : this(new Memory<byte>(new byte[1536]), 0)
    {
    }
}
