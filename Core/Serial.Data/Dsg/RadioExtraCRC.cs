/*
 * Maps a 112-byte record: four single-byte fields, sixteen ushorts, eight bytes, a uint, and an
 * IdCollection starting at byte 48. Single bytes and the uint are read and written through the
 * base class's Underlying at BytePtr plus a byte offset. The arrays and the collection are
 * wrappers built in the constructor at bitIdx plus a bit offset. Every member addresses the same
 * buffer.
 */
using Util;
using System;
using System.Diagnostics.CodeAnalysis;
namespace Serial.Data.Dsg
{
    /// <remarks>
    /// 0 (0x00): frqChannel
    /// 1 (0x01): nodeId
    /// 2 (0x02): _pad1
    /// 3 (0x03): frameNr
    /// 4 (0x04): invMemory[16]
    /// 36 (0x24): invRptDelay[8]
    /// 44 (0x2c): cfgID
    /// 48 (0x30): serialNrs
    /// </remarks>
    public class RadioExtraCRC : StructWrapper
    {
        public const int SizeBits = 896;
        public const int SizeBytes = 112;
        protected override int SizeBytesLocal => SizeBytes;
        /// <summary>
        /// Single bytes are plain span indexing, so no byte order is involved. A position past the
        /// buffer's end makes the Span indexer throw IndexOutOfRangeException.
        /// </summary>
        public byte frqChannel { get => Underlying.Span[BytePtr + 0]; set => Underlying.Span[BytePtr + 0] = value; }
        public byte nodeId { get => Underlying.Span[BytePtr + 1]; set => Underlying.Span[BytePtr + 1] = value; }
        public byte _pad1 { get => Underlying.Span[BytePtr + 2]; set => Underlying.Span[BytePtr + 2] = value; }
        public byte frameNr { get => Underlying.Span[BytePtr + 3]; set => Underlying.Span[BytePtr + 3] = value; }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<ushort> _invMemory;
        [NotNull] public ArrayWrapper<ushort> invMemory => _invMemory ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Serial.Data.Dsg.RadioExtraCRC::invMemory()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<byte> _invRptDelay;
        [NotNull] public ArrayWrapper<byte> invRptDelay => _invRptDelay ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.RadioExtraCRC::invRptDelay()' is null.");
        /// <summary>
        /// Scalar accessors use byte offsets from BytePtr, while the constructor passes bit
        /// offsets. This position is byte 44 here and bit 352 for a wrapper, so any layout change
        /// must update both forms.
        /// </summary>
        public uint cfgID { get => Underlying.Get<uint>(BytePtr + 44); set => Underlying.Set<uint>(BytePtr + 44, value); }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly IdCollection _serialNrs;
        [NotNull] public IdCollection serialNrs => _serialNrs ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.IdCollection Serial.Data.Dsg.RadioExtraCRC::serialNrs()' is null.");
        public RadioExtraCRC( Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Bit 32 is byte 4, right after the four single-byte fields. 16 ushorts take 32 bytes
            // and end at byte 36, which is bit 288, where invRptDelay starts.
            this._invMemory = new ArrayWrapper<ushort>(32 + bitIdx, underlying, new int[]{16});
            this._invRptDelay = new ArrayWrapper<byte>(288 + bitIdx, underlying, new int[]{8});
            // Bit 384 is byte 48, just past cfgID at bytes 44 to 47. SizeBytes leaves bytes 48 to
            // 111 for this collection.
            this._serialNrs = new IdCollection(underlying, 384 + bitIdx);
        }
        public RadioExtraCRC () : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
