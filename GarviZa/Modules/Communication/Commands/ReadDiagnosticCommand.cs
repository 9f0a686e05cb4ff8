/*
 * Defines a global command that collects diagnostic data over USB or radio, as chosen in a dialog.
 * A choice of CAN or none does nothing. Over USB it reads a simplifier's identity, DSG definition,
 * memory map, logic header, settings and optionally memory-card logs into one capture of a
 * MemmapReadFile_DTO. It then offers to save that as an .mmrd file, to reset the device and to
 * show the parsed logs. Over radio it builds flasher options from the open project's transmitting
 * nodes and listeners, runs a RadioFlasher inside a dialog, and presents the diagnostics each node
 * returned.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Google.Protobuf;
using Microsoft.Extensions.Logging;
using GarviZa.Data;
using GarviZa.Modules.Communication.Dialogs;
using GarviZa.Modules.ProjectManager;
using GarviZa.Properties;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO;
using ELROLIA.Common.IO.Flashing;
using ELROLIA.Common.IO.Online;
using ELROLIA.Common.Protos;
using ELROLIA.Common.Protos.MemmapRead;
using ELROLIA.Common.Protos.PgDsg;
using ELROLIA.Common.Util;
using System.IO;
using Protos.GarviZa;
using SerialNumber = Util.SerialNumber;

namespace GarviZa.Modules.Communication.Commands
{
    public class ReadDiagnosticCommand : CommandDefinition
    {
        public override string Name => "Communication.ReadDebugDataUSB";

        public class Handler : GlobalCommandHandler<ReadDiagnosticCommand>
        {
            private readonly IDialogManager _dialogManager;
            private readonly IDeviceFactory _deviceFactory;
            private readonly IBinCollectionManager _binCollectionManager;
            private readonly ILogger<Handler> _logger;

            public Handler(IDialogManager dialogManager, IDeviceFactory deviceFactory, IBinCollectionManager binCollectionManager, ILogger<Handler> logger)
            {
                _dialogManager = dialogManager;
                _deviceFactory = deviceFactory;
                _binCollectionManager = binCollectionManager;
                _logger = logger;
            }

            public override async Task Run(Command command)
            {
                switch (await AskUserUsbOrRadio())
                {
                    case CommType.USB:
                        await ReadDiagnosticsViaUSB();
                        break;

                    case CommType.Radio:
                        await ReadDiagnosticsViaRadio();
                        break;
                }
            }

            private async Task ReadDiagnosticsViaUSB()
            {
                var devices = await _deviceFactory.ScanDevices();

                var simps = devices.Simplifiers.ToList();
                var device = simps.FirstOrDefault();
                if (device == null)
                {
                    await _dialogManager.ShowErrorMessage(Resources.ErrorNoSimplifierConnectedUSB);
                    return;
                }

                // The selection dialog appears only when more than one simplifier is found; with
                // exactly one, the first is used directly. A cancelled dialog, or a selected item
                // whose value is not a USBDeviceInfo, ends the command.
                if (devices.Simplifiers.Count() > 1)
                {
                    // A device with no serial is listed under an empty label.
                    var items = simps.Select(d => new DropDownItem(d.DeviceSerial ?? "", d)).ToList();
                    var selectDeviceDialog = new DropDownSelectionDialog(Resources.SelectDevice, items);
                    await _dialogManager.ShowDialogAsync(selectDeviceDialog);
                    if (selectDeviceDialog.ClickedButton?.IsAccept != true)
                        return;

                    device = selectDeviceDialog.SelectedItem?.Value as USBDeviceInfo;
                    if (device == null) return;
                }

                using var progressDialog = _dialogManager.StartProgressDialogAsync();
                progressDialog.DisplayName = Resources.StatusReadingDiagnosticData;
                progressDialog.IsIndeterminate = true;

                var memmapReadFile = new MemmapReadFile_DTO();
                var capture = new MemmapCapture2_DTO();
                memmapReadFile.Captures.Add(capture);


                // The connection is disposed when the method returns, so it stays open through the
                // export and reset prompts below.
                using var jab = await _deviceFactory.CynotoSimplifier(device.OptimalDeviceName);
                var probe = await jab.Probe();

                // get serial number and such
                var info = await jab.GetBootyInfo();

                // read the real dsg
                var dsgSignature = await jab.GetDsgSignature();
                // The definition is found locally from the signature the device reports, and its
                // serialized form is stored in the capture alongside the raw data.
                var dsg = _binCollectionManager.GetDsgDefinition(dsgSignature);
                capture.MainPbRaw = dsg.ToByteString();

                // fatal errors
                var fatalInfo = await jab.GetFatalErrorInfo();

                // memory map & logic header
                var fwMemmapRaw = await jab.ReadFirmwareMemmap(0, 0);
                var logicHeaderRaw = await jab.ReadLogicHeaderRaw(0, 0);

                // read settings
                var settingsMap = DsgSettings.BuildSettingsFromDsg(dsg);
                var settingsInfo = await jab.ReadSettingsInfo();

                // Each block's ExtData is copied into a copy of the backing array at a running
                // offset. With three 256-byte blocks, the copies land at offsets 0, 256 and 512.
                // The block total must fit the backing array's length, or CopyTo throws.
                var offset = 0;
                var settingsData = settingsMap.BackingData.ToArray();
                for (int i = 0;i < settingsInfo.num_blocks;i++)
                {
                    var settingsResponse = await jab.ReadSettingsBlock(i);
                    settingsResponse.ExtData.CopyTo(settingsData, offset);
                    offset += settingsResponse.ExtData.Length;
                }

                capture.Settings = Google.Protobuf.ByteString.CopyFrom(settingsData);

                // A tab is added only if the DSG has a compound with that exact name; otherwise
                // the raw bytes are left out of the capture.
                AddDiagnosticTab(dsg, capture, fwMemmapRaw, "MemoryMapCPU1");
                AddDiagnosticTab(dsg, capture, logicHeaderRaw, "LogicHeaderCPU1");

                // The stop prompt appears only when the device is outside the big bootloader and
                // reports error_code 0. Answering No still goes on to the log read.
                if (!probe.IsInBigBootloader && fatalInfo.error_code == 0)
                {
                    var res = (await _dialogManager.ShowInfoMessage(Resources.DialogReadingLogsRequiresStopping, DefaultButtonType.Yes, DefaultButtonType.No)).Result;

                    if (res == DefaultButtonType.Yes)
                    {
                        await jab.EnsureInBigBoot();
                    }
                }

                // Progress becomes determinate only for the log read, which reports into the
                // dialog's Progress and honours its cancellation token.
                progressDialog.IsIndeterminate = false;
                probe = await jab.Probe();

                // raw logs
                var rawLogs = await jab.TryReadRawMemoryCardLogs(numSectors: 1024, progress: progressDialog.Progress, ct: progressDialog.UserCancellationRequestedToken);

                await progressDialog.FinishAsync();

                // A null or empty read leaves the capture without a log list; the same check later
                // skips the log viewer.
                if (rawLogs != null && rawLogs.Count > 0)
                {
                    capture.LogLists.Add(new LogList_DTO
                    {
                        Header = "Memory card logs",
                        Logs = { rawLogs.Select(l => new Log_DTO { RawLog = Google.Protobuf.ByteString.CopyFrom(l) }) },
                    });
                }

                DefaultButtonType result;

                // The file is offered before the reset prompt, so the capture is saved whether or
                // not the device is returned to normal operation.
                result = (await _dialogManager.ShowInfoMessage(Resources.DialogExportToFile, DefaultButtonType.Yes, DefaultButtonType.No)).Result;
                if (result == DefaultButtonType.Yes)
                {
                    await ExportToFile(info.SerialNumber, DateTime.Now, memmapReadFile);
                }

                result = (await _dialogManager.ShowInfoMessage(Resources.DialogResumeNormalOperation, DefaultButtonType.Yes, DefaultButtonType.No)).Result;
                if (result == DefaultButtonType.Yes)
                {
                    // The reset is sent with DstCpu set to 1.
                    jab.DstCpu = 1;
                    await jab.Reset(CynotoResetType.NormalMode);
                }


                if (rawLogs != null && rawLogs.Count > 0)
                {
                    // Logs are parsed with the same DSG definition that was stored in the capture.
                    var logs = dsg.ParseLogs(rawLogs);
                    var dialog = new LogListDialog(logs);
                    await _dialogManager.ShowDialogAsync(dialog);
                }

            }

            private void AddDiagnosticTab(DsgOutput dsg, MemmapCapture2_DTO capture, byte[] raw, string compoundName)
            {
                // Only the first compound with the matching name is used.
                var pbCompound = dsg.Compounds.FirstOrDefault(c => c.Name == compoundName);
                if (pbCompound != null)
                {
                    var tab = new CaptureTab_DTO
                    {
                        Header = pbCompound.Name,
                        DsgCompoundName = pbCompound.Name,
                        Raw = Google.Protobuf.ByteString.CopyFrom(raw)
                    };
                    capture.Tabs.Add(tab);
                }
            }

            private async Task ExportToFile(SerialNumber id, DateTime logReadDate, MemmapReadFile_DTO mmrd)
            {
                // The dialog opens in My Documents. The default name is the serial value plus the
                // read date, with month and day unpadded, so month 3 and day 5 give "-3-5" at the
                // end.
                var saveResult = await _dialogManager.ShowSaveFileDialog(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), $"{id.Value}-{logReadDate.Year}-{logReadDate.Month}-{logReadDate.Day}", "mmrd", new FileDialogFilter("", "mmrd"));
                // Cancelling the save dialog writes nothing.
                if (!saveResult.YesWasClicked) return;

                // The whole DTO, including every capture, tab and log list, is written as protobuf
                // bytes.
                await File.WriteAllBytesAsync(saveResult.FullPath, mmrd.ToByteArray());
            }

            private async Task ReadDiagnosticsViaRadio()
            {
                // Without an open project there is no node list to build options from, so the
                // command returns silently.
                var pvm = IoC.Get<IProjectManager>().ProjectViewModel;
                if (pvm == null) return;

                var prompt = await _dialogManager.ShowWarningMessage(Resources.Message_ReadDiagEnterSafeState, DefaultButtonType.Yes, DefaultButtonType.No);
                if (prompt.Result != DefaultButtonType.Yes) return;

                var project = pvm.Project;

                // automatically choose the first dongle
                var devices = await _deviceFactory.ScanDevices();
                // The first dongle found is used, with no choice offered when several are present.
                var device = devices.Dongles.FirstOrDefault();
                if (device is null)
                {
                    await _dialogManager.ShowErrorMessage(Resources.ErrorFailedToConnectToDongle);
                    return;
                }

                using var dongle = _deviceFactory.RadioDongle(device.OptimalDeviceName);

                var flasherOptions = MakeFlasherOptions(project);
                var flasher = new RadioFlasher(_binCollectionManager, dongle, flasherOptions) {  };
                // The flasher runs inside this dialog, which closes itself when done; the nodes
                // are read only after the dialog returns.
                var dialog = new FlasherDialog(pvm, flasher)
                {
                    CloseWhenComplete = true
                };
                await _dialogManager.ShowDialogAsync(dialog);

                // Nodes whose Diagnostics is null are dropped; the rest are cast to
                // NodeDiagnostics for the presenter.
                var list = flasher.Nodes.Select(n => n.Diagnostics).Where(d => d != null).Cast<NodeDiagnostics>().ToList();

                var vm = new DiagnosticsPresenterViewModel(list);
                await _dialogManager.ShowDialogAsync(new Gemini.Framework.Dialogs.ContentDialog { Content = vm });
            }

            public FlasherOptions MakeFlasherOptions(Project project)
            {
                FlasherOptions options = new ();

                // Each transmitting node adds one entry keyed by the serial number in its
                // settings, with diagnostic readout on.
                foreach (Node field in project.TxingNodes)
                {
                    var node = new FlasherNodeOptions(field.Settings.SerialNumber)
                    {
                        DisplayName = field.NodeName,
                        ReadoutDiagnostic = true,
                    };

                    options.Nodes.Add(node);
                }

                foreach (var listenerNode in project.Listeners)
                {
                    // Zero serial numbers are removed, and each remaining listener id adds its own
                    // entry under the listener's node name. Several entries can therefore share
                    // one display name, and repeated ids are kept.
                    var serialNums = listenerNode.Settings.ListenerIds.Select(l => new SerialNumber(l)).ToList();
                    serialNums.RemoveAll(id => { return id.IsZero; });

                    foreach (var id in serialNums)
                    {
                        var listenerSetting = new FlasherNodeOptions(id)
                        {
                            DisplayName = listenerNode.NodeName,
                            ReadoutDiagnostic = true,
                        };

                        options.Nodes.Add(listenerSetting);
                    }
                }

                return options;
            }

            private async Task<CommType> AskUserUsbOrRadio()
            {
                var usbOrRadio = new UsbOrRadioDialog(_dialogManager) { UseCANEnabled = false };
                await _dialogManager.ShowDialogAsync(usbOrRadio);
                // Flags are checked in the order radio, USB, CAN; if both radio and USB are set,
                // radio wins, and no flag gives None.
                return usbOrRadio.UseRadio ? CommType.Radio : usbOrRadio.UseUsb ? CommType.USB : usbOrRadio.UseCAN ? CommType.CAN : CommType.None;
            }
        }
    }
}
