/*
 * Wraps a named command for a context menu, with a fixed name and ICommand and an Icon that raises
 * change notification. The constructors differ only in where the command comes from: an ICommand
 * used as given, an async delegate wrapped in AsyncCommand, or a synchronous delegate wrapped in
 * RelayCommand. FromCommand builds one from a registered command type.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Async;
using Gemini.Framework.Commands;
using NullGuard;

namespace Gemini.Framework.ContextMenu
{
    [NullGuard(ValidationFlags.AllPublic)]
    public class ContextAction : PropertyChangedBase 
    {
        private readonly string _name;
        private readonly ICommand _command;
        private string _icon;

        public string Name => _name;
        public ICommand Action => _command;

        [AllowNull]
        public string Icon
        {
            get { return _icon; }
            set
            {
                // An equal icon returns early, so bindings get no redundant change notification.
                if (string.Equals(_icon, value))
                    return;

                _icon = value;
                NotifyOfPropertyChange(() => Icon);
            }
        }

        public ContextAction(string name, ICommand command, string icon = null)
        {
            _name = name;
            _command = command;

            Icon = icon;
        }
        
        public ContextAction(string name, Func<Task> action, Func<bool> predicate = null, string icon = null)
        {
            _name = name;
            _command = new AsyncCommand(action, predicate);

            Icon = icon;
        }

        public ContextAction(string name, Action action, Func<bool> predicate = null, string icon = null)
        {
            _name = name;
            _command = new RelayCommand(action, predicate);

            Icon = icon;
        }

        /// <summary>
        /// Resolves the command service through the IoC container, so a configured container is
        /// required; the targetable command becomes the action, and its command definition supplies
        /// the text and icon.
        /// </summary>
        public static ContextAction FromCommand<TCommand>()
        {
            var targetableCommand = IoC.Get<ICommandService>().GetTargetableCommand(typeof(TCommand));
            return new ContextAction(targetableCommand.Command.Text, targetableCommand, targetableCommand.Command.Icon);
        }
    }
}
