/*
 * Abstract base for property attributes that choose an inspector editor.
 */
using System;

namespace Util.Inspection.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public abstract class InspectorEditorAttribute : Attribute;
