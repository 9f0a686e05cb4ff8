using System;
using System.ComponentModel;
using Caliburn.Micro;
using Gemini.Framework.Async;
using Gemini.Framework.ContextMenu;
using JetBrains.Annotations;

namespace GarviZa.Modules.ProjectManager;

/// <summary>
///     Node of the tree view.
/// </summary>
public class TreeNode : PropertyChangedBase
{
    private readonly IObservableCollection<TreeNode> _children = new BindableCollection<TreeNode>();
    private readonly IObservableCollection<ContextAction> _contextActions = new BindableCollection<ContextAction>();
    private IAsyncCommand _doubleClickCommand;
    private bool _alwaysEnabled;
    /// <summary>
    /// Nodes start expanded, so a freshly built tree shows every level.
    /// </summary>
    private bool _isExpanded = true;
    private string _name;

    public TreeNode()
    {
    }

    /// <summary>
    ///     Collections of the child nodes for view.
    /// </summary>
    [NotNull]
    public IObservableCollection<TreeNode> Children => _children ?? throw new InvalidOperationException();

    /// <summary>
    ///     Collections of the context actions for view.
    /// </summary>
    [NotNull]
    public IObservableCollection<ContextAction> ContextActions =>
        _contextActions ?? throw new InvalidOperationException();

    /// <summary>
    ///     Gets or sets the command to execute when a double click is performed on the node.
    /// </summary>
    public IAsyncCommand DoubleClickCommand
    {
        get { return _doubleClickCommand; }
        set
        {
            // Skip reassigning the same command so bindings are not notified needlessly.
            if (Equals(_doubleClickCommand, value))
                return;

            _doubleClickCommand = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(DoubleClickCommand)));
        }
    }

    /// <summary>
    ///     Whether the node is always expanded.
    /// </summary>
    public bool AlwaysExpanded
    {
        // Backing field for AlwaysExpanded despite its name.
        get => _alwaysEnabled;
        set
        {
            if (_alwaysEnabled == value) return;
            _alwaysEnabled = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AlwaysExpanded)));
        }
    }

    /// <summary>
    ///  Whether the node is expanded.
    /// </summary>
    public virtual bool IsExpanded
    {
        get => _isExpanded;
        set
        {
            // An unchanged value raises no notification.
            if (_isExpanded == value)
                return;

            // While AlwaysExpanded is true, collapse requests from the view are ignored and the
            // node stays expanded.
            if (!AlwaysExpanded)
            {
                _isExpanded = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsExpanded)));
            }
        }
    }

    /// <summary>
    ///     Node name.
    /// </summary>
    public virtual string Name
    {
        get => _name;
        set
        {
            // Ordinal comparison, so a change only in case still counts as a rename and notifies.
            if (string.Equals(_name, value, StringComparison.Ordinal))
                return;

            _name = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Name)));
        }
    }
}
