/*
 * A link that runs from one OutputConnector to one InputConnector.
 */
using GarviZa.Data.Logic.Blocks;

namespace GarviZa.Data.Logic;

public interface IConnection
{
    OutputConnector From { get; }
    InputConnector To { get; }
}
