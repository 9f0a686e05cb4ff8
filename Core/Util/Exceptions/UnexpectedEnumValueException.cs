using System;

namespace Util.Exceptions;

/// <summary>
/// An enum value that the code does not handle, or that the enum does not define.
/// </summary>
public class UnexpectedEnumValueException : Exception
{
    public UnexpectedEnumValueException(Type enumType, object value)
        : base($"Unexpected value '{value}' of enum {enumType.Name}.") { }
}
