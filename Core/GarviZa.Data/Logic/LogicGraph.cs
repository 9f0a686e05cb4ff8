using System;
using System.Collections.Generic;
using System.Linq;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Logic.Events;
using GarviZa.Data.Serialization.Logic;
using Util;

namespace GarviZa.Data.Logic;

/// <summary>
/// The blocks and connections of one logic page. Every change raises its event and then
/// LogicChanged, unless IsNotifyingLogicChanged is off; RaiseLogicChanged sends the one event for
/// a batch of changes.
/// </summary>
public class LogicGraph
{
    private readonly List<LogicBlock> _blocks = [];
    private readonly List<LogicConnection> _connections = [];

    public event EventHandler? LogicChanged;
    public event EventHandler<BlockAddedEventArgs>? BlockAdded;
    public event EventHandler<BlockRemovedEventArgs>? BlockRemoved;
    public event EventHandler<ConnectionAddedEventArgs>? ConnectionAdded;
    public event EventHandler<ConnectionRemovedEventArgs>? ConnectionRemoved;

    public IEnumerable<LogicBlock> Blocks => _blocks.AsReadOnly();
    public IEnumerable<LogicConnection> Connections => _connections.AsReadOnly();

    public bool IsNotifyingLogicChanged { get; set; } = true;

    /// <summary>
    /// The page showing this graph; set by LogicPage.
    /// </summary>
    public LogicPage? Page { get; set; }

    public Node? Node => Page?.Node;
    public Project? Project => Node is { HasProject: true } node ? node.Project : null;

    /// <summary>
    /// 0 for an empty graph. Otherwise each block is hashed together with everything feeding it,
    /// and the sorted block hashes are combined, so the order of the blocks does not matter.
    /// </summary>
    public uint Hash => _blocks.Count == 0
        ? 0
        : (uint)_blocks.Select(b => RecursiveHashBackwards(b, new SafeHashCode(), [], []).ToHashCode())
            .Order()
            .Aggregate(new SafeHashCode(), (hash, blockHash) => hash.Add(blockHash))
            .ToHashCode();

    public void AddBlock(LogicBlock block)
    {
        _blocks.Add(block);
        block.Graph = this;
        foreach (var output in block.AllOutputs)
            PropagateSafenessForward(output);
        BlockAdded?.Invoke(this, new BlockAddedEventArgs(block));
        RaiseLogicChanged();
    }

    /// <summary>
    /// Disconnects the block first if it still has connections.
    /// </summary>
    public void RemoveBlock(LogicBlock block)
    {
        foreach (var connection in block.Connections.ToList())
            Disconnect(connection);
        _blocks.Remove(block);
        block.Graph = null;
        BlockRemoved?.Invoke(this, new BlockRemovedEventArgs(block));
        RaiseLogicChanged();
    }

    /// <summary>
    /// Adds all blocks, then makes the connections; returns the connections that could not be
    /// made.
    /// </summary>
    public IEnumerable<FailedConnection> AddGroup(LogicGroup group)
    {
        foreach (var block in group.Blocks)
            AddBlock(block);
        var failed = new List<FailedConnection>();
        foreach (var connection in group.Connections)
        {
            var error = Connect(connection);
            if (error != ConnectError.NoError)
                failed.Add(new FailedConnection(connection, error));
        }
        return failed;
    }

    public ConnectError Connect(OutputConnector from, InputConnector to) => Connect(new LogicConnection(from, to));

    /// <summary>
    /// Makes the connection unless CanConnect reports an error, which is returned instead.
    /// </summary>
    public ConnectError Connect(LogicConnection connection)
    {
        var error = CanConnect(connection.From, connection.To);
        if (error != ConnectError.NoError) return error;

        connection.From.Connect_Internal(connection);
        connection.To.Connect_Internal(connection);
        _connections.Add(connection);
        PropagateSafenessFrom(connection.To);
        ConnectionAdded?.Invoke(this, new ConnectionAddedEventArgs(connection));
        RaiseLogicChanged();
        return ConnectError.NoError;
    }

    /// <summary>
    /// A null connection (an input without one) is ignored.
    /// </summary>
    public void Disconnect(LogicConnection? connection)
    {
        if (connection == null) return;
        _connections.Remove(connection);

        connection.From.Disconnect_Internal(connection);
        connection.To.Disconnect_Internal(connection);
        PropagateSafenessFrom(connection.To);
        ConnectionRemoved?.Invoke(this, new ConnectionRemovedEventArgs(connection));
        RaiseLogicChanged();
    }

    /// <summary>
    /// Both connectors must be enabled and share a signal type, and the connection must not close
    /// a loop. Safeness is not checked here: validation reports it.
    /// </summary>
    public ConnectError CanConnect(OutputConnector from, InputConnector to)
    {
        if (!to.IsEnabled) return ConnectError.InputDisabled;
        if (!from.IsEnabled) return ConnectError.OutputDisabled;
        if ((from.SignalType & to.RequiredLogicSignalType) == 0) return ConnectError.IncompatibleSignalTypes;
        if (CheckLoop(from, to)) return ConnectError.Loop;
        return ConnectError.NoError;
    }

    /// <summary>
    /// True when the signal of the input would come back to the output's block. A loop through a
    /// LoopGateway is allowed, as the gateway delays its signal by one cycle. Blocks already in
    /// visited are not followed.
    /// </summary>
    public bool CheckLoop(OutputConnector from, InputConnector to, HashSet<LogicBlock>? visited = null)
    {
        if (from.Block is LoopGateway) return false;
        visited ??= [];
        var pending = new Stack<InputConnector>([to]);
        while (pending.TryPop(out var input))
        {
            var block = input.Block;
            if (block is LoopGateway || !visited.Add(block)) continue;
            if (block == from.Block) return true;
            foreach (var output in block.GetOutputsConnectedToInput(input))
                foreach (var connection in output.Connections)
                    pending.Push(connection.To);
        }
        return false;
    }

    /// <summary>
    /// Hashes the block, then for each enabled input its id and, if connected, the source
    /// connector's id and the source block with what feeds it. A block in done is not followed
    /// again, nor one in path, which holds the blocks being followed.
    /// </summary>
    public SafeHashCode RecursiveHashBackwards(LogicBlock block, SafeHashCode hash, List<LogicBlock> done, List<LogicBlock> path)
    {
        hash = block.AddToHash(hash);
        if (done.Contains(block) || path.Contains(block)) return hash;

        path.Add(block);
        foreach (var input in block.EnabledInputs)
        {
            hash = hash.Add(input.ID);
            if (input.Connection is { } connection)
                hash = RecursiveHashBackwards(connection.From.Block, hash.Add(connection.From.ID), done, path);
        }
        path.Remove(block);
        done.Add(block);
        return hash;
    }

    /// <summary>
    /// Recomputes the safeness of the output and of every output downstream of it: each takes its
    /// default, else its block's safeness. They start from safe and are recomputed until nothing
    /// changes, so a loop stays unsafe only while an unsafe signal feeds it.
    /// </summary>
    public void PropagateSafenessForward(OutputConnector output)
    {
        var outputs = new List<OutputConnector>();
        var pending = new Stack<OutputConnector>([output]);
        while (pending.TryPop(out var next))
        {
            if (outputs.Contains(next)) continue;
            outputs.Add(next);
            foreach (var input in next.Connections.Select(c => c.To))
                foreach (var dependent in input.Block.GetOutputsConnectedToInput(input))
                    pending.Push(dependent);
        }

        foreach (var o in outputs)
            o.Safeness = o.DefaultSafeness ?? Safeness.Safe;
        bool changed;
        do
        {
            changed = false;
            foreach (var o in outputs)
            {
                var safeness = o.DefaultSafeness ?? o.Block.Safeness;
                changed |= safeness != o.Safeness;
                o.Safeness = safeness;
            }
        } while (changed);
    }

    private void PropagateSafenessFrom(InputConnector input)
    {
        foreach (var output in input.Block.GetOutputsConnectedToInput(input).ToList())
            PropagateSafenessForward(output);
    }

    public void RaiseLogicChanged()
    {
        if (IsNotifyingLogicChanged)
            LogicChanged?.Invoke(this, EventArgs.Empty);
    }
}
