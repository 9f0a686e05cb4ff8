/*
 * Keeps the bottom tool pane's list of validation entries for the open project in step with
 * validation results. When the project manager reports a new current project, the project is
 * validated and the list is refilled without dialogs. The public RefreshErrorItems overloads
 * either validate again or take a ready result or item set, and each one clears the list first.
 * They can show success or failure dialogs and bring the pane into view when entries are present.
 * Every change to the collection calls Refresh, so bound counts are re-read, and a refresh while
 * visible can only turn severity filters on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Async;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Tools;
using Gemini.Modules.Shell;
using JetBrains.Annotations;
using GarviZa.Data;
using GarviZa.Data.Validation;
using GarviZa.Modules.ProjectManager;
using Util;

namespace GarviZa.Modules.ErrorList;

public class ErrorListViewModel : Tool, IErrorList
{
    private readonly IShell _shell;
    private readonly IDialogManager _dialogManager;
    private readonly IProjectManager _projectManager;
    private readonly IProjectValidator _projectValidator;
    /// <summary>
    /// Created once in the constructor and afterwards only cleared and refilled, so the view's
    /// binding and the CollectionChanged handler stay attached to the same instance.
    /// </summary>
    private readonly IObservableCollection<ErrorViewModel> _errors;

    private bool _showErrors;
    private bool _showWarnings;
    private bool _showMessages;

    /// <summary>
    /// Snapshot of the manager's project taken on each project change; the parameterless refresh
    /// validates this value and throws while it is null.
    /// </summary>
    private Project? _currentProject;

    public override PaneLocation PreferredLocation => PaneLocation.Bottom;
    public override double PreferredHeight => 250;

    [NotNull]
    public IObservableCollection<ErrorViewModel> Errors => _errors ?? throw new InvalidOperationException();
    /// <summary>
    /// Each count scans the whole list on every read and nothing is cached; the view sees new
    /// values because collection changes call Refresh.
    /// </summary>
    public int NumErrors => Errors.Count(e => e.Severity == ValidationErrorSeverity.Error);
    public int NumWarnings => Errors.Count(e => e.Severity == ValidationErrorSeverity.Warning);
    public int NumMessages => Errors.Count(e => e.Severity == ValidationErrorSeverity.Info);

    /// <summary>
    ///     Determines whether or not to show errors in the error list.
    /// </summary>
    public bool ShowErrors
    {
        get => _showErrors;
        set
        {
            // Equal values return early, so bound views get no redundant change notification.
            if (_showErrors == value)
                return;

            _showErrors = value;
            this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(ShowErrors)));
        }
    }

    /// <summary>
    ///     Determines whether or not to show warnings in the error list.
    /// </summary>
    public bool ShowWarnings
    {
        get => _showWarnings;
        set
        {
            if (_showWarnings == value)
                return;

            _showWarnings = value;
            this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(ShowWarnings)));
        }
    }

    /// <summary>
    ///     Determines whether or not to show messages in the error list.
    /// </summary>
    public bool ShowMessages
    {
        get => _showMessages;
        set
        {
            if (_showMessages == value)
                return;

            _showMessages = value;
            this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(ShowMessages)));
        }
    }

    public ErrorListViewModel([NotNull] IShell shell, [NotNull] IDialogManager dialogManager,
        [NotNull] IProjectManager projectManager, [NotNull] IProjectValidator projectValidator)
    {
        if (shell == null)
            throw new ArgumentNullException(nameof(shell));
        if (dialogManager == null)
            throw new ArgumentNullException(nameof(dialogManager));
        if (projectManager == null)
            throw new ArgumentNullException(nameof(projectManager));
        if (projectValidator == null)
            throw new ArgumentNullException(nameof(projectValidator));

        _errors = new BindableCollection<ErrorViewModel>();

        _showErrors = true;
        _showWarnings = true;
        _showMessages = true;

        _shell = shell;
        _dialogManager = dialogManager;
        _projectManager = projectManager;
        _projectValidator = projectValidator;

        DisplayName = Properties.Resources.ErrorListDisplayName;

        // Clear, Add, Remove and AddRange all raise CollectionChanged, so each refill calls
        // Refresh more than once, and every call re-reads NumErrors, NumWarnings and NumMessages.
        Errors.CollectionChanged += (sender, args) => Refresh();

        _projectManager.CurrentProjectChanged += OnCurrentProjectChanged;
    }

    private void OnCurrentProjectChanged(object? sender, EventArgs e)
    {
        // When the project is closed the method returns here, and the entries from the previous
        // project stay in the list.
        _currentProject = _projectManager.Project;
        if (_currentProject == null)
            return;

        var validationResult = _projectValidator.Validate(_currentProject);
        // Validation runs synchronously inside the event handler, and both dialog flags are false,
        // so opening a project never pops a dialog; the returned task is not awaited.
        RefreshErrorItems(validationResult, false, false).FireAndForgetSafeAsync();
    }

    /// <summary>
    ///     Adds a error to the <see cref="Errors" /> collection.
    /// </summary>
    public void Add([NotNull] ErrorViewModel item)
    {
        if (item == null)
            throw new ArgumentNullException(nameof(item));

        // ErrorViewModel does not override equality, so this check only skips the very same
        // instance, not another wrapper of an equal item.
        if (Errors.Contains(item))
            return;

        Errors.Add(item);
    }

    /// <summary>
    ///     Removes a error from the <see cref="Errors" /> collection.
    /// </summary>
    public void Remove([NotNull] ErrorViewModel item)
    {
        if (item == null)
            throw new ArgumentNullException(nameof(item));

        if (!Errors.Contains(item))
            return;

        Errors.Remove(item);
    }

    /// <summary>
    ///     Refreshes the error items from the current project
    /// </summary>
    [NotNull, ItemNotNull]
    public async Task<ProjectValidationResult> RefreshErrorItems(bool showSuccessDialog = true,
        bool showErrorDialogs = true)
    {
        if (_currentProject == null)
            throw new InvalidOperationException("No project open!");

        // The caller receives the same result object that was shown, so it can read Success or
        // Failed without validating again.
        var projectValidationResult = _projectValidator.Validate(_currentProject);
        await RefreshErrorItems(projectValidationResult, showSuccessDialog, showErrorDialogs);
        return projectValidationResult;
    }

    /// <summary>
    ///     Refreshes the view for the error items passed
    /// </summary>
    /// <param name="errors"></param>
    [NotNull]
    public async Task RefreshErrorItems([NotNull] IEnumerable<ErrorItem> errors)
    {
        if (errors == null)
            throw new ArgumentNullException(nameof(errors));

        // The pane opens here for any entry at all, including info-only lists, unlike the
        // validation overload, which needs an error or a warning.
        ClearErrorItems();
        Errors.AddRange(errors.Select(e => new ErrorViewModel(e)));

        if (Errors.Any())
            _shell.ShowTool(this);
    }

    /// <summary>
    ///     Refreshes the error items from the current project secondary method to package with validation.
    /// </summary>
    [NotNull]
    public async Task RefreshErrorItems([NotNull] ProjectValidationResult validationResult,
        bool showSuccessDialog = true, bool showErrorDialogs = true)
    {
        if (validationResult == null)
            throw new ArgumentNullException(nameof(validationResult));

        // The list is cleared before any dialog, so it stays empty while the success dialog is
        // open.
        ClearErrorItems();

        // On success with the dialog shown, the warnings and messages of the result are still
        // added to the list once the dialog closes.
        if (validationResult.Success && showSuccessDialog)
        {
            // The list is filled only after the user closes this dialog; a successful result with
            // showSuccessDialog false takes the else branch instead.
            await _dialogManager.ShowInfoMessage(Properties.Resources.ProjectValidMessage);
            Errors.AddRange(validationResult.Errors.Select(e => new ErrorViewModel(e)));
        }
        else
        {
            // Refresh the error list
            Errors.AddRange(validationResult.Errors.Select(e => new ErrorViewModel(e)));

            // Show Errors
            if (validationResult.Failed && showErrorDialogs)
            {
                // The pane is shown before the error dialog opens. The count in the message comes
                // from the list that was just filled, so 3 errors and 2 warnings report 3.
                _shell.ShowTool(this);

                await _dialogManager.ShowErrorMessage(
                    string.Format(Properties.Resources.ProjectInvalidMessage, NumErrors));
            }
        }

        // Show error list
        if (NumErrors + NumWarnings > 0)
            _shell.ShowTool(this);

        // A result with 0 errors, 0 warnings and 4 messages does not open the pane above. While
        // the pane is visible, |= switches a filter on when that severity is present but never
        // switches it off, and ShowMessages is left as the user set it.
        if (IsVisible)
        {
            ShowErrors |= NumErrors > 0;
            ShowWarnings |= NumWarnings > 0;
        }
    }

    /// <summary>
    ///     Clears the error list.
    /// </summary>
    public void ClearErrorItems()
    {
        // Clearing raises CollectionChanged, so the counts drop to zero through Refresh as well.
        Errors.Clear();
    }

    private Task<ProjectValidationResult> CheckErrorsAsync([NotNull] Project project)
    {
        var tcs = new TaskCompletionSource<ProjectValidationResult>();
        _ = Task.Run(() =>
        {
            var validationResult = _projectValidator.Validate(project);
            tcs.SetResult(validationResult);
        });
        return tcs.Task;
    }
}
