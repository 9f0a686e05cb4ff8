using System.Globalization;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Commands;

namespace Gemini.Modules.MainMenu.ViewModels
{
    /// <summary>
    /// Menu entry for one command: text, icon, check and visibility follow the command, and clicking it runs the
    /// command's targetable command (so it reaches the current handler). The gesture is shown beside the text.
    /// </summary>
    public class CommandMenuItemViewModel : StandardMenuItem
    {
        private readonly Command _command;
        private ICommand _targetableCommand;

        /// <summary>
        /// The parent menu is where a list command would add its entries; list commands are not expanded.
        /// </summary>
        public CommandMenuItemViewModel(StandardMenuItem parent, Command command)
        {
            _command = command;
            _command.PropertyChanged += (_, e) => NotifyOfPropertyChange(
                e.PropertyName == nameof(Framework.Commands.Command.Checked) ? nameof(IsChecked)
                : e.PropertyName == nameof(Framework.Commands.Command.Visible) ? nameof(IsVisible)
                : e.PropertyName);
        }

        public override string Text => _command.Text;

        public override string Icon => _command.Icon;

        public override string InputGestureText =>
            _command.CommandDefinition.Gesture?.GetDisplayStringForCulture(CultureInfo.CurrentUICulture) ?? string.Empty;

        public override ICommand Command => _targetableCommand ??= IoC.Get<ICommandService>().GetTargetableCommand(_command);

        public override bool IsChecked => _command.Checked;

        public override bool IsVisible => _command.Visible;
    }
}
