using System.Threading.Tasks;

namespace Gemini.Framework.Commands
{
    /// <summary>
    /// Lets an implementer veto a command before it runs. The check is asynchronous so it can await
    /// work.
    /// </summary>
    public interface IAllowRunCommand
    {
        /// <summary>
        /// Called to determine if a command can be run.
        /// </summary>
        /// <param name="command">The command wrapper.</param>
        /// <returns>True if the command can be run.</returns>
        Task<bool> AllowRun(CommandHandlerWrapper command);
    }
}
