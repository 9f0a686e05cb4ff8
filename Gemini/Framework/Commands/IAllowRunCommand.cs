/*
 * Lets an object answer asynchronously whether a wrapped command handler may run.
 */
using System.Threading.Tasks;

namespace Gemini.Framework.Commands;

public interface IAllowRunCommand
{
    Task<bool> AllowRun(CommandHandlerWrapper command);
}
