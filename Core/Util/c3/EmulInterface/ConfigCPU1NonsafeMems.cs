/*
 * Splits a 230-byte block of a shared buffer into three nested memgroup sets: two of type
 * MemgroupSetRadioOrCAN and one MemgroupSetBlackChannel, each wrapped in place at a bit offset
 * from bitIdx. The getters hand back the wrappers made in the constructor, so reads and writes go
 * straight to the shared bytes.
 */
namespace Util.c3.EmulInterface {
    using Util;
    
    
    public class ConfigCPU1NonsafeMems : StructWrapper {
        
        /// <summary>
        /// 1840 bits is 230 × 8; SizeBytesLocal repeats 230 as a literal, so all three size values
        /// must be changed together.
        /// </summary>
        public const int SizeBits = 1840; 
        
        public const int SizeBytes = 230;
        
        private readonly MemgroupSetRadioOrCAN _radio_mems;
        
        private readonly MemgroupSetRadioOrCAN _simplecan_mems;
        
        private readonly MemgroupSetBlackChannel _gbc_mems;
        
        protected override int SizeBytesLocal {
            get {
                return 230;
            }
        }
        
        public MemgroupSetRadioOrCAN radio_mems {
            get {
                return _radio_mems ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MemgroupSetRadioOrCAN Util.c3.EmulInterface.ConfigCPU1NonsafeMems::radio_mems()' is null.");
            }
        }
        
        public MemgroupSetRadioOrCAN simplecan_mems {
            get {
                return _simplecan_mems ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MemgroupSetRadioOrCAN Util.c3.EmulInterface.ConfigCPU1NonsafeMems::simplecan_mems()' is null.");
            }
        }
        
        public MemgroupSetBlackChannel gbc_mems {
            get {
                return _gbc_mems ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MemgroupSetBlackChannel Util.c3.EmulInterface.ConfigCPU1NonsafeMems::gbc_mems()' is null.");
            }
        }

        public ConfigCPU1NonsafeMems(global::System.Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx) {
            _radio_mems = new MemgroupSetRadioOrCAN(underlying, bitIdx);
            // 784 bits is 98 bytes, the distance between the two MemgroupSetRadioOrCAN sets, so
            // simplecan_mems starts at byte 98 and gbc_mems at bit 1568, which is byte 196,
            // leaving gbc_mems 34 bytes up to 230.
            _simplecan_mems = new MemgroupSetRadioOrCAN(underlying, (784 + bitIdx));
            _gbc_mems = new MemgroupSetBlackChannel(underlying, (1568 + bitIdx));
        }
        
        public ConfigCPU1NonsafeMems() : 
                this(new global::System.Memory<byte>(new byte[SizeBytes]), 0) {
        }
    }
}
