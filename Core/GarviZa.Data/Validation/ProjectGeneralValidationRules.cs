/*
 * Checks the number of transmitting nodes in a project and reports an error, with no target
 * object, when there are none or more than 16.
 */
using GarviZa.Data.Properties;

namespace GarviZa.Data.Validation;

public class ProjectGeneralValidationRules : IProjectValidationRule
{
    public IEnumerable<ErrorItem> Validate(Project project)
    {
        // The method is an iterator, so this null check runs only when the result is enumerated,
        // not when Validate is called.
        if (project == null)
        {
            throw new ArgumentNullException("project", "[NullGuard] project is null.");
        }

        if (!project.TxingNodes.Any())
        {
            yield return new ErrorItem(this, ValidationErrorSeverity.Error, Resources.Validation_AtLeastOneRegularNodeRequired, null);
        }

        if (project.TxingNodes.Count() > 16)
        {
            yield return new ErrorItem(this, ValidationErrorSeverity.Error, Resources.Validation_AtMost16NodesAllowed, null);
        }
    }
}
