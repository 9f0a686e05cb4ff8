/*
 * Finds the handler wrapper for a command definition and asks asynchronously whether that wrapper
 * can execute.
 */
using System.Threading.Tasks;

namespace Gemini.Framework.Commands;

public interface ICommandRouter
{
    CommandHandlerWrapper GetCommandHandler(CommandDefinition commandDefinition);
    Task<bool> CanExecute(CommandHandlerWrapper commandHandlerWrapper);
}
