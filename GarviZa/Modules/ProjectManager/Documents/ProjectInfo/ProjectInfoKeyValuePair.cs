/*
 * Key/value string pair with change notification for data binding. Each setter compares ordinally
 * and raises PropertyChanged only when the text actually differs, so assigning null over null or
 * an identical string raises nothing.
 */
using System;
using System.ComponentModel;
using JetBrains.Annotations;
using NullGuard;

namespace GarviZa.Modules.ProjectManager.Documents.ProjectInfo
{
    public class ProjectInfoKeyValuePair : Caliburn.Micro.PropertyChangedBase
    {
        [CanBeNull]
        private string? _key;

        [CanBeNull]
        private string? _value;

        [CanBeNull]
        public string? Key
        {
            get => _key;
            set
            {
                // Ordinal comparison counts case differences as a change, e.g. "Name" to "name"
                // raises the event.
                if (string.Equals(_key, value, StringComparison.Ordinal))
                {
                    return;
                }

                _key = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Key)));
            }
        }

        [CanBeNull]
        public string? Value
        {
            get => _value;
            set
            {
                if (string.Equals(_value, value, StringComparison.Ordinal))
                {
                    return;
                }

                _value = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Value)));
            }
        }
    }
}
