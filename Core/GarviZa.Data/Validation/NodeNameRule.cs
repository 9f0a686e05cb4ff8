using System;
using System.Collections.Generic;
using GarviZa.Data.Properties;

namespace GarviZa.Data.Validation;

public class NodeNameRule : INodeValidationRule
{
    public IEnumerable<ErrorItem> Analyze(Node node)
    {
        if (node == null) throw new ArgumentNullException(nameof(node), "[NullGuard] node is null.");

        // An exact, case-sensitive match against the default name, so a renamed node is never
        // reported.
        if (node.NodeName != Resources.NewNodeName) yield break;

        // For node 5, for example, the second argument is "N5".
        var msg = string.Format(Resources.Validation_ChangeNewNodeName, node.NodeName, $"N{node.NodeNumber}");
        //it's just friendly warning - it does not have anything to do with validation of real errors
        yield return new ErrorItem(this, ValidationErrorSeverity.Info, msg, node);
    }
}
