/*
 * For each CAN network in the project, checks that transmit ids do not clash: twice within one
 * node, between two nodes, or between a node and a gateway. Errors stream out lazily as each
 * network is examined, and each error is attached to one offending block.
 */
using Protos.GarviZa;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Properties;

namespace GarviZa.Data.Validation;

public class ProjectSimpleCANValidator : IProjectValidationRule
{
    public IEnumerable<ErrorItem> Validate(Project project)
    {
        if (project == null)
        {
            throw new ArgumentNullException("project", "[NullGuard] project is null.");
        }

        foreach (SimpleCANNetworkConfiguration network in project.CANNetworks.Networks)
        {
            foreach (ErrorItem vErr in ValidateUniqueTxIds(project, network))
            {
                yield return vErr;
            }
        }
    }

    private IEnumerable<ErrorItem> ValidateUniqueTxIds(Project project, SimpleCANNetworkConfiguration network)
    {
        // A node that belongs to several networks is checked once per network, so its clashes can
        // be reported more than once.
        List<Node> nodesInNetwork = project.Nodes.Where((Node n) => n.IsInCANNetwork(network)).ToList();
        Dictionary<Node, List<SimpleCANTx>> nodesTxBlocks = nodesInNetwork.ToDictionary((Node n) => n, (Node n) => n.Blocks.OfType<SimpleCANTx>().ToList());
        // Receive blocks with a nonzero gateway value, taken from any node in this network, count
        // as ids that the gateway transmits.
        List<SimpleCANRx> gatewayTxBlocks = (from b in nodesInNetwork.SelectMany((Node n) => n.Blocks.OfType<SimpleCANRx>())
                                             where b.FromGateway != 0
                                             select b).ToList();
        foreach (var nodeTxBlocks in nodesTxBlocks)
        {
            (Node node, var txBlocks) = nodeTxBlocks;
            // One error is raised per repeated id, not per extra block. Example: ids 5, 5, 5 and 7
            // give one error for 5, attached to the first of those blocks.
            foreach (IGrouping<int, SimpleCANTx> grouping in from g in txBlocks.GroupBy((SimpleCANTx b) => b.SimpleCanId)
                                                             where g.Count() > 1
                                                             select g)
            {
                yield return new ErrorItem(this, ValidationErrorSeverity.Error, string.Format(Resources.Validation_NodeMultipleTxSameId, $"{node.NodeNumber:d2}", node.NodeName, grouping.Key), grouping.First());
            }
        }

        foreach (KeyValuePair<Node, List<SimpleCANTx>> nTxBlocks in nodesTxBlocks)
        {
            (Node node, List<SimpleCANTx> txBlocks) = nTxBlocks;
            // Every ordered pair of nodes is visited, so a clash between nodes A and B is reported
            // twice, once from each side, each time attached to the other node's block. Each
            // matching pair of blocks adds its own error.
            foreach (KeyValuePair<Node, List<SimpleCANTx>> otherNodeTxBlocks in nodesTxBlocks)
            {
                (Node otherNode, List<SimpleCANTx> oTxBlocks) = otherNodeTxBlocks;
                if (otherNode == node)
                {
                    continue;
                }

                foreach (SimpleCANTx tx in txBlocks)
                {
                    foreach (SimpleCANTx txOther in oTxBlocks)
                    {
                        if (txOther.SimpleCanId == tx.SimpleCanId)
                        {
                            yield return new ErrorItem(this, ValidationErrorSeverity.Error, string.Format(Resources.Validation_TwoNodesCannotHaveSameTxId, $"{node.NodeNumber:d2}", node.NodeName, $"{otherNode.NodeNumber:d2}", otherNode.NodeName, $"{tx.SimpleCanId:d2}"), txOther);
                        }
                    }
                }
            }

            // This check sits inside the per-node loop, so each node's transmit blocks are
            // compared against all gateway ids once.
            foreach (SimpleCANRx gatewayTxBlock in gatewayTxBlocks)
            {
                foreach (SimpleCANTx txBlock in txBlocks)
                {
                    if (gatewayTxBlock.SimpleCanId == txBlock.SimpleCanId)
                    {
                        yield return new ErrorItem(this, ValidationErrorSeverity.Error, string.Format(Resources.Validation_NodeAndGatewayCannotHaveSameTxId, $"{node.NodeNumber:d2}", node.NodeName, gatewayTxBlock.FromGateway, $"{txBlock.SimpleCanId:d2}"), gatewayTxBlock);
                    }
                }
            }
        }
    }
}
