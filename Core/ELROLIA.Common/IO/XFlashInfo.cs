namespace ELROLIA.Common.IO;

/// <summary>
/// Where the memory card's QLog ring stands: the sector being written and the oldest log sector.
/// </summary>
public class XFlashInfo
{
    public int CurrentQLogSector { get; init; }
    public int FirstLogSector { get; init; }
}
