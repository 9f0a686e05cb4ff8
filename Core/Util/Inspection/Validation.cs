/*
 * Yields one message per failing validator attribute across an object's component-model
 * properties. It skips properties whose show-if condition fails, those marked ignored, and those
 * with no validators. Validate checks for null at call time, and the iterator does the rest lazily
 * as the result is enumerated.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System;
using Util.Inspection.Attributes;

namespace Util.Inspection;

public static class Validation {
    public static IEnumerable<string> Validate(object obj) {
        if (obj == null) {
            throw new ArgumentNullException(nameof (obj), "[NullGuard] obj is null.");
        }
        return ValidateProperties(obj);
    }

    private static IEnumerable<string> ValidateProperties(object obj) {
        PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(obj);
        foreach (System.ComponentModel.PropertyDescriptor propertyDescriptor in properties)
        {
            if (propertyDescriptor == null) continue;

            // if [InspectorShowIf] is present, skip if comparison fails
            var inspShowIfAttribute = propertyDescriptor.Attributes.OfType<InspectorShowIfAttribute>().FirstOrDefault();
            if (inspShowIfAttribute is not null) {
                // Finds the controlling property by name; if it is missing or its value is null,
                // the property is still validated.
                object? controllingValue = properties.Find(inspShowIfAttribute.PropertyName, false)?.GetValue(obj);
                // An array IfValue lists allowed values, so with {1, 2} the property is kept when
                // the controlling value is 2 and skipped when it is 3.
                if (controllingValue is not null && (inspShowIfAttribute.IfValue is Array allowedValues
                        ? !allowedValues.Cast<object?>().Contains(controllingValue)
                        : !controllingValue.Equals(inspShowIfAttribute.IfValue))) continue;
            }
            if (propertyDescriptor.Attributes.OfType<InspectorIgnoreAttribute>().FirstOrDefault() is not null)
                continue;
            List<IValueValidator> list = propertyDescriptor.Attributes.OfType<IValueValidator>().ToList();
            if (!list.Any())
                continue;
            object val = propertyDescriptor.GetValue(obj)!;
            foreach (IValueValidator valueValidator in list)
            {
                string? err = valueValidator.Validate(val);
                // all error messages are propegated despite multiple attributes
                if (string.IsNullOrWhiteSpace(err)) continue;
                yield return err;
            }
        }
    }
}
