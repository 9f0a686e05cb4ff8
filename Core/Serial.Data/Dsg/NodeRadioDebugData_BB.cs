/*
 * Lays out a 4096-byte (32768-bit) block over a caller-supplied Memory<byte> buffer that holds
 * every field of NodeRadioDebugData, each exposed as an ArrayWrapper<uint> whatever its type
 * there. Each region starts at exactly 32 times the bit offset of the matching field in
 * NodeRadioDebugData, so the block is 32 times that 1024-bit record. For example voltage, at byte
 * 9 (bit 72) there, starts at bit 72 × 32 = 2304 here. All views are created once in the
 * constructor over the same buffer, shifted by bitIdx, and the properties only hand them out; no
 * property reads or writes bytes itself.
 */
namespace Serial.Data.Dsg
{
using System;
using System.Diagnostics;
using Util;

/// <summary>
/// StructWrapper is the shared base with NodeRadioDebugData, but here every field is a view, so
/// callers index into arrays rather than read scalars.
/// </summary>
public class NodeRadioDebugData_BB : StructWrapper
{
    /// <summary>
    /// SizeBits is 32 × 1024 and SizeBytes 32 × 128, the sizes of NodeRadioDebugData scaled by 32.
    /// </summary>
    public const int SizeBits = 32768;
    public const int SizeBytes = 4096;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly InfoIndex0_BB _idx0;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly InfoIndex1_BB _idx1;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _restartCnt;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _voltage;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _ioStatus;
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
    private readonly ArrayWrapper<uint> _crcOfSerials;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _password;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _rtc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _radioAccess;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _canAccess;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _instantFailedIO;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _accumulated100msFailedIO;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _cfgID;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _canMemories;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _temperature;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _maxLostInRow;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _pktRLossCounter;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _pktDLossCounter;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _rssiInfo;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _restartRadioStatesCounter;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _canReinitAcc;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _canStatus;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _resetReason;

    /// <summary>
    /// Reports the 4096-byte block size to StructWrapper.
    /// </summary>
    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// The throw branch runs only if the backing field is null; the constructor assigns all of
    /// them, so a constructed instance always returns its views.
    /// </summary>
    public InfoIndex0_BB idx0 => this._idx0 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.InfoIndex0_BB Serial.Data.Dsg.NodeRadioDebugData_BB::idx0()' is null."); 

    public InfoIndex1_BB idx1 => this._idx1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.InfoIndex1_BB Serial.Data.Dsg.NodeRadioDebugData_BB::idx1()' is null."); 

    /// <summary>
    /// restartCnt and the other fields that are scalars in NodeRadioDebugData are returned here as
    /// array views, so callers index into them instead of reading one value.
    /// </summary>
    public ArrayWrapper<uint> restartCnt => this._restartCnt ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::restartCnt()' is null."); 

    public ArrayWrapper<uint> voltage => this._voltage ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::voltage()' is null."); 

    public ArrayWrapper<uint> ioStatus => this._ioStatus ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::ioStatus()' is null."); 

    public ArrayWrapper<uint> networkID => this._networkID ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::networkID()' is null."); 

    public ArrayWrapper<uint> internalSignals => this._internalSignals ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::internalSignals()' is null."); 

    public ArrayWrapper<uint> cpu1majorVersion => this._cpu1majorVersion ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::cpu1majorVersion()' is null."); 

    public ArrayWrapper<uint> cpu1preVersion => this._cpu1preVersion ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::cpu1preVersion()' is null."); 

    public ArrayWrapper<uint> cpu2majorVersion => this._cpu2majorVersion ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::cpu2majorVersion()' is null."); 

    public ArrayWrapper<uint> cpu2preVersion => this._cpu2preVersion ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::cpu2preVersion()' is null."); 

    public ArrayWrapper<uint> crcOfSerials => this._crcOfSerials ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::crcOfSerials()' is null."); 

    public ArrayWrapper<uint> password => this._password ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::password()' is null."); 

    public ArrayWrapper<uint> rtc => this._rtc ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::rtc()' is null."); 

    public ArrayWrapper<uint> radioAccess => this._radioAccess ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::radioAccess()' is null."); 

    public ArrayWrapper<uint> canAccess => this._canAccess ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::canAccess()' is null."); 

    public ArrayWrapper<uint> instantFailedIO => this._instantFailedIO ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::instantFailedIO()' is null."); 

    public ArrayWrapper<uint> accumulated100msFailedIO => this._accumulated100msFailedIO ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::accumulated100msFailedIO()' is null."); 

    public ArrayWrapper<uint> cfgID => this._cfgID ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::cfgID()' is null."); 

    public ArrayWrapper<uint> canMemories => this._canMemories ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::canMemories()' is null."); 

    public ArrayWrapper<uint> temperature => this._temperature ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::temperature()' is null."); 

    public ArrayWrapper<uint> maxLostInRow => this._maxLostInRow ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::maxLostInRow()' is null."); 

    public ArrayWrapper<uint> pktRLossCounter => this._pktRLossCounter ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::pktRLossCounter()' is null."); 

    public ArrayWrapper<uint> pktDLossCounter => this._pktDLossCounter ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::pktDLossCounter()' is null."); 

    public ArrayWrapper<uint> rssiInfo => this._rssiInfo ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::rssiInfo()' is null."); 

    public ArrayWrapper<uint> restartRadioStatesCounter => this._restartRadioStatesCounter ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::restartRadioStatesCounter()' is null."); 

    public ArrayWrapper<uint> canReinitAcc => this._canReinitAcc ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::canReinitAcc()' is null."); 

    public ArrayWrapper<uint> canStatus => this._canStatus ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::canStatus()' is null."); 

    /// <summary>
    /// resetReason is the last view, ending at the final bit of the block.
    /// </summary>
    public ArrayWrapper<uint> resetReason => this._resetReason ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioDebugData_BB::resetReason()' is null."); 

    /// <summary>
    /// bitIdx is added to every region start, so the block can sit at any bit position of a larger
    /// buffer; all views share underlying, so writes through one are seen by the others.
    /// </summary>
    public NodeRadioDebugData_BB(Memory<byte> underlying, int bitIdx) : 
            base(underlying, bitIdx)
    {
        // idx0_BB sits at bit 0 and idx1_BB at 1024, which are 32 × the bits 0 and 32 used for
        // idx0 and idx1 in NodeRadioDebugData.
        this._idx0 = new InfoIndex0_BB(underlying, bitIdx);
        this._idx1 = new InfoIndex1_BB(underlying, 1024 + bitIdx);
        // The single number matches the bit width of the field in NodeRadioDebugData (8 for a
        // byte, 16 for ushort, 32 for uint) and the next region begins that width × 32 bits later:
        // 2048 + 8 × 32 = 2304 for voltage.
        this._restartCnt = new ArrayWrapper<uint>(2048 + bitIdx, underlying, 8 );
        this._voltage = new ArrayWrapper<uint>(2304 + bitIdx, underlying, 8 );
        // ioStatus and networkID, 16 and 32 bits wide, take 512 and 1024 bits: 2560 + 512 = 3072,
        // then 3072 + 1024 = 4096.
        this._ioStatus = new ArrayWrapper<uint>(2560 + bitIdx, underlying, 16 );
        this._networkID = new ArrayWrapper<uint>(3072 + bitIdx, underlying, 32 );
        // SizeBytes serves as a bit offset: 4096 = 32 × 128, the bit where internalSignals begins
        // in NodeRadioDebugData. The two numbers match its 8 elements of 16 bits there, and its
        // region runs 8 × 16 × 32 = 4096 bits, up to 8192.
        this._internalSignals = new ArrayWrapper<uint>(SizeBytes + bitIdx, underlying, 8, 16 );
        // The four version bytes each take 8 × 32 = 256 bits: 8192, 8448, 8704 and 8960, ending at
        // 9216.
        this._cpu1majorVersion = new ArrayWrapper<uint>(8192 + bitIdx, underlying, 8 );
        this._cpu1preVersion = new ArrayWrapper<uint>(8448 + bitIdx, underlying, 8 );
        this._cpu2majorVersion = new ArrayWrapper<uint>(8704 + bitIdx, underlying, 8 );
        this._cpu2preVersion = new ArrayWrapper<uint>(8960 + bitIdx, underlying, 8 );
        // crcOfSerials, password and rtc are 32-bit, so each takes 1024 bits: 9216, 10240, 11264,
        // then radioAccess at 12288.
        this._crcOfSerials = new ArrayWrapper<uint>(9216 + bitIdx, underlying, 32 );
        this._password = new ArrayWrapper<uint>(10240 + bitIdx, underlying, 32 );
        this._rtc = new ArrayWrapper<uint>(11264 + bitIdx, underlying, 32 );
        // The four 16-bit fields step by 512 bits from 12288 to 13824, and 32-bit cfgID follows at
        // 14336 with 1024 bits.
        this._radioAccess = new ArrayWrapper<uint>(12288 + bitIdx, underlying, 16 );
        this._canAccess = new ArrayWrapper<uint>(12800 + bitIdx, underlying, 16 );
        this._instantFailedIO = new ArrayWrapper<uint>(13312 + bitIdx, underlying, 16 );
        this._accumulated100msFailedIO = new ArrayWrapper<uint>(13824 + bitIdx, underlying, 16 );
        this._cfgID = new ArrayWrapper<uint>(14336 + bitIdx, underlying, 32 );
        // canMemories and temperature are 16-bit, at 15360 and 15872; temperature ends at 16384,
        // the start of the loss arrays.
        this._canMemories = new ArrayWrapper<uint>(15360 + bitIdx, underlying, 16 );
        this._temperature = new ArrayWrapper<uint>(15872 + bitIdx, underlying, 16 );
        // The two numbers match maxLostInRow's 16 elements of 8 bits in NodeRadioDebugData; 16 × 8
        // × 32 = 4096 bits, which is why the three 16-byte arrays start 4096 apart at 16384, 20480
        // and 24576.
        this._maxLostInRow = new ArrayWrapper<uint>(16384 + bitIdx, underlying, 16, 8 );
        this._pktRLossCounter = new ArrayWrapper<uint>(20480 + bitIdx, underlying, 16, 8 );
        this._pktDLossCounter = new ArrayWrapper<uint>(24576 + bitIdx, underlying, 16, 8 );
        // rssiInfo has 8 elements of 8 bits, so 8 × 8 × 32 = 2048 bits from 28672, ending at
        // 30720.
        this._rssiInfo = new ArrayWrapper<uint>(28672 + bitIdx, underlying, 8, 8 );
        // restartRadioStatesCounter (16 bits) takes 512 bits to 31232; canReinitAcc and canStatus,
        // one byte each there, take 256 bits apiece, ending at 31744.
        this._restartRadioStatesCounter = new ArrayWrapper<uint>(30720 + bitIdx, underlying, 16 );
        this._canReinitAcc = new ArrayWrapper<uint>(31232 + bitIdx, underlying, 8 );
        this._canStatus = new ArrayWrapper<uint>(31488 + bitIdx, underlying, 8 );
        // resetReason takes 32 × 32 = 1024 bits from 31744 and ends exactly at SizeBits (32768),
        // so the view regions cover the block end to end without overlap.
        this._resetReason = new ArrayWrapper<uint>(31744 + bitIdx, underlying, 32 );
    }

    /// <summary>
    /// Builds a standalone block over a new zero-filled 4096-byte array at bit 0, so every element
    /// reads as zero until set.
    /// </summary>
    public NodeRadioDebugData_BB() : 
            this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
}
}
