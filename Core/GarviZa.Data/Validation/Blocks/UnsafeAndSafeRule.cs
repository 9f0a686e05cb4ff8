/*
 * Checks the source feeding an UnsafeAndSafe block's SafeInput. A ConstOne source yields a
 * warning, and a ConstZero source yields an error.
 */
using System.Collections.Generic;
using GarviZa.Data.Logic.Blocks;

namespace GarviZa.Data.Validation.Blocks
{
    public class UnsafeAndSafeRule : BlockValidationRule<UnsafeAndSafe>
    {
        public override IEnumerable<ErrorItem> ValidateOverride(UnsafeAndSafe block)
        {
            // When SafeInput has no Signal, the null-conditional makes both tests false, so
            // nothing is reported. Each test yields its own item independently.
            if (block.SafeInput.Signal?.SourceBlock is ConstOne)
                yield return new ErrorItem(this, ValidationErrorSeverity.Warning, Properties.Resources.Validation_UnsafeAndSafeInputShouldBeSafetyFunction, block);
            if (block.SafeInput.Signal?.SourceBlock is ConstZero)
                yield return new ErrorItem(this, ValidationErrorSeverity.Error, Properties.Resources.Validation_UnsafeAndSafeInputCannotBeConstantZero, block);

        }
    }
}
