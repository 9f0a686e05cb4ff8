/*
 * Defines a global command that erases the logs on the memory module of a USB-connected
 * simplifier. Its handler gets the device, switches it into programming mode, looks up the memory
 * module and asks it to erase. When the device or the module is absent, it shows an error dialog
 * and stops.
 */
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
            /// Erases the logs on the memory module of the simplifier on USB, reached as
            /// ReadLogsV06Command reaches it.
            /// </summary>
            public override async Task Run(Command command)
            {
                var simplifier = await Serial.Devices.GetSimplifier2();
                if (simplifier == null)
                {
                    await _dialogManager.ShowSimplifierNotConnectedError();
                    return;
                }

                try
                {
                    // Programming mode is entered before the memory module is looked up, so the
                    // module query and the erase both run with the device in that mode.
                    await simplifier.EnterProgrammingMode();
                    var memcard = await simplifier.GetMemcardIfInstalled();
                    if (memcard == null)
                    {
                        await _dialogManager.ShowErrorMessage("Memory module not present in simplifier.");
                        return;
                    }

                    await memcard.EraseLogs();
                }
                finally
                {
                    // The finally block disposes the simplifier on every exit past the null check:
                    // after the erase, on the early return when no module is installed, and when a
                    // device call throws.
                    simplifier.Dispose();
                }
            }
        }
    }
}
