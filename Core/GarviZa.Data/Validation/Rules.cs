/*
 * Defines the error record that validation rules produce, and rules that fan a project check out
 * to blocks and nodes. AllBlocksValidationRule groups block validators by their declared block
 * type and runs each group over the matching project blocks. AllNodesValidatorRule applies every
 * node rule to every node. BlockValidationRule casts the block to its type parameter before
 * calling the typed override. DeprecatedBlockRule builds on it to report any block of its type as
 * an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Properties;

// ReSharper disable InconsistentNaming

namespace GarviZa.Data.Validation;

public interface IValidationRule
{
}

public class ErrorItem
{
    public ValidationErrorSeverity Severity { get; }
    public string Message { get; set; }
    public IEnumerable<object> OffendingObjects { get; }
    public IValidationRule Rule { get; }
    
    /// <summary>
    /// Returns null when the list is empty.
    /// </summary>
    public object OffendingObject => OffendingObjects.FirstOrDefault();

    public ErrorItem(IValidationRule rule, ValidationErrorSeverity severity, string message, object offendingObject = null)
    {
        Rule = rule;
        Severity = severity;
        Message = message;
        List<object> temp = new();
        // A null object leaves the list empty, so the error carries no offending object.
        if (offendingObject != null)
            temp.Add(offendingObject);
        OffendingObjects = temp;
    }
    
    public ErrorItem(IValidationRule rule, ValidationErrorSeverity severity, string message, IEnumerable<object> offendingObjects)
    {
        Rule = rule;
        Severity = severity;
        Message = message;
        // The sequence is kept as given, not copied, so a lazy sequence is re-evaluated on each
        // read.
        OffendingObjects = offendingObjects;
    }
}



public abstract class BlockValidationRule<TBlock> : IBlockValidationRule where TBlock: LogicBlock
{
    public Type BlockType => typeof(TBlock);

    /// <summary>
    /// The cast throws if the block is not a TBlock; AllBlocksValidationRule passes only blocks
    /// that are instances of BlockType.
    /// </summary>
    public IEnumerable<ErrorItem> Validate(LogicBlock block) => ValidateOverride((TBlock)block);

    public abstract IEnumerable<ErrorItem> ValidateOverride(TBlock block);
}


public class DeprecatedBlockRule<TBlock> : BlockValidationRule<TBlock> where TBlock: LogicBlock
{
    public override IEnumerable<ErrorItem> ValidateOverride(TBlock block)
    {
        yield return new ErrorItem(this, ValidationErrorSeverity.Error, $"{block.DisplayName} is deprecated.");
    }
}


/// <summary>
/// Run all of the supplied block validators against blocks of the supplied type
/// </summary>
public class AllBlocksValidationRule : IProjectValidationRule
{
    private readonly Dictionary<Type, List<IBlockValidationRule>> _analyzers;

    public AllBlocksValidationRule(IEnumerable<IBlockValidationRule> blockValidators)
    {
        // Grouping lets several validators for one type share a single scan of the project's
        // blocks.
        _analyzers = blockValidators
            .GroupBy(b => b.BlockType)
            .ToDictionary(b => b.Key, b => b.ToList());
    }

    public IEnumerable<ErrorItem> Validate(Project project)
    {
        var errors = new List<ErrorItem>();
        foreach (var (key, analyzers) in _analyzers)
        {
            // IsInstanceOfType also matches derived types, so one block can be checked by the
            // groups of several keys.
            foreach (var block in project.Blocks.Where(b => key.IsInstanceOfType(b)))
            foreach (var analyzer in analyzers)
            {
                errors.AddRange(analyzer.Validate(block));
            }
        }
        return errors;
    }
}

public class AllNodesValidatorRule : IProjectValidationRule
{
    public List<INodeValidationRule> Rules { get; }

    public AllNodesValidatorRule(IEnumerable<INodeValidationRule> rules)
    {
        Rules = rules.ToList();
    }

    public IEnumerable<ErrorItem> Validate(Project project)
    {
        // Evaluated lazily, node by node, with every rule applied to one node before moving to the
        // next.
        return project.Nodes.SelectMany(n => Rules.SelectMany(a => a.Analyze(n)));
    }
}
