/*
 * Attaches a bit count, a format string and a name offset to a property as inspector editor
 * settings; Format never returns null because both constructors set it.
 */
using System;

namespace Util.Inspection.Attributes;

public class InspectorBitFieldEditorAttribute : InspectorEditorAttribute {
    private readonly string? _format;
    public int NumBits { get; }
    public string Format => _format ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Inspection.Attributes.InspectorBitFieldEditorAttribute::Format()' is null.");
    public int NameOffset { get; }

    /// <summary>
    /// The short form uses the format "{0}" and leaves NameOffset at zero.
    /// </summary>
    public InspectorBitFieldEditorAttribute(int numBits) {
        NumBits = numBits;
        _format = "{0}";
    }

    public InspectorBitFieldEditorAttribute(int numBits, string format, int nameOffset) {
        if (format == null) {
            throw new ArgumentNullException(nameof (format), "[NullGuard] format is null.");
        }
        NumBits = numBits;
        _format = format;
        NameOffset = nameOffset;
    }
}
