/*
 * Wraps each message that Util.Inspection.Validation.Validate returns for a LogicBlock as an
 * Error-severity ErrorItem tied to this rule and the block.
 */
using System.Collections.Generic;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using Util.Inspection;

namespace GarviZa.Data.Validation.Blocks
{
    public class LogicBlockPropertyValidationRule : BlockValidationRule<LogicBlock>
    {

        public override IEnumerable<ErrorItem> ValidateOverride(LogicBlock block)
        {
            // The iterator body runs lazily, so Validate is only called once the caller starts
            // enumerating.
            foreach (string error in Util.Inspection.Validation.Validate(block))
            {
                yield return new ErrorItem(this, ValidationErrorSeverity.Error, error, block);
            }
        }
    }
}
