/*
 * Emits one error, attached to the project, when no node has number 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviZa.Data.Validation;

public class Node1ExistsRule : IProjectValidationRule
{
    public IEnumerable<ErrorItem> Validate(Project project)
    {
        if (project == null) throw new ArgumentNullException(nameof(project), "[NullGuard] project is null.");

        // All is true for an empty node list, so a project without nodes also fails.
        if (project.Nodes.All(n => n.NodeNumber != 1))
            yield return new ErrorItem(
                this,
                ValidationErrorSeverity.Error,
                Properties.Resources.Validation_Node1DoesNotExist, project);
    }
}
