using System;

namespace GarviZa.Data.Logic;

/// <summary>
/// A wire from an output to an input. It is only a description until LogicGraph.Connect attaches
/// it to both connectors, so the same object can be disconnected and connected again.
/// </summary>
public class LogicConnection : IConnection
{
    public OutputConnector From { get; }
    public InputConnector To { get; }

    /// <summary>
    /// A connection carries the safeness and the signal of its output.
    /// </summary>
    public Safeness Safeness => From.Safeness;
    public LogicSignal Signal => From.Signal;

    public LogicConnection(OutputConnector from, InputConnector to)
    {
        From = from ?? throw new ArgumentNullException(nameof(from));
        To = to ?? throw new ArgumentNullException(nameof(to));
    }

    /// <summary>
    /// True when the other connection joins the same two connectors; false for null.
    /// </summary>
    public bool IsSameAs(LogicConnection? other) => other != null && From == other.From && To == other.To;
}
