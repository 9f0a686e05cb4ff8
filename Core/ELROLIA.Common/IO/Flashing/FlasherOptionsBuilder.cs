/*
 * Assembles a FlasherOptions from firmware files, bin collections, one shared logic, force modes,
 * gateways, a radio channel and per-node builders. These come from chained calls or from a YAML
 * text read by WithYaml. Build requires at least one node and no repeated serial numbers. It then
 * builds each node and hands it the shared logic if it has none, the shared firmware dictionary,
 * any builder-wide force modes and its own gateways. Because WithLogic keeps an earlier force
 * type, call order matters.
 */
using System.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.Online;
using ELROLIA.Common.Serialization;
using ELROLIA.Common.Util;
using RadioChannel = Util.RadioChannel;
using SerialNumber = Util.SerialNumber;
using ELROLIA.Common.Garvevex.Generated._main;

namespace ELROLIA.Common.IO.Flashing;

public class FlasherOptionsBuilder
{
    /// <summary>
    /// Keyed by software ID; Build hands this same instance to every node.
    /// </summary>
    private readonly Dictionary<JTSoftwareID, MbdFile> Firmwares = new();
    private readonly List<FlasherNodeOptionsBuilder> _nodeOptionsBuilders = [];
    private readonly List<(SerialNumber, GatewayConfig)> _gateways = [];
    private RadioChannel _channel = RadioChannel.Zero;
    private C3ResultZip Logic { get; set; }

    public FlasherOptionsBuilder() { }

    public Setting_SerialNumbers IDSettings { get; set; } = null;
    public Dictionary<string, Dictionary<string, object>> SettingsBlocks { get; set; } = null;

    public FlasherOptionsBuilder WithMbdFile(MbdFile mbdFile, bool overridePrevious = false)
    {
        if (mbdFile.SoftwareID.IsZero)
            throw new InvalidOperationException($"MBD File bad software ID: {mbdFile.SoftwareID}");

        // TryAdd keeps the file already stored, so with overridePrevious a repeated ID is skipped
        // without error rather than replaced.
        if (!Firmwares.TryAdd(mbdFile.SoftwareID, mbdFile) && !overridePrevious)
            throw new InvalidOperationException($"Tried to add the same software ID {mbdFile.SoftwareID} twice.");

        return this;
    }

    public FlasherOptionsBuilder WithNode(Func<FlasherNodeOptionsBuilder, FlasherNodeOptionsBuilder> builder)
    {
        // The delegate gets a fresh builder, and whatever it returns is stored, so it has to
        // return the builder it configured.
        _nodeOptionsBuilders.Add(builder(new FlasherNodeOptionsBuilder()));
        return this;
    }

    public FlasherOptionsBuilder WithBinCollection(BinCollection bincoll)
    {
        // Only entries typed FIRMWARE (in any letter case) are added, without override, so a
        // software ID already added throws.
        foreach (var (_, file) in bincoll.Manifest.Files)
            if (file.Typ.Equals("FIRMWARE", StringComparison.InvariantCultureIgnoreCase))
            {
                var mbdFile = bincoll.GetFirmware(file.Identity.SoftwareID);
                WithMbdFile(mbdFile);
            }

        return this;
    }


    /// <summary>
    ///     Add a logic you can use to flash any node.
    /// </summary>
    public FlasherOptionsBuilder WithLogic(C3ResultZip logic, ForceType? forceType = null)
    {
        if (Logic is not null)
            throw new InvalidOperationException("Logic was specified twice.");

        Logic = logic;
        // Because of ??=, a force type set earlier by WithForceFlashLogic wins over this argument.
        _logicFlashForceType ??= forceType;

        return this;
    }


    public FlasherOptionsBuilder WithForceFlashFirmware(bool force)
    {
        // False gives Skip, which still replaces each node's Auto default in Build.
        _firmwareFlashForceType = force ? ForceType.Force : ForceType.Skip;
        return this;
    }

    public FlasherOptionsBuilder WithForceFlashLogic(bool force)
    {
        _logicFlashForceType = force ? ForceType.Force : ForceType.Skip;
        return this;
    }

    /// <summary>
    /// Turns each serial into its SerialNumber.Actual value, in order from array index 0; a null
    /// sequence gives null.
    /// </summary>
    private Setting_SerialNumbers? GetSerialsFromDict(IEnumerable<long>? serialsSettings)
    {
        if (serialsSettings is null)
            return null;

        var settings = new Setting_SerialNumbers();
        var arrIndex = 0;
        foreach (var serial_number in serialsSettings)
        {
            settings.serial_numbers[arrIndex] = new SerialNumber(serial_number).Actual;
            arrIndex++;
        }

        return settings;
    }

    private ForceType? _logicFlashForceType;
    private ForceType? _firmwareFlashForceType;

    /// <summary>
    /// Load options from a yaml text. If loading a bin collection is required, the binCollectionManager parameter needs to be set.
    /// </summary>
    public FlasherOptionsBuilder WithYaml(string yaml, IBinCollectionManager? binCollectionManager = null)
    {
        var root = YamlHelpers.Deserializer.Deserialize<FlasherOptionsYaml>(yaml);
        // A non-empty bincoll name needs a manager, and an unknown name throws
        // FileNotFoundException.
        if (root.Bincoll is { Length: > 0})
        {
            if (binCollectionManager is null)
                throw new InvalidOperationException("Bin collection manager is required to load bin collection from yaml.");
            var bincoll = binCollectionManager.GetBinCollection(root.Bincoll);
            if (bincoll is null)
                throw new FileNotFoundException($"Bin collection '{root.Bincoll}' not found.");
            WithBinCollection(bincoll);
        }

        // Only true has an effect; false leaves any force mode set earlier in place.
        if (root.ForceFlashFirmware)
            _firmwareFlashForceType = ForceType.Force;

        if (root.Firmwares?.Count > 0)
            foreach (var file in root.Firmwares)
            {
                var path = Path.GetFullPath(file);
                // Relative paths are resolved against the current directory.
                WithMbdFile(new MbdFile(path), true); // don't override manual additions
            }

        // This assigns Logic directly, so unlike WithLogic it does not throw when a logic is
        // already set, and replaces it.
        if (root.Logic != null)
            Logic = C3ResultZip.Load(root.Logic);

        // Overwrites SettingsBlocks, even with null when the YAML has no settings.
        SettingsBlocks = root.SettingsBlocks;
        
        // The top-level id list is the fallback for nodes that have no list of their own.
        var ids = root.SerialNumbersSettings != null ? GetSerialsFromDict(root.SerialNumbersSettings) : null;

        foreach (var yamlNode in root.NodesToFlash)
        {
            // Without an explicit logic_index, a node takes its position in the list, so the third
            // node uses index 2.
            var logicIndex = yamlNode.LogicIndex ?? root.NodesToFlash.IndexOf(yamlNode);
            // If both this and Logic are null, Build later fills in whatever shared logic is set
            // by then.
            var logicZip = yamlNode.Logic is not null ? C3ResultZip.Load(yamlNode.Logic) : Logic;
            var node = new FlasherNodeOptionsBuilder()
                .WithID(new SerialNumber(yamlNode.Id))
                .WithLogic(logicZip)
                .WithLogicIndex(logicIndex)
                .WithSettings(yamlNode.SettingsBlocks)
                .WithIDSettings(GetSerialsFromDict(yamlNode.SerialNumbersSettings) ?? ids);

            _nodeOptionsBuilders.Add(node);
        }

        return this;
    }

    public FlasherOptionsBuilder WithIDSettings(IEnumerable<SerialNumber> ids)
    {
        IDSettings = GetSerialsFromDict(ids.Select(id => id.Value));
        return this;
    }

    public FlasherOptionsBuilder WithNodes(IEnumerable<SerialNumber> nodeIDs)
    {
        foreach (var id in nodeIDs)
            _nodeOptionsBuilders.Add(new FlasherNodeOptionsBuilder().WithID(id));

        return this;
    }

    private bool _doRadioDiagnostic = false;
    public FlasherOptionsBuilder WithDoRadioDiagnostic(bool doRadioDiagnostic)
    {
        _doRadioDiagnostic = doRadioDiagnostic;
        return this;
    }

    public FlasherOptionsBuilder WithWorkingChannel(RadioChannel channel)
    {
        _channel = channel;
        return this;
    }

    private FlasherOptions Build()
    {
        if (_nodeOptionsBuilders.Count == 0)
            throw new InvalidOperationException("No nodes have been specified.");

        var builder = new FlasherOptions
        {
            WorkingChannel = _channel,
            DoRadioDiagnostic = _doRadioDiagnostic
        };

        // Duplicates are found with SerialNumber equality; the message lists every serial, not
        // only the repeated ones.
        if (_nodeOptionsBuilders.Select(n => n.SerialNumber).Distinct().Count() != _nodeOptionsBuilders.Count)
            throw new InvalidOperationException("Duplicate serial numbers in options: " + string.Join(", ", _nodeOptionsBuilders.Select(n => n.SerialNumber)));

        foreach (var nodeOptionsBuilder in _nodeOptionsBuilders)
        {
            // A node without its own logic takes the logic added for all nodes.
            nodeOptionsBuilder.Logic ??= Logic;
            var node = nodeOptionsBuilder.Build();
            node.Firmwares = Firmwares;
            // A builder-wide force type overrides the node's value; null keeps the node's Auto
            // default.
            node.FlashFirmwareMode = _firmwareFlashForceType ?? node.FlashFirmwareMode;
            node.FlashLogicMode = _logicFlashForceType ?? node.FlashLogicMode;
            // Gateways whose serial number matches no node are never attached to any node.
            node.Gateways.AddRange(_gateways.Where(g => g.Item1 == node.SerialNumber).Select(g => g.Item2));
            builder.Nodes.Add(node);
        }

        return builder;
    }

    public FlasherOptionsBuilder WithSettings(Dictionary<string, Dictionary<string, object>> settings)
    {
        SettingsBlocks = settings;
        return this;
    }

    public FlasherOptionsBuilder WithGateway(SerialNumber nodeToFlashVia, GatewayConfig gatewayConfig)
    {
        _gateways.Add((nodeToFlashVia, gatewayConfig));
        return this;
    }
}
