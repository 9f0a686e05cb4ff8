using GarviZa.Data.Logic;

namespace GarviZa.Data.Validation;

/// <summary>
/// Responsible to validate a project. This is totally decoupled from, and can run any arbitrary number of
/// <see cref="IValidationRule"/> instances.
/// </summary>
public interface IProjectValidator
{
    /// <summary>
    /// Validates the project in the graph using default rules. See <see cref="Validate(Project)"/>
    /// </summary>
    ProjectValidationResult Validate(LogicGraph graph);
    /// <summary>
    /// Validates the project using default rules - those are all <see cref="IValidationRule"/> inheriting instances using reflection
    /// in the running assembly.
    /// </summary>
    ProjectValidationResult Validate(Project project);
    /// <summary>
    /// Validates the project using custom rules - those are all <see cref="IValidationRule"/> inheriting instances using reflection
    /// in the running assembly, except for those skipped.
    /// </summary>
    ProjectValidationResult Validate(Project project, params Type[] skipRuleTypes);
}

/// <summary>
/// The values go from least to most severe, so comparing them tells which severity is higher.
/// </summary>
public enum ValidationErrorSeverity
{
    Info,
    Warning,
    Error
}
