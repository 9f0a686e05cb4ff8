/*
 * Maps a 1056-byte record over a byte buffer: a 1024-byte debug area at the start, then sixteen
 * ushort entries. The constructor builds both child views over the same memory, each shifted by
 * the record's own bit offset, so the record can sit anywhere inside a larger buffer. The
 * parameterless constructor instead gives the record a zeroed buffer of its own at bit 0.
 */
using Util;
using System;
using System.Diagnostics.CodeAnalysis;
namespace Serial.Data.Dsg
{
    /// <remarks>
    /// 0 (0x00): debug_data
    /// 1024 (0x400): all_memories[16]
    /// </remarks>
    public class NodeRadioInfo : StructWrapper
    {
        public const int SizeBits = 8448;
        public const int SizeBytes = 1056;
        protected override int SizeBytesLocal => SizeBytes;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly RadioDebugDataUnion _debugData;
        [NotNull] public RadioDebugDataUnion debug_data => _debugData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.RadioDebugDataUnion Serial.Data.Dsg.NodeRadioInfo::debug_data()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<ushort> _allMemories;
        [NotNull] public ArrayWrapper<ushort> all_memories => _allMemories ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Serial.Data.Dsg.NodeRadioInfo::all_memories()' is null.");
        public NodeRadioInfo( Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            this._debugData = new RadioDebugDataUnion(underlying, 0 + bitIdx);
            // Bit offset 8192 equals RadioDebugDataUnion.SizeBits, so the array starts right after
            // the debug area at byte 1024. Its 16 ushorts take 32 bytes and end exactly at
            // SizeBytes, 1056.
            this._allMemories = new ArrayWrapper<ushort>(8192 + bitIdx, underlying, new int[]{16});
        }
        public NodeRadioInfo () : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
