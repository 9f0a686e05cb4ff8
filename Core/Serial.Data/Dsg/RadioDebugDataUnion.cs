/*
 * Gives two views of the same 1024 bytes: a structured NodeRadioDebugData and a flat array of 256
 * uints. Both are built over the same memory at the same bit offset, so the region can be read
 * either field by field or as raw words.
 */
using Util;
using System;
using System.Diagnostics.CodeAnalysis;
namespace Serial.Data.Dsg
{
    /// <remarks>
    /// 0 (0x000): structure
    /// 0 (0x000): raw[256]
    /// </remarks>
    public class RadioDebugDataUnion : StructWrapper
    {
        public const int SizeBits = 8192;
        public const int SizeBytes = 1024;
        protected override int SizeBytesLocal => SizeBytes;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly NodeRadioDebugData _structure;
        [NotNull] public NodeRadioDebugData structure => _structure ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.NodeRadioDebugData Serial.Data.Dsg.RadioDebugDataUnion::structure()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _raw;
        [NotNull] public ArrayWrapper<uint> raw => _raw ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioDebugDataUnion::raw()' is null.");
        public RadioDebugDataUnion( Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            this._structure = new NodeRadioDebugData(underlying, 0 + bitIdx);
            // Starts at the same bit as _structure. 256 uints × 4 bytes = 1024 bytes = 8192 bits,
            // which is SizeBits, so the raw view covers the whole union.
            this._raw = new ArrayWrapper<uint>(0 + bitIdx, underlying, new int[]{256});
        }
        public RadioDebugDataUnion () : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
