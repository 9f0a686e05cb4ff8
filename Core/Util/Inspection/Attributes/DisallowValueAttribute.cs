/*
 * Rejects any integer equal to one of a fixed set of forbidden values, returning a message that
 * the validation pass collects.
 */
using System.Linq;
using System;

namespace Util.Inspection.Attributes;

public class DisallowValueAttribute : ValueValidatorAttribute, IValueValidator<int> {
    private readonly int[] _values;

    public DisallowValueAttribute(params int[] values) {
        if (values == null)
        {
            throw new ArgumentNullException(nameof (values), "[NullGuard] values is null.");
        }
        // Copies the arguments so later edits to the caller's array cannot change the set; an
        // empty set throws.
        _values = values.ToArray();
        if (!_values.Any())
            throw new ArgumentException();
    }

    public string? Validate(int value) {
        foreach (int num in _values)
        {
            if (num == value)
                return "Invalid value.";
        }
        return null;
    }
}
