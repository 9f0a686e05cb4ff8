/*
 * View model for one button on the project overview: a command plus optional header text and icon.
 * Built from a command type, it takes text and icon from that command's definition in the
 * ICommandService and wraps it as a targetable command; built from an ICommand, Header and Icon
 * stay null until a caller sets them. Both setters raise PropertyChanged only on an ordinal
 * change.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Commands;
using JetBrains.Annotations;
using NullGuard;

namespace GarviZa.Modules.ProjectManager.Documents
{
    /// <summary>
    /// A button in the <see cref="ProjectOverviewDocumentView"/>.
    /// </summary>
    public class ProjectOverviewButtonViewModel : PropertyChangedBase
    {
        [NotNull]
        private readonly ICommand _command;

        [CanBeNull]
        private string _header;
        
        [CanBeNull]
        private string _icon;

        [NotNull]
        public ICommand Command => _command;

        [CanBeNull]
        public string Header
        {
            get => _header;
            set
            {
                if (string.Equals(_header, value, StringComparison.Ordinal))
                {
                    return;
                }

                _header = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Header)));
            }
        }

        [CanBeNull]
        public string Icon
        {
            get => _icon;
            set
            {
                if (string.Equals(_icon, value, StringComparison.Ordinal))
                {
                    return;
                }

                _icon = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Icon)));
            }
        }
        
        public ProjectOverviewButtonViewModel([NotNull] Type commandType)
        {
            if (commandType == null)
            {
                throw new ArgumentNullException(nameof(commandType));
            }

            ICommandService commandService = IoC.Get<ICommandService>();
            Command command = commandService.GetCommand(commandType);

            _command = commandService.GetTargetableCommand(command);
            // Assigning through the properties raises PropertyChanged, but nothing can be
            // subscribed yet while the constructor runs.
            Header = command.Text;
            Icon = command.Icon;
        }
        
        public ProjectOverviewButtonViewModel([NotNull] ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }
            // No lookup happens here, so the command is used exactly as passed.
            _command = command;
        }
    }
}
