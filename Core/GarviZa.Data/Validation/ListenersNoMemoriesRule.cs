/*
 * Reports an error on any memory-source block whose node is a listener. Because the method is an
 * iterator, the null check runs only when the sequence is enumerated.
 */
using System;
using System.Collections.Generic;
using GarviZa.Data.Logic.Blocks;

namespace GarviZa.Data.Validation;

public class ListenersNoMemoriesRule : BlockValidationRule<MemorySource>
{
    public override IEnumerable<ErrorItem> ValidateOverride(MemorySource block)
    {
        if (block == null) throw new ArgumentNullException(nameof(block), "[NullGuard] block is null.");

        if (block.Node.IsListener)
        {
            yield return new ErrorItem(
                this,
                ValidationErrorSeverity.Error,
                Properties.Resources.Validation_ListenerCannotHaveGlobalMemories,
                block);
        }
    }
}
