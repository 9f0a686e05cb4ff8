/*
 * Runs a fixed set of project rules and block rules, both copied to lists at construction, and
 * wraps whatever they report in a result. A project is checked either in full or with some rules'
 * findings dropped, and a logic graph is checked block by block.
 */
using GarviZa.Data.Logic;

namespace GarviZa.Data.Validation;

public class ProjectValidator : IProjectValidator
{
    private readonly List<IProjectValidationRule> _rules;

    private readonly List<IBlockValidationRule> _blockRules;

    public ProjectValidator(IEnumerable<IProjectValidationRule> rules, IEnumerable<IBlockValidationRule> blockRules)
    {
        if (rules == null)
        {
            throw new ArgumentNullException("rules", "[NullGuard] rules is null.");
        }

        if (blockRules == null)
        {
            throw new ArgumentNullException("blockRules", "[NullGuard] blockRules is null.");
        }

        _rules = rules.ToList();
        _blockRules = blockRules.ToList();
    }

    public ProjectValidationResult Validate(Project project)
    {
        if (project == null)
        {
            throw new ArgumentNullException("project", "[NullGuard] project is null.");
        }

        // Signal names are refreshed before any rule runs, so rules see current names. The
        // skipping overload below does not do this.
        project.RefreshSignalNames();
        ProjectValidationResult projectValidationResult = new ProjectValidationResult(_rules.SelectMany((IProjectValidationRule rule) => rule.Validate(project)));
        if (projectValidationResult == null)
        {
            throw new InvalidOperationException("[NullGuard] Return value of method 'GarviZa.Data.Validation.ProjectValidationResult GarviZa.Data.Validation.ProjectValidator::Validate(GarviZa.Data.Project)' is null.");
        }

        return projectValidationResult;
    }

    public ProjectValidationResult Validate(LogicGraph graph)
    {
        if (graph == null)
        {
            throw new ArgumentNullException("graph", "[NullGuard] graph is null.");
        }

        // A block rule applies when the block's runtime type equals the rule's block type or
        // derives from it. Example: a rule for LogicBlock matches every block in the graph, while
        // a rule for a concrete block type matches only blocks of that type or its subclasses.
        ProjectValidationResult projectValidationResult = new ProjectValidationResult(graph.Blocks.SelectMany((LogicBlock b) => _blockRules.SelectMany((IBlockValidationRule r) => (!b.GetType().IsSubclassOf(r.BlockType) && !(r.BlockType == b.GetType())) ? Array.Empty<ErrorItem>() : r.Validate(b))));
        if (projectValidationResult == null)
        {
            throw new InvalidOperationException("[NullGuard] Return value of method 'GarviZa.Data.Validation.ProjectValidationResult GarviZa.Data.Validation.ProjectValidator::Validate(GarviZa.Data.Logic.LogicGraph)' is null.");
        }

        return projectValidationResult;
    }

    public ProjectValidationResult Validate(Project project, params Type[] skipRuleTypes)
    {
        if (project == null)
        {
            throw new ArgumentNullException("project", "[NullGuard] project is null.");
        }

        if (skipRuleTypes == null)
        {
            throw new ArgumentNullException("skipRuleTypes", "[NullGuard] skipRuleTypes is null.");
        }

        // Skipped rules still run; only their findings are dropped afterward. Findings are matched
        // on the exact runtime type of their rule, not on base types. A finding with no rule is
        // kept unless the skip list contains null.
        ProjectValidationResult projectValidationResult = new ProjectValidationResult(_rules.SelectMany((IProjectValidationRule rule) => rule.Validate(project)).Where((ErrorItem e) => !skipRuleTypes.Contains(e.Rule?.GetType())));
        if (projectValidationResult == null)
        {
            throw new InvalidOperationException("[NullGuard] Return value of method 'GarviZa.Data.Validation.ProjectValidationResult GarviZa.Data.Validation.ProjectValidator::Validate(GarviZa.Data.Project,System.Type[])' is null.");
        }

        return projectValidationResult;
    }
}
