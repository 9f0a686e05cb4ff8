/*
 * Checks a node's general black-channel Tx and Rx blocks for index clashes: repeated indices among
 * Tx blocks, repeated indices among Rx blocks, and General-type Tx indices also used by an Rx
 * block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Protos.GarviZa;
using GarviZa.Data.Logic.Blocks;

namespace GarviZa.Data.Validation;

public class GeneralBlackChannelBlocks : INodeValidationRule
{
    public IEnumerable<ErrorItem> Analyze(Node node)
    {
        // As an iterator, this method runs this guard only when enumeration starts, not when
        // Analyze is called.
        if (node == null) throw new ArgumentNullException(nameof(node), "[NullGuard] node is null.");

        var txBlocks = node.Blocks.OfType<GeneralBlackChannelTx>().ToList();
        var rxBlocks = node.Blocks.OfType<GeneralBlackChannelRx>().ToList();

        // Check for duplicate indices between Tx blocks
        if (txBlocks.GroupBy(b => b.Index).Count() != txBlocks.Count)
        {
            // Comparing group count with list size gives one error however many repeats exist;
            // indices 1, 1, 2 give 2 groups for 3 blocks.
            yield return new ErrorItem(
                this,
                ValidationErrorSeverity.Error,
                Properties.Resources.Validation_GeneralBlackChannelTxDuplicateIndex);
        }

        // Check for duplicate indices between Rx blocks
        if (rxBlocks.GroupBy(b => b.Index).Count() != rxBlocks.Count)
        {
            yield return new ErrorItem(
                this,
                ValidationErrorSeverity.Error,
                Properties.Resources.Validation_GeneralBlackChannelRxDuplicateIndex);
        }

        // Check that Tx blocks do not share indices with Rx blocks
        foreach (var txBlock in txBlocks.Where(b => b.BlackChannelType == BlackChannelBlockType.General))
        {
            // Only the first Rx block with this index is reported, so each General Tx block yields
            // at most one error.
            var rxBlock = rxBlocks.FirstOrDefault(b => b.Index == txBlock.Index);
            if (rxBlock != null)
            {
                yield return new ErrorItem(
                    this,
                    ValidationErrorSeverity.Error,
                    string.Format(Properties.Resources.Validation_GeneralBlackChannelRxTxSameChannel, rxBlock.Index),
                    rxBlock);
            }
        }
    }
}
