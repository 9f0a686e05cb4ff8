using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Commands;

namespace Gemini.Modules.ToolBars.ViewModels
{
	/// <summary>
	/// Tool bar button for one command: icon, text and tool tip follow the command, and clicking it runs the
	/// command's targetable command (so it reaches the current handler).
	/// </summary>
	public class CommandToolBarItemViewModel : ToolBarItemBase
	{
		private readonly Command _command;
		private ICommand _targetableCommand;

		public CommandToolBarItemViewModel(Command command)
		{
			_command = command;
			_command.PropertyChanged += (_, e) => NotifyOfPropertyChange(e.PropertyName);
		}

		public string Text => _command.Text;

		public string Icon => _command.Icon;

		public string ToolTip => _command.ToolTip ?? _command.Text;

		public ICommand Command => _targetableCommand ??= IoC.Get<ICommandService>().GetTargetableCommand(_command);
	}
}
