using System;

namespace Util;

/// <summary>
/// Implementation of <see cref="ArrayWrapper{T}"/> that can be used in situations where the underlying element type is
/// not known and cannot be expressed as a C# type when building this class.
/// </summary>
public abstract class ArrayWrapperPreGeneric : StructWrapper
{
    public abstract int ArrayLength { get; }

    /// <summary>
    /// Sets the element at index from an untyped value, for callers that cannot name the element
    /// type.
    /// </summary>
    public abstract void SetValue(object? value, int index);

    protected ArrayWrapperPreGeneric(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
}
