using System.Threading.Tasks;
using elrolia.Util.Annotations;

namespace Gemini.Framework.Commands
{
    /// <summary>
    /// The type parameter ties this handler to one command definition type. Update refreshes state
    /// and Run performs the action.
    /// </summary>
    public interface ICommandHandler<TCommandDefinition> : ICommandHandler
        where TCommandDefinition : CommandDefinition
    {
        /// <summary>
        /// Runs the command.
        /// </summary>
        /// <param name="command"></param>
        Task Run([NotNull] Command command);

        /// <summary>
        /// Updates the command state.
        /// </summary>
        /// <param name="command"></param>
        void Update([NotNull] Command command);
    }
}
