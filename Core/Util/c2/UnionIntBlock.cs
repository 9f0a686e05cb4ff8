/*
 * Exposes one 32-bit slot of a shared Memory<byte> through six overlapping array views, in signed
 * and unsigned forms at 8, 16 and 32 bits. Each ArrayWrapper starts at the same bitIdx and spans
 * exactly four bytes, so the views alias one another. Writing u32[0] changes all four u8 elements,
 * and writing i16[1] changes what u8[2] and u8[3] return. The getters only hand back the wrappers
 * created in the constructor, and the object keeps no copy of the data.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Util.c2
{
    public class UnionIntBlock : StructWrapper
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<SByte> _i8;
        /// <summary>
        /// Four signed bytes over the same memory as u8; only the way the bytes are read differs.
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
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.SByte> Util.c2.UnionIntBlock::i8()' is null.");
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
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.UnionIntBlock::u8()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<Int16> _i16;
        /// <summary>
        /// i16[0] covers bytes 0–1 and i16[1] covers bytes 2–3, matching u8[0..1] and u8[2..3].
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
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Int16> Util.c2.UnionIntBlock::i16()' is null.");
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
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.UnionIntBlock::u16()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<Int32> _i32;
        /// <summary>
        /// One element over all four bytes, which it shares with u32 and every narrower view.
        /// </summary>
        public ArrayWrapper<Int32> i32
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<Int32> NullGuard_ReturnValue()
                {
                    var returnValue = this._i32;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Int32> Util.c2.UnionIntBlock::i32()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> _u32;
        public ArrayWrapper<UInt32> u32
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<UInt32> NullGuard_ReturnValue()
                {
                    var returnValue = this._u32;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c2.UnionIntBlock::u32()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        /// <summary>
        /// 32 bits gives 4 bytes, the same value SizeBytesLocal returns as a literal.
        /// </summary>
        public const int SizeBits = 32;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => 4;
        /// <summary>
        /// The counts are 4, 2 and 1 so that each type spans 4 bytes: 4 × 1, 2 × 2 and 1 × 4.
        /// Passing the same bitIdx to all six makes them a union rather than consecutive fields.
        /// </summary>
        public UnionIntBlock(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _i8 = new ArrayWrapper<SByte>(bitIdx, underlying, 4);
            _u8 = new ArrayWrapper<byte>(bitIdx, underlying, 4);
            _i16 = new ArrayWrapper<Int16>(bitIdx, underlying, 2);
            _u16 = new ArrayWrapper<UInt16>(bitIdx, underlying, 2);
            _i32 = new ArrayWrapper<Int32>(bitIdx, underlying, 1);
            _u32 = new ArrayWrapper<UInt32>(bitIdx, underlying, 1);
        }
        /// <summary>
        /// A standalone block on a zeroed 4-byte array, so all views read 0 until written.
        /// </summary>
        public UnionIntBlock() : this(new Memory<byte>(new Byte[UnionIntBlock.SizeBytes]), 0) { }
    }
}
