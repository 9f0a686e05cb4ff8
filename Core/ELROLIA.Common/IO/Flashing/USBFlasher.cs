/*
 * Programs a set of nodes over USB. The constructor builds one node object per configured node and
 * attaches each node's gateways both to that node and to a flat list. Flash then polls the
 * attached devices until each configured node with a non-zero ID has been matched by ID and
 * programmed. Devices with older firmware stall each round for ten seconds without being touched.
 */
using Microsoft.Extensions.Logging;
using Serilog;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.Old;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.IO.Flashing;

public class USBFlasher : FlasherBase
{
    private readonly IDeviceFactory _deviceFactory;

    public override IEnumerable<FlasherNodeBase> GetBindableNodes() => Nodes;
    public override IEnumerable<GatewayFlasherStatus> GetBindableGateways() => Gateways;
    
    public List<USBFlasherNode> Nodes { get; } = new();
    public List<GatewayFlasherStatus> Gateways { get; } = new();

    public USBFlasher(IDeviceFactory deviceFactory, IBinCollectionManager binCollectionManager, FlasherOptions options) : base(options)
    {
        _deviceFactory = deviceFactory;
        
        foreach (var nodeOptions in Options.Nodes)
        {
            var node = new USBFlasherNode(nodeOptions, binCollectionManager);
            Nodes.Add(node);
            foreach (var gwOptions in nodeOptions.Gateways)
            {
                var gateway = new GatewayFlasherStatus(gwOptions);
                node.Gateways.Add(gateway);
                Gateways.Add(gateway);
            }
        }
    }

    public override async Task<FlasherResult> Flash(CancellationToken ct = default)
    {
        SetStatus("Connecting to units...");
        
        // A zero ID marks a node as not to be programmed; it counts as successful without any
        // device contact.
        foreach (var i in Nodes.Where(n => n.ID.IsZero))
        {
            i.Success = true;
            i.Status = "Skipped";
        }

        var notDone = Nodes.Where(n => !n.ID.IsZero).ToList();
        // The share is taken over all nodes, skipped ones included: with four nodes and one
        // skipped, the three flashed nodes add 0.75 in total.
        var progressPerNode = 1.0 / Nodes.Count;

        while (notDone.Count > 0)
        {
            ct.ThrowIfCancellationRequested();
            await Task.Delay(200, ct);

            // The device collection is disposed at the end of each round, so every pass works on a
            // freshly enumerated set; the loop only ends once every pending node is matched or
            // reports full progress, or ct is cancelled.
            using var devs = await _deviceFactory.GetAllSimplifiers();

            // if there are combinations of v07 and v08 all on the same bus, we just don't know if we're going to continue with CPU1 and CPU2 in v07 or v08, so just don't
            if (devs.V06.Count > 0 || devs.V07.Count > 0 || devs.V07Bootys.Count > 0)
            {
                SetStatus("Found units with old firmware. Please upgrade using Tools -> Upgrade (USB).");
                await Task.Delay(10000, ct);
                continue;
            }
            
            // An unexpected unit only costs a status message and a two-second pause per round; it
            // is not flashed.
            foreach (var connectedId in devs.V08.Keys.ToList())
            {
                if (notDone.All(n => n.ID != connectedId))
                {
                    SetStatus($"Connected unit with ID {connectedId} is not part of the network to be programmed.");
                    await Task.Delay(2000, ct);
                }
            }
            
            // Iterating a copy lets matched nodes be removed from notDone inside the loop.
            foreach (var notDoneNode in notDone.ToList())
            {
                foreach (var (id, jab) in devs.V08)
                {
                    if (notDoneNode.ID == id)
                    {
                        SetStatus($"Flashing {id}...");
                        notDoneNode.SetJab(jab);
                        await notDoneNode.Flash(devs, ct);
                        notDone.Remove(notDoneNode);
                        TotalProgress += progressPerNode;
                    }
                }
            }
            
            foreach (var nDone in notDone.ToList())
            {
                if (nDone.Progress >= 1.0)
                {
                    notDone.Remove(nDone);
                }
            }
        }
        
        SetStatus("Finished.");
        return new FlasherResult
        {
            NodeResults = Nodes.Select(n => new FlasherNodeResult(n)).ToList()
        };
    }
}
