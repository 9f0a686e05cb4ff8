/*
 * Debug command that asks for a SHA1 hash and writes the path of the matching definition, as
 * returned by IDefsManager, to the console.
 */
using System;
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Serial.Data;
using Util;

namespace GarviZa.Modules.Debugging.Commands
{
    public class GetDefinitionCommand : CommandDefinition
    {
        public override string Name => "Get definition";

        public class Handler : GlobalCommandHandler<GetDefinitionCommand>
        {
            private readonly IDialogManager _dialogManager;
            private readonly IDefsManager _defsManager;

            public Handler(IDialogManager dialogManager, IDefsManager defsManager)
            {
                _dialogManager = dialogManager;
                _defsManager = defsManager;
            }
            
            public override async Task Run(Command command)
            {
                // The validator accepts only 40-character input, which is the length of a SHA1
                // digest written in hexadecimal; the characters themselves are not checked here.
                InputDialog inputDialog =
                    new InputDialog("Enter SHA1:", "", s => s.Length == 40);

                InputDialogResult result = await _dialogManager.ShowResultDialogAsync(inputDialog);

                // Cancelling the dialog ends the command without a lookup.
                if (result.UserAccepted)
                {
                    Sha1 sha = new Sha1(result.Result);
                    Console.WriteLine(await _defsManager.GetPathToDefinition(sha));
                }
            }
        }
    }
}
