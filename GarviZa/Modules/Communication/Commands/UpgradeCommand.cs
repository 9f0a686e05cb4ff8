/*
 * Upgrades connected units over USB: the handler scans for devices, shows a progress dialog, and
 * reports the outcome in an info message. The handler receives its device factory and dialog
 * manager through its constructor. Each run builds a new upgrader around that same factory.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Microsoft.Extensions.Logging;
using GarviZa.Properties;
using ELROLIA.Common.IO;
using ELROLIA.Common.IO.Flashing;

namespace GarviZa.Modules.Communication.Commands;

public class UpgradeCommand : CommandDefinition
{
    public override string Name
    {
        get
        {
            return "Communication.Upgrade";
        }
    }

    public class Handler : GlobalCommandHandler<UpgradeCommand>
    {
        public Handler(ILogger<Handler> logger, IDeviceFactory deviceFactory, IDialogManager dialogManager)
        {
            _logger = logger;
            _deviceFactory = deviceFactory;
            _dialogManager = dialogManager;
        }
        
        public override async Task Run(Command command)
        {
            var ug = new USBUpgrader(_deviceFactory);
            // The progress dialog is disposed when Run returns, whichever branch ran.
            using var p = _dialogManager.StartProgressDialogAsync();
            var scanRes = await _deviceFactory.ScanDevices();
            var devices = scanRes.Simplifiers;
            // Only the Simplifiers from the scan decide whether to upgrade; when there are none,
            // the dialog is finished before the message is shown.
            if (!devices.Any())
            {
                await p.FinishAsync();
                await _dialogManager.ShowInfoMessage(Resources.ErrorNoUnitToUpgrade);
            }
            else
            {
                p.Message = Resources.StatusUpgrading;
                try
                {
                    await ug.UpgradeAllViaUSB();
                    await p.FinishAsync();
                    await _dialogManager.ShowInfoMessage(Resources.StatusUpgradeComplete);
                }
                catch (Exception ex)
                {
                    // On failure the progress dialog is not finished here; it is left to the
                    // disposal at the end of Run.
                    await _dialogManager.ShowInfoMessage(string.Format(Resources.ErrorUpgradeFailed, ex.Message));
                }
            }
            
        }
        
        private readonly ILogger<Handler> _logger;
        
        private readonly IDeviceFactory _deviceFactory;

        private readonly IDialogManager _dialogManager;
    }
}
