/*
 * Chooses the inspector editor view model for an editable value from its type and attributes.
 * Nullable types are unwrapped first, so an int? gets the same editor as an int. String values get
 * a big text box, folder picker, file picker or plain text box, depending on their attributes.
 * After that, a bit-field attribute takes precedence for any non-string type, and the remaining
 * types map one to one onto editors, with all enums sharing one editor. Types with no match throw
 * NotSupportedException naming the type.
 */
using System.Windows.Media;
using Gemini.Framework.Inspector.Inspectors;
using ELROLIA.Common.Util;
using Util;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector.Conventions;

public static class DefaultEditors
{
    public static IEditor GetDefaultEditor(IEditable editable)
    {
        if (editable is null)
        {
            throw new ArgumentNullException(nameof(editable));
        }

        var type = editable.Type;
        // Nullable.GetUnderlyingType returns null for non-nullable types, in which case type is
        // left unchanged.
        if (Nullable.GetUnderlyingType(type) is { } underlyingType)
        {
            type = underlyingType;
        }

        if (type == typeof(string))
        {
            // The order of these checks decides when several attributes are present: big text wins
            // over folder picker, which wins over file picker.
            if (editable.GetAttribute<PreferBigTextEditorAttribute>() != null)
            {
                return new BigTextBoxEditorViewModel(editable);
            }

            if (editable.GetAttribute<InspectorFolderPickerAttribute>() != null)
            {
                return new FolderPickerEditorViewModel(editable);
            }

            if (editable.GetAttribute<InspectorFilePickerAttribute>() is { } filePicker)
            {
                return new FilePickerEditorViewModel(editable, filePicker.DefaultExt, filePicker.Filter);
            }

            return new TextBoxEditorViewModel<string>(editable);
        }

        // Checked before the int, byte and other numeric branches, so this attribute overrides
        // them for every non-string type.
        if (editable.GetAttribute<InspectorBitFieldEditorAttribute>() is { } bitFieldEditorPreference)
        {
            return new BitFieldEditorViewModel(
                editable,
                bitFieldEditorPreference.NumBits,
                bitFieldEditorPreference.Format,
                bitFieldEditorPreference.NameOffset
            );
        }

        if (type == typeof(int))
        {
            if (editable.GetAttribute<InspectorListEditorAttribute>() is { } listPreference)
            {
                // Each listed value becomes an item. A value of 0 shows ZeroDisplayName when one
                // is given; otherwise the value goes through Format or ToString, so a Format of
                // "{0} ms" turns 5 into "5 ms".
                var items = listPreference.Values.Select(i => new ListEditorItem
                {
                    DisplayName = listPreference.ZeroDisplayName != null && 0.Equals(i)
                        ? listPreference.ZeroDisplayName
                        : listPreference.Format == null ? i.ToString() : string.Format(listPreference.Format, i),
                    Value = i,
                }).ToList();
                return new ListEditorViewModel<int>(editable, items);
            }

            return new TextBoxEditorViewModel<int>(editable);
        }

        if (type == typeof(Color))
        {
            return new ColorEditorViewModel(editable);
        }

        if (type == typeof(RadioChannel))
        {
            // Channels 1 to 16, each labelled with 2400 + 5 × channel MHz, so channel 1 reads "1
            // (2405 MHz)" and channel 16 reads "16 (2480 MHz)".
            var items = Enumerable.Range(1, 16).Select(i => new ListEditorItem
            {
                DisplayName = $"{i} ({2400 + (i*5)} MHz)",
                Value = new RadioChannel(i)
            });
            var editor = new ListEditorViewModel<RadioChannel>(editable);
            editor.Items.AddRange(items);
            return editor;
        }
        if (type == typeof(byte))
        {
            return new TextBoxEditorViewModel<byte>(editable);
        }
        if (type == typeof(ushort))
        {
            return new TextBoxEditorViewModel<ushort>(editable);
        }
        if (type == typeof(uint))
        {
            return new TextBoxEditorViewModel<uint>(editable);
        }
        if (type == typeof(double))
        {
            return new TextBoxEditorViewModel<double>(editable);
        }
        if (type == typeof(long))
        {
            return new TextBoxEditorViewModel<long>(editable);
        }
        if (type == typeof(ulong))
        {
            return new TextBoxEditorViewModel<ulong>(editable);
        }
        if (type == typeof(TimeSpan))
        {
            return new TimeSpanEditorViewModel(editable);
        }
        if (type == typeof(bool))
        {
            return new CheckBoxEditorViewModel(editable);
        }
        if (type == typeof(TypedTimeSpan))
        {
            return new TypedTimeSpanEditorViewModel(editable);
        }
        // Any enum type that is not matched by an earlier branch gets the generic enum editor.
        if (type.IsEnum)
        {
            return new EnumEditorViewModel(editable);
        }

        if (type == typeof(SerialNumber))
        {
            return new TextBoxEditorViewModel<SerialNumber>(editable);
        }

        // Reached for any unmatched type; the exception message carries the type name.
        throw new NotSupportedException(type.ToString());
    }
}
