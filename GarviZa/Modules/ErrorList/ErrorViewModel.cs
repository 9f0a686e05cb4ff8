/*
 * Wraps one validation ErrorItem for display in the error list and turns a double-click into
 * navigation to the object behind it. Message and node text are worked out from the item on every
 * read, with MessageOverride taking precedence over the item's own message. The project manager,
 * event aggregator and dialog manager are resolved from the Caliburn IoC container in the
 * constructor, so the container must be ready before any instance is built. OnDoubleClick branches
 * on the offending object's runtime type. It publishes a zoom or page-switch message, or opens a
 * project, node or CAN settings dialog.
 */
using System;
using JetBrains.Annotations;
using GarviZa.Data;
using GarviZa.Data.Logic;
using GarviZa.Data.Validation;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Localization;
using GarviZa.Modules.LogicEditor.EventAggregatorMessages;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.ProjectManager;
using GarviZa.Modules.ProjectManager.Dialogs.NodeSettingsDialog;
using GarviZa.Modules.ProjectManager.Dialogs.ProjectSettingsDialog;
using GarviZa.Modules.ProjectManager.Dialogs;
using Caliburn.Micro;
using System.Threading.Tasks;
using System.Linq;

namespace GarviZa.Modules.ErrorList;

public class ErrorViewModel
{
    private readonly ErrorItem _errorItem;
    private readonly IProjectManager _projectManager;
    private readonly IEventAggregator _eventAggregator;
    private readonly IDialogManager _dialogManager;

    /// <summary>
    ///     The base error item for this view model.
    /// </summary>
    [NotNull]
    public ErrorItem ErrorItem => _errorItem ?? throw new InvalidOperationException();

    /// <summary>
    /// When set to a non-null value it replaces the item's message in Message; null falls back to
    /// the item's text.
    /// </summary>
    public string? MessageOverride { get; set; }

    public string? NodeNameAndNumberText
    {
        get
        {
            // LogicBlock is tested before the other types. A block whose node is named Pump with
            // number 7 yields "Pump (N07)", while a block with no node yields null and does not
            // fall through. d2 pads to at least two digits, so 123 stays "N123".
            return ErrorItem.OffendingObject is LogicBlock logicBlock ? (logicBlock.Node is { } blockNode ? $"{blockNode.NodeName} (N{blockNode.NodeNumber:d2})" : null)
                : ErrorItem.OffendingObject is LogicBlockViewModel block ? (block.Node is { } blockNodeViewModel ? $"{blockNodeViewModel.Name} (N{blockNodeViewModel.NodeNumber:d2})" : null)
                : ErrorItem.OffendingObject is NodeViewModel node ? $"{node.Name} (N{node.NodeNumber:d2})"
                : ErrorItem.OffendingObject is Node node2 ? $"{node2.NodeName} (N{node2.NodeNumber:d2})"
                : null;
        }
    }

    /// <summary>
    /// Throws when both the override and the item's message are null.
    /// </summary>
    public string Message => MessageOverride?? ErrorItem.Message ?? throw new InvalidOperationException();

    /// <summary>
    ///     Gets the localized name of the <see cref="GarviZa.Data.Validation.ValidationErrorSeverity"/> of this item.
    /// </summary>
    public string? SeverityLocalizedText => ResourceCache.Global.GetEnumName(Severity);
    /// <summary>
    /// The list's severity counts filter on this value, which is read straight from the wrapped
    /// item.
    /// </summary>
    public ValidationErrorSeverity Severity => ErrorItem.Severity;

    /// <summary>
    ///     Creates a new instance of the <see cref="ErrorViewModel" /> class.
    /// </summary>
    public ErrorViewModel([NotNull] ErrorItem errorItem)
    {
        if (errorItem == null)
            throw new ArgumentNullException(nameof(errorItem));

        // Resolved once per instance, so each wrapper created during a refresh performs three
        // container lookups.
        _projectManager = IoC.Get<IProjectManager>();
        _eventAggregator = IoC.Get<IEventAggregator>();
        _dialogManager = IoC.Get<IDialogManager>();

        _errorItem = errorItem;
    }

    public Task OnDoubleClick()
    {
        // An item with no offending object completes at once and does nothing.
        if (ErrorItem.OffendingObject is null)
            return Task.CompletedTask ?? throw new InvalidOperationException();

        if (ErrorItem.OffendingObject is LogicBlock logicBlock)
        {
            // Maps the model block to its view model; this is null when no project view model
            // exists or no match is found, and nothing happens.
            var block = _projectManager.ProjectViewModel?.GetViewModelForBlock(logicBlock);
            if (block is null)
                return Task.CompletedTask ?? throw new InvalidOperationException();

            return _eventAggregator.PublishOnUIThreadAsync(new ZoomToBlockMessage(block)) ?? throw new InvalidOperationException();
        }
        if (ErrorItem.OffendingObject is LogicBlockViewModel block2)
        {
            return _eventAggregator.PublishOnUIThreadAsync(new ZoomToBlockMessage(block2)) ?? throw new InvalidOperationException();
        }
        // The dialog edits the project view model's settings rather than the offending instance
        // itself.
        if (ErrorItem.OffendingObject is ProjectSettings)
        {
            return _dialogManager.ShowDialogAsync(new ProjectSettingsDialog(_projectManager.ProjectViewModel)) ?? throw new InvalidOperationException();
        }
        if (ErrorItem.OffendingObject is LogicPage page)
        {
            // Searches the pages of every node's logic editor for the one that wraps this model
            // page; the null check below covers a missing project view model.
            var logicPage = _projectManager.ProjectViewModel?.Nodes.SelectMany(n => n.LogicEditor.Pages).First(p => p.Page == page);
            if (logicPage is null)
                return Task.CompletedTask ?? throw new InvalidOperationException();

            return _eventAggregator.PublishOnUIThreadAsync(new SwitchToPageMessage(logicPage)) ?? throw new InvalidOperationException();
        }
        if (ErrorItem.OffendingObject is Node node)
        {
            var dlg = new NodeSettingsDialog(node);
            return _dialogManager.ShowDialogAsync(dlg) ?? throw new InvalidOperationException();
        }
        // Both CAN types open the same networks dialog for the whole project.
        if (ErrorItem.OffendingObject is SimpleCanGatewayDefinition || ErrorItem.OffendingObject is SimpleCANNetworkConfiguration)
        {
            return _dialogManager.ShowDialogAsync(new EditCANNetworksDialog(_projectManager.ProjectViewModel)) ?? throw new InvalidOperationException();
        }

        // Any other runtime type ends here, and the exception message names the type.
        throw new InvalidOperationException($"No handler implemented for {ErrorItem.OffendingObject.GetType()}");
    }
}
