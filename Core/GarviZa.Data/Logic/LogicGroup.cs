using System.Collections.Generic;
using System.Linq;

namespace GarviZa.Data.Logic;

/// <summary>
/// Blocks and the connections among them, added to a graph together by LogicGraph.AddGroup.
/// </summary>
public class LogicGroup
{
    public IReadOnlyList<LogicBlock> Blocks { get; }
    public IReadOnlyList<LogicConnection> Connections { get; }

    public LogicGroup(IEnumerable<LogicBlock> blocks, IEnumerable<LogicConnection> connections)
    {
        Blocks = blocks.ToList();
        Connections = connections.ToList();
    }
}
