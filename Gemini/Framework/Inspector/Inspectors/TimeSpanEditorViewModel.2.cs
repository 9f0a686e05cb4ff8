/*
 * Edits a TimeSpan through a whole-millisecond integer view of the same Value.
 */
using System;
using NullGuard;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class TimeSpanEditorViewModel : SingleValueEditor<TimeSpan>
    {
        public int Milliseconds
        {
            // The cast drops the fraction, so 1500.7 ms reads as 1500; the setter rebuilds Value
            // from the given milliseconds.
            get { return (int)Value.TotalMilliseconds; }
            set
            {
                if (Milliseconds == value)
                    return;

                Value = TimeSpan.FromMilliseconds(value);
                OnPropertyChanged(nameof(Milliseconds));
            }
        }

        public TimeSpanEditorViewModel(IEditable editable) : base(editable)
        {
        }
    }
}
