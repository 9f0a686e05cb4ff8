namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// This choice sets both where memory sources live and how a node failure spreads to other nodes.
/// </summary>
public enum MemorySourceStorage
{
    /// <summary>
    /// Each node has its own set of redundant memory sources.
    /// </summary>
    Local,

    /// <summary>
    /// All memory sources can be accessed and edited from any node in the project
    /// </summary>
    GlobalSafe,

    /// <summary>
    /// Each node has its own set of non-redundant global memory sources,
    /// which can be read and edited by any node in the project.
    /// Caution: If one node fails, all others are disconnected from the network as well.
    /// </summary>
    GlobalNonSafe,
}
