/*
 * Checks a project's CAN setup in two passes. First, every node holding a SimpleCANTx or
 * SimpleCANRx block is flagged if its Can0 network id matches no configured network. Second, each
 * configured network is checked on its own. For the nodes attached to it, the checks cover Rx
 * blocks that name a gateway interface the network lacks, more than 16 CAN blocks, and ids shared
 * between blocks; gateways with interface 0 are also flagged. Errors are produced lazily with
 * yield, so each check runs only as the caller enumerates.
 */
using System.Collections.Generic;
using System.Linq;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Properties;


namespace GarviZa.Data.Validation;

public class CANValidator : IProjectValidationRule
{
    public IEnumerable<ErrorItem> Validate(Project project)
    {

        foreach (var node in project.Nodes)
        {
            // A node whose network id resolves to nothing is reported only here, since the
            // per-network pass selects nodes by matching a configured network's guid.
            if (node.Blocks.Any(b => b is SimpleCANTx or SimpleCANRx) &&
                project.CANNetworks.GetNetworkForGuid(node.CommunicationSettings.Can0NetworkID) == null)
                yield return new ErrorItem(this, 
                    ValidationErrorSeverity.Error,
                    string.Format(Resources.Validation_NodeWantsSimpleCANNoNetwork, $"{node.NodeNumber:d2}"),
                    node);
        }

        foreach (var network in project.CANNetworks.Networks)
        {
            
            foreach (var error in ValidateNetwork(project ,network))
            {
                yield return error;
            }
        }

    }

    private IEnumerable<ErrorItem> ValidateNetwork(Project project, SimpleCANNetworkConfiguration network)
    {
        foreach (var node in project.Nodes.Where(n => n.CommunicationSettings.Can0NetworkID == network.NetworkGuid))
        {
            // A FromGateway of 0 is skipped; the gateway check at the end treats that same value
            // as no port selected.
            foreach (var b in node.Blocks.OfType<SimpleCANRx>().Where(b => b.FromGateway != 0))
            {
                var gwCanInterface = b.FromGateway;
                if (!network.Gateways.Any(g => g.CANInterface == gwCanInterface))
                    yield return new ErrorItem(this, 
                        ValidationErrorSeverity.Error,
                        string.Format(Resources.Validation_NodeWantsGatewayCANNoGateway, $"{node.NodeNumber:d2}", gwCanInterface),
                        b);
            }

            var blockCount = node.Blocks.OfType<SimpleCANTx>().Count() + node.Blocks.OfType<SimpleCANRx>().Count();
            // For example, 10 Tx and 9 Rx blocks give 19, and the message receives 19 and the
            // excess 3. This error names no offending object.
            if (blockCount > 16)
                yield return new ErrorItem(this, 
                    ValidationErrorSeverity.Error,
                    string.Format(Resources.Validation_NodeTooManySimpleCANBlocks, $"{node.NodeNumber:d2}", blockCount, blockCount - 16));

            foreach (var rx in node.Blocks.OfType<SimpleCANRx>())
            {
                foreach (var tx in node.Blocks.OfType<SimpleCANTx>())
                {
                    // Each matching Tx/Rx pair yields its own error, attached to the Rx block.
                    if (tx.SimpleCanId == rx.SimpleCanId)
                        yield return new ErrorItem(this,
                            ValidationErrorSeverity.Error, 
                            Resources.Validation_SimpleCANSendReceiveSameId,
                            rx);
                }

                foreach (var otherRx in node.Blocks.OfType<SimpleCANRx>())
                {
                    // Each pair is seen from both sides, so two Rx blocks sharing an id give two
                    // errors and three give six. The empty list makes OffendingObject null.
                    if (otherRx != rx && otherRx.SimpleCanId == rx.SimpleCanId)
                        yield return new ErrorItem(this,
                            ValidationErrorSeverity.Error, 
                            Resources.Validation_MultipleSimpleCANRxSameId,
                            Enumerable.Empty<object>());
                }
            }
        }
  
        foreach (var gateway in network.Gateways)
        {
            if (gateway.CANInterface == 0)
                yield return new ErrorItem(
                    this, 
                    ValidationErrorSeverity.Error,
                    Resources.Validation_GatewayCANPortNotSelected, 
                    gateway);
        }
    }
}
