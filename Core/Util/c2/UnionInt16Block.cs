/*
 * Exposes one 16-bit slot of a shared Memory<byte> through four overlapping array views: two
 * signed bytes, two unsigned bytes, one Int16 and one UInt16. All four ArrayWrappers start at the
 * same bit index, so they alias the same two bytes, and a write through any view is seen by the
 * others. There are no scalar properties. The views are built once in the constructor and handed
 * back by the getters.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Util.c2
{
    public class UnionInt16Block : StructWrapper
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<SByte> _i8;
        /// <summary>
        /// Covers the same bytes as u8, read as signed values.
        /// </summary>
        public ArrayWrapper<SByte> i8
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<SByte> NullGuard_ReturnValue()
                {
                    var returnValue = this._i8;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.SByte> Util.c2.UnionInt16Block::i8()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<byte> _u8;
        public ArrayWrapper<byte> u8
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<byte> NullGuard_ReturnValue()
                {
                    var returnValue = this._u8;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.UnionInt16Block::u8()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<Int16> _i16;
        /// <summary>
        /// One element that spans both bytes of u8. Which u8 element holds the low half depends on
        /// how ArrayWrapper orders bytes.
        /// </summary>
        public ArrayWrapper<Int16> i16
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<Int16> NullGuard_ReturnValue()
                {
                    var returnValue = this._i16;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Int16> Util.c2.UnionInt16Block::i16()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt16> _u16;
        public ArrayWrapper<UInt16> u16
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<UInt16> NullGuard_ReturnValue()
                {
                    var returnValue = this._u16;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.UnionInt16Block::u16()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        /// <summary>
        /// 16 bits is 2 bytes, and SizeBytesLocal repeats this as the literal 2.
        /// </summary>
        public const int SizeBits = 16;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => 2;
        /// <summary>
        /// Every view takes bitIdx unchanged, with element counts chosen so that each covers
        /// exactly 2 bytes: 2 × 1 byte for i8 and u8, and 1 × 2 bytes for i16 and u16. A view of a
        /// wider type added here would reach past SizeBytes.
        /// </summary>
        public UnionInt16Block(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _i8 = new ArrayWrapper<SByte>(bitIdx, underlying, 2);
            _u8 = new ArrayWrapper<byte>(bitIdx, underlying, 2);
            _i16 = new ArrayWrapper<Int16>(bitIdx, underlying, 1);
            _u16 = new ArrayWrapper<UInt16>(bitIdx, underlying, 1);
        }
        /// <summary>
        /// Allocates its own zeroed 2-byte buffer, so every view reads 0 at first.
        /// </summary>
        public UnionInt16Block() : this(new Memory<byte>(new Byte[UnionInt16Block.SizeBytes]), 0) { }
    }
}
