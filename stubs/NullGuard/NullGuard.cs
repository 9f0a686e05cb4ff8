// Stand-in for the attributes of NullGuard.Fody, which no registry serves. The code was built with the
// null checks already woven in, so these are inert markers: nothing reads them and no weaving is done.
namespace NullGuard;

[Flags]
public enum ValidationFlags
{
    None = 0,
    Properties = 1,
    Arguments = 2,
    OutValues = 4,
    ReturnValues = 8,
    NonPublic = 16,
    AllPublic = Properties | Arguments | OutValues | ReturnValues,
    All = AllPublic | NonPublic,
    PublicProperties = 64,
    NonEmptyStrings = 128,
}

[AttributeUsage(AttributeTargets.All)]
public sealed class NullGuardAttribute(ValidationFlags flags) : Attribute
{
    public ValidationFlags Flags { get; } = flags;
}

[AttributeUsage(AttributeTargets.All)]
public sealed class AllowNullAttribute : Attribute;

[AttributeUsage(AttributeTargets.All)]
public sealed class ApplyNullabilityAttribute : Attribute;
