/*
 * Maps fixed binary layouts onto a caller-supplied Memory<byte> starting at a given bit position,
 * so fields are read and written in place rather than held in members. The classes come in pairs:
 * a plain layout, and a _BB twin exactly 32 times larger. In the twin, each field's bit offset is
 * multiplied by 32, and each byte becomes 8 uints while each scalar becomes as many uints as it
 * has bits, giving one uint per bit of the plain layout. Single bytes are indexed straight from
 * Underlying.Span at BytePtr plus an offset, wider scalars go through ByteArrayExtensions.Get and
 * Set, and arrays are handed to ArrayWrapper with an absolute bit position. Each parameterless
 * constructor allocates a zeroed buffer of SizeBytes and views it from bit 0.
 */
using Serial.Data.Dsg;
namespace Serial.Data.Dsg
{


    /// <summary>
    /// A 42-byte layout made of an 18-byte array at byte 0, a 20-byte array at byte 18 and a 4-byte
    /// array at byte 38. The arrays are contiguous, so 18 + 20 + 4 = 42 bytes fill the buffer with
    /// no gap.
    /// </summary>
    public class SimplifierConfigInfo : Util.StructWrapper 
    {
        /// <summary>
        /// 336 = 42 * 8, which matches where something_2 ends: bit 304 + 4 * 8.
        /// </summary>
        public const int SizeBits = 336;
        public const int SizeBytes = 42;

        /// <summary>
        /// Hands this layout's 42 bytes to the StructWrapper base. Any change to the field offsets
        /// must keep this value in step with SizeBytes and SizeBits.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// The backing fields are hidden from debugger variable windows so that only the public
        /// properties show. Each is readonly and assigned once in the constructor.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<byte> _something_1;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<byte> _config_sha1;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<byte> _something_2;

        /// <summary>
        /// Every constructor path assigns a newly created wrapper, so after construction this
        /// getter returns the same wrapper object each time rather than throwing.
        /// </summary>
        public Util.ArrayWrapper<byte> something_1 => _something_1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.SimplifierConfigInfo::something_1()' is null.");
        public Util.ArrayWrapper<byte> config_sha1 => _config_sha1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.SimplifierConfigInfo::config_sha1()' is null.");
        public Util.ArrayWrapper<byte> something_2 => _something_2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.SimplifierConfigInfo::something_2()' is null.");

        /// <summary>
        /// Each ArrayWrapper receives the same underlying Memory and a bit position that already
        /// includes bitIdx. For example, at bitIdx 80, config_sha1 starts at bit 80 + 144 = 224.
        /// </summary>
        public SimplifierConfigInfo(System.Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
        {
            // The dims {18} give 18 byte elements, covering bits 0 to 143 of the struct.
            _something_1 = new Util.ArrayWrapper<byte>(bitIdx, underlying, new int[] { 18 });
            // 144 = 18 * 8, the first bit after something_1; its 20 bytes run through bit 303.
            _config_sha1 = new Util.ArrayWrapper<byte>(144 + bitIdx, underlying, new int[] { 20 });
            // 304 = 144 + 20 * 8; these 4 bytes end exactly at SizeBits, 336.
            _something_2 = new Util.ArrayWrapper<byte>(304 + bitIdx, underlying, new int[] { 4 });
        }

        /// <summary>
        /// Builds a standalone instance over its own zeroed 42-byte buffer. Because bitIdx is
        /// optional, the other constructor can also be called with only a buffer.
        /// </summary>
        public SimplifierConfigInfo() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    /// <summary>
    /// Bit-expanded twin of SimplifierConfigInfo: every bit of the 42-byte layout becomes one uint,
    /// so each n-byte array becomes an [n, 8] uint array and every offset scales by 32.
    /// </summary>
    public class SimplifierConfigInfo_BB : Util.StructWrapper 
    {
        /// <summary>
        /// 10752 = 336 * 32, and 1344 = 42 * 32.
        /// </summary>
        public const int SizeBits = 10752;
        public const int SizeBytes = 1344;

        protected override int SizeBytesLocal => SizeBytes;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _something_1;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _config_sha1;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _something_2;

        public Util.ArrayWrapper<uint> something_1 => _something_1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.SimplifierConfigInfo_BB::something_1()' is null.");
        public Util.ArrayWrapper<uint> config_sha1 => _config_sha1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.SimplifierConfigInfo_BB::config_sha1()' is null.");
        public Util.ArrayWrapper<uint> something_2 => _something_2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.SimplifierConfigInfo_BB::something_2()' is null.");

        /// <summary>
        /// Unlike the plain class, bitIdx has no default here and must be supplied.
        /// </summary>
        public SimplifierConfigInfo_BB(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // The dims {18, 8} mean 18 bytes of 8 uints each: 144 uints of 32 bits, which is 4608
            // bits.
            _something_1 = new Util.ArrayWrapper<uint>(bitIdx, underlying, new int[] { 18, 8 });
            // 4608 = 144 * 32, the plain offset of config_sha1 scaled by 32; its 160 uints end at
            // bit 9727.
            _config_sha1 = new Util.ArrayWrapper<uint>(4608 + bitIdx, underlying, new int[] { 20, 8 });
            // 9728 = 304 * 32; the 4 * 8 uints of 32 bits end at 10752.
            _something_2 = new Util.ArrayWrapper<uint>(9728 + bitIdx, underlying, new int[] { 4, 8 });
        }

        /// <summary>
        /// Standalone instance over a zeroed 1344-byte buffer, starting at bit 0.
        /// </summary>
        public SimplifierConfigInfo_BB() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    /// <summary>
    /// A 22-byte layout of two single bytes at offsets 0 and 1, followed by a 20-byte array from
    /// byte 2.
    /// </summary>
    public class SimplifierSettingsInfo : Util.StructWrapper 
    {
        public const int SizeBits = 176;
        public const int SizeBytes = 22;

        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// Indexes the span at BytePtr on every access; a position past the end of the span throws
        /// IndexOutOfRangeException.
        /// </summary>
        public byte num_settings
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public byte something_else
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<byte> _settings_sha1;

        public Util.ArrayWrapper<byte> settings_sha1 => _settings_sha1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.SimplifierSettingsInfo::settings_sha1()' is null.");

        /// <summary>
        /// Only the array needs a wrapper, because the two byte properties compute their position
        /// from BytePtr when they are read. settings_sha1 starts at bit 16, right after those two
        /// bytes, and its 160 bits end at 176.
        /// </summary>
        public SimplifierSettingsInfo(System.Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
        {
            _settings_sha1 = new Util.ArrayWrapper<byte>(16 + bitIdx, underlying, new int[] { 20 });
        }

        public SimplifierSettingsInfo() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    /// <summary>
    /// Bit-expanded twin of SimplifierSettingsInfo: the two bytes become 8-uint arrays and the
    /// 20-byte array becomes [20, 8]. That is 8 + 8 + 160 = 176 uints, or 5632 bits.
    /// </summary>
    public class SimplifierSettingsInfo_BB : Util.StructWrapper 
    {
        public const int SizeBits = 5632;
        public const int SizeBytes = 704;

        protected override int SizeBytesLocal => SizeBytes;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _num_settings;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _something_else;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _settings_sha1;

        public Util.ArrayWrapper<uint> num_settings => _num_settings ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.SimplifierSettingsInfo_BB::num_settings()' is null.");
        public Util.ArrayWrapper<uint> something_else => _something_else ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.SimplifierSettingsInfo_BB::something_else()' is null.");
        public Util.ArrayWrapper<uint> settings_sha1 => _settings_sha1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.SimplifierSettingsInfo_BB::settings_sha1()' is null.");

        public SimplifierSettingsInfo_BB(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _num_settings = new Util.ArrayWrapper<uint>(bitIdx, underlying, new int[] { 8 });
            // 256 = 8 bits * 32, the plain byte 1 scaled.
            _something_else = new Util.ArrayWrapper<uint>(256 + bitIdx, underlying, new int[] { 8 });
            // 512 = plain bit 16 * 32.
            _settings_sha1 = new Util.ArrayWrapper<uint>(512 + bitIdx, underlying, new int[] { 20, 8 });
        }

        public SimplifierSettingsInfo_BB() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    /// <summary>
    /// A 48-byte layout: four single bytes, a uint at byte 4, sixteen ushorts from byte 8 and eight
    /// bytes from byte 40.
    /// </summary>
    public class StdRadioPacket : Util.StructWrapper 
    {
        public const int SizeBits = 384;
        public const int SizeBytes = 48;

        protected override int SizeBytesLocal => SizeBytes;

        public byte pktLength
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public byte pktType
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }
        public byte nodeNrMin1
        {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = value;
        }
        public byte dbgInfoIndex
        {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = value;
        }
        /// <summary>
        /// Occupies bytes 4 to 7, assembled and split by ByteArrayExtensions, whose byte order
        /// decides how the value maps to those bytes.
        /// </summary>
        public uint dbgInfo
        {
            get => Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4);
            set => Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 4, value);
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<ushort> _memory;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<byte> _rptDelay;

        public Util.ArrayWrapper<ushort> memory => _memory ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Serial.Data.Dsg.StdRadioPacket::memory()' is null.");
        public Util.ArrayWrapper<byte> rptDelay => _rptDelay ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.StdRadioPacket::rptDelay()' is null.");

        public StdRadioPacket(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Bit 64 is byte 8, just after dbgInfo. The 16 ushorts take 256 bits, ending at bit
            // 319.
            _memory = new Util.ArrayWrapper<ushort>(64 + bitIdx, underlying, new int[] { 16 });
            // 320 = 64 + 16 * 16; the 8 bytes reach bit 384, the end of the struct.
            _rptDelay = new Util.ArrayWrapper<byte>(320 + bitIdx, underlying, new int[] { 8 });
        }

        public StdRadioPacket() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    /// <summary>
    /// Bit-expanded twin of StdRadioPacket. Each scalar becomes an array of as many uints as it has
    /// bits, so dbgInfo, a 32-bit uint, becomes 32 uints.
    /// </summary>
    public class StdRadioPacket_BB : Util.StructWrapper 
    {
        public const int SizeBits = 12288;
        public const int SizeBytes = 1536;

        protected override int SizeBytesLocal => SizeBytes;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _pktLength;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _pktType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _nodeNrMin1;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _dbgInfoIndex;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _dbgInfo;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _memory;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _rptDelay;

        public Util.ArrayWrapper<uint> pktLength => _pktLength ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.StdRadioPacket_BB::pktLength()' is null.");
        public Util.ArrayWrapper<uint> pktType => _pktType ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.StdRadioPacket_BB::pktType()' is null.");
        public Util.ArrayWrapper<uint> nodeNrMin1 => _nodeNrMin1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.StdRadioPacket_BB::nodeNrMin1()' is null.");
        public Util.ArrayWrapper<uint> dbgInfoIndex => _dbgInfoIndex ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.StdRadioPacket_BB::dbgInfoIndex()' is null.");
        public Util.ArrayWrapper<uint> dbgInfo => _dbgInfo ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.StdRadioPacket_BB::dbgInfo()' is null.");
        public Util.ArrayWrapper<uint> memory => _memory ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.StdRadioPacket_BB::memory()' is null.");
        public Util.ArrayWrapper<uint> rptDelay => _rptDelay ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.StdRadioPacket_BB::rptDelay()' is null.");

        public StdRadioPacket_BB(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _pktLength = new Util.ArrayWrapper<uint>(bitIdx, underlying, new int[] { 8 });
            // Each single-byte field takes 8 uints * 32 bits = 256 bits, so the four bytes sit at
            // 0, 256, 512 and 768.
            _pktType = new Util.ArrayWrapper<uint>(256 + bitIdx, underlying, new int[] { 8 });
            _nodeNrMin1 = new Util.ArrayWrapper<uint>(512 + bitIdx, underlying, new int[] { 8 });
            _dbgInfoIndex = new Util.ArrayWrapper<uint>(768 + bitIdx, underlying, new int[] { 8 });
            // 1024 = plain bit 32 * 32; the 32 uints of 32 bits end at 2048.
            _dbgInfo = new Util.ArrayWrapper<uint>(1024 + bitIdx, underlying, new int[] { 32 });
            // The dims {16, 16} mean 16 ushorts of 16 uints each: 256 uints, or 8192 bits, from
            // 2048 up to 10240.
            _memory = new Util.ArrayWrapper<uint>(2048 + bitIdx, underlying, new int[] { 16, 16 });
            // 10240 = plain bit 320 * 32; the dims {8, 8} add 2048 bits to reach 12288.
            _rptDelay = new Util.ArrayWrapper<uint>(10240 + bitIdx, underlying, new int[] { 8, 8 });
        }

        public StdRadioPacket_BB() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    /// <summary>
    /// An 8-byte layout with a gap: num_settings is byte 0, byte 1 has no accessor, size occupies
    /// bytes 2 and 3, and crc occupies bytes 4 to 7.
    /// </summary>
    public class WriteSettingsData : Util.StructWrapper 
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;

        /// <summary>
        /// Written as the literal 8, the same value as SizeBytes; both must change together if the
        /// layout grows.
        /// </summary>
        protected override int SizeBytesLocal => 8;

        public byte num_settings
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public ushort size
        {
            // Reads from BytePtr + 2, skipping byte 1, so the ushort covers bytes 2 and 3.
            get => Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
            set => Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 2, value);
        }
        public uint crc
        {
            get => Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4);
            set => Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 4, value);
        }

        /// <summary>
        /// There is nothing to set up, because all three properties compute their location from
        /// BytePtr on each access.
        /// </summary>
        public WriteSettingsData(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public WriteSettingsData() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    /// <summary>
    /// Bit-expanded twin of WriteSettingsData. It keeps the unaccessed byte 1 as an empty 256-bit
    /// stretch between num_settings and size.
    /// </summary>
    public class WriteSettingsData_BB : Util.StructWrapper 
    {
        public const int SizeBits = 2048;
        public const int SizeBytes = 256;

        protected override int SizeBytesLocal => SizeBytes;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _num_settings;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _size;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _crc;

        public Util.ArrayWrapper<uint> num_settings => _num_settings ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.WriteSettingsData_BB::num_settings()' is null.");
        public Util.ArrayWrapper<uint> size => _size ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.WriteSettingsData_BB::size()' is null.");
        public Util.ArrayWrapper<uint> crc => _crc ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.WriteSettingsData_BB::crc()' is null.");

        public WriteSettingsData_BB(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _num_settings = new Util.ArrayWrapper<uint>(bitIdx, underlying, new int[] { 8 });
            // 512 = plain byte 2 * 8 * 32. Bits 256 to 511 belong to no field, mirroring the gap
            // at byte 1.
            _size = new Util.ArrayWrapper<uint>(512 + bitIdx, underlying, new int[] { 16 });
            // 1024 = plain byte 4 * 256; the 32 uints fill the struct through bit 2047.
            _crc = new Util.ArrayWrapper<uint>(1024 + bitIdx, underlying, new int[] { 32 });
        }

        public WriteSettingsData_BB() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    /// <summary>
    /// A 4-byte layout: two id bytes, then a two-byte array from bit 16.
    /// </summary>
    public class fw_version : Util.StructWrapper 
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;

        protected override int SizeBytesLocal => 4;

        public byte sw_id1
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public byte sw_id2
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<byte> _sw_version;

        public Util.ArrayWrapper<byte> sw_version => _sw_version ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.fw_version::sw_version()' is null.");

        public fw_version(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Bit 16 is byte 2; the two byte elements end at bit 32, the whole struct.
            _sw_version = new Util.ArrayWrapper<byte>(16 + bitIdx, underlying, new int[] { 2 });
        }

        public fw_version() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    /// <summary>
    /// Bit-expanded twin of fw_version: 8 + 8 + 16 uints = 32 uints, or 1024 bits, which is 4 bytes
    /// * 32.
    /// </summary>
    public class fw_version_BB : Util.StructWrapper 
    {
        public const int SizeBits = 1024;
        public const int SizeBytes = 128;

        protected override int SizeBytesLocal => SizeBytes;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _sw_id1;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _sw_id2;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Util.ArrayWrapper<uint> _sw_version;

        public Util.ArrayWrapper<uint> sw_id1 => _sw_id1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.fw_version_BB::sw_id1()' is null.");
        public Util.ArrayWrapper<uint> sw_id2 => _sw_id2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.fw_version_BB::sw_id2()' is null.");
        public Util.ArrayWrapper<uint> sw_version => _sw_version ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.fw_version_BB::sw_version()' is null.");

        public fw_version_BB(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _sw_id1 = new Util.ArrayWrapper<uint>(bitIdx, underlying, new int[] { 8 });
            // 256 = plain byte 1 * 8 * 32.
            _sw_id2 = new Util.ArrayWrapper<uint>(256 + bitIdx, underlying, new int[] { 8 });
            // 512 = plain bit 16 * 32; the dims {2, 8} give 8 uints for each of the two bytes of
            // sw_version.
            _sw_version = new Util.ArrayWrapper<uint>(512 + bitIdx, underlying, new int[] { 2, 8 });
        }

        public fw_version_BB() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
