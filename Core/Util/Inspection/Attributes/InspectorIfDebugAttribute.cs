/*
 * Tags a property with an array of arbitrary items, exposed as ExceptItems and stored without
 * copying the caller's array.
 */
using System;

namespace Util.Inspection.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class InspectorIfDebugAttribute : Attribute {
    private readonly object[]? _exceptItems;

    public object[] ExceptItems => _exceptItems ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Object[] Util.Inspection.Attributes.InspectorIfDebugAttribute::ExceptItems()' is null.");

    /// <summary>
    /// No arguments give an empty array; an explicit null array throws.
    /// </summary>
    public InspectorIfDebugAttribute(params object[] exceptItems) {
        if (exceptItems == null) {
            throw new ArgumentNullException(nameof (exceptItems), "[NullGuard] exceptItems is null.");
        }
        _exceptItems = exceptItems;
    }
}
