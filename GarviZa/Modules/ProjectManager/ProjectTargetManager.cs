/*
 * Keeps a static table of project targets and their compiler file and CPU firmware versions, and
 * answers lookups and the default target from it. At startup it reads hardware definitions to get
 * the distinct CPU1 and CPU2 software IDs. For each target it looks for matching firmware files
 * under _fw and registers the files that exist in that target's firmware collection. The table is
 * static, so the registered files are seen by every instance and by every caller of GetTargetInfo,
 * Targets and Default.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Protos.GarviZa;
using Serial.Data;
using Serial.Data.Old;
using Gemini.Framework.Localization;
using Gemini;
using Gemini.Modules.MainWindow;
using System.Threading.Tasks;
using Util.Versioning;
using System.Collections.Generic;

using Util.Logging;

namespace GarviZa.Modules.ProjectManager
{
    public class ProjectTargetManager : IProjectTargetManager, IStartupTask
    {
        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType!);

        /// <summary>
        /// Each entry passes, in order, the target, the toolbox items target, the compiler
        /// executable name, the CPU1 firmware version, the CPU2 firmware version and the Show flag.
        /// LogicModule4 and VIO are shown, and VIN is not.
        /// </summary>
        private static readonly Dictionary<ProjectTarget, ProjectTargetInfo>
            _targets = new()
            {
                [ProjectTarget.VIO] =
                    new ProjectTargetInfo(
                        ProjectTarget.VIO,
                        ProjectTarget.SIO,
                        "c1-v03pre21.exe",
                        new JTVersion("v06pre46"),
                        new JTVersion("v06pre31"),
                        true),
                [ProjectTarget.VIN] =
                    new ProjectTargetInfo(ProjectTarget.VIN, ProjectTarget.SIO, "c1-v03pre21.exe",
                        new JTVersion("v06pre80"), new JTVersion("v06pre31"), false),
                [ProjectTarget.LogicModule4] =
                    new ProjectTargetInfo(ProjectTarget.LogicModule4, ProjectTarget.SIO,
                        "SRC002-100v03pre22-LogicCompiler.exe", new JTVersion("v06pre64"), new JTVersion("v06pre53"), true)
            };

        private readonly IDefsManager _defsManager;

        public ProjectTargetManager(IDefsManager defsManager)
        {
            if (defsManager == null) throw new ArgumentNullException(nameof(defsManager));
            _defsManager = defsManager;
        }

        /// <summary>
        /// Returns null for a target that has no entry in the table instead of throwing.
        /// </summary>
        public ProjectTargetInfo? GetTargetInfo(ProjectTarget target)
        {
            if (!_targets.ContainsKey(target))
            {
                return null;
            }
            return _targets[target];
        }

        public IEnumerable<ProjectTargetInfo> Targets => _targets.Values ?? throw new InvalidOperationException();

        /// <summary>
        /// Picks the last entry with Show set, in dictionary enumeration order. Show is settable,
        /// so if every entry is set to false, Last throws InvalidOperationException.
        /// </summary>
        public ProjectTargetInfo Default => _targets.Where(t => t.Value.Show).Last().Value ?? throw new InvalidOperationException();

        /// <summary>
        /// Missing firmware is only logged as a warning, so startup goes on and the affected target
        /// simply has fewer registered files.
        /// </summary>
        public async Task OnStartup(string[] args, IProgress<string> progress)
        {
            if (args == null) throw new ArgumentNullException(nameof(args));
            if (progress == null) throw new ArgumentNullException(nameof(progress));

            var hardwareDefinitions = await _defsManager.GetHardwareDefinitions();
            // ReSharper disable once VariableHidesOuterVariable
            var cpu1Swids = hardwareDefinitions.Values.Select(v => v.CPU1SoftwareID).Distinct().ToList();
            // ReSharper disable once VariableHidesOuterVariable
            var cpu2Swids = hardwareDefinitions.Values.Select(v => v.CPU2SoftwareID).Distinct().ToList();
            Log.Debug("From HWDefs file:");
            Log.Debug($"CPU1 swids = [{string.Join(", ", cpu1Swids)}]");
            Log.Debug($"CPU2 swids = [{string.Join(", ", cpu2Swids)}]");

            foreach (var projectTargetInfo in _targets.Values)
            {
                var cpu1Version = projectTargetInfo.FirmwareVersionCpu1;
                var cpu2Version = projectTargetInfo.FirmwareVersionCpu2;
                // The path joins "SRC", the software ID and the string form of the target's
                // version, and File.Exists resolves it against the current working directory.
                var cpu1Firmwares = cpu1Swids.Select(swid => (swid, $"_fw/SRC{swid}{cpu1Version}.mot"))
                    .Where(x => File.Exists(x.Item2)).ToList();
                var cpu2Firmwares = cpu2Swids.Select(swid => (swid, $"_fw/SRC{swid}{cpu2Version}.mot"))
                    .Where(x => File.Exists(x.Item2)).ToList();

                if (!cpu1Firmwares.Any())
                {
                    Log.Warn($"No CPU1 firmwares for target {projectTargetInfo.Target}, CPU1 version {projectTargetInfo.FirmwareVersionCpu1}");
                }

                if (!cpu2Firmwares.Any())
                {
                    Log.Warn($"No CPU2 firmwares for target {projectTargetInfo.Target}, CPU2 version {projectTargetInfo.FirmwareVersionCpu2}");
                }

                Log.Debug($"Target {projectTargetInfo.Target} CPU1 firmwares: [{string.Join(", ", cpu1Firmwares)}]");
                Log.Debug($"Target {projectTargetInfo.Target} CPU2 firmwares: [{string.Join(", ", cpu2Firmwares)}]");

                // Both lists write into one Files collection keyed only by software ID. For an ID
                // found for both CPUs, the CPU2 assignment runs after the CPU1 one for the same
                // key.
                foreach (var (swid, file) in cpu1Firmwares.Concat(cpu2Firmwares))
                {
                    // Running OnStartup again assigns into the same static collections rather than
                    // fresh ones.
                    projectTargetInfo.FirmwareCollection.Files[swid] = new FirmwareFile(file);
                }
            }
        }
    }

    public partial class ProjectTargetInfo
    {

        private readonly string _compilerFileName;
        private readonly Serial.V06.FirmwareCollection _firmwareCollection;

        /// <summary>
        /// The localized name is looked up from the global resource cache on every read.
        /// </summary>
        public string DisplayName => ResourceCache.Global.GetEnumName(Target);
        public ProjectTarget Target { get; }
        public ProjectTarget ToolboxItemsTarget { get; }
        public string CompilerFileName => _compilerFileName ?? throw new InvalidOperationException();
        public JTVersion FirmwareVersionCpu1 { get; }
        public JTVersion FirmwareVersionCpu2 { get; }
        public Serial.V06.FirmwareCollection FirmwareCollection => _firmwareCollection ?? throw new InvalidOperationException();
        /// <summary>
        /// Setting Show changes which entry Default returns.
        /// </summary>
        public bool Show { get; set; }

        public ProjectTargetInfo(ProjectTarget target, ProjectTarget toolboxItemsTarget, string compilerFileName,
            JTVersion firmwareVersionCpu1, JTVersion firmwareVersionCpu2, bool show)
        {
            Target = target;
            ToolboxItemsTarget = toolboxItemsTarget;
            _compilerFileName = compilerFileName;
            FirmwareVersionCpu1 = firmwareVersionCpu1;
            FirmwareVersionCpu2 = firmwareVersionCpu2;
            // The collection is built from the same two versions stored above, and OnStartup fills
            // its Files later.
            _firmwareCollection = new Serial.V06.FirmwareCollection(firmwareVersionCpu1, firmwareVersionCpu2);
            Show = show;
        }
    }
}
