using GarviZa.Data.Logic;

namespace GarviZa.Data.Validation;

/// <summary>
/// Checks a single <see cref="LogicBlock"/> for validity.
/// Intended decorative structure:
/// <br/><see cref="IProjectValidationRule"/> => <see cref="INodeValidationRule"/> => <see cref="IBlockValidationRule"/>
/// </summary>
public interface IBlockValidationRule : IValidationRule
{
    /// <summary>
    /// Specifies the target block type. If a rule implementation should check a base type of
    /// <see cref="LogicBlock"/>, set the target type to <see cref="LogicBlock"/>.
    /// If the rule should only check a specific block type, use the corresponding block type.
    /// </summary>
    Type BlockType { get; }
    /// <summary>
    /// Validates the given block.
    /// </summary>
    /// <param name="block">Target logic block instance.</param>
    /// <returns>A validation error / warning of the block failed validation in any way.</returns>
    IEnumerable<ErrorItem> Validate(LogicBlock block);
}
