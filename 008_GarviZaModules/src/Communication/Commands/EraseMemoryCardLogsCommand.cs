using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;

namespace GarviZa.Modules.Communication.Commands
{
    public class EraseMemoryCardLogsCommand : CommandDefinition
    {
        public override string Name => "Debug.EraseMemoryCardLogs";

        public class Handler : GlobalCommandHandler<EraseMemoryCardLogsCommand>
        {
            private readonly IDialogManager _dialogManager;

            public Handler(IDialogManager dialogManager)
            {
                _dialogManager = dialogManager;
            }

            /// <summary>
            /// Does nothing yet: the command finishes at once without touching the device or the
            /// dialog manager.
            /// </summary>
            public override async Task Run(Command command)
            {
            }
        }
    }
}
