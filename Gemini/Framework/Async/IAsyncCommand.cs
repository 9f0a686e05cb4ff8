/*
 * Extends ICommand with an awaitable ExecuteAsync and a CanExecute check, either parameterless or
 * taking a contravariant T parameter.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace Gemini.Framework.Async;

public interface IAsyncCommand : ICommand
{
    Task ExecuteAsync();
    bool CanExecute();
}

public interface IAsyncCommand<in T> : ICommand
{
    Task ExecuteAsync(T parameter);
    bool CanExecute(T parameter);
}
