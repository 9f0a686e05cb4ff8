/*
 * Shows an unsigned integer editable value as a list of per-bit view models and offers whole-value
 * set and clear. The constructor builds numBits entries that all share the same Editable, each
 * labelled by formatting its bit index plus offset. SetAll and ClearAll write the maximum or zero
 * of the value's current runtime type. They then refresh each bit entry so that its display
 * follows the new value.
 */
using System;
using System.Collections.ObjectModel;
using Caliburn.Micro;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
    /// <summary>
    ///   RenderFlags editor. Prints bits in hexadecimal format.
    /// </summary>
    public class BitFieldEditorViewModel : SingleValueEditor<ulong>
    {
        private readonly ObservableCollection<BitFieldBitViewModel> _items;

        public ObservableCollection<BitFieldBitViewModel> Items => _items ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.ObjectModel.ObservableCollection`1<Gemini.Framework.Inspector.Inspectors.BitFieldBitViewModel> Gemini.Framework.Inspector.Inspectors.BitFieldEditorViewModel::Items()' is null.");

        public BitFieldEditorViewModel(IEditable editable, int numBits, string format, int offset) : base(editable)
        {
            if (editable == null)
                throw new ArgumentNullException("editable", "[NullGuard] editable is null.");
            if (format == null)
                throw new ArgumentNullException("format", "[NullGuard] format is null.");

            _items = new ObservableCollection<BitFieldBitViewModel>();
            // For example, with format "Bit {0}" and offset 1, bit 0 is labelled "Bit 1". A
            // numBits of zero or less leaves Items empty.
            for (var i = 0; i < numBits; ++i)
                Items.Add(new BitFieldBitViewModel(Editable, i, string.Format(format, i + offset)));
        }

        public void SetAll()
        {
            var val = Editable.Value;
            // The branch is chosen by the boxed value's runtime type, so a uint value receives
            // uint.MaxValue (4294967295) rather than a ulong. A null value or any other type falls
            // through to the ArgumentException.
            if (val is ulong)
            {
                Editable.Value = ulong.MaxValue;
            }
            else if (val is uint)
            {
                Editable.Value = uint.MaxValue;
            }
            else if (val is ushort)
            {
                Editable.Value = ushort.MaxValue;
            }
            else if (val is byte)
            {
                Editable.Value = byte.MaxValue;
            }
            else
            {
                throw new ArgumentException("Invalid type");
            }

            // The whole value was written through Editable rather than through any bit entry, so
            // each entry is refreshed explicitly.
            foreach (var bit in Items)
                bit.Refresh();
        }

        public void ClearAll()
        {
            var val = Editable.Value;
            if (val is ulong)
            {
                Editable.Value = 0UL;
            }
            else if (val is uint)
            {
                Editable.Value = 0U;
            }
            else if (val is ushort)
            {
                // The cast is needed so the boxed zero keeps the field's type, because a bare 0
                // would box as int.
                Editable.Value = (ushort) 0;
            }
            else if (val is byte)
            {
                Editable.Value = (byte) 0;
            }
            else
            {
                throw new ArgumentException("Invalid type");
            }

            foreach (var bit in Items)
                bit.Refresh();
        }
    }
}
