/*
 * Replaces Caliburn.Micro's action invocation so that view-model action methods may return a Task.
 * Hook must be called at startup to install InvokeAction. The invoked method's return value is
 * reshaped step by step: a Task becomes a TaskResult, a single IResult becomes a one-element
 * array, an enumerable becomes its enumerator, and an IResult enumerator runs as a coroutine. Any
 * other return value, including null, is ignored.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Caliburn.Micro;
using Util;

namespace Gemini.Framework.Caliburn
{
    public static class AsyncAwaitActionMessageSupport
    {
        public static void Hook()
        {
            ActionMessage.InvokeAction = InvokeAction;
        }

        private static void InvokeAction(ActionExecutionContext context)
        {
            // MessageBinder resolves the arguments from the message's bound parameters to match
            // the method signature.
            var parameters = MessageBinder.DetermineParameters(context, context.Method.GetParameters());
            var result = context.Method.Invoke(context.Target, parameters);

            // The checks cascade, each feeding the next, so a returned Task ends up as a one-step
            // coroutine.
            if (result is Task task)
            {
                result = new TaskResult(task);
            }

            if (result is IResult resultInstance)
            {
                result = new[] { resultInstance };
            }

            if (result is IEnumerable<IResult> resultEnumerable)
            {
                result = resultEnumerable.GetEnumerator();
            }

            if (result is IEnumerator<IResult> enumerator)
            {
                Coroutine.BeginExecute(enumerator, new CoroutineExecutionContext
                {
                    Source = context.Source,
                    View = context.View,
                    Target = context.Target
                });
            }
        }

        /// <summary>
        /// Adapts a Task to IResult: Execute awaits the task in the background and raises Completed
        /// afterwards.
        /// </summary>
        private class TaskResult : IResult
        {
            private readonly Task _task;

            public TaskResult(Task task)
            {
                _task = task;
            }

            public event EventHandler<ResultCompletionEventArgs> Completed;

            public void Execute(CoroutineExecutionContext context)
            {
                RunTask(_task).FireAndForgetSafeAsync(IoC.Get<IExceptionHandler>());
            }

            private async Task RunTask(Task t)
            {
                // If the task faults or is cancelled, the await throws. Completed is then not
                // raised, and the exception goes to the IExceptionHandler resolved from IoC.
                await t;
                Completed?.Invoke(this, new ResultCompletionEventArgs
                {
                    Error = t.Exception,
                    WasCancelled = t.IsCanceled
                });
            }
        }
    }
}
