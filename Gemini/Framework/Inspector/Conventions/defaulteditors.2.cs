/*
 * Picks an inspector editor view model for an editable property from its runtime type and, for
 * some types, from attributes on it. Checks run in a fixed order and the first match wins; a type
 * with no match yields null. String properties choose among a big text box, a folder picker, a
 * file picker and a plain text box. Int properties become a drop-down when a list attribute
 * supplies values, and radio channels always get a fixed list of sixteen entries.
 */
using System;
using System.Linq;
using Gemini.Framework.Commands;
using Gemini.Framework.Inspector.Inspectors;
using JetBrains.Annotations;
using NullGuard;
using Util;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector.Conventions
{
    public static class DefaultEditors
    {
        public static IEditor? GetDefaultEditor([NotNull] IEditable editable)
        {
            if (editable == null)
                throw new ArgumentNullException(nameof(editable));
            if (editable.Type == typeof(string))
            {
                // The attribute checks are ordered, so a string carrying several of them gets the
                // big text editor first, then the folder picker, then the file picker.
                if (editable.GetAttribute<PreferBigTextEditorAttribute>() is not null)
                {
                    return new BigTextBoxEditorViewModel(editable);
                }
                else if (editable.GetAttribute<InspectorFolderPickerAttribute>() is not null)
                {
                    return new FolderPickerEditorViewModel(editable);
                }
                else if (editable.GetAttribute<InspectorFilePickerAttribute>() is { } filePickerAttribute)
                {
                    // The file picker takes its default extension and filter straight from the
                    // attribute.
                    return new FilePickerEditorViewModel(editable, filePickerAttribute.DefaultExt, filePickerAttribute.Filter);
                }
                else
                    return new TextBoxEditorViewModel<string>(editable);
            }

            if (editable.Type == typeof(int))
            {
                if (editable.GetAttribute<InspectorListEditorAttribute>() is { } listPreference)
                {
                    // Each value is labelled with the attribute's zero name when the value is 0
                    // and one is set, otherwise the format string applied to it, otherwise its
                    // plain text; values 0 and 5 with ZeroDisplayName "Off" and Format "{0} s"
                    // give "Off" and "5 s".
                    var items = listPreference.Values
                        .Select((i) => new ListEditorItem
                        {
                            DisplayName = (0.Equals(i)) && (listPreference.ZeroDisplayName is not null)
                                ? listPreference.ZeroDisplayName
                                : (listPreference.Format is not null)
                                    ? string.Format(listPreference.Format, i)
#pragma warning disable CA1062
                                    : i.ToString(),
#pragma warning restore CA1062
                            Value = i
                        });
                    // The label query is lazy and runs only when AddRange enumerates it here.
                    var editor = new ListEditorViewModel<int>(editable);
                    editor.Items.AddRange(items);
                    return editor;
                }
                else
                {
                    return new TextBoxEditorViewModel<int>(editable);
                }
            }

            if (editable.Type == typeof(System.Windows.Media.Color))
            {
                return new ColorEditorViewModel(editable);
            }

            if (editable.Type == typeof(RadioChannel))
            {
                // Channels 1 to 16 are labelled with 2400 plus five times the channel number in
                // MHz, so channel 1 shows "1 (2405 MHz)" and channel 16 shows "16 (2480 MHz)".
                var items = Enumerable
                    .Range(1, 16)
                    .Select((i) => new ListEditorItem
                    {
                        DisplayName = $"{i} ({2400 + (i * 5):0} MHz)",
                        Value = new RadioChannel(i)
                    });
                var editor = new ListEditorViewModel<RadioChannel>(editable);
                editor.Items.AddRange(items);
                return editor;
            }

            if (editable.Type == typeof(double))
            {
                return new TextBoxEditorViewModel<double>(editable);
            }

            if (editable.Type == typeof(long))
            {
                return new TextBoxEditorViewModel<long>(editable);
            }

            if (editable.Type == typeof(TimeSpan))
            {
                return new TimeSpanEditorViewModel(editable);
            }

            if (editable.Type == typeof(bool))
                return new CheckBoxEditorViewModel(editable);

            if (editable.Type == typeof(TypedTimeSpan))
                return new TypedTimeSpanEditorViewModel(editable);

            // Any enum type not matched above gets the generic enum editor.
            if (editable.Type.IsEnum)
                return new EnumEditorViewModel(editable);

            // Serial numbers are edited as text, like the numeric types above.
            if (editable.Type == typeof(SerialNumber))
                return new TextBoxEditorViewModel<SerialNumber>(editable);

            return null;
        }
    }
}
