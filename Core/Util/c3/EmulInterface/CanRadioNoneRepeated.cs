/*
 * Views a 128-byte block of a shared buffer as two nested structures, each built once in the
 * constructor at a bit offset relative to bitIdx. Both wrap the same Memory<byte>, so writes
 * through either one land in this block's bytes rather than in a copy. The parameterless
 * constructor supplies a zeroed standalone block at bit 0.
 */
namespace Util.c3.EmulInterface {
    using Util;
    
    
    public class CanRadioNoneRepeated : StructWrapper {
        
        public const int SizeBits = 1024;
        
        public const int SizeBytes = 128;
        
        private readonly CanRadioPrimaryDebugData _pri_data;
        
        private readonly CanRadioCommDbgData _comm_info;
        
        protected override int SizeBytesLocal {
            get {
                return 128;
            }
        }
        
        public CanRadioPrimaryDebugData pri_data {
            get {
                return _pri_data ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.CanRadioPrimaryDebugData Util.c3.EmulInterface.CanRadioNoneRepeated::pri_data()' is null.");
            }
        }
        
        public CanRadioCommDbgData comm_info {
            get {
                return _comm_info ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.CanRadioCommDbgData Util.c3.EmulInterface.CanRadioNoneRepeated::comm_info()' is null.");
            }
        }
        
        public CanRadioNoneRepeated(global::System.Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx) {
            _pri_data = new CanRadioPrimaryDebugData(underlying, bitIdx);
            // comm_info starts 256 bits (32 bytes) in, which limits pri_data to 32 bytes and
            // leaves up to 96 bytes for comm_info within the 128-byte block.
            _comm_info = new CanRadioCommDbgData(underlying, (256 + bitIdx));
        }
        
        public CanRadioNoneRepeated() : 
                this(new global::System.Memory<byte>(new byte[SizeBytes]), 0) {
        }
    }
}
