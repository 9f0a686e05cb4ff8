/*
 * Global command whose handler shows the About dialog. The dialog manager comes through the
 * constructor. The AboutDialog is resolved from the IoC container on each run, so the container
 * supplies its logger, app info and app state.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using System;
using System.Threading.Tasks;
using GarviZa.Modules.Help.About;


namespace GarviZa.Modules.Help.Commands;

public class ShowAboutCommand : CommandDefinition
{
    public override string Name => "Help.ShowAbout";

    public class Handler : GlobalCommandHandler<ShowAboutCommand>
    {
        private readonly IDialogManager _dialogManager;

        public Handler(IDialogManager dialogManager)
        {
            _dialogManager = dialogManager ?? throw new ArgumentNullException(nameof(dialogManager));
        }

        public override Task Run(Command command)
        {
            // ShowDialogAsync's task is returned as is, so the command's task follows the dialog.
            return _dialogManager.ShowDialogAsync(IoC.Get<AboutDialog>());
        }
    }
}
