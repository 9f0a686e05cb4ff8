/*
 * Brings a connected dongle's firmware to one fixed version. EnsureUpdated reads the product info,
 * and if the reported version differs, it flashes a local .mot file while a progress dialog is
 * open. If the file is missing, the step is logged as an error and skipped, so the method returns
 * without flashing.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Gemini.Framework.Dialogs;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Serial;
using Serial.Data.Old;
using Serial.V06;
using GarviZa.Modules.AutomaticUpdate;
using GarviZa.Modules.ProjectManager;
using GarviZa.Properties;
using Util;
using Util.Versioning;
using YamlDotNet.Serialization;
using ILogger = Util.Logging.ILogger;

namespace GarviZa.Modules.Communication
{
    public static class DongleExtensions
    {
        /// <summary>
        /// Logger named after the declaring type, which is found by reflection from the static
        /// initializer.
        /// </summary>
        private static readonly ILogger Log = Util.Logging.Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!);

        public static async Task EnsureUpdated(this Dongle2 dongle, IDialogManager dialogManager)
        {
            _ = dongle.PortName;
            var prodInfo = await dongle.GetProdInfo();
            var version = new JTSoftwareVersion("SRC003-001v05pre1");
            // The firmware is flashed only when the reported version differs from the hard-coded
            // target, so a dongle that already matches skips the dialog entirely.
            if (!version.Equals(prodInfo.SoftwareVersion))
            {
                // A relative path, so it resolves against the process's current working directory.
                var s = $@"_fw\{version}.mot";
                if (!File.Exists(s))
                {
                    Log.Error("DONGLE FIRMWARE MISSING: " + s + "!");
                }
                else
                {
                    var fw = new DongleFirmware(new FirmwareFile(s));
                    var flashDialog = dialogManager.StartProgressDialogAsync();
                    using (flashDialog)
                    {
                        flashDialog.Message = Resources.UpdatingSimplifierMonitor;
                        flashDialog.CurrentProgress = 0.05;
                        // Each ProgressMessage from the flasher is copied into the dialog's own
                        // progress type with the same message and progress values.
                        await dongle.FlashFirmware(fw, new Progress<Util.Shared.ProgressMessage>(m => flashDialog.Progress.Report(new(m.Message, m.Progress))));
                    }
                }
            }
        }
    }
}
