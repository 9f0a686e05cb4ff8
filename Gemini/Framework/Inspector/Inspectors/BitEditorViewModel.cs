/*
 * Edits one bit of an int-typed editable value as a bool, and the constructor rejects any Editable
 * whose Type is not int. Value reads and writes through ValuePrivate, which masks with 1 <<
 * bitIndex. Writes set or clear only that bit, leave the other bits as they were, and then raise
 * change notifications.
 */
using System;
using Caliburn.Micro;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class BitEditorViewModel : SingleValueEditor<bool>
    {
        public override bool Value { get => ValuePrivate; set => ValuePrivate = value; }

        private readonly int _bitIndex;

        private bool ValuePrivate
        {
            get => (((int) (Editable.Value ?? 0) & (1 << _bitIndex))) != 0;
            set
            {
                if (ValuePrivate == value)
                    return;

                var bits = Editable.Value ?? 0;
                // A null value is treated as 0. For example, with bitIndex 3 and a value of 5,
                // setting true stores 5 | 8 = 13, and clearing it again stores 13 & ~8 = 5.
                Editable.Value = value
                                              ? ((int) bits) | (1 << _bitIndex)
                                              : ((int) bits) & ~(1 << _bitIndex);

                NotifyOfPropertyChange(() => Value);
                NotifyOfPropertyChange(() => ValuePrivate);
            }
        }

        public BitEditorViewModel(IEditable editable, int bitIndex) : base(editable)
        {
            if (editable == null)
                throw new ArgumentNullException("editable", "[NullGuard] editable is null.");
            if (editable.Type != typeof (int))
                throw new ArgumentException();

            _bitIndex = bitIndex;
        }
    }
}
