/*
 * Debug command that alternates between WinSleep.PreventSleep and WinSleep.AllowSleep on each run.
 * The handler's flag starts true, so the first run prevents sleep and the second allows it again.
 */
using Gemini.Framework.Commands;

namespace GarviZa.Modules.Debugging.Commands;

public class TestPreventSleep : CommandDefinition
{
    public override string Name => "Debug.PreventSleep";

    [CommandHandler]
    public class Handler : GlobalCommandHandler<TestPreventSleep>
    {
        private bool _allowSleep = true;

        public override async Task Run(Command command)
        {
            if (_allowSleep)
                WinSleep.PreventSleep();
            else
                WinSleep.AllowSleep();
            _allowSleep = !_allowSleep;
        }
    }
}
