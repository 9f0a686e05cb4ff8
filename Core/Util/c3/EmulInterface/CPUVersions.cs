/*
 * Exposes a 24-byte block of a shared buffer as four VersionInfo entries of 48 bits each; 4 × 48 =
 * 192 bits fills the whole block, so it holds no other member.
 */
namespace Util.c3.EmulInterface {
    using Util;
    
    
    public class CPUVersions : StructWrapper {
        
        public const int SizeBits = 192;
        
        public const int SizeBytes = 24;
        
        private readonly CompoundArrayWrapper<VersionInfo> _versionInfo;
        
        protected override int SizeBytesLocal {
            get {
                return 24;
            }
        }
        
        public CompoundArrayWrapper<VersionInfo> versionInfo {
            get {
                return _versionInfo ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c3.EmulInterface.VersionInfo> Util.c3.EmulInterface.CPUVersions::versionInfo()' is null.");
            }
        }
        
        public CPUVersions(global::System.Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx) {
            // The array starts at bitIdx itself with no extra offset, and 48-bit entries put entry
            // k at bitIdx + 48k, so entry 2 is at bit 96, which is 12 bytes in.
            _versionInfo = new CompoundArrayWrapper<VersionInfo>(bitIdx, 48, underlying, 4);
        }
        
        public CPUVersions() : 
                this(new global::System.Memory<byte>(new byte[SizeBytes]), 0) {
        }
    }
}
