/*
 * Defines fixed-size binary views over a shared byte buffer for a command/answer packet protocol,
 * plus a factory that builds empty answer objects from a 16-bit command id. Each *_Data class
 * reads and writes its fields directly in the Memory<byte> it was given, at byte offsets from
 * BytePtr, and overlays a header object on the same bytes, so header and payload share one buffer.
 * Each packet class owns one such data object, exposes its header through it, and stamps the
 * header's length and cmd when it is constructed. The *_BB classes give each field of a matching
 * single-record struct its own region, sized at 32 times that field's bit width.
 */
using System;
using Util;
using System.Diagnostics;
using Serial.Data.Garvevex;
using Serial.Data.Structs;

namespace Serial.Data.Dsg {

    /// <summary>
    /// Request payload whose leading bytes are an extended request header. Its own three fields sit
    /// at bytes 12–14, which gives the 15-byte total. Each is a single unsigned byte read and
    /// written straight through Underlying.Span, with no conversion.
    /// </summary>
    public class CynotoRequestWriteSettings_Data : StructWrapper
    {
        /// <summary>
        /// The header is built on the same memory and bit index as this record, so writing a header
        /// field changes the same buffer the payload fields use.
        /// </summary>
        public CynotoHeaderReqExtended header {
            get => _header
                ?? throw new InvalidOperationException();
        }
        /// <summary>
        /// SizeBits equals SizeBytes × 8 for every struct in this file (here 15 × 8 = 120). Keep
        /// both constants in step when a layout changes.
        /// </summary>
        public const int SizeBits = 120;
        public const int SizeBytes = 15;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly CynotoHeaderReqExtended _header;

        protected override int SizeBytesLocal => SizeBytes;

        public byte settings_collection_idx {
            get => Underlying.Span[BytePtr + 12];
            set { Underlying.Span[BytePtr + 12] = value; }
        }

        public byte flags {
            get => Underlying.Span[BytePtr + 13];
            set { Underlying.Span[BytePtr + 13] = value; }
        }

        public byte block_index {
            get => Underlying.Span[BytePtr + 14];
            set { Underlying.Span[BytePtr + 14] = value; }
        }


        /// <summary>
        /// Wraps an existing buffer without copying it, so writes through the header or through
        /// bytes 12–14 land in the caller's memory at the given bit position.
        /// </summary>
        public CynotoRequestWriteSettings_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _header = new CynotoHeaderReqExtended( underlying, bitIdx );
        }

        /// <summary>
        /// Allocates a zero-filled 15-byte array and views it from bit 0, so a new request starts
        /// with every field at 0.
        /// </summary>
        public CynotoRequestWriteSettings_Data() : this(new byte[SizeBytes], 0)
        {
        }

    }


    /// <summary>
    /// Answer to the write-settings request. It holds only the 4-byte basic header and has no
    /// payload fields.
    /// </summary>
    public class CynotoAnswerWriteSettings_Data : StructWrapper
    {
        public CynotoHeader header {
            get => _header
                ?? throw new InvalidOperationException();
        }
        public const int SizeBits = 32;
        public const int SizeBytes = 4;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly CynotoHeader _header;

        /// <summary>
        /// Returns the literal 4, which equals SizeBytes. The two must agree if this layout ever
        /// grows.
        /// </summary>
        protected override int SizeBytesLocal => 4;


        public CynotoAnswerWriteSettings_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _header = new CynotoHeader( underlying, bitIdx );
        }

        public CynotoAnswerWriteSettings_Data() : this(new byte[SizeBytes], 0)
        {
        }

    }


    /// <summary>
    /// Packet object for command 0x1000. The matching answer class below uses the same ID and NAME,
    /// so request and answer are paired by that value.
    /// </summary>
    public class CynotoRequestold__FlashBootloaderAndRestart : CynotoReqBase
    {
        public const string NAME = "old__FlashBootloaderAndRestart";
        public const ushort ID = 0x1000;

        public override String Name { get => NAME ?? throw new InvalidOperationException(); }
        public override UInt16 Id { get => ID; }

        /// <summary>
        /// Header is read through Data on each access, so assigning a new Data object also changes
        /// which header is returned.
        /// </summary>
        public override CynotoHeader Header {
            get => Data.header
                ?? throw new InvalidOperationException();
        }
        /// <summary>
        /// The setter rejects null with ArgumentNullException. Replacing Data does not re-stamp
        /// length or cmd; the new object's header is used exactly as it stands.
        /// </summary>
        public CynotoRequestold__FlashBootloaderAndRestart_Data Data {
            get => _data
                ?? throw new InvalidOperationException();
            set => _data = value
                ?? throw new ArgumentNullException(nameof( value ));
        }

        protected override StructWrapper PktData => Data;

        /// <summary>
        /// Initialised at its declaration, which runs before the constructor body, so Data is
        /// non-null when the header is stamped below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private CynotoRequestold__FlashBootloaderAndRestart_Data _data = new CynotoRequestold__FlashBootloaderAndRestart_Data();
        public CynotoRequestold__FlashBootloaderAndRestart() {
            // Stamps the header once: length gets Data.Size narrowed to a byte (the cast keeps
            // only the low 8 bits), and cmd gets this class's ID.
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = ID;
        }
    }

    /// <summary>
    /// Answer side of command 0x1000. It is built the same way as the request, but its Data is the
    /// 4-byte, header-only struct.
    /// </summary>
    public class CynotoAnswerold__FlashBootloaderAndRestart : CynotoAnsBase
    {
        public const string NAME = "old__FlashBootloaderAndRestart";
        public const ushort ID = 0x1000;

        public override String Name { get => NAME ?? throw new InvalidOperationException(); }
        public override UInt16 Id { get => ID; }

        public CynotoAnswerold__FlashBootloaderAndRestart_Data Data {
            get => _data
                ?? throw new InvalidOperationException();
            set => _data = value
                ?? throw new ArgumentNullException(nameof( value ));
        }

        public override CynotoHeader Header {
            get => Data.header
                ?? throw new InvalidOperationException();
        }

        protected override StructWrapper PktData => Data;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private CynotoAnswerold__FlashBootloaderAndRestart_Data _data = new CynotoAnswerold__FlashBootloaderAndRestart_Data();
        public CynotoAnswerold__FlashBootloaderAndRestart() {
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = ID;
        }
    }

    /// <summary>
    /// Request payload for 0x1000: a basic header, then five fields packed back to back from byte
    /// 4. These are addr (bytes 4–7), size (8–11), proddata_ptr (12–13), proddata_size (14–15) and
    /// flags (16–19), 20 bytes in all.
    /// </summary>
    public class CynotoRequestold__FlashBootloaderAndRestart_Data : StructWrapper
    {
        public CynotoHeader header {
            get => _header
                ?? throw new InvalidOperationException();
        }
        public const int SizeBits = 160;
        public const int SizeBytes = 20;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly CynotoHeader _header;

        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// Multi-byte fields go through Underlying.Get/Set at the absolute byte position BytePtr +
        /// offset, so the record can sit anywhere inside a larger buffer.
        /// </summary>
        public uint addr {
            get => Underlying.Get<uint>( BytePtr+4 );
            set => Underlying.Set<uint>( BytePtr+4, value );
        }

        public uint size {
            get => Underlying.Get<uint>( BytePtr+8 );
            set => Underlying.Set<uint>( BytePtr+8, value );
        }

        public ushort proddata_ptr {
            get => Underlying.Get<ushort>( BytePtr+12 );
            set => Underlying.Set<ushort>( BytePtr+12, value );
        }

        public ushort proddata_size {
            get => Underlying.Get<ushort>( BytePtr+14 );
            set => Underlying.Set<ushort>( BytePtr+14, value );
        }

        public uint flags {
            get => Underlying.Get<uint>( BytePtr+16 );
            set => Underlying.Set<uint>( BytePtr+16, value );
        }


        /// <summary>
        /// The header overlays bytes 0–3 of this record; the five fields begin right after it at
        /// byte 4.
        /// </summary>
        public CynotoRequestold__FlashBootloaderAndRestart_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _header = new CynotoHeader( underlying, bitIdx );
        }

        public CynotoRequestold__FlashBootloaderAndRestart_Data() : this(new byte[SizeBytes], 0)
        {
        }

    }


    /// <summary>
    /// Answer payload for 0x1000: the 4-byte header and nothing else.
    /// </summary>
    public class CynotoAnswerold__FlashBootloaderAndRestart_Data : StructWrapper
    {
        public CynotoHeader header {
            get => _header
                ?? throw new InvalidOperationException();
        }
        public const int SizeBits = 32;
        public const int SizeBytes = 4;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly CynotoHeader _header;

        protected override int SizeBytesLocal => 4;


        public CynotoAnswerold__FlashBootloaderAndRestart_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _header = new CynotoHeader( underlying, bitIdx );
        }

        public CynotoAnswerold__FlashBootloaderAndRestart_Data() : this(new byte[SizeBytes], 0)
        {
        }

    }



    /// <summary>
    /// Probe uses command 0x0000 for both its request and its answer. The request carries only the
    /// header; the answer carries device data.
    /// </summary>
    public class CynotoRequestProbe : CynotoReqBase
    {
        public const string NAME = "Probe";
        public const ushort ID = 0x0000;

        public override String Name { get => NAME ?? throw new InvalidOperationException(); }
        public override UInt16 Id { get => ID; }

        public override CynotoHeader Header {
            get => Data.header
                ?? throw new InvalidOperationException();
        }
        public CynotoRequestProbe_Data Data {
            get => _data
                ?? throw new InvalidOperationException();
            set => _data = value
                ?? throw new ArgumentNullException(nameof( value ));
        }

        protected override StructWrapper PktData => Data;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private CynotoRequestProbe_Data _data = new CynotoRequestProbe_Data();
        public CynotoRequestProbe() {
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = ID;
        }
    }

    /// <summary>
    /// Same construction pattern as the request, with Data sized for the 16-byte probe answer.
    /// </summary>
    public class CynotoAnswerProbe : CynotoAnsBase
    {
        public const string NAME = "Probe";
        public const ushort ID = 0x0000;

        public override String Name { get => NAME ?? throw new InvalidOperationException(); }
        public override UInt16 Id { get => ID; }

        public CynotoAnswerProbe_Data Data {
            get => _data
                ?? throw new InvalidOperationException();
            set => _data = value
                ?? throw new ArgumentNullException(nameof( value ));
        }

        public override CynotoHeader Header {
            get => Data.header
                ?? throw new InvalidOperationException();
        }

        protected override StructWrapper PktData => Data;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private CynotoAnswerProbe_Data _data = new CynotoAnswerProbe_Data();
        public CynotoAnswerProbe() {
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = ID;
        }
    }

    /// <summary>
    /// The probe request payload is the 4-byte header alone.
    /// </summary>
    public class CynotoRequestProbe_Data : StructWrapper
    {
        public CynotoHeader header {
            get => _header
                ?? throw new InvalidOperationException();
        }
        public const int SizeBits = 32;
        public const int SizeBytes = 4;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly CynotoHeader _header;

        protected override int SizeBytesLocal => 4;


        public CynotoRequestProbe_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _header = new CynotoHeader( underlying, bitIdx );
        }

        public CynotoRequestProbe_Data() : this(new byte[SizeBytes], 0)
        {
        }

    }


    /// <summary>
    /// Probe answer layout: header in bytes 0–3, main_cpu_nr at byte 4, op_flags as a 16-bit value
    /// across bytes 5–6, and a ProbeConstantData view starting at byte 7. That leaves 9 bytes of
    /// the 16-byte record from byte 7 to the end.
    /// </summary>
    public class CynotoAnswerProbe_Data : StructWrapper
    {
        public CynotoHeader header {
            get => _header
                ?? throw new InvalidOperationException();
        }
        /// <summary>
        /// A sub-view on the same buffer, so reading it reflects whatever bytes were received
        /// there.
        /// </summary>
        public ProbeConstantData cdata {
            get => _cdata
                ?? throw new InvalidOperationException();
        }

        public const int SizeBits = 128;
        public const int SizeBytes = 16;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly CynotoHeader _header;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly ProbeConstantData _cdata;

        protected override int SizeBytesLocal => SizeBytes;

        public byte main_cpu_nr {
            get => Underlying.Span[BytePtr + 4];
            set { Underlying.Span[BytePtr + 4] = value; }
        }

        /// <summary>
        /// The raw 16-bit value is cast to PROBE_OP_FLAGS without a check. A C# enum cast keeps bit
        /// patterns that match no named member, so combined or unknown flags survive a read/write
        /// round trip unchanged.
        /// </summary>
        public PROBE_OP_FLAGS op_flags {
            get => (PROBE_OP_FLAGS) Underlying.Get<UInt16>( BytePtr+5 );
            set => Underlying.Set<UInt16>( BytePtr+5, (UInt16)value );
        }


        public CynotoAnswerProbe_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _header = new CynotoHeader( underlying, bitIdx );
            // 56 bits is 7 bytes, so the constant-data view starts right after op_flags. Adding
            // bitIdx keeps it relative to where this record begins.
            _cdata = new ProbeConstantData( underlying, 56 + bitIdx );
        }

        public CynotoAnswerProbe_Data() : this(new byte[SizeBytes], 0)
        {
        }

    }



    /// <summary>
    /// Turns a command id into a fresh, empty answer object of the matching type. Only answer
    /// classes appear here; request classes sharing an ID are never produced.
    /// </summary>
    public class SSPCynotoAnsFactory : CynotoAnsFactory
    {
        /// <summary>
        /// Each arm compares cmd to a class's ID constant and returns a new instance on every call.
        /// The compiler rejects a switch expression whose constant arm is subsumed by an earlier
        /// one, so two answer classes with the same ID would not build. An unmatched id throws
        /// ArgumentException with the id in four lowercase hex digits; for example, 0x2A gives "No
        /// cmd matched cmd = 0x002a".
        /// </summary>
        public override CynotoPktBase FromCmd(ushort cmd)
            => cmd switch {
                CynotoAnswerBBLUpdateFirmware.ID => new CynotoAnswerBBLUpdateFirmware(),
                CynotoAnswerCalcCrcMem.ID => new CynotoAnswerCalcCrcMem(),
                CynotoAnswerEcho.ID => new CynotoAnswerEcho(),
                CynotoAnswerEchoExt.ID => new CynotoAnswerEchoExt(),
                CynotoAnswerEraseSettings.ID => new CynotoAnswerEraseSettings(),
                CynotoAnswerJumpToMem.ID => new CynotoAnswerJumpToMem(),
                CynotoAnswerNOK.ID => new CynotoAnswerNOK(),
                CynotoAnswerReadMem.ID => new CynotoAnswerReadMem(),
                CynotoAnswerReadSettings.ID => new CynotoAnswerReadSettings(),
                CynotoAnswerReadSettingsBasicInfo.ID => new CynotoAnswerReadSettingsBasicInfo(),
                CynotoAnswerReset.ID => new CynotoAnswerReset(),
                CynotoAnswerSSP_CPU3_Test1.ID => new CynotoAnswerSSP_CPU3_Test1(),
                CynotoAnswerSSP_GetOnlineModeInfo.ID => new CynotoAnswerSSP_GetOnlineModeInfo(),
                CynotoAnswerSSP_ReadLogFromRAM.ID => new CynotoAnswerSSP_ReadLogFromRAM(),
                CynotoAnswerSSP_SetupBigLoggerMode.ID => new CynotoAnswerSSP_SetupBigLoggerMode(),
                CynotoAnswerSSP_UsbTestDelayLoop.ID => new CynotoAnswerSSP_UsbTestDelayLoop(),
                CynotoAnswerSSP_XFlashEraseSector.ID => new CynotoAnswerSSP_XFlashEraseSector(),
                CynotoAnswerSSP_XFlashGetType.ID => new CynotoAnswerSSP_XFlashGetType(),
                CynotoAnswerSSP_XFlashProgram.ID => new CynotoAnswerSSP_XFlashProgram(),
                CynotoAnswerSSP_XFlashRead.ID => new CynotoAnswerSSP_XFlashRead(),
                CynotoAnswerSSP_XFlashStatus.ID => new CynotoAnswerSSP_XFlashStatus(),
                CynotoAnswerSSP_XFlashStoreMsg.ID => new CynotoAnswerSSP_XFlashStoreMsg(),
                CynotoAnswerSetMem.ID => new CynotoAnswerSetMem(),
                CynotoAnswerWriteMem.ID => new CynotoAnswerWriteMem(),
                CynotoAnswerWriteSettings.ID => new CynotoAnswerWriteSettings(),
                CynotoAnswerold__FlashBootloaderAndRestart.ID => new CynotoAnswerold__FlashBootloaderAndRestart(),
                CynotoAnswerProbe.ID => new CynotoAnswerProbe(),
                _ => throw new ArgumentException($"No cmd matched {nameof(cmd)} = 0x{cmd:x4}")
            };
    }


    /// <summary>
    /// Six-byte packed record: cpu at byte 0, prg_type at byte 1 and size at bytes 2–5. There is no
    /// padding, so size is not 4-byte aligned.
    /// </summary>
    public class CmdPrgBufferData : StructWrapper
    {
        public const int SizeBits = 48;
        public const int SizeBytes = 6;

        protected override int SizeBytesLocal => 6;

        public byte cpu {
            get => Underlying.Span[BytePtr];
            set { Underlying.Span[BytePtr] = value; }
        }

        /// <summary>
        /// Stored as one byte. The enum cast does not validate, so any byte value 0–255 reads back
        /// unchanged.
        /// </summary>
        public CMD_PRG_TYPE prg_type {
            get => ((CMD_PRG_TYPE) Underlying.Get<byte>( BytePtr+1 ) );
            set => Underlying.Set<byte>( BytePtr+1, (byte)value );
        }

        public uint size {
            get => Underlying.Get<uint>( BytePtr+2 );
            set => Underlying.Set<uint>( BytePtr+2, value );
        }


        public CmdPrgBufferData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public CmdPrgBufferData() : this(new byte[SizeBytes], 0)
        {
        }

    }


    /// <summary>
    /// Column layout of CmdPrgBufferData. The cpu region covers bits 0–255, prg_type bits 256–511
    /// and size bits 512–1535. Each ArrayWrapper's width argument matches that field's width in
    /// CmdPrgBufferData (8, 8 and 32 bits), and each region is 32 times that width, for 1536 bits
    /// in total.
    /// </summary>
    public class CmdPrgBufferData_BB : StructWrapper
    {
        public ArrayWrapper<uint> cpu {
            get => _cpu
                ?? throw new InvalidOperationException();
        }
        public ArrayWrapper<uint> prg_type {
            get => _prgType
                ?? throw new InvalidOperationException();
        }
        public ArrayWrapper<uint> size {
            get => _size
                ?? throw new InvalidOperationException();
        }

        public const int SizeBits = 1536;
        public const int SizeBytes = 192;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> _cpu;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> _prgType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> _size;

        protected override int SizeBytesLocal => SizeBytes;



        public CmdPrgBufferData_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Region offsets are in bits and are added to bitIdx. Changing one region's width or
            // size means shifting every region after it and updating SizeBits and SizeBytes.
            _cpu = new ArrayWrapper<uint>( bitIdx, underlying, 8  );
            _prgType = new ArrayWrapper<uint>( 256 + bitIdx, underlying, 8  );
            _size = new ArrayWrapper<uint>( 512 + bitIdx, underlying, 32  );
        }

        public CmdPrgBufferData_BB() : this(new byte[SizeBytes], 0)
        {
        }

    }


    /// <summary>
    /// Four-byte record of two 16-bit values: index at bytes 0–1 and length at bytes 2–3.
    /// </summary>
    public class CmdReadBufferData : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;

        protected override int SizeBytesLocal => 4;

        public ushort index {
            get => Underlying.Get<ushort>( BytePtr+0 );
            set => Underlying.Set<ushort>( BytePtr+0, value );
        }

        public ushort length {
            get => Underlying.Get<ushort>( BytePtr+2 );
            set => Underlying.Set<ushort>( BytePtr+2, value );
        }


        public CmdReadBufferData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public CmdReadBufferData() : this(new byte[SizeBytes], 0)
        {
        }

    }


    /// <summary>
    /// Column layout of CmdReadBufferData: index in bits 0–511 and length in bits 512–1023. Each
    /// region is 32 × 16 bits, giving 1024 bits, or 128 bytes, in all.
    /// </summary>
    public class CmdReadBufferData_BB : StructWrapper
    {
        public ArrayWrapper<uint> index {
            get => _index
                ?? throw new InvalidOperationException();
        }
        public ArrayWrapper<uint> length {
            get => _length
                ?? throw new InvalidOperationException();
        }

        public const int SizeBits = 1024;
        public const int SizeBytes = 128;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> _index;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> _length;

        protected override int SizeBytesLocal => SizeBytes;



        public CmdReadBufferData_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _index = new ArrayWrapper<uint>( bitIdx, underlying, 16  );
            _length = new ArrayWrapper<uint>( 512 + bitIdx, underlying, 16  );
        }

        public CmdReadBufferData_BB() : this(new byte[SizeBytes], 0)
        {
        }

    }


    /// <summary>
    /// Seven-byte packed record: cpu at byte 0, addr at bytes 1–4 and len at bytes 5–6. Both addr
    /// and len are unaligned, so their offsets must not be rounded.
    /// </summary>
    public class CmdReadMem : StructWrapper
    {
        public const int SizeBits = 56;
        public const int SizeBytes = 7;

        protected override int SizeBytesLocal => 7;

        public byte cpu {
            get => Underlying.Span[BytePtr + 0];
            set { Underlying.Span[BytePtr + 0] = value; }
        }

        public uint addr {
            get => Underlying.Get<uint>( BytePtr+1 );
            set => Underlying.Set<uint>( BytePtr+1, value );
        }

        public ushort len {
            get => Underlying.Get<ushort>( BytePtr+5 );
            set => Underlying.Set<ushort>( BytePtr+5, value );
        }


        public CmdReadMem(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public CmdReadMem() : this(new byte[SizeBytes], 0)
        {
        }

    }


    /// <summary>
    /// Column layout of CmdReadMem: cpu in bits 0–255 (32 × 8), addr in bits 256–1279 (32 × 32) and
    /// len in bits 1280–1791 (32 × 16). The last region ends at bit 1792, which matches SizeBits.
    /// </summary>
    public class CmdReadMem_BB : StructWrapper
    {
        public ArrayWrapper<uint> cpu {
            get => _cpu
                ?? throw new InvalidOperationException();
        }
        public ArrayWrapper<uint> addr {
            get => _addr
                ?? throw new InvalidOperationException();
        }
        public ArrayWrapper<uint> len {
            get => _len
                ?? throw new InvalidOperationException();
        }

        public const int SizeBits = 1792;
        public const int SizeBytes = 224;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> _cpu;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> _addr;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> _len;

        protected override int SizeBytesLocal => SizeBytes;



        /// <summary>
        /// Each region's start is the previous start plus 32 times the previous width (256 = 32 ×
        /// 8, 1280 = 256 + 32 × 32), offset by bitIdx.
        /// </summary>
        public CmdReadMem_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _cpu = new ArrayWrapper<uint>( bitIdx, underlying, 8  );
            _addr = new ArrayWrapper<uint>( 256 + bitIdx, underlying, 32  );
            _len = new ArrayWrapper<uint>( 1280 + bitIdx, underlying, 16  );
        }

        public CmdReadMem_BB() : this(new byte[SizeBytes], 0)
        {
        }

    }


    /// <summary>
    /// Six-byte header: a signed rssi at byte 0, status at byte 1 and a 32-bit time_stamp at bytes
    /// 2–5.
    /// </summary>
    public class DongleRadioPktHeader : StructWrapper
    {
        public const int SizeBits = 48;
        public const int SizeBytes = 6;

        protected override int SizeBytesLocal => 6;

        /// <summary>
        /// rssi is read as sbyte, so a stored byte 0xC4 comes back as −60 rather than 196.
        /// </summary>
        public sbyte rssi {
            get => Underlying.Get<sbyte>( BytePtr+0 );
            set => Underlying.Set<sbyte>( BytePtr+0, value );
        }

        public byte status {
            get => Underlying.Span[BytePtr + 1];
            set { Underlying.Span[BytePtr + 1] = value; }
        }

        /// <summary>
        /// time_stamp begins at byte 2 straight after status, so it is not 4-byte aligned within
        /// the record.
        /// </summary>
        public uint time_stamp {
            get => Underlying.Get<uint>( BytePtr+2 );
            set => Underlying.Set<uint>( BytePtr+2, value );
        }


        public DongleRadioPktHeader(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public DongleRadioPktHeader() : this(new byte[SizeBytes], 0)
        {
        }

    }
}
