/*
 * Release channels numbered 0 to 4, with None as the default zero value.
 */
namespace GarviZa.Data;

public enum ReleaseChannel
{
    None = 0,
    Standalone = 1,
    Testing = 2,
    ReleaseCandidate = 3,
    Production = 4,
}
