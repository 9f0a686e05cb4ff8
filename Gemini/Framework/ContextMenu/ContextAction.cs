/*
 * Builds a named context-menu entry around an ICommand, either taking a ready command or wrapping
 * a delegate: an async Func<Task> becomes an AsyncCommand and a plain Action becomes a
 * RelayCommand, each with an optional can-execute predicate. FromCommand builds an entry from a
 * registered command type. Name and Action are fixed at construction; only Icon can change later
 * and raise PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Async;
using Gemini.Framework.Commands;

namespace Gemini.Framework.ContextMenu
{
	public class ContextAction : PropertyChangedBase
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly string _name;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ICommand _command;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _icon;

		public string Name
		{
			get => _name ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Gemini.Framework.ContextMenu.ContextAction::Name()' is null.");
		}

		public ICommand Action
		{
			get => _command ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Windows.Input.ICommand Gemini.Framework.ContextMenu.ContextAction::Action()' is null.");
		}

		public string Icon
		{
			get => _icon;
			set
			{
				if (string.Equals(_icon, value, StringComparison.Ordinal)) return;
				_icon = value;
				OnPropertyChanged(new PropertyChangedEventArgs(nameof(Icon)));
			}
		}

		public ContextAction(string name, ICommand command, string icon = null)
		{
			if (name == null ) throw new ArgumentNullException("name", "[NullGuard] name is null.");
			if (command == null ) throw new ArgumentNullException("command", "[NullGuard] command is null.");
			_name = name;
			_command = command;
			// Goes through the setter, so a null icon is stored as null and no notification fires,
			// since the field already equals null.
			Icon = icon;
		}

		public ContextAction(string name, Func<Task> action, Func<bool> predicate = null, string icon = null)
		{
			if (name == null ) throw new ArgumentNullException("name", "[NullGuard] name is null.");
			if (action == null ) throw new ArgumentNullException("action", "[NullGuard] action is null.");
			_name = name;
			// A null predicate is passed on as is; the third argument is fixed to null.
			_command = new AsyncCommand(action, predicate, null);
			Icon = icon;
		}

		public ContextAction(string name, Action action, Func<bool> predicate = null, string icon = null)
		{
			if (name == null ) throw new ArgumentNullException("name", "[NullGuard] name is null.");
			if (action == null ) throw new ArgumentNullException("action", "[NullGuard] action is null.");
			_name = name;
			_command = new RelayCommand(action, predicate);
			Icon = icon;
		}

		public static ContextAction FromCommand<TCommand>()
		{
			// Needs the IoC container to be set up before this call. Whatever GetTargetableCommand
			// returns is used both as the command and as the source of the label.
			var commandService = IoC.Get<ICommandService>();
			var targetableCommand = commandService.GetTargetableCommand(typeof(TCommand));
			// The text and icon are read once here, so later changes to the command's Text do not
			// rename this entry.
			return new ContextAction(
				targetableCommand.Command.Text,
				targetableCommand,
				targetableCommand.Command.Icon);
		}
	}
}
