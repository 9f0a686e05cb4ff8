/*
 * Marks a property that the validation pass skips entirely.
 */
using System;

namespace Util.Inspection.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class InspectorIgnoreAttribute : Attribute;
