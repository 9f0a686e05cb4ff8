/*
 * Upgrades a recorder's firmware over a serial port. Run shows a progress dialog, asks the user
 * for a port name, probes the device and reads its software version. If the device is already at
 * or above a fixed minimum version, it stops. Otherwise it opens a firmware file named from the
 * device ID and that version, then flashes it. It waits one second, reads the version again and
 * reports success or failure.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using NullGuard;
using Serial;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.Structs;
using Serial.Dalsavel;
using Util;
using Util.Logging;
using Util.Versioning;

namespace GarviZa.Modules.TestFlashFirmware.Commands {
	public class FlashRecorderFirmwareCommand : CommandDefinition {
		public override string Name => "Communication.FlashFirmware";
		public override string Text => "Flash recorder firmware";

		public class Handler : GlobalCommandHandler<FlashRecorderFirmwareCommand> {
			private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);

			private readonly IDialogManager _dialogManager;

			public Handler(IDialogManager dialogManager) {
				_dialogManager = dialogManager;
			}

			public override async Task Run(Command command)
			{
				string[] portNames = SerialPort.GetPortNames();

				using IProgressDialogController progress = _dialogManager.StartProgressDialogAsync();

				// ask for port name
				progress.Message = "Connecting to simplifier";
				progress.CurrentProgress = 0.05;

				// The validator lists the ports again on each check, so a port that appeared after
				// the dialog opened is still accepted.
				InputDialogResult result = await _dialogManager.ShowResultDialogAsync(new InputDialog("Enter port name", "COM", s1 => SerialPort.GetPortNames().Contains(s1), "No port with that name."));
				if (!result.UserAccepted)
					return;

				// connect to port
				await using var port = new SimplifierCynotoPort(new SerialPortWrapperStream(result.Result));
				// Any exception from the probe ends the command with a connection error. Because
				// of await using, the port is disposed asynchronously on this exit and on every
				// later one.
				try { await port.Probe(100); }
				catch (Exception ex)
				{
					await _dialogManager.ShowErrorMessage($"Failed to connect to port {result.Result}.");
					return;
				}
				progress.Report(0.2, "Getting info");

				// check device info, if the device is new enough, update nothing
				var sw = (await port.GetFirmwareInfo()).SoftwareVersion();
				var minVer = new JTVersion("v07pre30");
				// Newer-or-equal test, so a device at exactly v07pre30 is also treated as current.
				if (sw.Version.IsNewerThan(minVer) || sw.Version.Equals(minVer)) {
					await _dialogManager.ShowInfoMessage($"Already running latest firmware {minVer}.");
					return;
				}

				// check if we have a valid firmware for this
				var id = sw.ID;
				// The name is built as SRC, then the device ID, then minVer as formatted by string
				// interpolation, then .mot. It is looked up relative to the working directory.
				var fname = $"SRC{id}{minVer}.mot";
				if (!File.Exists(fname)) {
					await _dialogManager.ShowErrorMessage($"No matching file for this hardware: {fname}.");
					return;
				}

				// user canceled?
				if (progress.UserCancelRequested)
					return;

				// lets flash
				progress.Report(0.3, "Flashing firmware");
				using var firmwareStream = File.OpenRead(fname);
				// leaveOpen keeps the stream's lifetime with the using declaration above, which
				// disposes it when Run returns.
				var jtFile = new SrecFile(firmwareStream, leaveOpen: true);
				if (progress.UserCancelRequested)
					return;
				// The user gets a last chance to cancel just before this line. After that,
				// cancelling is turned off for the flash.
				progress.CanCancel = false;
				await port.FlashFirmware(new JtFirmwareFileV07(jtFile), 1, (RESET_MAGIC_TYPE) 0x6258AF7E);

				// confirm the change
				progress.Report(0.3, "Finishing");
				// The device gets one second before it is queried again. Success needs the re-read
				// version to equal minVer exactly.
				await Task.Delay(1000);
				var swn = (await port.GetFirmwareInfo()).SoftwareVersion().Version;
				if (swn.Equals(minVer))
				{
					await _dialogManager.ShowInfoMessage("Success.");
				}
				else
				{
					await _dialogManager.ShowErrorMessage("Update failed.");
				}
			}
		}
	}
}
