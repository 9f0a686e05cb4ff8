namespace GarviZa.Data.Validation;

/// <summary>
/// Checks a project for validity. Intended decorative structure:
/// <br/><see cref="IProjectValidationRule"/> => <see cref="INodeValidationRule"/> => <see cref="IBlockValidationRule"/>
/// </summary>
public interface IProjectValidationRule : IValidationRule
{
    /// <summary>
    /// Validates the given project.
    /// </summary>
    /// <param name="project">Target project</param>
    /// <returns>A validation error / warning of the project failed validation in any way.</returns>
    IEnumerable<ErrorItem> Validate(Project project);
}
