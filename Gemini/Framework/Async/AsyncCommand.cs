/*
 * Wraps an async delegate as a WPF ICommand that refuses to start again while an earlier run is
 * still awaiting. ExecuteAsync checks CanExecute, sets the running flag for the whole await,
 * clears it in finally even if the delegate throws, then raises CanExecuteChanged so bound
 * controls re-query. The ICommand entry point starts ExecuteAsync without awaiting it and hands
 * ExceptionHandler to FireAndForgetSafeAsync.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Util;

namespace Gemini.Framework.Async
{
    public class AsyncCommand : IAsyncCommand
    {
        private bool _isExecuting;
        private readonly Func<Task> _execute;
        private readonly Func<bool> _canExecute;

        public event EventHandler CanExecuteChanged;

        public IExceptionHandler ExceptionHandler { get; }

        public AsyncCommand(Func<Task> execute, IExceptionHandler exceptionHandler = null)
        {
            if (execute == null)
            {
                throw new ArgumentNullException(nameof(execute));
            }

            _execute = execute;
            _canExecute = () => true;
            ExceptionHandler = exceptionHandler;
        }


        public AsyncCommand(Func<Task> execute, Func<bool> canExecute, IExceptionHandler exceptionHandler = null)
        {
            if (execute == null)
            {
                throw new ArgumentNullException(nameof(execute));
            }

            _execute = execute;
            _canExecute = canExecute;
            ExceptionHandler = exceptionHandler;

            // Only this constructor subscribes to CommandManager.RequerySuggested, so a custom
            // predicate is re-evaluated whenever WPF suggests a requery.
            CommandManager.RequerySuggested += (sender, args) => RaiseCanExecuteChanged();
        }

        public bool CanExecute()
        {
            // A null predicate counts as true; while a run is in progress the result is false
            // whatever the predicate says.
            return !_isExecuting && (_canExecute?.Invoke() ?? true);
        }

        public async Task ExecuteAsync()
        {
            if (CanExecute())
            {
                try
                {
                    _isExecuting = true;
                    await _execute();
                }
                finally
                {
                    _isExecuting = false;
                }
            }

            // Raised after the flag is cleared, and also when the run was refused, so listeners
            // see the current enabled state.
            RaiseCanExecuteChanged();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        #region ICommand Members

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute();
        }

        void ICommand.Execute(object parameter)
        {
            ExecuteAsync().FireAndForgetSafeAsync(ExceptionHandler);
        }

        #endregion
    }
}
