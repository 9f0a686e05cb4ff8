using System.Collections.Generic;
using System.Linq;
using GarviZa.Data.Properties;

namespace GarviZa.Data.Validation;

#if false // older copies of the three I*ValidationRule.cs files, which are built
/// <summary>
/// Invoked by the validation manager, validate a project
/// </summary>
public interface IProjectValidationRule : IValidationRule
{
    IEnumerable<ErrorItem> Validate(Project project);
}

/// <summary>
/// Invoked by the validation manager, validate a block
/// </summary>
public interface IBlockValidationRule : IValidationRule
{
    IEnumerable<ErrorItem> Validate(Logic.LogicBlock block);
}

/// <summary>
/// Invoked by the validation manager, validate a node
/// </summary>
public interface INodeValidationRule : IValidationRule
{
    IEnumerable<ErrorItem> Analyze(Node node);
}
#endif

 
public class ConsecutiveNodeNumbers : IProjectValidationRule
{
    public IEnumerable<ErrorItem> Validate(Project project)
    {
        // Numbering is expected to start at 1.
        int chk = 1;

        // Numbers must run 1, 2, 3 with no gaps or repeats, e.g. 1, 2, 4 fails at 4.
        foreach (var node in project.TxingNodes.OrderBy(n => n.NodeNumber))
            if (node.NodeNumber != chk)
            {
                yield return new ErrorItem(this, 
                    ValidationErrorSeverity.Error,
                    Resources.Validation_NodeNumbersNotConsecutive);
                // Stops after the first gap, so at most one error is reported.
                yield break;
            }
            else
                chk++;
    }
}
