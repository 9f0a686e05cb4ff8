/*
 * Looks up the handler wrapper for a command definition, which may be null, and asynchronously
 * decides whether a wrapped handler may execute.
 */
using System.Threading.Tasks;
using elrolia.Util.Annotations;

namespace Gemini.Framework.Commands
{
    public interface ICommandRouter
    {
        /// <summary>
        /// Gets a <see cref="CommandHandlerWrapper"/>
        /// </summary>
        /// <param name="commandDefinition"></param>
        /// <returns></returns>
        [CanBeNull]
        CommandHandlerWrapper GetCommandHandler([NotNull] CommandDefinition commandDefinition);

        Task<bool> CanExecute(CommandHandlerWrapper commandHandlerWrapper);
    }
}
