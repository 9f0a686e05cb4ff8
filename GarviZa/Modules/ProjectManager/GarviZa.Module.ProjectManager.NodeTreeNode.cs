using System;
using JetBrains.Annotations;

namespace GarviZa.Modules.ProjectManager;

public class NodeTreeNode : TreeNode
{
    private readonly NodeViewModel _node;

    /// <summary>
    ///     Node of the tree node.
    /// </summary>
    [NotNull]
    public NodeViewModel Node => _node ?? throw new InvalidOperationException();

    /// <summary>
    ///     Node name.
    /// </summary>
    public override string Name => Node.Name;

    /// <summary>
    ///     Initializes a new instance of the <see cref="NodeTreeNode" /> class.
    /// </summary>
    /// <param name="node">Node view model.</param>
    public NodeTreeNode(NodeViewModel node)
    {
        if (node is null) throw new ArgumentNullException(nameof(node));

        _node = node;

        // Forwards node property changes so the Name override, read from the node, stays current.
        node.PropertyChanged += (sender, args) => { NotifyOfPropertyChange(args.PropertyName); };

        // Each node has exactly one child: its logic section.
        LogicTreeNode logicNode = new LogicTreeNode(node);
        Children.Add(logicNode);
    }

    private void OnNodePropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs args)
    {
        NotifyOfPropertyChange(args.PropertyName);
    }
}
