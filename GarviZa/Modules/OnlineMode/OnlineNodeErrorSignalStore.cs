/*
 * Links one named signal of a logic block to a single error-list entry. Each Update decides
 * whether the error is active, then either adds the entry to the shared error list (opening the
 * list if it is hidden) or removes it. It then asks the block to refresh its online error display.
 * The ErrorViewModel is created once in the constructor, so every add and remove acts on the same
 * instance.
 */
using Caliburn.Micro;
using Gemini.Framework.Tools;
using NullGuard;
using GarviZa.Data.Validation;
using GarviZa.Modules.ErrorList;
using GarviZa.Modules.LogicEditor.ViewModels;
using System;
using System.Collections.Generic;

namespace GarviZa.Modules.OnlineMode
{
    public class OnlineNodeErrorSignalStore
    {
        /// <summary>
        /// Resolved from the IoC container when the store is created, so the container must already
        /// be configured at that point.
        /// </summary>
        [AllowNull]
        private IErrorList _errorList = IoC.Get<IErrorList>();

        private readonly string _signal;
        public string Signal => _signal ?? throw new InvalidOperationException();

        private readonly LogicBlockViewModel _source;

        private readonly OnlineNode.OnlineErrorCallback? _callback;

        private readonly ErrorViewModel _errorItem;
        public ErrorViewModel ErrorItem => _errorItem ?? throw new InvalidOperationException();

        public bool Show { get; private set; }

        public OnlineNodeErrorSignalStore(LogicBlockViewModel source, [AllowNull] string signal,
            [AllowNull] string message,
            ValidationErrorSeverity severity = ValidationErrorSeverity.Warning,
            OnlineNode.OnlineErrorCallback? callback = null)
        {
            // The [AllowNull] markings only disable automatic guards; these explicit checks still
            // reject null for all three arguments.
            if (source == null) throw new ArgumentNullException(nameof(source));
            if (signal == null) throw new ArgumentNullException(nameof(signal));
            if (message == null) throw new ArgumentNullException(nameof(message));

            _signal = signal;
            _source = source;
            _callback = callback;
            _errorItem = new ErrorViewModel(new ErrorItem(severity, message, source));
        }

        public void Update(int value, Dictionary<string, int> signals)
        {
            if (signals == null) throw new ArgumentNullException(nameof(signals));
            // A callback decides from this store, the raw value and the full signal dictionary.
            // Without a callback, any nonzero value shows the error: for example, 0 hides it and 3
            // shows it.
            if (_callback != null)
                Show = _callback(this, value, signals);
            else
                Show = value != 0;
            if (Show)
            {
                _errorList!.Add(ErrorItem);
                if (!_errorList.IsVisible)
                    _errorList.Show();
            }
            else
                _errorList!.Remove(ErrorItem);
            // Runs on every update, whether the error was shown or hidden, so the block always
            // reflects the latest Show.
            _source.UpdateOnlineError(this);
        }
    }
}
