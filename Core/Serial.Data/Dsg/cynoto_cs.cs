/*
 * Defines request and answer packet classes for several commands. Each packet class pairs a
 * command object with a data class that lays fixed fields over a byte buffer. A command object
 * builds its data through the parameterless data constructor, which allocates a zeroed buffer of
 * SizeBytes, and then writes the data size into header.length and its ID into header.cmd. Typed
 * properties read and write that buffer at fixed byte offsets from BytePtr, while nested headers
 * and arrays are given bit offsets added to bitIdx. The base classes reach the bytes through
 * PktData, and Header exposes the same header object the constructor filled in.
 */
namespace Serial.Data.Dsg
{
    using System;
    using System.Diagnostics;
    using Serial.Data.Garvevex;
    using Serial.Data.Structs;
    using Util;

    /// <summary>
    /// Request for command 8212, whose data is only the 4-byte header; the answer class below
    /// carries the returned fields.
    /// </summary>
    public class CynotoRequestSSP_GetOnlineModeInfo : CynotoReqBase
    {
        /// <summary>
        /// The new modifier hides the base constants of the same name, so static references to this
        /// class's NAME and ID get these values; Name and Id below return them through the virtual
        /// members.
        /// </summary>
        public new const string NAME = "SSP_GetOnlineModeInfo";
        public new const ushort ID = 8212;

        public override string Name => NAME;
        public override ushort Id => ID;
        /// <summary>
        /// Returns the header held inside Data, so writes through Header and through Data.header
        /// reach the same header object.
        /// </summary>
        public override CynotoHeader Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestSSP_GetOnlineModeInfo::Header()' is null.");
        /// <summary>
        /// The setter rejects null. Assigning a new data object does not rerun the constructor, so
        /// the length and cmd written there are not carried over to the replacement.
        /// </summary>
        public CynotoRequestSSP_GetOnlineModeInfo_Data Data { get => _data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestSSP_GetOnlineModeInfo_Data Serial.Data.Dsg.CynotoRequestSSP_GetOnlineModeInfo::Data()' is null."); set => _data = value ?? throw new System.ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestSSP_GetOnlineModeInfo_Data Serial.Data.Dsg.CynotoRequestSSP_GetOnlineModeInfo::Data()' to null."); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CynotoRequestSSP_GetOnlineModeInfo_Data _data = new  CynotoRequestSSP_GetOnlineModeInfo_Data();
        /// <summary>
        /// Gives the data to the base class as a plain StructWrapper, the route by which the base
        /// reaches the packet bytes.
        /// </summary>
        protected override StructWrapper PktData => this.Data;

        public CynotoRequestSSP_GetOnlineModeInfo()
        {
            // The size is cast to byte, so it must stay at or below 255; the largest data layout
            // in this file, the 8212 answer, is 88 bytes.
            this.Data.header.length = (byte)this.Data.Size;
            // Both request and answer for this command set cmd to 8212.
            this.Data.header.cmd = ID;
            
        }
    }

    /// <summary>
    /// Answer for command 8212, using the same ID as its request; its data is an 88-byte layout.
    /// </summary>
    public class CynotoAnswerSSP_GetOnlineModeInfo : CynotoAnsBase
    {
        public new const string NAME = "SSP_GetOnlineModeInfo";
        public new const ushort ID = 8212;

        /// <summary>
        /// Name and Id return the hidden constants, so the same values come back whether the object
        /// is seen as this class or as its base.
        /// </summary>
        public override string Name => NAME;
        public override ushort Id => ID;
        public CynotoAnswerSSP_GetOnlineModeInfo_Data Data { get => _data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerSSP_GetOnlineModeInfo_Data Serial.Data.Dsg.CynotoAnswerSSP_GetOnlineModeInfo::Data()' is null."); set => _data = value ?? throw new System.ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerSSP_GetOnlineModeInfo_Data Serial.Data.Dsg.CynotoAnswerSSP_GetOnlineModeInfo::Data()' to null."); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CynotoAnswerSSP_GetOnlineModeInfo_Data _data = new  CynotoAnswerSSP_GetOnlineModeInfo_Data();
        /// <summary>
        /// Like the request, Header here is the header object stored in Data, not a separate copy.
        /// </summary>
        public override CynotoHeader Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerSSP_GetOnlineModeInfo::Header()' is null.");
        protected override StructWrapper PktData => this.Data;

        /// <summary>
        /// The header is filled in on a zeroed buffer, so every field after it reads as zero until
        /// set.
        /// </summary>
        public CynotoAnswerSSP_GetOnlineModeInfo()
        {
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = ID;
            
        }
    }

    /// <summary>
    /// Data for the 8212 request: one CynotoHeader at bit 0 and nothing else.
    /// </summary>
    public class CynotoRequestSSP_GetOnlineModeInfo_Data : StructWrapper
    {
        /// <summary>
        /// SizeBits equals 8 × SizeBytes (32 = 8 × 4); the two must change together if the layout
        /// changes.
        /// </summary>
        public new const int SizeBits = 32;
        public new const int SizeBytes = 4;

        /// <summary>
        /// Supplies this class's SizeBytes to the base class through an override, since the new
        /// constants above are not virtual.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly CynotoHeader _header; /* size: 32, align: 4, offset bits: 0, offset bytes: 0 */
        public CynotoHeader header => _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestSSP_GetOnlineModeInfo_Data::header()' is null.");

        /// <summary>
        /// bitIdx is a bit offset into underlying; a struct placed at byte 4 of a larger buffer
        /// would receive 32. The header is the first field, so it starts at that same offset.
        /// </summary>
        public CynotoRequestSSP_GetOnlineModeInfo_Data(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            this._header = new CynotoHeader(underlying, bitIdx);
        }

        /// <summary>
        /// Allocates a zeroed buffer of exactly SizeBytes and places the struct at bit 0, the form
        /// used by the packet classes above.
        /// </summary>
        public CynotoRequestSSP_GetOnlineModeInfo_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }
    }

    /// <summary>
    /// Answer layout, 88 bytes: header 0–3, cfg_sha 4–23, four UInt32 values 24–39, eight UInt16
    /// values 40–55, then pad 56–87. The padding adds 8 × 4 = 32 bytes, and 56 + 32 = 88 matches
    /// SizeBytes.
    /// </summary>
    public class CynotoAnswerSSP_GetOnlineModeInfo_Data : StructWrapper
    {
        /// <summary>
        /// 704 bits = 88 × 8.
        /// </summary>
        public new const int SizeBits = 704;
        public new const int SizeBytes = 88;

        protected override int SizeBytesLocal => SizeBytes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly CynotoHeader _header; /* size: 32, align: 4, offset bits: 0, offset bytes: 0 */
        public CynotoHeader header => _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerSSP_GetOnlineModeInfo_Data::header()' is null.");
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<byte> _cfgSha; /* size: 160, align: 1, offset bits: 32, offset bytes: 4 */
        /// <summary>
        /// Returns the wrapper, not a copy of the bytes, so element access goes through the buffer
        /// shared with the rest of the struct.
        /// </summary>
        public ArrayWrapper<byte> cfg_sha => _cfgSha ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.CynotoAnswerSSP_GetOnlineModeInfo_Data::cfg_sha()' is null.");
        /// <summary>
        /// Offsets in these accessors are in bytes from BytePtr, while the wrappers in the
        /// constructor take bits. Byte 24 equals bit 32 + 160, the end of cfg_sha.
        /// </summary>
        public UInt32 cpu1_ptr_cfg_flash_start {
            get => Underlying.Get<UInt32>(this.BytePtr + 24);
            set => Underlying.Set(this.BytePtr + 24, value);
        }
        /// <summary>
        /// Four-byte fields continue back to back: 24, 28, 32 and 36.
        /// </summary>
        public UInt32 cpu1_ptr_signals {
            get => Underlying.Get<UInt32>(this.BytePtr + 28);
            set => Underlying.Set(this.BytePtr + 28, value);
        }
        public UInt32 cpu2_ptr_internal_signals {
            get => Underlying.Get<UInt32>(this.BytePtr + 32);
            set => Underlying.Set(this.BytePtr + 32, value);
        }
        public UInt32 cpu1_ptr_leds {
            get => Underlying.Get<UInt32>(this.BytePtr + 36);
            set => Underlying.Set(this.BytePtr + 36, value);
        }
        /// <summary>
        /// From byte 40 the fields narrow to two bytes each, running 40, 42, … 54 with no gaps.
        /// </summary>
        public UInt16 cpu1_signals_size {
            get => Underlying.Get<UInt16>(this.BytePtr + 40);
            set => Underlying.Set(this.BytePtr + 40, value);
        }
        public UInt16 cpu2_internal_signals_size {
            get => Underlying.Get<UInt16>(this.BytePtr + 42);
            set => Underlying.Set(this.BytePtr + 42, value);
        }
        public UInt16 cpu1_num_led_bytes {
            get => Underlying.Get<UInt16>(this.BytePtr + 44);
            set => Underlying.Set(this.BytePtr + 44, value);
        }
        /// <summary>
        /// Byte 46; changing any field's width here shifts every later offset, including the bit
        /// offset given to pad.
        /// </summary>
        public UInt16 cpu1_num_internal_bytes {
            get => Underlying.Get<UInt16>(this.BytePtr + 46);
            set => Underlying.Set(this.BytePtr + 46, value);
        }
        public UInt16 cpu_num_cpu2cpu_bytes {
            get => Underlying.Get<UInt16>(this.BytePtr + 48);
            set => Underlying.Set(this.BytePtr + 48, value);
        }
        public UInt16 cpu1_num_glb_mem_bytes {
            get => Underlying.Get<UInt16>(this.BytePtr + 50);
            set => Underlying.Set(this.BytePtr + 50, value);
        }
        public UInt16 cpu1_num_simplecan_bytes {
            get => Underlying.Get<UInt16>(this.BytePtr + 52);
            set => Underlying.Set(this.BytePtr + 52, value);
        }
        public UInt16 cpu1_num_link_ok_flags {
            get => Underlying.Get<UInt16>(this.BytePtr + 54);
            // Last UInt16, bytes 54–55; the next byte, 56, is where pad begins.
            set => Underlying.Set(this.BytePtr + 54, value);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<UInt32> _pad; /* size: 256, align: 32, offset bits: 448, offset bytes: 56 */
        public ArrayWrapper<UInt32> pad => _pad ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.CynotoAnswerSSP_GetOnlineModeInfo_Data::pad()' is null.");

        public CynotoAnswerSSP_GetOnlineModeInfo_Data(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // Header sits at the struct's own start, so it gets bitIdx unchanged.
            this._header = new CynotoHeader(underlying, bitIdx);
            // Bit offset 32 + bitIdx with a single dimension of 20 elements, matching bytes 4–23.
            this._cfgSha = new ArrayWrapper<byte>(32 + bitIdx, underlying, new int[] { 20 });
            // Bit offset 448 + bitIdx with a single dimension of 8 elements; 448 / 8 = 56, the
            // byte after cpu1_num_link_ok_flags.
            this._pad = new ArrayWrapper<UInt32>(448 + bitIdx, underlying, new int[] { 8 });
        }

        /// <summary>
        /// Zeroed 88-byte buffer at bit 0, so all pointer, size and count fields start at zero.
        /// </summary>
        public CynotoAnswerSSP_GetOnlineModeInfo_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }
    }
    
    /// <summary>
    /// Request for command 8208. Its answer uses 8209, so unlike the other pairs here, the request
    /// and answer IDs differ.
    /// </summary>
    public class CynotoRequestSSP_ReadLogFromRAM : CynotoReqBase
    {
        public new const string NAME = "SSP_ReadLogFromRAM";
        /// <summary>
        /// Compare with the answer's ID of 8209: code that pairs packets by ID cannot treat these
        /// two as the same number.
        /// </summary>
        public new const ushort ID = 8208;

        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestSSP_ReadLogFromRAM::Header()' is null.");
        public CynotoRequestSSP_ReadLogFromRAM_Data Data { get => _data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestSSP_ReadLogFromRAM_Data Serial.Data.Dsg.CynotoRequestSSP_ReadLogFromRAM::Data()' is null."); set => _data = value ?? throw new System.ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestSSP_ReadLogFromRAM_Data Serial.Data.Dsg.CynotoRequestSSP_ReadLogFromRAM::Data()' to null."); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CynotoRequestSSP_ReadLogFromRAM_Data _data = new  CynotoRequestSSP_ReadLogFromRAM_Data();
        protected override StructWrapper PktData => this.Data;

        public CynotoRequestSSP_ReadLogFromRAM()
        {
            // Writes 7, the byte size of this request's data, into the 4-byte header's length.
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = ID;
            
        }
    }

    /// <summary>
    /// Derives from CynotoAnsBaseExt instead of CynotoAnsBase, matching its extended header type.
    /// </summary>
    public class CynotoAnswerSSP_ReadLogFromRAM : CynotoAnsBaseExt
    {
        public new const string NAME = "SSP_ReadLogFromRAM";
        /// <summary>
        /// 8209, one above the request's 8208.
        /// </summary>
        public new const ushort ID = 8209;

        public override string Name => NAME;
        public override ushort Id => ID;
        public CynotoAnswerSSP_ReadLogFromRAM_Data Data { get => _data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerSSP_ReadLogFromRAM_Data Serial.Data.Dsg.CynotoAnswerSSP_ReadLogFromRAM::Data()' is null."); set => _data = value ?? throw new System.ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerSSP_ReadLogFromRAM_Data Serial.Data.Dsg.CynotoAnswerSSP_ReadLogFromRAM::Data()' to null."); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CynotoAnswerSSP_ReadLogFromRAM_Data _data = new  CynotoAnswerSSP_ReadLogFromRAM_Data();
        /// <summary>
        /// This answer uses the 64-bit extended answer header instead of the 32-bit CynotoHeader, so
        /// the override returns CynotoHeaderAnsExtended.
        /// </summary>
        public override CynotoHeaderAnsExtended Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderAnsExtended Serial.Data.Dsg.CynotoAnswerSSP_ReadLogFromRAM::Header()' is null.");
        /// <summary>
        /// Same handoff of the data to the base class as the other packet classes.
        /// </summary>
        protected override StructWrapper PktData => this.Data;

        public CynotoAnswerSSP_ReadLogFromRAM()
        {
            // The header here is the extended type, but the same pattern applies: length gets the
            // 8-byte data size and cmd gets 8209.
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = ID;
            
        }
    }

    /// <summary>
    /// Request layout, 7 bytes: header 0–3, max_length 4–5, from_where 6. No padding follows, so
    /// the size is not a multiple of 4.
    /// </summary>
    public class CynotoRequestSSP_ReadLogFromRAM_Data : StructWrapper
    {
        /// <summary>
        /// 56 bits = 7 × 8.
        /// </summary>
        public new const int SizeBits = 56;
        public new const int SizeBytes = 7;

        protected override int SizeBytesLocal => SizeBytes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly CynotoHeader _header; /* size: 32, align: 4, offset bits: 0, offset bytes: 0 */
        public CynotoHeader header => _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestSSP_ReadLogFromRAM_Data::header()' is null.");
        /// <summary>
        /// Two-byte field placed directly after the 4-byte header.
        /// </summary>
        public UInt16 max_length {
            get => Underlying.Get<UInt16>(this.BytePtr + 4);
            set => Underlying.Set(this.BytePtr + 4, value);
        }
        /// <summary>
        /// A single byte read and written directly through the span at offset 6, the last byte of
        /// the buffer.
        /// </summary>
        public Byte from_where {
            get => Underlying.Span[this.BytePtr + 6];
            set => Underlying.Span[this.BytePtr + 6] = value;
        }

        public CynotoRequestSSP_ReadLogFromRAM_Data(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // Only the header needs a wrapper object; max_length and from_where are read straight
            // from the buffer on each access.
            this._header = new CynotoHeader(underlying, bitIdx);
        }

        public CynotoRequestSSP_ReadLogFromRAM_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }
    }

    /// <summary>
    /// Answer data for 8209: the extended header fills all 8 bytes, so no fields follow it.
    /// </summary>
    public class CynotoAnswerSSP_ReadLogFromRAM_Data : StructWrapper
    {
        /// <summary>
        /// 64 bits, equal to the extended header's size, so the header alone fills the layout.
        /// </summary>
        public new const int SizeBits = 64;
        public new const int SizeBytes = 8;

        protected override int SizeBytesLocal => SizeBytes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly CynotoHeaderAnsExtended _header; /* size: 64, align: 8, offset bits: 0, offset bytes: 0 */
        public CynotoHeaderAnsExtended header => _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderAnsExtended Serial.Data.Dsg.CynotoAnswerSSP_ReadLogFromRAM_Data::header()' is null.");

        public CynotoAnswerSSP_ReadLogFromRAM_Data(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // Constructs the extended header type instead of CynotoHeader, at the same starting
            // offset bitIdx.
            this._header = new CynotoHeaderAnsExtended(underlying, bitIdx);
        }

        /// <summary>
        /// The buffer is 8 bytes here rather than 4 because the extended answer header is twice the
        /// size of CynotoHeader.
        /// </summary>
        public CynotoAnswerSSP_ReadLogFromRAM_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }
    }
    /// <summary>
    /// Request for command 8210; the answer uses the same ID.
    /// </summary>
    public class CynotoRequestSSP_SetupBigLoggerMode : CynotoReqBase
    {
        public new const string NAME = "SSP_SetupBigLoggerMode";
        public new const ushort ID = 8210;

        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestSSP_SetupBigLoggerMode::Header()' is null.");
        public CynotoRequestSSP_SetupBigLoggerMode_Data Data { get => _data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestSSP_SetupBigLoggerMode_Data Serial.Data.Dsg.CynotoRequestSSP_SetupBigLoggerMode::Data()' is null."); set => _data = value ?? throw new System.ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestSSP_SetupBigLoggerMode_Data Serial.Data.Dsg.CynotoRequestSSP_SetupBigLoggerMode::Data()' to null."); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CynotoRequestSSP_SetupBigLoggerMode_Data _data = new  CynotoRequestSSP_SetupBigLoggerMode_Data();
        protected override StructWrapper PktData => this.Data;

        public CynotoRequestSSP_SetupBigLoggerMode()
        {
            // Writes 10, the byte size of this request's data, into the header.
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = ID;
            
        }
    }

    /// <summary>
    /// Answer for 8210, whose data is just a 4-byte header.
    /// </summary>
    public class CynotoAnswerSSP_SetupBigLoggerMode : CynotoAnsBase
    {
        public new const string NAME = "SSP_SetupBigLoggerMode";
        public new const ushort ID = 8210;

        public override string Name => NAME;
        public override ushort Id => ID;
        public CynotoAnswerSSP_SetupBigLoggerMode_Data Data { get => _data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerSSP_SetupBigLoggerMode_Data Serial.Data.Dsg.CynotoAnswerSSP_SetupBigLoggerMode::Data()' is null."); set => _data = value ?? throw new System.ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerSSP_SetupBigLoggerMode_Data Serial.Data.Dsg.CynotoAnswerSSP_SetupBigLoggerMode::Data()' to null."); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CynotoAnswerSSP_SetupBigLoggerMode_Data _data = new  CynotoAnswerSSP_SetupBigLoggerMode_Data();
        public override CynotoHeader Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerSSP_SetupBigLoggerMode::Header()' is null.");
        protected override StructWrapper PktData => this.Data;

        public CynotoAnswerSSP_SetupBigLoggerMode()
        {
            // Length becomes the 4-byte answer data size, and cmd becomes 8210.
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = ID;
            
        }
    }

    /// <summary>
    /// Request layout, 10 bytes: header 0–3, can1_baudrate_kb 4–5, can2_baudrate_kb 6–7,
    /// radio_channel 8, flags 9.
    /// </summary>
    public class CynotoRequestSSP_SetupBigLoggerMode_Data : StructWrapper
    {
        /// <summary>
        /// 80 bits = 10 × 8.
        /// </summary>
        public new const int SizeBits = 80;
        public new const int SizeBytes = 10;

        protected override int SizeBytesLocal => SizeBytes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly CynotoHeader _header; /* size: 32, align: 4, offset bits: 0, offset bytes: 0 */
        public CynotoHeader header => _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestSSP_SetupBigLoggerMode_Data::header()' is null.");
        /// <summary>
        /// Values are stored as the raw two-byte number with no scaling applied here.
        /// </summary>
        public UInt16 can1_baudrate_kb {
            get => Underlying.Get<UInt16>(this.BytePtr + 4);
            set => Underlying.Set(this.BytePtr + 4, value);
        }
        public UInt16 can2_baudrate_kb {
            get => Underlying.Get<UInt16>(this.BytePtr + 6);
            set => Underlying.Set(this.BytePtr + 6, value);
        }
        /// <summary>
        /// One byte at offset 8, read and written directly through the span.
        /// </summary>
        public Byte radio_channel {
            get => Underlying.Span[this.BytePtr + 8];
            set => Underlying.Span[this.BytePtr + 8] = value;
        }
        /// <summary>
        /// The enum is stored in one byte at offset 9. The getter casts any raw byte to the enum,
        /// so bytes with no named member still come back as enum values.
        /// </summary>
        public SSP_SETUP_BIG_LOGGER_MODE_FLAGS flags {
            get => (SSP_SETUP_BIG_LOGGER_MODE_FLAGS)Underlying.Get<Byte>(this.BytePtr + 9);
            set => Underlying.Set(this.BytePtr + 9, (Byte)value);
        }

        public CynotoRequestSSP_SetupBigLoggerMode_Data(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // As in the other layouts, the header gets bitIdx unchanged while the later fields use
            // byte offsets from BytePtr.
            this._header = new CynotoHeader(underlying, bitIdx);
        }

        public CynotoRequestSSP_SetupBigLoggerMode_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }
    }

    /// <summary>
    /// Answer data for 8210: just the 4-byte header, no payload.
    /// </summary>
    public class CynotoAnswerSSP_SetupBigLoggerMode_Data : StructWrapper
    {
        public new const int SizeBits = 32;
        public new const int SizeBytes = 4;

        protected override int SizeBytesLocal => SizeBytes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly CynotoHeader _header; /* size: 32, align: 4, offset bits: 0, offset bytes: 0 */
        public CynotoHeader header => _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerSSP_SetupBigLoggerMode_Data::header()' is null.");

        public CynotoAnswerSSP_SetupBigLoggerMode_Data(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // Header at the struct's start, sharing the buffer passed in.
            this._header = new CynotoHeader(underlying, bitIdx);
        }

        public CynotoAnswerSSP_SetupBigLoggerMode_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }
    }
    
    /// <summary>
    /// Request for command 8218, built the same way as the other requests: its data's size goes
    /// into header.length and 8218 into header.cmd.
    /// </summary>
    public class CynotoRequestSSP_UsbTestDelayLoop : CynotoReqBase
    {
        public new const string NAME = "SSP_UsbTestDelayLoop";
        public new const ushort ID = 8218;

        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestSSP_UsbTestDelayLoop::Header()' is null.");
        public CynotoRequestSSP_UsbTestDelayLoop_Data Data { get => _data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestSSP_UsbTestDelayLoop_Data Serial.Data.Dsg.CynotoRequestSSP_UsbTestDelayLoop::Data()' is null."); set => _data = value ?? throw new System.ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestSSP_UsbTestDelayLoop_Data Serial.Data.Dsg.CynotoRequestSSP_UsbTestDelayLoop::Data()' to null."); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CynotoRequestSSP_UsbTestDelayLoop_Data _data = new  CynotoRequestSSP_UsbTestDelayLoop_Data();
        protected override StructWrapper PktData => this.Data;

        public CynotoRequestSSP_UsbTestDelayLoop()
        {
            // As elsewhere, the size is cast to a byte, so the request data for 8218 must stay at
            // or below 255 bytes.
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = ID;
            
        }
    }

    /// <summary>
    /// Answer for 8218, sharing the request's ID.
    /// </summary>
    public class CynotoAnswerSSP_UsbTestDelayLoop : CynotoAnsBase
    {
        public new const string NAME = "SSP_UsbTestDelayLoop";
        public new const ushort ID = 8218;

        public override string Name => NAME;
        public override ushort Id => ID;
        public CynotoAnswerSSP_UsbTestDelayLoop_Data Data { get => _data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerSSP_UsbTestDelayLoop_Data Serial.Data.Dsg.CynotoAnswerSSP_UsbTestDelayLoop::Data()' is null."); set => _data = value ?? throw new System.ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerSSP_UsbTestDelayLoop_Data Serial.Data.Dsg.CynotoAnswerSSP_UsbTestDelayLoop::Data()' to null."); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CynotoAnswerSSP_UsbTestDelayLoop_Data _data = new  CynotoAnswerSSP_UsbTestDelayLoop_Data();
        public override CynotoHeader Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerSSP_UsbTestDelayLoop::Header()' is null.");
        protected override StructWrapper PktData => this.Data;

        public CynotoAnswerSSP_UsbTestDelayLoop()
        {
            // Writes this answer's data size and ID 8218 into the header of a freshly zeroed
            // buffer.
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = ID;
            
        }
    }
}
