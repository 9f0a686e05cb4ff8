/*
 * Gives an Info-level prompt to specify the relay's operations current when a RelayOutput's
 * OperationsCurrent equals zero.
 */
using System.Collections.Generic;
using GarviZa.Data.Logic.Blocks;

namespace GarviZa.Data.Validation.Blocks
{
    public class RelaySpecifyOpsAmpsInfo : BlockValidationRule<RelayOutput>
    {
        public override IEnumerable<ErrorItem> ValidateOverride(RelayOutput block)
        {
            if (block.OperationsCurrent == 0)
                yield return new ErrorItem(this, ValidationErrorSeverity.Info, Properties.Resources.Validation_SpecifyRelayOpsAmps, block);
        }
    }

}
