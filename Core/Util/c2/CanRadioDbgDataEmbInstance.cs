/*
 * Lays out a 1156-byte debug record over a byte buffer. In order it holds a non-repeated block,
 * two 16-entry arrays of 256-bit compound elements, a status byte, sixteen counter bytes and an
 * index byte. Every member is a view at a bit offset added to bitIdx, so the record can be placed
 * inside a larger map.
 */
namespace Util.c2
{
    using System;

    public class CanRadioDbgDataEmbInstance : StructWrapper
    {
        public const int SizeBits = 9248;
        public const int SizeBytes = 1156;

        protected override int SizeBytesLocal => SizeBytes;


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly CanRadioNoneRepeated _notRepeated;
        public CanRadioNoneRepeated not_repeated => _notRepeated ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.CanRadioNoneRepeated Util.c2.CanRadioDbgDataEmbInstance::not_repeated()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly CompoundArrayWrapper<CanRadioRepeatedDebugData> _repeated;
        public CompoundArrayWrapper<CanRadioRepeatedDebugData> repeated => _repeated ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c2.CanRadioRepeatedDebugData> Util.c2.CanRadioDbgDataEmbInstance::repeated()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly CompoundArrayWrapper<CanRadioPrimaryDebugData> _primaryData;
        public CompoundArrayWrapper<CanRadioPrimaryDebugData> primary_data => _primaryData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c2.CanRadioPrimaryDebugData> Util.c2.CanRadioDbgDataEmbInstance::primary_data()' is null.");

        public byte dtz_ok_to_decrease_delay_info
        {
            get => Underlying.Span[BytePtr + 1136];
            set => Underlying.Span[BytePtr + 1136] = value;
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<byte> _maxDirectRadioLostInARow;
        public ArrayWrapper<byte> max_direct_radio_lost_in_a_row => _maxDirectRadioLostInARow ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.CanRadioDbgDataEmbInstance::max_direct_radio_lost_in_a_row()' is null.");

        /// <summary>
        /// This is the last mapped byte. Members end at byte 1154, so the final two bytes counted
        /// in SizeBytes are not used by any member of this class.
        /// </summary>
        public byte dbg_index
        {
            get => Underlying.Span[BytePtr + 1153];
            set => Underlying.Span[BytePtr + 1153] = value;
        }


        public CanRadioDbgDataEmbInstance(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // The non-repeated block starts at the struct's first bit and fills bits 0 to 895, up
            // to the start of repeated.
            _notRepeated = new CanRadioNoneRepeated(underlying, bitIdx);
            // Sixteen elements of 256 bits span 4096 bits, so repeated covers bits 896 to 4991 and
            // primary_data starts right after it at 4992.
            _repeated = new CompoundArrayWrapper<CanRadioRepeatedDebugData>(896 + bitIdx, 256, underlying, new[] { 16 });
            // primary_data ends at 4992 + 4096 = 9088 bits, which is byte 1136, where
            // dtz_ok_to_decrease_delay_info sits.
            _primaryData = new CompoundArrayWrapper<CanRadioPrimaryDebugData>(4992 + bitIdx, 256, underlying, new[] { 16 });
            // Starts at bit 9096, one byte after the status byte. Sixteen bytes end at bit 9224,
            // which is byte 1153, where dbg_index sits.
            _maxDirectRadioLostInARow = new ArrayWrapper<byte>(9096 + bitIdx, underlying, new[] { 16 });
        }
        public CanRadioDbgDataEmbInstance() : this(new byte[SizeBytes], 0) { }

    }
}
