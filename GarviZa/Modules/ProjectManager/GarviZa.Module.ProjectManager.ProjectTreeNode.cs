using System;
using System.Collections.Specialized;
using JetBrains.Annotations;

namespace GarviZa.Modules.ProjectManager;

/// <summary>
///     Node of the tree view.
/// </summary>
public class ProjectTreeNode : TreeNode
{
    private readonly ProjectViewModel _project;

    /// <summary>
    ///     Project of the tree node.
    /// </summary>
    [NotNull]
    public ProjectViewModel Project => _project ?? throw new InvalidOperationException();

    /// <summary>
    ///     Project name.
    /// </summary>
    public override string Name => Project.Name;

    /// <summary>
    ///     Initializes a new instance of the <see cref="ProjectTreeNode" /> class.
    /// </summary>
    /// <param name="project">Project.</param>
    public ProjectTreeNode(ProjectViewModel project)
    {
        if (project is null) throw new ArgumentNullException(nameof(project));

        _project = project;
        // The project root cannot be collapsed.
        AlwaysExpanded = true;

        // Project property changes are re-raised under the same name, so a project "Name" change
        // refreshes this node's overridden Name.
        Project.PropertyChanged += (sender, args) => { NotifyOfPropertyChange(args.PropertyName); };
        // Any change to the node list, whatever its kind, rebuilds all children.
        Project.Nodes.CollectionChanged += OnNodesCollectionChanged;

        RefreshNodes();
    }

    /// <summary>
    /// Discards every existing child and creates new NodeTreeNode instances in project order;
    /// expansion state of the old children is lost.
    /// </summary>
    public void RefreshNodes()
    {
        // Clearing first keeps the children in step with Project.Nodes with no duplicates.
        Children.Clear();
        foreach (NodeViewModel node in Project.Nodes)
        {
            TreeNode treeNode = new NodeTreeNode(node);
            Children.Add(treeNode);
        }
    }

    private void OnProjectPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs args)
    {
        NotifyOfPropertyChange(args.PropertyName);
    }

    private void OnNodesCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
    {
        RefreshNodes();
    }
}
