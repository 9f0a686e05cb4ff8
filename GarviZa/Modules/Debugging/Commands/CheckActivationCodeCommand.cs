/*
 * A global debug command whose handler, when run, hands the activation info held in the current
 * application state to the service's CheckActivation and returns the task it produces. Both
 * dependencies are injected into the handler and rejected if null, so Run can use them without
 * further checks.
 */
using System;
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using GarviZa.Modules.AppState;
using GarviZa.Services;

namespace GarviZa.Modules.Debugging.Commands
{
    [CommandHandler]
    public class CheckActivationCodeCommand : CommandDefinition
    {
        public override string Name => "Debug.CheckActivationCode" ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String GarviZa.Modules.Debugging.Commands.CheckActivationCodeCommand::Name()' is null.");

        public class Handler : GlobalCommandHandler<CheckActivationCodeCommand>
        {
            private readonly ISmapiService _smapi;
            private readonly GarviZa.Modules.AppState.IAppState _appState;

            public Handler(ISmapiService smapi, GarviZa.Modules.AppState.IAppState appState)
            {
                if (smapi is null)
                {
                    throw new ArgumentNullException(nameof(smapi), "[NullGuard] smapi is null.");
                }

                if (appState is null)
                {
                    throw new ArgumentNullException(nameof(appState), "[NullGuard] appState is null.");
                }

                _smapi = smapi;
                _appState = appState;
            }

            /// <summary>
            /// The activation info is read at run time, not captured at construction, so the check
            /// uses whatever state is current then. The service's task is returned unawaited, so
            /// its completion and any exception reach the caller, and a null task raises
            /// InvalidOperationException.
            /// </summary>
            public override Task Run(Command command)
            {
                if (command is null)
                {
                    throw new ArgumentNullException(nameof(command), "[NullGuard] command is null.");
                }

                return _smapi.CheckActivation(_appState.State.ActivationInfo) ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task GarviZa.Modules.Debugging.Commands.CheckActivationCodeCommand/Handler::Run(Gemini.Framework.Commands.Command)' is null.");
            }
        }
    }
}
