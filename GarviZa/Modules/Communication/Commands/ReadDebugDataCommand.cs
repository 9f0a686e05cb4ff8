/*
 * Waits for a device from Devices.GetSimplifier2 and reads its memory map, settings, product,
 * fatal-error, device and config data. It writes those into text files in a local "zipdir" folder,
 * zips that folder into the logs folder, and uploads the zip through the smapi service. Run drives
 * the polling loop and the dialogs, and hands the reading and packing to ReadDebugDataUSB on a
 * worker task. MakeZip wraps ZipFile.CreateFromDirectory. The loop stops on user cancel, after one
 * successful read, or on the first exception.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using Gemini.Framework;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Protos.GarviZaWebApi;
using Serial;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.Old;
using Serial.Simplifier;
using Serial.Simplifier.DebugData;
using Serial.V06;
using GarviZa.Services;
using Util;
using Util.Logging;
using Convert = System.Convert;
using IOException = System.IO.IOException;
using MethodBase = System.Reflection.MethodBase;
using Resources = GarviZa.Properties.Resources;

namespace GarviZa.Modules.Communication.Commands
{
    public class ReadDebugDataCommand : CommandDefinition
    {
        public override string Name => "Communication.ReadDebugDataUSB";

        public override string ToolTip => Text;

        /// <summary>
        /// The constructor throws ArgumentNullException if any of its three services is null, so
        /// the fields are non-null in Run.
        /// </summary>
        public class Handler : GlobalCommandHandler<ReadDebugDataCommand>
        {
            private readonly IDialogManager _dialogManager;
            private readonly ISmapiService _smapi;
            private readonly IDefsManager _defsManager;

            public Handler(IDialogManager dialogManager, ISmapiService smapi, IDefsManager defsManager)
            {
                if (dialogManager == null)
                {
                    throw new ArgumentNullException(nameof(dialogManager));
                }
                if (smapi == null)
                {
                    throw new ArgumentNullException(nameof(smapi));
                }
                if (defsManager == null)
                {
                    throw new ArgumentNullException(nameof(defsManager));
                }
                _dialogManager = dialogManager;
                _smapi = smapi;
                _defsManager = defsManager;
            }

            /// <summary>
            /// ZipFile.CreateFromDirectory throws IOException if the target file already exists, so
            /// callers must pass a new name. ReadDebugDataUSB makes each name unique with UTC
            /// ticks.
            /// </summary>
            public static void MakeZip(string zipFileDir, string zipFileName)
            {
                if (zipFileDir == null)
                {
                    throw new ArgumentNullException(nameof(zipFileDir));
                }
                if (zipFileName == null)
                {
                    throw new ArgumentNullException(nameof(zipFileName));
                }
                ZipFile.CreateFromDirectory(zipFileDir, zipFileName);
            }

            public override async Task Run(Command command)
            {
                if (command == null)
                {
                    throw new ArgumentNullException(nameof(command));
                }
                var debugDataCompleted = false;
                // The dialog is disposed in the finally block, so it closes on success, on error
                // and on cancel.
                var progressDialogController = _dialogManager.StartProgressDialogAsync();
                try
                {
                    progressDialogController.IsIndeterminate = true;
                    // Cancel is only checked here at the top of each pass. A pass with no device
                    // waits 200 ms, then another 200 ms, and retries, so an idle pass takes about
                    // 400 ms.
                    while (!progressDialogController.UserCancelRequested)
                    {
                        progressDialogController.Message = Resources.WaitingForSimplifier;
                        await Task.Delay(200);
                        try
                        {
                            using (var s2 = await Devices.GetSimplifier2())
                            {
                                if (s2 == null)
                                {
                                    await Task.Delay(200);
                                    continue;
                                }
                                var prodInfo = await s2.GetProdInfo();
                                progressDialogController.Message =
                                    string.Format(Resources.ReadingDebugData, prodInfo.SerialNumber);
                                // Task.Run moves the USB reads and file writes off the calling
                                // thread. Awaiting it brings any exception back into the catch
                                // below.
                                await Task.Run(() => ReadDebugDataUSB(s2, _smapi, _defsManager));
                                await _dialogManager.ShowInfoMessage(
                                    string.Format(Resources.ReadDebugDataOkMessage, prodInfo.SerialNumber));
                                if (!debugDataCompleted)
                                {
                                    debugDataCompleted = true;
                                    // This opens Explorer on the logs folder, where
                                    // ReadDebugDataUSB wrote the zip.
                                    System.Diagnostics.Process.Start("explorer.exe", Paths.LogsFolder);
                                }
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure, device or file, shows its message and ends the loop
                            // without a retry.
                            Log.Error(ex, "Run", 81);
                            await _dialogManager.ShowInfoMessage(ex.Message);
                            break;
                        }
                    }
                }
                finally
                {
                    ((IDisposable)progressDialogController)?.Dispose();
                }
            }

            private static async Task ReadDebugDataUSB(SimplifierPort2 simplifier, ISmapiService smapi,
                IDefsManager defsManager)
            {
                // The device's settings SHA1 is matched as text against file names in the defs
                // folder. sdPath is the first matching name, or null if none matches.
                var memmapSHA1 = await simplifier.GetMemmapSha1();
                var settingsInfo = await simplifier.GetSettingsInfo();
                var settingsSHA1 = new Sha1(settingsInfo.settings_sha1);

                var allDefs = Directory.GetFiles(Paths.DefsFolder);
                var sdPath = allDefs.FirstOrDefault(d => d.Contains(settingsSHA1.ToString()));
                // If the memmap SHA1 has no known definition, the rendered text stays this
                // placeholder. memmapData stays empty, so raw_memmap.base64 is written as an empty
                // file.
                var rendered = $"unknown memmap sha1 {memmapSHA1}";
                var memmapData = Array.Empty<byte>();
                var memmapDefinition = await defsManager.GetMemmapV06(memmapSHA1);
                if (memmapDefinition != null)
                {
                    // This reads TotalSize bytes starting at offset 0, the whole map described by
                    // the definition.
                    memmapData = await simplifier.ReadMemmap(0, memmapDefinition.TotalSize);
                    rendered = memmapDefinition.RenderData(memmapData);
                }
                // SettingsDefinition is assigned before ReadSettings is called a couple of lines
                // below.
                simplifier.SettingsDefinition = new SettingsDefinition(sdPath);
                var prodInfo = await simplifier.GetProdInfo();
                var settings = await simplifier.ReadSettings();
                var fatalError = await simplifier.GetFatalErrorInfo();
                var deviceInfo = await simplifier.GetDeviceInformation();
                // Only the first element of something_2 is kept and passed to the summary.
                var dataOfflineTime = (await simplifier.GetConfigInfo()).something_2[0];
                var debugDataCollection =
                    new DebugDataSummary(deviceInfo, settings, fatalError, dataOfflineTime, settings.RadioSettings.Channel);

                // This folder is relative to the working directory and is reused across runs.
                // CreateDirectory does nothing if it exists and the writes overwrite the same
                // files, but any other files left in it also end up in the zip.
                var dir = "zipdir";
                var utcTicks = DateTime.UtcNow.Ticks;
                // The same utcTicks value names both the local file and the upload key, so the two
                // can be matched. D9 pads to at least nine digits.
                var fileName = Path.Join(Paths.LogsFolder, $"{prodInfo.SerialNumber}-dbg-data-{utcTicks:D9}.bin");
                Directory.CreateDirectory(dir);
                var renderedMemmapPath = Path.Combine(dir, "rendered_memmap.txt");
                var rawMemmapPath = Path.Combine(dir, "raw_memmap.base64");
                var summaryPath = Path.Combine(dir, "summary.json");
                var settingsPath = Path.Combine(dir, "settings.txt");
                var infoPath = Path.Combine(dir, "info.json");

                await File.WriteAllTextAsync(renderedMemmapPath, rendered);
                await File.WriteAllTextAsync(rawMemmapPath, Convert.ToBase64String(memmapData));
                await File.WriteAllTextAsync(summaryPath, debugDataCollection.GetDebugJsonData().ToString());
                // Each settings block is rendered with ToString and the blocks are joined by
                // newlines.
                await File.WriteAllTextAsync(settingsPath,
                    string.Join("\n", settings.Blocks.Select(b => b.ToString()).ToArray()));
                MakeZip(dir, fileName);
                // An upload failure is only logged. Run still reports success, and the zip stays
                // in the logs folder.
                try
                {
                    var zipData = await File.ReadAllBytesAsync(fileName);
                    await smapi.SaveS3GenericFile(new SaveS3GenericFileRequest()
                    {
                        BucketName = "smapi-etc-bucket",
                        FileFullName = $"nodes/{prodInfo.SerialNumber}/dbg-data-v1/{utcTicks:d9}.zip",
                        FileContent = Google.Protobuf.ByteString.CopyFrom(zipData)
                    });
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "ReadDebugDataUSB", 141);
                }
            }

            /// <summary>
            /// The logger is shared by the static and instance methods and is keyed to the Handler
            /// type.
            /// </summary>
            private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        }
    }
}
