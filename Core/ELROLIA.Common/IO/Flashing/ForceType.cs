/*
 * Force choices where zero is Unspecified, kept distinct from Auto at 1.
 */
namespace ELROLIA.Common.IO.Flashing;

public enum ForceType
{
    Unspecified = 0,
    Auto = 1,
    Force = 2,
    Skip = 3,
}
