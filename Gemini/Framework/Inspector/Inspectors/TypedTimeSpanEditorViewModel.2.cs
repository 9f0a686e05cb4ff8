/*
 * Inspector editor for a TypedTimeSpan, a duration paired with the unit it is shown in. The view
 * edits a number, TimeValue, and a unit picked from EnumValues; TimeValue converts the stored
 * duration into the current unit and, when written, back again, rounded to whole milliseconds.
 * Changing the unit through DisplayUnit keeps the duration and changes the number shown, while
 * changing it through SelectedEnumValue keeps the number and changes the duration. The unit list
 * comes from an attribute on the property when present, otherwise from every TimeDisplayUnit
 * value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Gemini.Framework.Localization;
using JetBrains.Annotations;
using NullGuard;
using Util;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class TypedTimeSpanEditorViewModel : SingleValueEditor<TypedTimeSpan>
    {
        /// <summary>
        /// Unit choices for the drop-down, filled once in the constructor; each item's Value holds
        /// a TimeDisplayUnit.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private readonly List<ListEditorItem> _enumValues;

        public double TimeValue
        {
            get
            {
                switch (this.DisplayUnit)
                {
                    case TimeDisplayUnit.Milliseconds:
                        // Milliseconds reads the rounded value rather than a raw total.
                        return this.Value.RoundedMillis;
                    case TimeDisplayUnit.Seconds:
                        return this.Value.TotalSeconds;
                    case TimeDisplayUnit.Minutes:
                        return this.Value.TotalMinutes;
                    case TimeDisplayUnit.Hours:
                        return this.Value.TotalHours;
                    default:
                        // A unit outside the four handled here throws instead of showing a wrong
                        // number.
                        throw EnumHelpers.UnexpectedEnumException(this.DisplayUnit);
                }
            }
            set
            {
                // Writing the value already shown returns early, so no change notifications fire.
                if (this.TimeValue == value)
                    return;
                switch (this.DisplayUnit)
                {
                    case TimeDisplayUnit.Milliseconds:
                        // Each branch reads the typed number in the current unit and stores the
                        // result rounded to whole milliseconds.
                        this.Value = TypedTimeSpan.FromMilliseconds(value).RoundedToMillis();
                        break;
                    case TimeDisplayUnit.Seconds:
                        this.Value = TypedTimeSpan.FromSeconds(value).RoundedToMillis();
                        break;
                    case TimeDisplayUnit.Minutes:
                        this.Value = TypedTimeSpan.FromMinutes(value).RoundedToMillis();
                        break;
                    case TimeDisplayUnit.Hours:
                        this.Value = TypedTimeSpan.FromHours(value).RoundedToMillis();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                this.NotifyOfPropertyChange();
                // SelectedEnumValue is derived from Value, which was just replaced, so the view is
                // told to read it again.
                this.NotifyOfPropertyChange("SelectedEnumValue");
            }
        }


        public TimeDisplayUnit DisplayUnit
        {
            get => this.Value.DisplayUnit;
            set
            {
                if (this.DisplayUnit == value)
                    return;
                // Keeps the same underlying TimeSpan and changes only its unit, so TimeValue
                // changes: 90 seconds shows 90 in Seconds and 1.5 after switching to Minutes.
                this.Value = new TypedTimeSpan(this.Value.TimeSpan, value);
                this.NotifyOfPropertyChange(nameof(TimeValue));
                this.NotifyOfPropertyChange(nameof(DisplayUnit));
            }
        }

        /// <summary>
        /// With one allowed unit or none, the unit picker is disabled.
        /// </summary>
        public bool CanSetDisplayUnit => this.EnumValues.Count > 1;

        [NotNull]
        public List<ListEditorItem> EnumValues => this._enumValues ?? throw new InvalidOperationException();

        public ListEditorItem SelectedEnumValue
        {
            [return: AllowNull]
            get => this.EnumValues.FirstOrDefault(t => this.Value.DisplayUnit.Equals(t.Value));
            [param: AllowNull]
            set
            {
                if (Equals(this.SelectedEnumValue, value))
                    return;
                // Captures the number shown in the old unit before Value is replaced.
                var time = this.TimeValue;
                // Reads that same number in the new unit, so 90 shown in Seconds becomes 90
                // minutes when Minutes is picked; a null selection falls back to milliseconds and
                // an unlisted unit gives zero.
                this.Value = (TimeDisplayUnit)(value?.Value ?? TimeDisplayUnit.Milliseconds) switch
                {
                    TimeDisplayUnit.Milliseconds => TypedTimeSpan.FromMilliseconds(time),
                    TimeDisplayUnit.Seconds => TypedTimeSpan.FromSeconds(time),
                    TimeDisplayUnit.Minutes => TypedTimeSpan.FromMinutes(time),
                    TimeDisplayUnit.Hours => TypedTimeSpan.FromHours(time),
                    _ => TypedTimeSpan.ZeroMilliseconds
                };
                this.NotifyOfPropertyChange();
                this.NotifyOfPropertyChange(nameof(TimeValue));
            }
        }

        public TypedTimeSpanEditorViewModel([NotNull] IEditable editable)
            : base(editable)
        {
            if (editable == null)
                throw new ArgumentNullException(nameof(editable));
            this._enumValues = new List<ListEditorItem>();
            // An InspectorTimeSpanUnitsAttribute limits the offered units and keeps their order;
            // each unit is labelled by its localized name, or its enum name when none exists.
            if (editable.GetAttribute<InspectorTimeSpanUnitsAttribute>() is { } attr)
                this.EnumValues.AddRange(attr.AllowedUnits.Select(t => new ListEditorItem
                {
                    DisplayName = ResourceCache.Global.GetEnumName(t) ?? t.ToString(),
                    Value = t
                }));
            else
                this.EnumValues.AddRange(Enum
                    .GetValues(typeof(TimeDisplayUnit))
                    .Cast<TimeDisplayUnit>()
                    .Select(t => new ListEditorItem
                    {
                        DisplayName = ResourceCache.Global.GetEnumName(t) ?? t.ToString(),
                        Value = t
                    }));
        }
    }
}
