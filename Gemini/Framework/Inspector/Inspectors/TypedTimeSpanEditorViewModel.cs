/*
 * Edits a TypedTimeSpan as a number plus a display unit. TimeValue reads and writes the span in
 * the value's own DisplayUnit, and writes are rounded to whole milliseconds. DisplayUnit changes
 * the unit but keeps the span. SelectedEnumValue keeps the shown number and reinterprets it in the
 * newly chosen unit. Every write goes through Value, and the dependent properties are notified by
 * hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gemini.Framework.Localization;
using Util;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector.Inspectors
{
	public class TypedTimeSpanEditorViewModel : SingleValueEditor<TypedTimeSpan>
	{
		public double TimeValue
		{
			get
			{
				switch (DisplayUnit)
				{
					case TimeDisplayUnit.Milliseconds:
						return Value.RoundedMillis;
					case TimeDisplayUnit.Seconds:
						return Value.TotalSeconds;
					case TimeDisplayUnit.Minutes:
						return Value.TotalMinutes;
					case TimeDisplayUnit.Hours:
						return Value.TotalHours;
				}

				// Reached only for a DisplayUnit outside the four handled cases.
				throw EnumHelpers.UnexpectedEnumException(DisplayUnit);
			}
			set
			{
				if (TimeValue == value) return;

				switch (DisplayUnit)
				{
					case TimeDisplayUnit.Milliseconds:
						// Rounding keeps the stored span at millisecond precision, whichever unit
						// the number was typed in.
						Value = TypedTimeSpan.FromMilliseconds(value).RoundedToMillis();
						break;
					case TimeDisplayUnit.Seconds:
						Value = TypedTimeSpan.FromSeconds(value).RoundedToMillis();
						break;
					case TimeDisplayUnit.Minutes:
						Value = TypedTimeSpan.FromMinutes(value).RoundedToMillis();
						break;
					case TimeDisplayUnit.Hours:
						Value = TypedTimeSpan.FromHours(value).RoundedToMillis();
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}

				NotifyOfPropertyChange(nameof(TimeValue));
				// SelectedEnumValue also depends on Value, so it is re-announced along with
				// TimeValue.
				NotifyOfPropertyChange(nameof(SelectedEnumValue));
			}
		}

		public TimeDisplayUnit DisplayUnit
		{
			get => Value.DisplayUnit;
			set
			{
				if (DisplayUnit == value)
					return;

				// Same span, new unit: 90 seconds switched to Minutes reads back as a TimeValue of
				// 1.5.
				Value = new TypedTimeSpan(Value.TimeSpan, value);
				OnPropertyChanged(() => TimeValue);
				OnPropertyChanged(() => DisplayUnit);
			}
		}

		public bool CanSetDisplayUnit => EnumValues.Count > 1;

		private readonly List<ListEditorItem> _enumValues;

		public List<ListEditorItem> EnumValues
		{
			get => _enumValues ?? throw new InvalidOperationException();
		}

		public ListEditorItem SelectedEnumValue
		{
			get => EnumValues.FirstOrDefault(t => Value.DisplayUnit.Equals(t.Value));
			set
			{
				if (Equals(SelectedEnumValue, value)) return;

				// The number shown in the old unit is kept: a TimeValue of 90 in Seconds becomes
				// 90 minutes after choosing Minutes. A null selection falls back to the enum's
				// default value.
				var newTime = TimeValue;
				var newDisplayUnit = value?.Value != null ? (TimeDisplayUnit)value.Value : default;

				switch (newDisplayUnit)
				{
					case TimeDisplayUnit.Milliseconds: Value = TypedTimeSpan.FromMilliseconds(newTime); break;
					case TimeDisplayUnit.Seconds: Value = TypedTimeSpan.FromSeconds(newTime); break;
					case TimeDisplayUnit.Minutes: Value = TypedTimeSpan.FromMinutes(newTime); break;
					case TimeDisplayUnit.Hours: Value = TypedTimeSpan.FromHours(newTime); break;
					default: Value = TypedTimeSpan.ZeroMilliseconds; break;
				}

				NotifyOfPropertyChange(nameof(SelectedEnumValue));
				NotifyOfPropertyChange(nameof(TimeValue));
			}
		}


		public TypedTimeSpanEditorViewModel(IEditable editable)
			: base(editable)
		{
			if (editable == null) throw new ArgumentNullException(nameof(editable));

			_enumValues = new List<ListEditorItem>();

			// An InspectorTimeSpanUnitsAttribute limits the offered units; without it, every
			// TimeDisplayUnit value is listed. Each item's label is the localized enum name,
			// falling back to ToString.
			var units = editable.GetAttribute<InspectorTimeSpanUnitsAttribute>();
			if (units != null)
			{
				EnumValues.AddRange(units.AllowedUnits.Select(t => new ListEditorItem
				{
					DisplayName = ResourceCache.Global.GetEnumName(t) ?? t.ToString(),
					Value = t,
				}));
			}
			else
			{
				EnumValues.AddRange(Enum.GetValues(typeof(TimeDisplayUnit)).Cast<TimeDisplayUnit>().Select(t => new ListEditorItem
				{
					DisplayName = ResourceCache.Global.GetEnumName(t) ?? t.ToString(),
					Value = t,
				}));
			}
		}
	}
}
