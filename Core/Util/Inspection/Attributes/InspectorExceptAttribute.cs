/*
 * Tags a property with an array of arbitrary items, kept without copying and read back through
 * ExceptItems.
 */
using System;

namespace Util.Inspection.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class InspectorExceptAttribute : Attribute {
    private readonly object[]? _exceptItems;

    public object[] ExceptItems => _exceptItems ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Object[] Util.Inspection.Attributes.InspectorExceptAttribute::ExceptItems()' is null.");

    /// <summary>
    /// Passing no arguments yields an empty array; only an explicit null array throws.
    /// </summary>
    public InspectorExceptAttribute(params object[] exceptItems) {
        if (exceptItems == null) {
            throw new ArgumentNullException(nameof (exceptItems), "[NullGuard] exceptItems is null.");
        }
        _exceptItems = exceptItems;
    }
}
