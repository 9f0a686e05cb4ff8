/*
 * Views a 128-byte radio frame as a length byte, a magic byte, a tx_node_etc byte and 125 data
 * bytes, all inside a shared Memory<byte>. The three header properties index Underlying directly
 * from BytePtr, and data is an ArrayWrapper over the rest of the record, built once in the
 * constructor.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Util.c2
{
    public class old_RadioInAir : StructWrapper
    {
        public byte len
        {
            get
            {
                return Underlying.Span[BytePtr];
            }
            set
            {
                Underlying.Span[BytePtr] = value;
            }
        }
        public byte magic
        {
            get
            {
                return Underlying.Span[BytePtr + 1];
            }
            set
            {
                Underlying.Span[BytePtr + 1] = value;
            }
        }
        public byte tx_node_etc
        {
            get
            {
                return Underlying.Span[BytePtr + 2];
            }
            set
            {
                Underlying.Span[BytePtr + 2] = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<byte> _data;
        public ArrayWrapper<byte> data
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<byte> NullGuard_ReturnValue()
                {
                    var returnValue = this._data;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.old_RadioInAir::data()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        /// <summary>
        /// 1024 bits is 128 bytes: 3 header bytes plus 125 data bytes, with nothing left over.
        /// </summary>
        public const int SizeBits = 1024;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        /// <summary>
        /// data begins 24 bits (3 bytes) past bitIdx, right after tx_node_etc. Its 125 elements
        /// reach byte 127, the last byte of the record.
        /// </summary>
        public old_RadioInAir(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _data = new ArrayWrapper<byte>(24 + bitIdx, underlying, 125);
        }
        /// <summary>
        /// Allocates its own zeroed 128-byte buffer and starts at bit 0.
        /// </summary>
        public old_RadioInAir() : this(new Memory<byte>(new Byte[old_RadioInAir.SizeBytes]), 0) { }
    }
}
