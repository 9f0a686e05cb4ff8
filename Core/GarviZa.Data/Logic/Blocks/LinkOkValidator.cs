/*
 * Validates LinkOk blocks. Radio and Gateway need a memory group index below 16, Simplecan has no
 * limit, and any other interface, including Undefined, is reported as an error.
 */
using System;
using System.Collections.Generic;

using GarviZa.Data.Logic;
using GarviZa.Data.Validation;

namespace GarviZa.Data.Logic.Blocks;

public class LinkOkValidator : BlockValidationRule<LinkOk>
{
    /// <summary>
    /// Because this is an iterator, the null check and the rules run only when the result is
    /// enumerated. At most one error is yielded per block.
    /// </summary>
    public override IEnumerable<ErrorItem> ValidateOverride(LinkOk block)
    {
        if (block == null)
            throw new ArgumentNullException(nameof(block), "[NullGuard] block is null.");

        switch (block.Interface)
        {
            case Protos.GarviZa.CommunicationInterface.Radio:
            case Protos.GarviZa.CommunicationInterface.Gateway:
                if (block.MemoryGroupIndex >= 16)
                    yield return new ErrorItem(this, ValidationErrorSeverity.Error, "Memory group index must be between 0 and 15.", block);
                break;
            case Protos.GarviZa.CommunicationInterface.Simplecan:
                break;
            default:
                yield return new ErrorItem(this, ValidationErrorSeverity.Error, "LinkOk interface is unspecified.", block);
                break;
        }
    }
}
