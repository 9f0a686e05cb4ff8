/*
 * Records a connection that could not be made: both blocks, their connector IDs and the
 * ConnectError. It is built either from explicit parts, where both blocks must be non-null, or
 * from an existing LogicConnection.
 */
using GarviZa.Data.Logic;

namespace GarviZa.Data.Serialization.Logic;

public class FailedConnection
{
    public LogicBlock From { get; }
    public LogicBlock To { get; }
    public int FromId { get; }
    public int ToId { get; }
    public ConnectError Error { get; }

    public FailedConnection(LogicBlock from, LogicBlock to,
        int fromId, int toId,
        ConnectError error)
    {
        From = from ?? throw new ArgumentNullException(nameof(from));
        To   = to   ?? throw new ArgumentNullException(nameof(to));
        FromId = fromId;
        ToId   = toId;
        Error  = error;
    }
    
    public FailedConnection(LogicConnection connection, ConnectError error)
    {
        // Only the connection itself is null-checked; its From and To ends are read directly.
        _ = connection ?? throw new ArgumentNullException(nameof(connection));
        
        From = connection.From.Block;
        To = connection.To.Block;
        
        FromId = connection.From.ID;
        ToId   = connection.To.ID;
        Error  = error;
    }

    /// <summary>
    /// Each end prints as its block's runtime type name joined to the connector ID, so IDs 2 and 0
    /// give Type.2 -&gt; Type.0: Error.
    /// </summary>
    public override string ToString() =>
        $"{From.GetType().Name}.{FromId} -> {To.GetType().Name}.{ToId}: {Error}";
}
