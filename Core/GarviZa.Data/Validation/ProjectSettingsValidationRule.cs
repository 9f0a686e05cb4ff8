/*
 * Reports a warning, which does not fail validation, when the project settings have no user name
 * (null, empty or whitespace only), and points the warning at the settings object.
 */
using GarviZa.Data.Properties;

namespace GarviZa.Data.Validation;

public class ProjectSettingsValidationRule : IProjectValidationRule
{
    public IEnumerable<ErrorItem> Validate(Project project)
    {
        if (project == null)
        {
            throw new ArgumentNullException("project", "[NullGuard] project is null.");
        }

        if (string.IsNullOrWhiteSpace(project.Settings.UserName))
        {
            yield return new ErrorItem(this, ValidationErrorSeverity.Warning, Resources.Validation_ProjectUserInfoNetSet, project.Settings);
        }
    }
}
