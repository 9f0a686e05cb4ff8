/*
 * Widened form of RadioGetInfoData at 32 times the size (1920 versus 60 bytes). Each plain field
 * becomes uints, one per bit of its width. network_id gets 32, each single byte 8, each 20-byte
 * array a [20, 8] grid, each ushort 16, and the firmware entries use fw_version_BB. Every member
 * is a wrapper made in the constructor at bitIdx plus a fixed bit offset, so the class never
 * touches the buffer directly. bitIdx has no default, so a one-argument constructor call does not
 * compile.
 */
using Util;
using System;
using System.Diagnostics.CodeAnalysis;
namespace Serial.Data.Dsg
{
    /// <remarks>
    /// 0 (0x0000): network_id[32]
    /// 1024 (0x0400): node_number[8]
    /// 1280 (0x0500): pcb_version[8]
    /// 1536 (0x0600): prod_id1[8]
    /// 1792 (0x0700): prod_id2[8]
    /// 2048 (0x0800): cfg_sha1[20][8]
    /// 7168 (0x1c00): settings_sha1[20][8]
    /// 12288 (0x3000): fw_cpu1
    /// 13312 (0x3400): fw_cpu2
    /// 14336 (0x3800): fatal_error[16]
    /// 14848 (0x3a00): etc_flags[16]
    /// </remarks>
    public class RadioGetInfoData_BB : StructWrapper
    {
        public const int SizeBits = 15360;
        public const int SizeBytes = 1920;
        protected override int SizeBytesLocal => SizeBytes;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _networkId;
        [NotNull] public ArrayWrapper<uint> network_id => _networkId ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioGetInfoData_BB::network_id()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _nodeNumber;
        [NotNull] public ArrayWrapper<uint> node_number => _nodeNumber ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioGetInfoData_BB::node_number()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _pcbVersion;
        [NotNull] public ArrayWrapper<uint> pcb_version => _pcbVersion ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioGetInfoData_BB::pcb_version()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _prodId1;
        [NotNull] public ArrayWrapper<uint> prod_id1 => _prodId1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioGetInfoData_BB::prod_id1()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _prodId2;
        [NotNull] public ArrayWrapper<uint> prod_id2 => _prodId2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioGetInfoData_BB::prod_id2()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _cfgSha1;
        [NotNull] public ArrayWrapper<uint> cfg_sha1 => _cfgSha1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioGetInfoData_BB::cfg_sha1()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _settingsSha1;
        [NotNull] public ArrayWrapper<uint> settings_sha1 => _settingsSha1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioGetInfoData_BB::settings_sha1()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly fw_version_BB _fwCpu1;
        [NotNull] public fw_version_BB fw_cpu1 => _fwCpu1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.fw_version_BB Serial.Data.Dsg.RadioGetInfoData_BB::fw_cpu1()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly fw_version_BB _fwCpu2;
        [NotNull] public fw_version_BB fw_cpu2 => _fwCpu2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.fw_version_BB Serial.Data.Dsg.RadioGetInfoData_BB::fw_cpu2()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _fatalError;
        [NotNull] public ArrayWrapper<uint> fatal_error => _fatalError ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioGetInfoData_BB::fatal_error()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _etcFlags;
        [NotNull] public ArrayWrapper<uint> etc_flags => _etcFlags ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioGetInfoData_BB::etc_flags()' is null.");
        public RadioGetInfoData_BB( Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Offsets are the plain byte offsets times 256. network_id's 32 uints take 128 bytes
            // (1024 bits), so node_number, at plain byte 4, starts at bit 1024.
            this._networkId = new ArrayWrapper<uint>(bitIdx + 0, underlying, new int[]{32});
            // Each single plain byte becomes 8 uints, which is 32 bytes or 256 bits. That is why
            // these four fields step by 256.
            this._nodeNumber = new ArrayWrapper<uint>(bitIdx + 1024, underlying, new int[]{8});
            this._pcbVersion = new ArrayWrapper<uint>(bitIdx + 1280, underlying, new int[]{8});
            this._prodId1 = new ArrayWrapper<uint>(bitIdx + 1536, underlying, new int[]{8});
            this._prodId2 = new ArrayWrapper<uint>(bitIdx + 1792, underlying, new int[]{8});
            // 20 × 8 = 160 uints = 5120 bits. So settings_sha1 begins at 2048 + 5120 = 7168 (plain
            // byte 28 × 256) and ends at 12288.
            this._cfgSha1 = new ArrayWrapper<uint>(bitIdx + 2048, underlying, new int[]{20, 8});
            this._settingsSha1 = new ArrayWrapper<uint>(bitIdx + 7168, underlying, new int[]{20, 8});
            // Plain bytes 48 and 52 map to bits 12288 and 13312. The 1024-bit gap is the plain
            // 32-bit spacing of the fw_version entries times 32.
            this._fwCpu1 = new fw_version_BB(underlying, 12288 + bitIdx);
            this._fwCpu2 = new fw_version_BB(underlying, 13312 + bitIdx);
            // Plain byte 56 × 256 = 14336. Each ushort becomes 16 uints (512 bits), so etc_flags
            // starts at 14848 and ends at 15360, exactly SizeBits.
            this._fatalError = new ArrayWrapper<uint>(bitIdx + 14336, underlying, new int[]{16});
            this._etcFlags = new ArrayWrapper<uint>(bitIdx + 14848, underlying, new int[]{16});
        }
        /// <summary>
        /// Allocates a zeroed 1920-byte buffer and maps the record at bit 0.
        /// </summary>
        public RadioGetInfoData_BB () : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
