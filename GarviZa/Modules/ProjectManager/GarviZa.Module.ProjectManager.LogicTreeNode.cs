/*
 * Builds the fixed "Logic" branch of the project tree beneath a node view model, with one child
 * per logic page of that node's editor. The constructor relays the owner's property changes and
 * rebuilds the children from the editor's Pages whenever the editor's graph-conductor item
 * collection changes. Double-click and the "Open" context action both run the owner's
 * OpenLogicDocument.
 */
using System;
using Gemini.Framework.Async;
using Gemini.Framework.ContextMenu;
using Gemini.Framework.Util;
using Util;
using JetBrains.Annotations;
using GarviZa.Modules.LogicEditor.ViewModels;
using Caliburn.Micro;

namespace GarviZa.Modules.ProjectManager;

public class LogicTreeNode : TreeNode
{
    private readonly NodeViewModel _ownerNode;

    /// <summary>
    ///     Owner node view model.
    /// </summary>
    [NotNull]
    public NodeViewModel OwnerNode => _ownerNode ?? throw new InvalidOperationException();

    /// <summary>
    ///     Initializes a new instance of the <see cref="LogicTreeNode" /> class.
    /// </summary>
    /// <param name="ownerNode">Owner node view model.</param>
    public LogicTreeNode(NodeViewModel ownerNode)
    {
        if (ownerNode is null) throw new ArgumentNullException(nameof(ownerNode));

        _ownerNode = ownerNode;

        // Assigned through the base setter, because this class does not override Name.
        Name = "Logic";

        ownerNode.PropertyChanged += (sender, args) => { NotifyOfPropertyChange(args.PropertyName); };
        ownerNode.LogicEditor.GraphConductor.Items.CollectionChanged += (sender, args) => RefreshPages();

        ContextActions.Add(new ContextAction("Open", ownerNode.OpenLogicDocument, () => true, null));

        DoubleClickCommand = new AsyncCommand(ownerNode.OpenLogicDocument, IoC.Get<IExceptionHandler>());

        // Builds the first set of children, since the collection handler only fires on later
        // changes.
        RefreshPages();
    }

    private void RefreshPages()
    {
        // Rebuilds the whole list rather than applying the change, so every refresh creates new
        // page nodes; an empty Pages leaves no children.
        Children.Clear();
        foreach (LogicPageViewModel page in OwnerNode.LogicEditor.Pages)
        {
            LogicPageTreeNode logicPageTreeNode = new LogicPageTreeNode(page);
            Children.Add(logicPageTreeNode);
        }
    }

    private void OnOwnerNodePropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs args)
    {
        NotifyOfPropertyChange(args.PropertyName);
    }

    private void OnLogicPagesCollectionChanged(object sender,
                                               global::System.Collections.Specialized.NotifyCollectionChangedEventArgs
                                                   args)
    {
        RefreshPages();
    }
}
