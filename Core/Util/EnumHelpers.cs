/*
 * Checks enum values against their declared members and builds the exception used when a value has
 * no declared member.
 */
namespace Util;

public static class EnumHelpers
{
    public static void ThrowIfNotDefined<TEnum>(TEnum e) where TEnum : Enum
    {
        if (IsDefined(e)) return;
        throw UnexpectedEnumException(e);
    }

    public static bool IsDefined<TEnum>(TEnum e) where TEnum : Enum
    {
        // Only exact declared values pass, so a combination of flags with no named member counts
        // as undefined.
        return Enum.IsDefined(typeof(TEnum), e);
    }

    public static Exception UnexpectedEnumException<TEnum>(TEnum theEnumValue) where TEnum : Enum
    {
        return new Exceptions.UnexpectedEnumValueException(typeof(TEnum), theEnumValue)
               ?? throw new InvalidOperationException("Unexpected null result");
    }
}
