using System;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace Util
{
    public static class TaskExtensions
    {
        /// <summary>
        /// safely await a task that may throw exceptions. Cancellation is ignored;
        /// exceptions the handler does not handle are rethrown
        /// </summary>
        /// <param name="task"></param>
        /// <param name="handler"></param>
        public static async void FireAndForgetSafeAsync(this Task task, IExceptionHandler? handler = null)
        {
            if (task == null) throw new ArgumentNullException(nameof(task));

            try
            {
                await task;
            }
            catch (Exception e)
            {
                // Only TaskCanceledException is ignored; other cancellation exceptions reach the
                // handler.
                if (e is TaskCanceledException) return;

                // Throw keeps the original stack trace; from this async void method the exception
                // goes to the synchronization context.
                if (handler is null) ExceptionDispatchInfo.Capture(e).Throw();

                var result = await handler!.HandleExceptionAsync(e);
                if (!result.Handled) ExceptionDispatchInfo.Capture(e).Throw();
            }
        }
    }

    public class ExceptionHandleResult
    {
        public bool Handled { get; }

        public ExceptionHandleResult(bool handled)
        {
            Handled = handled;
        }
    }
}
