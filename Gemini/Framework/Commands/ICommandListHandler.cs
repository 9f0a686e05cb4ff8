/*
 * Handler for a list-style command definition: Populate receives the source command with a
 * List<Command> to work on, and Run is awaited for a chosen command.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Gemini.Framework.Commands;

public interface ICommandListHandler<TCommandDefinition> : ICommandListHandler
    where TCommandDefinition : CommandListDefinition
{
    void Populate(Command command, List<Command> commands);

    Task Run(Command command);
}
