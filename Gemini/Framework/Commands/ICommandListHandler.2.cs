using System.Collections.Generic;
using System.Threading.Tasks;
using elrolia.Util.Annotations;

namespace Gemini.Framework.Commands
{
    /// <summary>
    /// Expands one list definition into several commands. Populate appends to the supplied empty
    /// list instead of returning a new list, and Run executes a command.
    /// </summary>
    public interface ICommandListHandler<TCommandDefinition> : ICommandListHandler
        where TCommandDefinition : CommandListDefinition
    {
        /// <summary>
        /// Populates the list with commands handled by this instance.
        /// </summary>
        /// <param name="command">The command triggering the population.</param>
        /// <param name="commands">The list of <see cref="Command"/> instances to be populated. It is guaranteed to
        /// not be null and to be empty.</param>
        void Populate([NotNull] Command command, [NotNull] List<Command> commands);

        /// <summary>
        /// Runs the command.
        /// </summary>
        /// <param name="command"></param>
        Task Run([NotNull] Command command);
    }
}
