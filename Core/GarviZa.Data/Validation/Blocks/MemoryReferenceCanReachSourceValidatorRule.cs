/*
 * Reports an error when a MemoryReference cannot reach its MemorySource. That happens when no
 * block in its project has a matching MemoryGuid, or when the match sits on another node and its
 * Type is Local or ordered below it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarviZa.Data.Logic.Blocks;

namespace GarviZa.Data.Validation.Blocks
{
    public class MemoryReferenceCanReachSourceValidatorRule : BlockValidationRule<MemoryReference>
    {

        public override IEnumerable<ErrorItem> ValidateOverride(MemoryReference block)
        {
            {
                // FirstOrDefault returns the first match, so later sources with the same GUID are
                // ignored. It returns null when nothing matches.
                MemorySource source = block.Project.Blocks.OfType<MemorySource>().FirstOrDefault(b => b.MemoryGuid == block.SourceMemoryGuid);
                if (source == null) yield return new ErrorItem(this, ValidationErrorSeverity.Error, Properties.Resources.Validation_MemoryReferenceCantReachSource, block);
                else if (source.Node != block.Node && source.Type <= Protos.GarviZa.MemorySourceType.Local)
                {
                    // A source on the same node passes whatever its Type is.
                    yield return new ErrorItem(this, ValidationErrorSeverity.Error, Properties.Resources.Validation_MemoryReferenceCantReachSource, block);
                }
            }
        }
    }
}
