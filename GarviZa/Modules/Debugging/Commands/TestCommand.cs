/*
 * Debug command whose handler opens UpdateAvailableDialog for a fixed version 2.0.38. If that
 * dialog was accepted, it then shows an "OK!" info message.
 */
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using GarviZa.Modules.AutomaticUpdate;
using Util;
using CM = Caliburn.Micro;

namespace GarviZa.Modules.Debugging.Commands
{
    public class TestCommand: CommandDefinition
    {
        public override string Name => "AAAAAAAAAAAAAAA";

        public class Handler: GlobalCommandHandler<TestCommand>
        {
            public override async Task Run(Command command)
            {
                var dialogManager = CM.IoC.Get<Gemini.Framework.Dialogs.IDialogManager>();

                var dialog = new UpdateAvailableDialog(new SemanticVersion("2.0.38"));
                await dialogManager.ShowDialogAsync(dialog);
                // ClickedButton is null when the dialog closes without a button, and "== true"
                // treats that as not accepted.
                if (dialog.ClickedButton?.IsAccept == true)
                    await dialogManager.ShowInfoMessage("OK!");
            }
        }
    }
}
