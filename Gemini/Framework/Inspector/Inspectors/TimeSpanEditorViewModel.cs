/*
 * Exposes a TimeSpan value as whole milliseconds for editing.
 */
using System;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
	public class TimeSpanEditorViewModel : SingleValueEditor<TimeSpan>
	{
		public int Milliseconds
		{
			// The cast truncates the fraction, so 1.7 ms reads as 1.
			get => (int)Value.TotalMilliseconds;
			set
			{
				// An equal value returns early, so no assignment or notification happens.
				if (Milliseconds == value)
					return;

				Value = TimeSpan.FromMilliseconds(value);
				OnPropertyChanged(() => Milliseconds);
			}
		}

		public TimeSpanEditorViewModel(IEditable editable)
			: base(editable)
		{
			if (editable == null) throw new ArgumentNullException(nameof(editable));
		}
	}
}
