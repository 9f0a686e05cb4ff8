/*
 * Ties a handler to one command definition type, with a synchronous Update and an awaitable Run,
 * both given the Command.
 */
using System.Threading.Tasks;

namespace Gemini.Framework.Commands;

public interface ICommandHandler<TCommandDefinition> : ICommandHandler
    where TCommandDefinition : CommandDefinition
{
    Task Run(Command command);

    void Update(Command command);
}
