/*
 * Lays a 120-byte node status record over a shared Memory<byte>, with fields packed back to back
 * from byte 0 to byte 119. Scalar properties read and write Underlying at BytePtr plus a fixed
 * byte offset, so each access goes to the buffer and nothing is cached. Six arrays are
 * ArrayWrapper views made once in the constructor, each at a bit offset added to bitIdx, and the
 * getters return those instances. Because the object only views the memory, two instances over
 * overlapping bits see each other's writes.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Util.c2
{
    public class very_old_InfoFromOtherNode : StructWrapper
    {
        /// <summary>
        /// Byte 0. voltage follows at byte 1 and ioStatus fills bytes 2–3.
        /// </summary>
        public byte padIdx2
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
        public byte voltage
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
        public UInt16 ioStatus
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 2);
            }
            set => Underlying.Set(BytePtr + 2, value);
        }
        /// <summary>
        /// Bytes 4–7, with internalSignals starting right after at byte 8.
        /// </summary>
        public UInt32 networkID
        {
            get
            {
                return Underlying.Get<UInt32>(BytePtr + 4);
            }
            set => Underlying.Set(BytePtr + 4, value);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt16> _internalSignals;
        /// <summary>
        /// Eight UInt16 values in bytes 8–23; the four version bytes start at 24.
        /// </summary>
        public ArrayWrapper<UInt16> internalSignals
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<UInt16> NullGuard_ReturnValue()
                {
                    var returnValue = this._internalSignals;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.very_old_InfoFromOtherNode::internalSignals()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        public byte cpu1majorVersion
        {
            get
            {
                return Underlying.Span[BytePtr + 24];
            }
            set
            {
                Underlying.Span[BytePtr + 24] = value;
            }
        }
        public byte cpu1preVersion
        {
            get
            {
                return Underlying.Span[BytePtr + 25];
            }
            set
            {
                Underlying.Span[BytePtr + 25] = value;
            }
        }
        public byte cpu2majorVersion
        {
            get
            {
                return Underlying.Span[BytePtr + 26];
            }
            set
            {
                Underlying.Span[BytePtr + 26] = value;
            }
        }
        public byte cpu2preVersion
        {
            get
            {
                return Underlying.Span[BytePtr + 27];
            }
            set
            {
                Underlying.Span[BytePtr + 27] = value;
            }
        }
        /// <summary>
        /// crcOfSerials, password and rtc are consecutive UInt32 values in bytes 28–31, 32–35 and
        /// 36–39.
        /// </summary>
        public UInt32 crcOfSerials
        {
            get
            {
                return Underlying.Get<UInt32>(BytePtr + 28);
            }
            set => Underlying.Set(BytePtr + 28, value);
        }
        public UInt32 password
        {
            get
            {
                return Underlying.Get<UInt32>(BytePtr + 32);
            }
            set => Underlying.Set(BytePtr + 32, value);
        }
        public UInt32 rtc
        {
            get
            {
                return Underlying.Get<UInt32>(BytePtr + 36);
            }
            set => Underlying.Set(BytePtr + 36, value);
        }
        /// <summary>
        /// Four UInt16 values follow in bytes 40–47: radioAccess, canAccess, instantFailedIO and
        /// accumulated100msFailedIO.
        /// </summary>
        public UInt16 radioAccess
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 40);
            }
            set => Underlying.Set(BytePtr + 40, value);
        }
        public UInt16 canAccess
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 42);
            }
            set => Underlying.Set(BytePtr + 42, value);
        }
        public UInt16 instantFailedIO
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 44);
            }
            set => Underlying.Set(BytePtr + 44, value);
        }
        public UInt16 accumulated100msFailedIO
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 46);
            }
            set => Underlying.Set(BytePtr + 46, value);
        }
        /// <summary>
        /// Bytes 48–51, followed by canMemories in bytes 52–53.
        /// </summary>
        public UInt32 cfgID
        {
            get
            {
                return Underlying.Get<UInt32>(BytePtr + 48);
            }
            set => Underlying.Set(BytePtr + 48, value);
        }
        public UInt16 canMemories
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 52);
            }
            set => Underlying.Set(BytePtr + 52, value);
        }
        /// <summary>
        /// A signed 16-bit value in bytes 54–55, unlike the unsigned single byte in
        /// old_CanRadioDebugData. A raw 0xFFFF here reads as -1.
        /// </summary>
        public Int16 temperature
        {
            get
            {
                return Underlying.Get<Int16>(BytePtr + 54);
            }
            set => Underlying.Set(BytePtr + 54, value);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<byte> _maxLostInRow;
        /// <summary>
        /// Sixteen bytes at 56–71, the first of three 16-byte arrays laid end to end.
        /// </summary>
        public ArrayWrapper<byte> maxLostInRow
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<byte> NullGuard_ReturnValue()
                {
                    var returnValue = this._maxLostInRow;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.very_old_InfoFromOtherNode::maxLostInRow()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<byte> _pktRLossCounter;
        /// <summary>
        /// Bytes 72–87, directly after maxLostInRow.
        /// </summary>
        public ArrayWrapper<byte> pktRLossCounter
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<byte> NullGuard_ReturnValue()
                {
                    var returnValue = this._pktRLossCounter;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.very_old_InfoFromOtherNode::pktRLossCounter()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<byte> _pktDLossCounter;
        /// <summary>
        /// Bytes 88–103, directly after pktRLossCounter.
        /// </summary>
        public ArrayWrapper<byte> pktDLossCounter
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<byte> NullGuard_ReturnValue()
                {
                    var returnValue = this._pktDLossCounter;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.very_old_InfoFromOtherNode::pktDLossCounter()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<byte> _rssiInfo;
        /// <summary>
        /// Eight bytes at 104–111.
        /// </summary>
        public ArrayWrapper<byte> rssiInfo
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<byte> NullGuard_ReturnValue()
                {
                    var returnValue = this._rssiInfo;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.very_old_InfoFromOtherNode::rssiInfo()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> _pads2;
        /// <summary>
        /// Two UInt32 values in bytes 112–119, ending exactly at SizeBytes.
        /// </summary>
        public ArrayWrapper<UInt32> pads2
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<UInt32> NullGuard_ReturnValue()
                {
                    var returnValue = this._pads2;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c2.very_old_InfoFromOtherNode::pads2()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        /// <summary>
        /// 960 bits is 120 bytes, which is where pads2 ends.
        /// </summary>
        public const int SizeBits = 960;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        /// <summary>
        /// Array offsets are in bits relative to bitIdx: 64 is byte 8, 448 is byte 56, 576 is byte
        /// 72, 704 is byte 88, 832 is byte 104 and 896 is byte 112. Each start equals the previous
        /// start plus count × element size, for example 448 + 16 × 8 = 576. Moving or resizing one
        /// array therefore means shifting every later array offset and any scalar offsets after it.
        /// </summary>
        public very_old_InfoFromOtherNode(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _internalSignals = new ArrayWrapper<UInt16>(64 + bitIdx, underlying, 8);
            _maxLostInRow = new ArrayWrapper<byte>(448 + bitIdx, underlying, 16);
            _pktRLossCounter = new ArrayWrapper<byte>(576 + bitIdx, underlying, 16);
            _pktDLossCounter = new ArrayWrapper<byte>(704 + bitIdx, underlying, 16);
            _rssiInfo = new ArrayWrapper<byte>(832 + bitIdx, underlying, 8);
            _pads2 = new ArrayWrapper<UInt32>(896 + bitIdx, underlying, 2);
        }
        /// <summary>
        /// Owns a zeroed 120-byte buffer and starts at bit 0.
        /// </summary>
        public very_old_InfoFromOtherNode() : this(new Memory<byte>(new Byte[very_old_InfoFromOtherNode.SizeBytes]), 0) { }
    }
}
