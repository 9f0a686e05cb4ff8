/*
 * Undoable swap of one set of graph connections for another: Execute disconnects the old
 * connections and connects the new ones, and Undo does the reverse. Inputs are copied into lists
 * at construction, so later changes to the caller's sequences do not affect the action.
 */
using System.Collections.Generic;
using System.Linq;
using Gemini.Modules.UndoRedo;
using NullGuard;
using GarviZa.Data.Logic;
using System.Diagnostics.CodeAnalysis;

namespace GarviZa.Modules.LogicEditor.UndoableActions;

public class RemoveCreateConnectionsAction : IUndoableAction
{
    private readonly LogicGraph _graph;
    private readonly List<LogicConnection> _oldConnections;
    private readonly List<LogicConnection> _newConnections;

    /// <summary>
    /// True whenever either list has items, even if both hold the same connections.
    /// </summary>
    public bool AnyChanges => _oldConnections.Any() || _newConnections.Any();

    public RemoveCreateConnectionsAction([DisallowNull] LogicGraph graph, IEnumerable<LogicConnection> oldConnections, IEnumerable<LogicConnection> newConnections)
    {
        _graph = graph;
        _oldConnections = oldConnections.ToList();
        _newConnections = newConnections.ToList();
    }

    public void Execute()
    {
        AddRemove(_oldConnections, _newConnections);
    }

    public void Undo()
    {
        AddRemove(_newConnections, _oldConnections);
    }

    private void AddRemove(
        [DisallowNull] IEnumerable<LogicConnection> connectionsToRemove,
        [DisallowNull] IEnumerable<LogicConnection> connectionsToAdd)
    {
        // Notifications are paused for the batch and raised once at the end; removals always run
        // before additions, in both directions.
        _graph.IsNotifyingLogicChanged = false;

        foreach (var connection in connectionsToRemove)
        {
            _graph.Disconnect(connection);
        }

        foreach (var connection in connectionsToAdd)
        {
            _graph.Connect(connection);
        }

        _graph.IsNotifyingLogicChanged = true;
        _graph.RaiseLogicChanged();
    }
}
