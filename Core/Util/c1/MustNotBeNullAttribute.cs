using System;

namespace Util.c1;

/// <summary>
/// Marks a parameter or property that must never hold null. A marker only; nothing reads it.
/// </summary>
[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
public sealed class MustNotBeNullAttribute : Attribute;
