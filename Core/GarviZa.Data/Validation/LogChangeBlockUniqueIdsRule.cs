/*
 * Once enumerated, rejects a null node and otherwise produces no errors.
 */
using System;
using System.Collections.Generic;

namespace GarviZa.Data.Validation;

public class LogChangeBlockUniqueIdsRule : INodeValidationRule
{
    public IEnumerable<ErrorItem> Analyze(Node node)
    {
        if (node == null) throw new ArgumentNullException(nameof(node), "[NullGuard] node is null.");

        yield break;
    }
}
