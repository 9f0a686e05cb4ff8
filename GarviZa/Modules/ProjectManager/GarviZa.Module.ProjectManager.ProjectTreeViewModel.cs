using System;
using Caliburn.Micro;
using JetBrains.Annotations;

namespace GarviZa.Modules.ProjectManager;

/// <summary>
/// Root view model for the explorer; it always holds exactly one child, the project node, built
/// once and never replaced.
/// </summary>
public class ProjectTreeViewModel : PropertyChangedBase
{
    private readonly IObservableCollection<TreeNode> _children;

    /// <summary>
    ///     Collections of the project nodes for view.
    /// </summary>
    [NotNull]
    public IObservableCollection<TreeNode> Children => _children ?? throw new InvalidOperationException();

    /// <summary>
    ///     Initializes a new instance of the <see cref="ProjectTreeViewModel" /> class.
    /// </summary>
    /// <param name="project">Project.</param>
    public ProjectTreeViewModel(ProjectViewModel project)
    {
        // Reject null before creating the collection so no half-built tree is exposed.
        if (project == null) throw new ArgumentNullException(nameof(project));
        
        _children = new BindableCollection<TreeNode>();

        TreeNode treeNode = new ProjectTreeNode(project);
        // The project node is the only root; nodes, logic sections and pages hang beneath it.
        Children.Add(treeNode);
    }
}
