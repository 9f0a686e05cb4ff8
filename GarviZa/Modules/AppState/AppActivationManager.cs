/*
 * Checks at startup whether the app is activated with the server and, when needed, asks the user
 * for their details through a dialog. OnStartup first pings the server and stops there, without
 * saving, if the server cannot be reached. A zero activation code, or any server reply other than
 * Activated, opens the entry dialog. An Activated reply records the time of the check. The shared
 * app state is saved at the end of every path past the ping, including after a logged exception.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using Gemini;
using Gemini.Framework.Dialogs;
using Gemini.Modules.MainWindow;
using Protos.GarviZa;
using Protos.GarviZaWebApi;
using GarviZa.Services;
using Util.Logging;

namespace GarviZa.Modules.AppState
{
    /// <summary>
    /// Loads state, ensures user validation, etc
    /// </summary>
    public class AppActivationManager : IAppActivationManager, IStartupTask
    {
        private readonly IAppState _appState;
        private readonly IDialogManager _dialogManager;
        private readonly ISmapiService _smapiService;
        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType);

        public AppActivationManager(IAppState appState, IDialogManager dialogManager, ISmapiService smapiService)
        {
            _appState = appState;
            // Creates ActivationInfo when the loaded state lacks it, so it is non-null right after
            // construction.
            _appState.State.ActivationInfo ??= new ActivationInfo_DTO();
            _dialogManager = dialogManager;
            _smapiService = smapiService;
        }

        public async Task OnStartup(string[] args, IProgress<string> progress)
        {
            if (!await _smapiService.Ping())
            {
                Log.Error($"Failed to connect to server!", nameof(OnStartup));
                return;
            }


            var activationInfo = _appState.State.ActivationInfo 
                ??= new ActivationInfo_DTO();

            if (activationInfo.ActivationCode == 0)
            {
                // when never actived, prompt for user info and activate
                await this.UserEnterInfoAndActivateApp();
            }
            else
            {
                try
                {
                    // Any exception from the server call or from the dialog is logged below and
                    // does not stop the state save.
                    var checkActivation = await _smapiService.CheckActivation(activationInfo);

                    switch (checkActivation.Result)
                    {
                        case CheckActivationResult.Activated:
                            // Stores the DateTime ticks (100-nanosecond units) as a number in the
                            // DTO, not a DateTime.
                            _appState.State.ActivationInfo.UtcLastServerCheck = DateTime.UtcNow.Ticks;
                            break;

                        // An expired code and every other non-Activated result both send the user
                        // back to the entry dialog.
                        case CheckActivationResult.ErrorCodeTooOld:
                            await this.UserEnterInfoAndActivateApp();
                            break;

                        default:
                            await this.UserEnterInfoAndActivateApp();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, nameof(OnStartup));
                }
            }
            
            _appState.SaveState();
        }

        private async Task UserEnterInfoAndActivateApp()
        {
            // The dialog stores the entered user info and activation code in the app state, which
            // OnStartup then saves; the server checks the code on the next start.
            await _dialogManager.ShowDialogAsync(new UserEnterInfoDialog(_appState, _dialogManager));
        }



        public bool IsActivated { get; private set; }
    }
}
