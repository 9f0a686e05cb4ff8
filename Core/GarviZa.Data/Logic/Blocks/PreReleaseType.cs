namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// Each value maps to one suffix letter used in pre-release labels.
/// </summary>
public enum PreReleaseType
{
    /// <summary>
    /// designation: "d" (suffix) 
    /// </summary>
    Drop,
    /// <summary>
    /// designation: "c" (suffix) 
    /// </summary>
    RC,
    /// <summary>
    /// designation # (suffix) - this is always, but here left out, since no one uses this format (yet)
    /// </summary>
    Sharp
};
