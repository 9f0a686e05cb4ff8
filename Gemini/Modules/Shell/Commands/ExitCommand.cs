/*
 * Defines the File.Exit command, with resource text, tooltip, close icon and the Alt+F4 gesture,
 * plus a global handler that closes the application's main window.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Gemini.Framework.Commands;
using Util;

namespace Gemini.Modules.Shell.Commands
{
    public class ExitCommand : CommandDefinition
    {
        public override string Name => "File.Exit";

        public override string Text => Properties.Resources.Command_FileExit_Text;

        public override string ToolTip => Properties.Resources.Command_FileExit_ToolTip;

        public override string Icon => Icons.Close;

        public override KeyGesture Gesture => new KeyGesture(Key.F4, ModifierKeys.Alt);

        public class Handler : GlobalCommandHandler<ExitCommand>
        {
            public override Task Run(Command command)
            {
                // With no main window, the null-conditional call does nothing, and the returned
                // task is already complete either way.
                Application.Current.MainWindow?.Close();
                return Task.CompletedTask;
            }
        }
    }
}
