/*
 * Maps the 72-byte block sent from CPU2 to CPU1 onto a byte buffer. Each sub-structure is a
 * wrapper over the same memory at a fixed bit offset from bitIdx, so reads and writes go straight
 * to the buffer. The layout is: header at bit 0, signals at bit 64, payload at bit 192, a debug
 * index at byte 52, and four uints of debug data at bit 448.
 */
namespace Util.c2
{
    using System;

    public class C2C_CPU2To1Data : StructWrapper
    {
        public const int SizeBits = 576;
        public const int SizeBytes = 72;

        protected override int SizeBytesLocal => SizeBytes;


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly C2CHeader _header;
        /// <summary>
        /// The constructor assigns every backing field with new, so this null check never fires on
        /// a constructed object.
        /// </summary>
        public C2CHeader header => _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.C2CHeader Util.c2.C2C_CPU2To1Data::header()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly C2C_SignalsFromCPU2 _signalsFromCpu2;
        public C2C_SignalsFromCPU2 signals_from_cpu2 => _signalsFromCpu2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.C2C_SignalsFromCPU2 Util.c2.C2C_CPU2To1Data::signals_from_cpu2()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly C2C_CPU2DirectPayload _payload;
        public C2C_CPU2DirectPayload payload => _payload ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.C2C_CPU2DirectPayload Util.c2.C2C_CPU2To1Data::payload()' is null.");

        /// <summary>
        /// Reads and writes the single byte 52 past BytePtr, which is bit 416 of the layout,
        /// between payload (bit 192) and dbg_data (bit 448).
        /// </summary>
        public byte dbg_index
        {
            get => Underlying.Span[BytePtr + 52];
            set => Underlying.Span[BytePtr + 52] = value;
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _dbgData;
        public ArrayWrapper<uint> dbg_data => _dbgData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c2.C2C_CPU2To1Data::dbg_data()' is null.");


        public C2C_CPU2To1Data(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            _header = new C2CHeader(underlying, bitIdx);
            _signalsFromCpu2 = new C2C_SignalsFromCPU2(underlying, 64 + bitIdx);
            _payload = new C2C_CPU2DirectPayload(underlying, 192 + bitIdx);
            // Four uints are 128 bits, so 448 + 128 = 576 reaches SizeBits exactly. A member added
            // after this one also needs SizeBits and SizeBytes raised.
            _dbgData = new ArrayWrapper<uint>(448 + bitIdx, underlying, new[] { 4 });
        }
        /// <summary>
        /// Allocates a zeroed buffer of SizeBytes and places the struct at bit 0, so the object
        /// owns its storage instead of viewing part of a larger map.
        /// </summary>
        public C2C_CPU2To1Data() : this(new byte[SizeBytes], 0) { }

    }
}
