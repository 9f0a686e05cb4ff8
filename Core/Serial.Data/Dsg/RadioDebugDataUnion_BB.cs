/*
 * Follows the RadioDebugDataUnion pattern at 32 times the size. A NodeRadioDebugData_BB view and a
 * two-level uint array both start at the union's bit offset, and both cover the same 32768 bytes
 * of the shared buffer.
 */
using Util;
using System;
using System.Diagnostics.CodeAnalysis;
namespace Serial.Data.Dsg
{
    /// <remarks>
    /// 0 (0x000000): structure
    /// 0 (0x000000): raw[256][32]
    /// </remarks>
    public class RadioDebugDataUnion_BB : StructWrapper
    {
        public const int SizeBits = 262144;
        public const int SizeBytes = 32768;
        protected override int SizeBytesLocal => SizeBytes;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly NodeRadioDebugData_BB _structure;
        [NotNull] public NodeRadioDebugData_BB structure => _structure ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.NodeRadioDebugData_BB Serial.Data.Dsg.RadioDebugDataUnion_BB::structure()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _raw;
        [NotNull] public ArrayWrapper<uint> raw => _raw ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioDebugDataUnion_BB::raw()' is null.");
        public RadioDebugDataUnion_BB( Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            this._structure = new NodeRadioDebugData_BB(underlying, 0 + bitIdx);
            // 256 × 32 uints × 4 bytes = 32768 bytes, which matches SizeBytes. The second
            // dimension, 32, is the bit width of each plain raw word; the other _BB layouts use
            // the same per-bit widening.
            this._raw = new ArrayWrapper<uint>(0 + bitIdx, underlying, new int[]{256, 32});
        }
        public RadioDebugDataUnion_BB () : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
