/*
 * Views a twelve-byte request header in a caller-supplied buffer. It has the CynotoHeader fields
 * at bytes 0 to 3, ext_length at offset 4 and ext_address at offset 8. Every accessor reads or
 * writes the wrapped buffer at an offset from BytePtr.
 */
using NullGuard;
using Util;
 
 // ReSharper disable InconsistentNaming
 
 namespace Serial.Data.Dsg
{
    public class CynotoHeaderReqExtended : StructWrapper
    {
        public  const int SizeBits = 96;
        public  const int SizeBytes = 12;
        protected override int SizeBytesLocal => 12;

        public byte dst {
            /** dst */
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public byte length {
            /** length */
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }
        public ushort cmd {
            /** command */
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set(BytePtr + 2, value);
        }
        public uint ext_length {
            /** length of provided data (same as 'length' truncated to 24 bit unsigned) */
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }
        /// <summary>
        /// Bytes 8 to 11 end the header, so SizeBytes is 12 and SizeBits is 12 × 8 = 96.
        /// </summary>
        public uint ext_address {
            /** start address to read or write */
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set(BytePtr + 8, value);
        }

        public CynotoHeaderReqExtended(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        /// <summary>
        /// Allocates a zeroed twelve-byte buffer so a request header can be filled in field by
        /// field.
        /// </summary>
        public CynotoHeaderReqExtended() : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
