/*
 * Runs online mode over a radio dongle. A background loop tunes and initializes the dongle, then
 * receives radio packets and queues them in a bounded channel, which is the only hand-off to the
 * UI thread. Each GUI tick drains that queue into RadioOnline and finds the network whose ID
 * equals the first real node's ID number. It then copies each matching lower node's memories,
 * status flags and connection state onto the project's online nodes. When the receive loop ends,
 * the dongle is disposed and Stop is posted to the UI thread.
 */
namespace GarviZa.Modules.OnlineMode;

using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Gemini.Modules.Shell;
using GarviZa.Modules.ProjectManager;
using ELROLIA.Common;
using ELROLIA.Common.IO;
using ELROLIA.Common.IO.Old;
using ELROLIA.Common.IO.Online;
using ELROLIA.Common.Protos.C3;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using RadioPacket = Serial.Data.RadioPacket;

public class RadioOnlineModeRunner : OnlineModeRunner
{
    private readonly Microsoft.Extensions.Logging.ILogger _logger;
    private readonly IDialogManager _dialogManager;
    private readonly IShell _shell;
    private readonly IDeviceFactory _deviceFactory;
    private readonly RadioDongle? _dongle;
    private readonly RadioOnline _online;
    /// <summary>
    /// Bounded at 2000 packets; TryWrite returns false when it is full and the packet is then
    /// dropped, since its result is ignored.
    /// </summary>
    private readonly Channel<RadioPacket> _packetQueue;
    /// <summary>
    /// Opened in StartOverride; its Network is set from the first network found by a GUI tick.
    /// </summary>
    private OnlineDocument _document;

    public override OnlineModeType Mode => OnlineModeType.RadioOnline;
    public bool UserRequestResetCounters { get; set; }

    /// <summary>
    /// Built once per online node on first sight and reused, so the Memory views keep wrapping the
    /// arrays the lower node held at that moment.
    /// </summary>
    private Dictionary<OnlineNode, Dictionary<VariableDef.Types.STORAGE, Memory<(byte, long)>>> NodeStorages { get; }

    public RadioOnlineModeRunner(
        IDialogManager dialogManager,
        IShell shell,
        IDeviceFactory deviceFactory,
        ProjectViewModel project,
        RadioOnline online,
        RadioDongle? dongle
    ) : base(dialogManager, project)
    {
        ArgumentNullException.ThrowIfNull(dialogManager);
        ArgumentNullException.ThrowIfNull(shell);
        ArgumentNullException.ThrowIfNull(deviceFactory);
        ArgumentNullException.ThrowIfNull(project);
        ArgumentNullException.ThrowIfNull(online);
        ArgumentNullException.ThrowIfNull(dongle);

        this._logger = ELROLIA.Common.Framework.Logging.GetLogger<RadioOnlineModeRunner>();
        this._packetQueue = Channel.CreateBounded<RadioPacket>(capacity: 2000);
        this.NodeStorages = new Dictionary<OnlineNode, Dictionary<VariableDef.Types.STORAGE, Memory<(byte, long)>>>();

        this._dialogManager = dialogManager;
        this._shell = shell;
        this._deviceFactory = deviceFactory;
        this._online = online;
        this._dongle = dongle;
        this._document = new OnlineDocument(this);
    }

    protected override async Task<bool> StartOverride()
    {
        var shell = IoC.Get<IShell>();
        await shell.OpenDocumentAsync(this._document);
        return true;
    }

    protected override async Task RunBackground(CancellationToken stopToken)
    {
        if (this._dongle is null)
            throw new InvalidOperationException("No dongle?");

        try
        {
            // The project's first radio channel is set before initialization, and both happen
            // before any receive.
            await this._dongle.SetChannel(this.Project.Project.Settings.RadioChannel1);
            await this._dongle.InitializeSync(stopToken);

            while (!stopToken.IsCancellationRequested)
            {
                // A null result means no packet arrived; the 10 ms delay keeps the loop from
                // spinning.
                var packetRx = await this._dongle.RadioRx(ct: stopToken);
                if (packetRx is not null)
                {
                    this._packetQueue.Writer.TryWrite(packetRx);
                }
                else
                {
                    await Task.Delay(10, stopToken);
                }
            }
        }
        catch (IOException)
        {
            return;
        }
        catch (OperationCanceledException)
        {
            return;
        }
        catch (TimeoutException)
        {
            return;
        }
        finally
        {
            this._dongle.Dispose();
            // Stop is queued on the UI thread instead of being called from this background task.
            Execute.BeginOnUIThread(this.Stop);
        }
    }

    protected override void OnGuiUpdateTick()
    {
        // Every queued packet is fed before the network is read, so this tick sees all data
        // received so far.
        while (this._packetQueue.Reader.TryRead(out var packetRx))
            this._online.Feed(packetRx);

        // First throws if the project has no real nodes.
        var network = this._online.GetNetworkByNetworkID(this.Project.RealNodes.First().IDNumber);
        if (network is null)
            return;

        // Only the first network found is handed to the document; later ticks keep it.
        this._document.Network ??= network;

        foreach (var onlineNode in this.Nodes.Values)
        {
            // Nodes are matched by NodeIndex; an online node missing from the network is skipped
            // and keeps its previous Connected state and values.
            var lowerNode = network.Nodes.Values.FirstOrDefault(n => n.NodeIndex == onlineNode.NodeIndex);
            if (lowerNode is null)
                continue;

            if (!NodeStorages.ContainsKey(onlineNode))
                NodeStorages[onlineNode] = MapLowerNodeToStorage(lowerNode);

            onlineNode.Connected = true;
            onlineNode.UpdateVarsWithAge(NodeStorages[onlineNode]);
            
            foreach (var (_, flag, _) in onlineNode.StatusFlagBlockMap)
            {
                // A flag counts as set if any status flag reported by the lower node has its
                // number.
                var state = lowerNode.StatusFlags.Any(sf => sf.FlagNumber == flag.FlagNr);
                onlineNode.UpdateStatusFlag(flag, state);
            }
        }

        this._online.PurgeBadNetworks();
    }

    /// <summary>
    /// CalibrationMemDev and My share MyData, Float maps to AuxInputs and Float2 to AuxOutputs.
    /// </summary>
    private Dictionary<VariableDef.Types.STORAGE, Memory<(byte, long)>> MapLowerNodeToStorage(ELROLIA.Common.IO.Online.OnlineNode lowerNode)
    {
        return new Dictionary<VariableDef.Types.STORAGE, Memory<(byte, long)>>
        {
            [VariableDef.Types.STORAGE.CalibrationMemDev] = lowerNode.MyData.AsMemory(),
            [VariableDef.Types.STORAGE.My] = lowerNode.MyData.AsMemory(),
            [VariableDef.Types.STORAGE.Global] = lowerNode.GlobalMemories.AsMemory(),
            [VariableDef.Types.STORAGE.GlobalUnsafe64] = lowerNode.GlobalMemoriesUnsafe.AsMemory(),
            [VariableDef.Types.STORAGE.SimpleCanSafe] = lowerNode.SimpleCANMemoriesSafe.AsMemory(),
            [VariableDef.Types.STORAGE.SimpleCanUnsafe] = lowerNode.SimpleCANMemoriesUnsafe.AsMemory(),
            [VariableDef.Types.STORAGE.BcCanSafe] = lowerNode.BlackChannelMemoriesSafe.AsMemory(),
            [VariableDef.Types.STORAGE.BcCanUnsafe] = lowerNode.BlackChannelMemoriesUnsafe.AsMemory(),
            [VariableDef.Types.STORAGE.Float] = lowerNode.AuxInputs.AsMemory(),
            [VariableDef.Types.STORAGE.Float2] = lowerNode.AuxOutputs.AsMemory(),
        };
    }
}
