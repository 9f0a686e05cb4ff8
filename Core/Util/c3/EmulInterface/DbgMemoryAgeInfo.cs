/*
 * Lays four DbgMemoryAgeInfoOneType records back to back over a 288-byte block of a shared buffer.
 * Each wrapper is built once in the constructor at a fixed bit offset from bitIdx. The four
 * getters only return those wrappers, so every read or write goes to the shared bytes and not to a
 * copy. The parameterless constructor supplies a zeroed buffer of exactly SizeBytes.
 */
namespace Util.c3.EmulInterface {
    using Util;
    
    
    public class DbgMemoryAgeInfo : StructWrapper {
        
        public const int SizeBits = 2304;
        
        public const int SizeBytes = 288;
        
        private readonly DbgMemoryAgeInfoOneType _copied_fast;
        
        private readonly DbgMemoryAgeInfoOneType _copied_slow;
        
        private readonly DbgMemoryAgeInfoOneType _current;
        
        private readonly DbgMemoryAgeInfoOneType _copied_fast_to_be_copied_to_slow;
        
        /// <summary>
        /// Returns the same 288 as SizeBytes, but as its own literal.
        /// </summary>
        protected override int SizeBytesLocal {
            get {
                return 288;
            }
        }
        
        public DbgMemoryAgeInfoOneType copied_fast {
            get {
                return _copied_fast ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.DbgMemoryAgeInfoOneType Util.c3.EmulInterface.DbgMemoryAgeInfo::copied_fast()' is null.");
            }
        }
        
        public DbgMemoryAgeInfoOneType copied_slow {
            get {
                return _copied_slow ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.DbgMemoryAgeInfoOneType Util.c3.EmulInterface.DbgMemoryAgeInfo::copied_slow()' is null.");
            }
        }
        
        public DbgMemoryAgeInfoOneType current {
            get {
                return _current ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.DbgMemoryAgeInfoOneType Util.c3.EmulInterface.DbgMemoryAgeInfo::current()' is null.");
            }
        }
        
        public DbgMemoryAgeInfoOneType copied_fast_to_be_copied_to_slow {
            get {
                return _copied_fast_to_be_copied_to_slow ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.DbgMemoryAgeInfoOneType Util.c3.EmulInterface.DbgMemoryAgeInfo::copied_fast_to_be_copied_to_slow()' is null.");
            }
        }
        
        public DbgMemoryAgeInfo(global::System.Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx) {
            // The records sit 576 bits (72 bytes) apart, at bytes 0, 72, 144 and 216, and 4 × 72 =
            // 288 fills the block exactly, so growing the record type means moving every later
            // offset and the size constants.
            _copied_fast = new DbgMemoryAgeInfoOneType(underlying, bitIdx);
            _copied_slow = new DbgMemoryAgeInfoOneType(underlying, (576 + bitIdx));
            _current = new DbgMemoryAgeInfoOneType(underlying, (1152 + bitIdx));
            _copied_fast_to_be_copied_to_slow = new DbgMemoryAgeInfoOneType(underlying, (1728 + bitIdx));
        }
        
        public DbgMemoryAgeInfo() : 
                this(new global::System.Memory<byte>(new byte[SizeBytes]), 0) {
        }
    }
}
