/*
 * Wraps a 1024-byte block of a shared buffer as 256 UnionIntBlock elements of 32 bits each, its
 * only member, so 256 × 4 bytes covers the block exactly.
 */
namespace Util.c3.EmulInterface {
    using Util;
    
    
    public class EmulExternalMap : StructWrapper {
        
        public const int SizeBits = 8192;
        
        public const int SizeBytes = 1024;
        
        private readonly CompoundArrayWrapper<UnionIntBlock> _data_int;
        
        protected override int SizeBytesLocal {
            get {
                return 1024;
            }
        }
        
        public CompoundArrayWrapper<UnionIntBlock> data_int {
            get {
                return _data_int ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c3.EmulInterface.UnionIntBlock> Util.c3.EmulInterface.EmulExternalMap::data_int()' is null.");
            }
        }
        
        public EmulExternalMap(global::System.Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx) {
            // Element k starts at bitIdx + 32k; element 10, for example, lies 320 bits past
            // bitIdx.
            _data_int = new CompoundArrayWrapper<UnionIntBlock>(bitIdx, 32, underlying, 256);
        }
        
        public EmulExternalMap() : 
                this(new global::System.Memory<byte>(new byte[SizeBytes]), 0) {
        }
    }
}
