/*
 * Typed validator whose untyped Validate converts the value with Convert.ChangeType, then calls
 * the typed overload.
 */
using System;

namespace Util.Inspection;

public interface IValueValidator<in TValue> : IValueValidator {
    string? Validate(TValue value);

    string? IValueValidator.Validate(object value) => Validate((TValue)Convert.ChangeType(value, typeof(TValue)));
}
