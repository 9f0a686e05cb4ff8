/*
 * Empty base for validator attributes; subclasses inherit its property-only usage.
 */
using System;

namespace Util.Inspection.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class ValueValidatorAttribute : Attribute
{
}
