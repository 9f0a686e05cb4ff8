/*
 * Presents one bit of an int-typed editable as a bool, reading and writing that bit through masks
 * on the stored integer.
 */
using System;
using elrolia.Util.Annotations;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class BitEditorViewModel : SingleValueEditor<bool>
    {
        private readonly int _bitIndex;

        public override bool Value
        {
            get { return ValuePrivate; }
            set { ValuePrivate = value; }
        }

        private bool ValuePrivate
        {
            // A null stored value counts as 0. With _bitIndex 3 and a stored 12 (binary 1100), 12
            // & 8 = 8 > 0, so the result is true.
            get { return ((((int?) Editable.Value) ?? 0) & (1 << _bitIndex)) > 0; }
            set
            {
                if (ValuePrivate == value)
                    return;

                // Sets or clears only the chosen bit and keeps the others: stored 12 with bit 2
                // cleared gives 12 & ~4 = 8. This path writes Editable directly and raises no
                // Changing or Changed events.
                Editable.Value = value
                    ? (((int?) Editable.Value) ?? 0) | (1 << _bitIndex)
                    : (((int?) Editable.Value) ?? 0) & ~(1 << _bitIndex);


                NotifyOfPropertyChange(() => Value);
                NotifyOfPropertyChange(() => ValuePrivate);
            }
        }

        public BitEditorViewModel([NotNull] IEditable editable, int bitIndex)
            : base(editable)
        {
            if (editable == null) throw new ArgumentNullException(nameof(editable));
            // Only editables whose declared type is int are accepted.
            if (editable.Type != typeof(int))
                throw new ArgumentException();
            this._bitIndex = bitIndex;
        }
    }
}
