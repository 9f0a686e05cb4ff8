namespace GarviZa.Modules.OnlineMode;

/// <summary>
/// Source of live signal data for the active online mode.
/// </summary>
public interface IOnlineData
{
    /// <summary>
    /// Raised on each update; passes the data source itself.
    /// </summary>
    event EventHandler<IOnlineData> Tick;

    OnlineModeType Mode { get; }

    /// <summary>
    /// Key = NodeID here on node online
    /// </summary>
    Dictionary<int, OnlineNode> Nodes { get; }

    Task<bool> AskToStop();
}
