using GarviZa.Data.Logic;

namespace GarviZa.Data.Validation;

/// <summary>
/// Checks a single <see cref="Node"/> for validity.
/// Intended decorative structure:
/// <br/><see cref="IProjectValidationRule"/> => <see cref="INodeValidationRule"/> => <see cref="IBlockValidationRule"/>
/// </summary>
public interface INodeValidationRule : IValidationRule
{
    /// <summary>
    /// Validates the given node.
    /// </summary>
    /// <param name="node">Target node.</param>
    /// <returns>A validation error / warning of the node failed validation in any way.</returns>
    IEnumerable<ErrorItem> Analyze(Node node);
}
