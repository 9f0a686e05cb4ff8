/*
 * Holds the shared state of one compilation of a project: the project, its binary collection, the
 * logic document, per-node settings, collected errors, per-network CAN bus load arrays and gateway
 * configurations. A caller sets Doc and fills NodeSettings, then CompileAsync runs the C3 compiler
 * on Doc and keeps the result zip and the simulation DLL. When a debug path is set, it also copies
 * the compiler's temp folder and writes its own inputs there. MakeFlasherOptions then combines the
 * compiled logic, node settings and gateway configs into flash entries, so it needs a completed
 * compile.
 */
using Microsoft.Extensions.Logging;
using ELROLIA.Common;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Firmware.Sl3;
using ELROLIA.Common.IO;
using ELROLIA.Common.IO.Flashing;
using ELROLIA.Common.IO.Online;
using ELROLIA.Common.Protos.PgDsg;
using ELROLIA.Common.Util;
using Util;
using GarviZa.Data.Compilation;
using GarviZa.Data.Logic;
using GarviZa.Data.Validation;

namespace GarviZa.Data;

public class C3CompilationContext
{
    private readonly ILogger<C3CompilationContext> _logger;
    public Project Project { get; }

    public BinCollection Bincoll { get; }

    public Sl3Doc? Doc { get; set; }

    public List<ErrorItem> ErrorItems { get; }

    /// <summary>
    /// True as soon as any error item is added, whatever its severity.
    /// </summary>
    public bool HasErrors => ErrorItems.Any();

    public SsplogException? Exception { get; set; }

    public C3CompilerOptions CompilerOptions { get; }

    public C3ResultZip? C3ResultZip { get; set; }

    public string? SimulationDll { get; private set; }

    /// <summary>
    /// Keyed by node index, and MakeFlasherOptions looks up every transmitting and listener node
    /// here, so a missing index throws KeyNotFoundException.
    /// </summary>
    public Dictionary<int, DsgSettings> NodeSettings { get; }

    private readonly Dictionary<SimpleCANNetworkConfiguration, double[]> _simpleCANBusAllocations;
    private readonly Dictionary<SimpleCanGatewayDefinition, GatewayConfig> _gatewayConfigs;

    public DsgOutput Dsg => Bincoll.DsgProto ?? throw new InvalidOperationException();

    /// <summary>
    /// Each CAN network of the project starts with an empty bus: one load value per millisecond of
    /// its cycle.
    /// </summary>
    public C3CompilationContext(Project project, BinCollection bincoll)
    {
        _logger = ELROLIA.Common.Framework.Logging.GetLogger<C3CompilationContext>();
        Project = project ?? throw new ArgumentNullException(nameof(project));
        Bincoll = bincoll ?? throw new ArgumentNullException(nameof(bincoll));
        ErrorItems = [];
        CompilerOptions = new C3CompilerOptions();
        NodeSettings = [];
        // Keys are the network objects themselves, and a 10 ms cycle gives ten zeroed slots; a
        // duplicate key makes ToDictionary throw.
        _simpleCANBusAllocations = project.CANNetworks.Networks.ToDictionary(n => n, n => new double[n.CycleTimeMs]);
        _gatewayConfigs = [];
    }
    
    public double[] GetCANBus(SimpleCANNetworkConfiguration network)
    {
        // Returns the stored array itself, so the caller's writes change the shared load for that
        // network; an unknown network throws KeyNotFoundException.
        return _simpleCANBusAllocations[network];
    }

    public void AddGatewayConfig(SimpleCanGatewayDefinition gw, GatewayConfig config)
    {
        // Overwrites any config already stored for the same gateway.
        _gatewayConfigs[gw] = config;
    }

    public GatewayConfig GetGatewayConfig(SimpleCanGatewayDefinition gw)
    {
        // Throws KeyNotFoundException if no config was added; MakeFlasherOptions calls this for
        // each gateway whose network has an attached node.
        return _gatewayConfigs[gw];
    }

    public void AddError(ErrorItem errorItem) => ErrorItems.Add(errorItem);

    private void CleanAndInitOutputDirectory()
    {
        if (CompilerOptions.DebugOutputPath == null)
            return;

        var outputDir = Path.Combine(CompilerOptions.DebugOutputPath, "output");
        if (!Directory.Exists(outputDir))
            Directory.CreateDirectory(outputDir);
        else
        {
            // Deleting and recreating empties the folder; a failure is only logged, which leaves
            // either the old contents or no folder at all.
            try
            {
                Directory.Delete(outputDir, true);
                Directory.CreateDirectory(outputDir);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to delete compiler output directory");
            }
        }

        // Only top-level files are removed, such as logic.sl3 and the settings files of the
        // previous run; subfolders stay.
        foreach (var file in Directory.GetFiles(CompilerOptions.DebugOutputPath))
        {
            try
            {
                File.Delete(file);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to delete file {file} in compiler debut output dir.", file);
            }
        }
    }

    /// <summary>
    /// Main C3 compiler function.  Runs the C3 compiler on the .sl3 doc
    /// and keeps its result.
    /// </summary>
    public async Task<C3CompilerDriverResult> CompileAsync(CancellationToken ct = default)
    {
        // Cleaning runs before the Doc check, so even a call that throws there has already cleared
        // the debug folder.
        CleanAndInitOutputDirectory();

        if (Doc == null)
            throw new InvalidOperationException();

        // An explicit compiler path wins over the one in the binary collection; with neither, the
        // call throws.
        var c3Exe = CompilerOptions.SpecificC3Compiler ?? Bincoll.C3ExeTemporary ?? throw new InvalidOperationException();
        var helper = new C3CompilerHelper(Doc, c3Exe);
        helper.CompileSimulationDll = CompilerOptions.CompileSimulationDll;
        var result = await helper.RunAsync(ct: ct);
        // If RunAsync throws, these two keep their earlier values.
        C3ResultZip = result.ResultZip;
        SimulationDll = result.SimulationDll;
        // Without a temp folder nothing is copied, and logic.sl3 and the settings files are not
        // written.
        if (helper.TempDir == null)
        {
            _logger.LogError($"TempDir is null?");
        }
        else
        {
            await CopyCompileDataToOutputDirectory(helper.TempDir, ct);
        }

        return result;
    }

    private async Task CopyCompileDataToOutputDirectory(string c3TempDir, CancellationToken ct = default)
    {
        if (CompilerOptions.DebugOutputPath == null)
            return;
        
        var outDir = Path.Combine(CompilerOptions.DebugOutputPath, "output");
        DirectoryHelpers.CopyDirectory(c3TempDir, outDir, recursive: true);

        var yaml = Doc!.ToYaml();
        await File.WriteAllTextAsync(Path.Combine(CompilerOptions.DebugOutputPath, "logic.sl3"), yaml, ct);
        foreach (var (nodeIndex, settings) in NodeSettings)
        {
            // One file per node; for example, node 3 gives 3.settings.yaml.
            await File.WriteAllTextAsync(Path.Combine(CompilerOptions.DebugOutputPath, $"{nodeIndex}.settings.yaml"), settings.ToJ2Yaml(), ct);
        }
    }

    public FlasherOptions MakeFlasherOptions()
    {
        var flasherOptions = new FlasherOptions();

        // Each transmitting node gets one entry keyed by its own serial number; its Settings must
        // be set, and C3ResultZip must exist from a compile.
        foreach (var node in Project.TxingNodes)
        {
            var nnodeOptions = new FlasherNodeOptions(node.Settings!.SerialNumber)
            {
                DisplayName = node.NodeName,
                Settings = NodeSettings[node.NodeIndex],
                Firmwares = Bincoll.Firmwares,
                Logic = C3ResultZip!.GetLogic(node.NodeIndex)
            };
            flasherOptions.Nodes.Add(nnodeOptions);
        }

        foreach (var node in Project.Listeners)
        {
            // A listener yields one entry per assigned id, all sharing that node's settings and
            // logic; ids 5, 0 and 7 give two entries.
            var listenerIds = node.Settings.ListenerIds.Select(l => new SerialNumber(l)).ToList();
            // remove nulls, assignments to 0 id are treated like assignments to 'null'
            listenerIds.RemoveAll(id => id.IsZero);
            foreach (var id in listenerIds)
            {
                var nnodeOptions = new FlasherNodeOptions(id)
                {
                    DisplayName = node.NodeName,
                    Settings = NodeSettings[node.NodeIndex],
                    Firmwares = Bincoll.Firmwares,
                    Logic = C3ResultZip!.GetLogic(node.NodeIndex)
                };
                flasherOptions.Nodes.Add(nnodeOptions);
            }
        }

        // Each gateway config goes on the entry of the first project node with CAN0 or CAN1 on the
        // gateway's network; gateways on networks with no such node are skipped.
        foreach (var (network, gw) in Project.CANNetworks.Networks.SelectMany(nw => nw.Gateways.Select(gw => (nw, gw))))
        {
            Node? nodeToFlashVia = Project.Nodes.FirstOrDefault(n => n.CommunicationSettings.Can0NetworkID == network.NetworkGuid || n.CommunicationSettings.Can1NetworkID == network.NetworkGuid);
            if (nodeToFlashVia != null)
            {
                var nodeId = nodeToFlashVia.Settings.SerialNumber;
                var gwConfig = GetGatewayConfig(gw);
                // Single throws unless exactly one entry carries that serial number.
                flasherOptions.Nodes.Single(n => n.SerialNumber == nodeId).Gateways.Add(gwConfig);
            }
        }

        return flasherOptions;
    }

    public void UpdateSettings()
    {
        Project.UpdateSettings(this);
    }
}
