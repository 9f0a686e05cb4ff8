using System;
using Caliburn.Micro;
using JetBrains.Annotations;
using GarviZa.Modules.LogicEditor.ViewModels;

namespace GarviZa.Modules.ProjectManager;

public class LogicPageTreeNode : TreeNode
{
    private readonly LogicPageViewModel _page;

    /// <summary>
    ///     Logic page view model.
    /// </summary>
    [NotNull]
    public LogicPageViewModel Page => _page ?? throw new InvalidOperationException();

    /// <summary>
    ///     Page name.
    /// </summary>
    public override string Name => Page.Name;

    /// <summary>
    ///     Initializes a new instance of the <see cref="LogicPageTreeNode" /> class.
    /// </summary>
    /// <param name="page">Logic page.</param>
    public LogicPageTreeNode(LogicPageViewModel page)
    {
        if (page is null) throw new ArgumentNullException(nameof(page));

        _page = page;

        // Page property changes are re-raised here, so a page rename updates the overridden Name
        // shown in the tree.
        Page.PropertyChanged += (sender, args) => { NotifyOfPropertyChange(args.PropertyName); };
    }

    private void OnPagePropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs args)
    {
        NotifyOfPropertyChange(args.PropertyName);
    }
}
