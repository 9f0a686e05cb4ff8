/*
 * Overlays two views on the same four bytes: rpt_data reads them as two UInt16 values through an
 * ArrayWrapper at bitIdx, and dbg_data reads them as one UInt32 at BytePtr. A write through either
 * view changes what the other returns, so callers pick the view that matches what the bytes hold.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Util.c2
{
    public class RepeatDelayOrDbgIndex : StructWrapper
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt16> _rptData;
        public ArrayWrapper<UInt16> rpt_data
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<UInt16> NullGuard_ReturnValue()
                {
                    var returnValue = this._rptData;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.RepeatDelayOrDbgIndex::rpt_data()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        /// <summary>
        /// Shares all four bytes with rpt_data, so setting it replaces both rpt_data elements.
        /// </summary>
        public UInt32 dbg_data
        {
            get
            {
                return Underlying.Get<UInt32>(BytePtr);
            }
            set => Underlying.Set(BytePtr, value);
        }
        public const int SizeBits = 32;
        public const int SizeBytes = SizeBits / 8;
        /// <summary>
        /// The literal 4 is the same as SizeBytes (32 / 8).
        /// </summary>
        protected override int SizeBytesLocal => 4;
        public RepeatDelayOrDbgIndex(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _rptData = new ArrayWrapper<UInt16>(bitIdx, underlying, 2);
        }
        public RepeatDelayOrDbgIndex() : this(new Memory<byte>(new Byte[RepeatDelayOrDbgIndex.SizeBytes]), 0) { }
    }
}
