/*
 * Maps a 60-byte information record: a uint network id, four single bytes, two 20-byte arrays, two
 * fw_version entries and two trailing ushorts. Scalars go through Underlying at BytePtr plus a
 * byte offset. Arrays and fw_version members are wrappers built in the constructor at bitIdx plus
 * a bit offset over the same buffer. Unlike the other classes here, the main constructor defaults
 * bitIdx to 0, so a caller with only a buffer maps the record at its start.
 */
using Util;
using System;
using System.Diagnostics.CodeAnalysis;
namespace Serial.Data.Dsg
{
    /// <remarks>
    /// 0 (0x00): network_id
    /// 4 (0x04): node_number
    /// 5 (0x05): pcb_version
    /// 6 (0x06): prod_id1
    /// 7 (0x07): prod_id2
    /// 8 (0x08): cfg_sha1[20]
    /// 28 (0x1c): settings_sha1[20]
    /// 48 (0x30): fw_cpu1
    /// 52 (0x34): fw_cpu2
    /// 56 (0x38): fatal_error
    /// 58 (0x3a): etc_flags
    /// </remarks>
    public class RadioGetInfoData : StructWrapper
    {
        public const int SizeBits = 480;
        public const int SizeBytes = 60;
        protected override int SizeBytesLocal => SizeBytes;
        public uint network_id { get => Underlying.Get<uint>(BytePtr + 0); set => Underlying.Set<uint>(BytePtr + 0, value); }
        /// <summary>
        /// Single bytes at offsets 4 to 7 are read by plain span indexing. Multi-byte scalars go
        /// through Get and Set from Util instead.
        /// </summary>
        public byte node_number { get => Underlying.Span[BytePtr + 4]; set => Underlying.Span[BytePtr + 4] = value; }
        public byte pcb_version { get => Underlying.Span[BytePtr + 5]; set => Underlying.Span[BytePtr + 5] = value; }
        public byte prod_id1 { get => Underlying.Span[BytePtr + 6]; set => Underlying.Span[BytePtr + 6] = value; }
        public byte prod_id2 { get => Underlying.Span[BytePtr + 7]; set => Underlying.Span[BytePtr + 7] = value; }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<byte> _cfgSha1;
        [NotNull] public ArrayWrapper<byte> cfg_sha1 => _cfgSha1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.RadioGetInfoData::cfg_sha1()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<byte> _settingsSha1;
        [NotNull] public ArrayWrapper<byte> settings_sha1 => _settingsSha1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.RadioGetInfoData::settings_sha1()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly fw_version _fwCpu1;
        [NotNull] public fw_version fw_cpu1 => _fwCpu1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.fw_version Serial.Data.Dsg.RadioGetInfoData::fw_cpu1()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly fw_version _fwCpu2;
        [NotNull] public fw_version fw_cpu2 => _fwCpu2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.fw_version Serial.Data.Dsg.RadioGetInfoData::fw_cpu2()' is null.");
        /// <summary>
        /// Byte 56, or bit 448, follows fw_cpu2. The two ushorts fill bytes 56 to 59, the last
        /// bytes within SizeBytes 60.
        /// </summary>
        public ushort fatal_error { get => Underlying.Get<ushort>(BytePtr + 56); set => Underlying.Set<ushort>(BytePtr + 56, value); }
        public ushort etc_flags { get => Underlying.Get<ushort>(BytePtr + 58); set => Underlying.Set<ushort>(BytePtr + 58, value); }
        /// <summary>
        /// A call with one argument binds here with bitIdx 0, not to the parameterless constructor,
        /// which allocates its own zeroed 60-byte buffer.
        /// </summary>
        public RadioGetInfoData( Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
        {
            // Bit 64 is byte 8, just after network_id and the four single bytes. 20 bytes reach
            // byte 28, which is bit 224, where settings_sha1 starts.
            this._cfgSha1 = new ArrayWrapper<byte>(64 + bitIdx, underlying, new int[]{20});
            this._settingsSha1 = new ArrayWrapper<byte>(224 + bitIdx, underlying, new int[]{20});
            // Bit 384 is byte 48, the end of settings_sha1. The two fw_version entries sit 32 bits
            // apart, at bytes 48 and 52, which leaves fatal_error at byte 56.
            this._fwCpu1 = new fw_version(underlying, 384 + bitIdx);
            this._fwCpu2 = new fw_version(underlying, 416 + bitIdx);
        }
        public RadioGetInfoData () : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
