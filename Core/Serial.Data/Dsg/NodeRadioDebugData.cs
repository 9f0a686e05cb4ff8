/*
 * Gives typed read and write access to one 128-byte (1024-bit) record inside a caller-supplied
 * Memory<byte> buffer, placed at the bit position given to the constructor. Scalar properties
 * touch the buffer on every get and set at fixed byte offsets from BytePtr, so values are not
 * cached and any other view over the same memory sees changes at once. The nested index structures
 * and the arrays are built once in the constructor as views over the same buffer at fixed bit
 * offsets. Fields follow each other without gaps, from idx0 at bit 0 to resetReason ending at byte
 * 127.
 */
namespace Serial.Data.Dsg
{
using System;
using System.Diagnostics;
using Util;

/// <summary>
/// Underlying and BytePtr, used by every accessor below, come from StructWrapper.
/// </summary>
public class NodeRadioDebugData : StructWrapper
{
    /// <summary>
    /// Both constants describe the same extent, 1024 bits or 128 bytes; the default constructor
    /// allocates SizeBytes bytes.
    /// </summary>
    public const int SizeBits = 1024;
    public const int SizeBytes = 128;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly InfoIndex0 _idx0;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly InfoIndex1 _idx1;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<ushort> _internalSignals;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<byte> _maxLostInRow;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<byte> _pktRLossCounter;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<byte> _pktDLossCounter;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<byte> _rssiInfo;

    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// The throw branch runs only if the backing field is null; the constructor assigns every view
    /// field, so on a constructed instance these properties return the view.
    /// </summary>
    public InfoIndex0 idx0 => this._idx0 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.InfoIndex0 Serial.Data.Dsg.NodeRadioDebugData::idx0()' is null."); 

    public InfoIndex1 idx1 => this._idx1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.InfoIndex1 Serial.Data.Dsg.NodeRadioDebugData::idx1()' is null."); 

    
    public byte restartCnt { 
        // Single bytes are read straight from Underlying.Span; byte 8 is the first byte after idx0
        // and idx1, which start at bits 0 and 32.
        get => this.Underlying.Span[this.BytePtr + 8];
        set {
            this.Underlying.Span[this.BytePtr + 8] = value;
        }
    }

    
    public byte voltage { 
        get => this.Underlying.Span[this.BytePtr + 9];
        set {
            this.Underlying.Span[this.BytePtr + 9] = value;
        }
    }

    
    /// <summary>
    /// Wider fields go through Underlying.Get and Set at a byte offset from BytePtr; ioStatus
    /// covers bytes 10–11 and networkID 12–15, just ahead of internalSignals at byte 16.
    /// </summary>
    public ushort ioStatus { get => this.Underlying.Get<ushort>(this.BytePtr + 10); set => this.Underlying.Set<ushort>(this.BytePtr + 10, value); }
    
    public uint networkID { get => this.Underlying.Get<uint>(this.BytePtr + 12); set => this.Underlying.Set<uint>(this.BytePtr + 12, value); }
    
    public ArrayWrapper<ushort> internalSignals => this._internalSignals ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Serial.Data.Dsg.NodeRadioDebugData::internalSignals()' is null."); 

    
    public byte cpu1majorVersion { 
        // Byte 32 follows internalSignals, whose region starts at byte 16, so the 16 bytes in
        // between belong to that array.
        get => this.Underlying.Span[this.BytePtr + 32];
        set {
            this.Underlying.Span[this.BytePtr + 32] = value;
        }
    }

    
    public byte cpu1preVersion { 
        get => this.Underlying.Span[this.BytePtr + 33];
        set {
            this.Underlying.Span[this.BytePtr + 33] = value;
        }
    }

    
    public byte cpu2majorVersion { 
        get => this.Underlying.Span[this.BytePtr + 34];
        set {
            this.Underlying.Span[this.BytePtr + 34] = value;
        }
    }

    
    public byte cpu2preVersion { 
        get => this.Underlying.Span[this.BytePtr + 35];
        set {
            this.Underlying.Span[this.BytePtr + 35] = value;
        }
    }

    
    public uint crcOfSerials { get => this.Underlying.Get<uint>(this.BytePtr + 36); set => this.Underlying.Set<uint>(this.BytePtr + 36, value); }
    
    public uint password { get => this.Underlying.Get<uint>(this.BytePtr + 40); set => this.Underlying.Set<uint>(this.BytePtr + 40, value); }
    
    public uint rtc { get => this.Underlying.Get<uint>(this.BytePtr + 44); set => this.Underlying.Set<uint>(this.BytePtr + 44, value); }
    
    public ushort radioAccess { get => this.Underlying.Get<ushort>(this.BytePtr + 48); set => this.Underlying.Set<ushort>(this.BytePtr + 48, value); }
    
    public ushort canAccess { get => this.Underlying.Get<ushort>(this.BytePtr + 50); set => this.Underlying.Set<ushort>(this.BytePtr + 50, value); }
    
    public ushort instantFailedIO { get => this.Underlying.Get<ushort>(this.BytePtr + 52); set => this.Underlying.Set<ushort>(this.BytePtr + 52, value); }
    
    public ushort accumulated100msFailedIO { get => this.Underlying.Get<ushort>(this.BytePtr + 54); set => this.Underlying.Set<ushort>(this.BytePtr + 54, value); }
    
    public uint cfgID { get => this.Underlying.Get<uint>(this.BytePtr + 56); set => this.Underlying.Set<uint>(this.BytePtr + 56, value); }
    
    public ushort canMemories { get => this.Underlying.Get<ushort>(this.BytePtr + 60); set => this.Underlying.Set<ushort>(this.BytePtr + 60, value); }
    
    /// <summary>
    /// temperature is the only signed field, a short in bytes 62–63 directly before maxLostInRow at
    /// byte 64.
    /// </summary>
    public short temperature { get => this.Underlying.Get<short>(this.BytePtr + 62); set => this.Underlying.Set<short>(this.BytePtr + 62, value); }
    
    public ArrayWrapper<byte> maxLostInRow => this._maxLostInRow ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.NodeRadioDebugData::maxLostInRow()' is null."); 

    public ArrayWrapper<byte> pktRLossCounter => this._pktRLossCounter ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.NodeRadioDebugData::pktRLossCounter()' is null."); 

    public ArrayWrapper<byte> pktDLossCounter => this._pktDLossCounter ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.NodeRadioDebugData::pktDLossCounter()' is null."); 

    public ArrayWrapper<byte> rssiInfo => this._rssiInfo ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.NodeRadioDebugData::rssiInfo()' is null."); 

    
    /// <summary>
    /// Byte 120 follows rssiInfo, which starts at byte 112 (bit 896) and holds 8 bytes.
    /// </summary>
    public ushort restartRadioStatesCounter { get => this.Underlying.Get<ushort>(this.BytePtr + 120); set => this.Underlying.Set<ushort>(this.BytePtr + 120, value); }
    
    public byte canReinitAcc { 
        get => this.Underlying.Span[this.BytePtr + 122];
        set {
            this.Underlying.Span[this.BytePtr + 122] = value;
        }
    }

    
    public byte canStatus { 
        get => this.Underlying.Span[this.BytePtr + 123];
        set {
            this.Underlying.Span[this.BytePtr + 123] = value;
        }
    }

    
    /// <summary>
    /// resetReason fills bytes 124–127, the last four bytes of the record.
    /// </summary>
    public uint resetReason { get => this.Underlying.Get<uint>(this.BytePtr + 124); set => this.Underlying.Set<uint>(this.BytePtr + 124, value); }
    
    /// <summary>
    /// Every view receives the same underlying memory, so writing through any of them changes the
    /// bytes the others read; bitIdx shifts the whole layout.
    /// </summary>
    public NodeRadioDebugData(Memory<byte> underlying, int bitIdx) : 
            base(underlying, bitIdx)
    {
        // Nested views take bit offsets, not byte offsets, added to bitIdx: 32 bits puts idx1 at
        // byte 4.
        this._idx0 = new InfoIndex0(underlying, bitIdx);
        this._idx1 = new InfoIndex1(underlying, 32 + bitIdx);
        // SizeBytes serves here as a bit offset: 128 bits is byte 16, right after networkID ends
        // at byte 15.
        this._internalSignals = new ArrayWrapper<ushort>(SizeBytes + bitIdx, underlying, 8 );
        // The byte arrays start at bits 512, 640, 768 and 896, that is bytes 64, 80, 96 and 112;
        // each 128-bit step leaves room for 16 bytes.
        this._maxLostInRow = new ArrayWrapper<byte>(512 + bitIdx, underlying, 16 );
        this._pktRLossCounter = new ArrayWrapper<byte>(640 + bitIdx, underlying, 16 );
        this._pktDLossCounter = new ArrayWrapper<byte>(768 + bitIdx, underlying, 16 );
        this._rssiInfo = new ArrayWrapper<byte>(896 + bitIdx, underlying, 8 );
    }

    /// <summary>
    /// Builds a standalone record over a new zero-filled 128-byte array at bit 0, so each field
    /// reads as zero until it is set.
    /// </summary>
    public NodeRadioDebugData() : 
            this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
}
}
