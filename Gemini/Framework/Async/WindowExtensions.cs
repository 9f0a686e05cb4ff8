/*
 * Turns the blocking Window.ShowDialog into a Task that completes with the dialog result once the
 * modal window closes.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Util.Exceptions;
using Util.Logging;

namespace Gemini.Framework.Async
{
    public static class WindowExtensions
    {
        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static Task ShowDialogAsync(this Window window)
        {
            if (window == null)
            {
                throw new ArgumentNullException(nameof(window));
            }

            if (window.Dispatcher == null)
            {
                throw new UnexpectedNullException();
            }

            var completion = new TaskCompletionSource<bool?>();

            // BeginInvoke queues the call and returns at once, so the caller gets the task before
            // the dialog opens and can await it.
            window.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    var result = window.ShowDialog();
                    completion.SetResult(result);
                }
                catch (InvalidOperationException ex)
                {
                    // ShowDialog throws InvalidOperationException in cases such as a window that
                    // was already closed. The task then completes with false rather than faulting.
                    Log.Error("Window was closed before it was opened!", ex);
                    completion.SetResult(false);
                }
            }));

            return completion.Task;
        }
    }
}
