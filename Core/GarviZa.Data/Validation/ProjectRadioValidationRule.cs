/*
 * Checks each node's memory groups against the project's radio mode. In fast-only mode every node
 * needs exactly one group; in slow-only mode the total over all nodes may not exceed 16. Other
 * modes report nothing.
 */
using Protos.GarviZa;
using GarviZa.Data.Properties;

namespace GarviZa.Data.Validation;

public class ProjectRadioValidationRule : IProjectValidationRule
{
    public IEnumerable<ErrorItem> Validate(Project project)
    {
        if (project == null)
        {
            throw new ArgumentNullException("project", "[NullGuard] project is null.");
        }

        ProjectNetworkRadioMode mode = project.Settings.RadioMode;
        if (mode == ProjectNetworkRadioMode.FastOnly)
        {
            foreach (Node node in project.Nodes)
            {
                if (node.Settings.NumMemoryGroups != 1)
                {
                    yield return new ErrorItem(this, ValidationErrorSeverity.Error, Resources.Validation_RadioModeFastMemoryLimit, node);
                }
            }

            yield break;
        }

        if (mode == ProjectNetworkRadioMode.SlowOnly)
        {
            // Example: nodes with 6, 6 and 5 groups sum to 17, so one error is raised, attached to
            // the first node with 6, the largest.
            int slowPacketsTotal = project.Nodes.Sum((Node n) => n.Settings.NumMemoryGroups);
            if (slowPacketsTotal > 16)
            {
                yield return new ErrorItem(this, ValidationErrorSeverity.Error, Resources.Validation_TooManyMemoriesAssigned, project.Nodes.OrderByDescending((Node n) => n.Settings.NumMemoryGroups).First());
            }
        }
    }
}
