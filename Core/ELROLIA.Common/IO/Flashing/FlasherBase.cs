using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.CANTunneling;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


namespace ELROLIA.Common.IO.Flashing;

///<summary>
/// Flash nodes.
///</summary>
public abstract class FlasherBase(FlasherOptions options) : BasicReactiveObject
{
    private readonly ILogger<FlasherBase> _logger = Logging.GetLogger<FlasherBase>();

    public FlasherOptions Options { get; } = options;

    ///<summary>Implementors should hook this up so it's an array of all the nodes.</summary>
    public abstract IEnumerable<FlasherNodeBase> GetBindableNodes();
    /// <summary>
    /// Gateways bound for display, in the same way as the nodes above.
    /// </summary>
    public abstract IEnumerable<GatewayFlasherStatus> GetBindableGateways();

    #region Status & progress
    private string _status = "";
    public string Status
    {
        get => _status;
        // Private so that status changes go through SetStatus, which also logs them.
        private set => RaiseAndSetIfChanged(ref _status, value);
    }

    private double _totalProgress = 0;
    public double TotalProgress
    {
        get => _totalProgress;
        set => RaiseAndSetIfChanged(ref _totalProgress, value);
    }
    /// <summary>
    /// Runs the whole flash; the result is a success only if every node result is a success.
    /// </summary>
    public abstract Task<FlasherResult> Flash(CancellationToken ct = default);
    #endregion

    #region Methods
    ///<summary>Shortcut for to set own status and log.</summary>
    protected void SetStatus(string status)
    {
        _logger.LogInformation("New status: {status}", status);
        Status = status;
    }

    ///<summary>
    /// Shortcut for setting the status of all nodes.
    /// 
    /// If custom nodes are provided, only those will be modified.
    /// </summary>
    protected void SetNodesStatus(string newStatus, IEnumerable<FlasherNodeBase>? nodes = null)
    {
        // With no nodes given, every node from GetBindableNodes is updated.
        foreach (var node in nodes ?? GetBindableNodes())
        {
            node.Status = newStatus;
        }
    }
    #endregion
}

public class FlasherResult
{
    /// <summary>
    /// All() is true on an empty list, so a result with no nodes counts as a success.
    /// </summary>
    public bool Success => NodeResults.All(n => n.Success);
    public List<FlasherNodeResult> NodeResults { get; init; } = [];
}

public class FlasherNodeResult(FlasherNodeBase flasherNode)
{
    public FlasherNodeBase FlasherNode { get; } = flasherNode;

    /// <summary>
    /// Read through to the node, so these reflect its state when read, not when the result was
    /// made.
    /// </summary>
    public global::Util.SerialNumber ID => FlasherNode.ID;
    public bool Success => FlasherNode.Success;
    public string Status => FlasherNode.Status;
}
