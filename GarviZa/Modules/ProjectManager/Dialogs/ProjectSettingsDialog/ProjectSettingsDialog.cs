/*
 * Edits a project's settings through two inspectors, one for project information and one for
 * communication settings. Both are bound to a working ProjectSettings object filled from the
 * project's stored settings. The stored settings are replaced only when OK passes validation and
 * the project is not password-protected, so Cancel leaves the project unchanged. The
 * target-version list is reloaded from the bin collection manager each time its items are loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Inspector;
using Gemini.Framework.Inspector.Inspectors;
using Microsoft.Extensions.Logging;
using GarviZa.Data;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using Util.Inspection;

namespace GarviZa.Modules.ProjectManager.Dialogs.ProjectSettingsDialog;

public class ProjectSettingsDialog : DialogBase
{
    private readonly ILogger<ProjectSettingsDialog> _logger;
    private readonly ProjectViewModel _project;
    private readonly IBinCollectionFilter _binCollectionFilter;
    private readonly IMapper _mapper;
    private readonly IDialogManager _dialogManager;
    private readonly IBinCollectionManager _binCollectionManager;
    /// <summary>
    /// Working object the inspectors edit; it becomes Project.Settings only on a successful OK.
    /// </summary>
    private ProjectSettings _projectSettings;
    private readonly InspectorViewModel _projectInformationInspector;
    private readonly InspectorViewModel _communicationSettingsInspector;

    public ProjectViewModel ProjectViewModel => _project;

    public IBinCollectionFilter BinCollectionFilter => _binCollectionFilter;

    private Project Project => ProjectViewModel.Project;

    public ProjectSettings ProjectSettings
    {
        get => _projectSettings;
        set
        {
            if (Equals(_projectSettings, value))
                return;

            _projectSettings = value;
            OnProjectSettingsChanged();
            NotifyOfPropertyChange(() => ProjectSettings);
        }
    }

    public InspectorViewModel ProjectInfoInspector => _projectInformationInspector;

    public InspectorViewModel CommunicationSettingsInspector => _communicationSettingsInspector;

    public ProjectSettingsDialog(ProjectViewModel project)
    {
        _logger = Logging.GetLogger<ProjectSettingsDialog>();
        _mapper = IoC.Get<IMapper>();
        _dialogManager = IoC.Get<IDialogManager>();
        _binCollectionManager = IoC.Get<IBinCollectionManager>();
        _projectInformationInspector = new InspectorViewModel { ValidateManually = true };
        _communicationSettingsInspector = new InspectorViewModel { ValidateManually = true };
        _project = project;
        _binCollectionFilter = IoC.Get<IBinCollectionFilter>();

        // A protected project shows its settings read-only, and OK then closes without saving
        // them.
        ProjectInfoInspector.ReadOnly = project.PasswordProtected;
        CommunicationSettingsInspector.ReadOnly = project.PasswordProtected;

        DisplayName = Properties.Resources.ProjectSettings;
        BottomButtons.Add(new DefaultButton(DefaultButtonType.OK) { IsDefault = true });
        BottomButtons.Add(new DefaultButton(DefaultButtonType.Cancel) { IsCancel = true });

        // The target version defaults to the latest bin collection, or null when there is none.
        // The stored settings are then mapped onto this same object.
        ProjectSettings = new ProjectSettings
        {
            TargetVersionOrGitHash = _binCollectionManager.GetLatest()?.VersionOrGitHash
        };
        _mapper.Map(Project.Settings, ProjectSettings);
        // Map fills the existing instance rather than assigning a new one, so the setter's rebuild
        // ran before mapping. This call rebuilds the inspectors for the mapped values.
        OnProjectSettingsChanged();
    }

    protected override async Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
    {
        if (button.IsAccept)
        {
            // Any validation error blocks the accept: both inspectors validate, a message is
            // shown, and false is returned without calling the base handler.
            var validationErrors = Validation.Validate(ProjectSettings).ToList();
            if (validationErrors.Any())
            {
                /* Validation: trigger inspection validations and show a message. */
                ProjectInfoInspector.Validate();
                CommunicationSettingsInspector.Validate();
                await _dialogManager.ShowErrorMessage(Properties.Resources.Message_OneOrMoreFieldsAreInvalid);

                ProjectInfoInspector.ValidateManually = false;
                CommunicationSettingsInspector.ValidateManually = false;
                return false;
            }

            if (ProjectViewModel.PasswordProtected)
                return await base.ButtonClickedHandlerAsync(button);

            // This comparison must run before Project.Settings is overwritten below, or the old
            // target would no longer be available to compare.
            if (Project.Settings.TargetVersionOrGitHash != ProjectSettings.TargetVersionOrGitHash)
            {
                /* The target Simplifier Core version has changed. Invalidate the compilation context of this project. */
                ProjectViewModel.C3CompilationContext = null!;
            }

            // The dialog's own working object becomes the project's settings, not a copy of it.
            Project.Settings = ProjectSettings;
        }

        return await base.ButtonClickedHandlerAsync(button);
    }

    /// <summary>
    /// Builds fresh inspector contents for the current ProjectSettings, naming its properties by
    /// string, so a renamed property must be renamed here too.
    /// </summary>
    private void OnProjectSettingsChanged()
    {
        ProjectInfoInspector.Inspect(new InspectorBuilder(ProjectSettings)
            .WithPropertyEditor("ProjectName")
            .WithListEditor<string>("TargetVersionOrGitHash", LoadItems)
            .WithPropertyEditor("UserName")
            .WithPropertyEditor("UserCompany")
            .WithPropertyEditor("Description")
        );

        CommunicationSettingsInspector.Inspect(new InspectorBuilder(ProjectSettings)
            .WithPropertyEditor("RadioMode")
            .WithPropertyEditor("CommunicationTimeout")
            .WithPropertyEditor("RadioChannel1")
            .WithPropertyEditor("RadioChannel2")
            .WithPropertyEditor("RadioChannel3")
            .WithPropertyEditor("RadioChannel4")
        );
    }

    /// <summary>
    /// Reloads the bin collections, drops those the filter rejects, and turns the rest into list
    /// items whose value is the version-or-hash string stored in TargetVersionOrGitHash.
    /// </summary>
    private IEnumerable<ListEditorItem> LoadItems()
    {
        var manager = IoC.Get<IBinCollectionManager>();
        manager.Load();

        var filter = BinCollectionFilter;
        var items = new List<ListEditorItem>();

        var binCollections = manager.BinCollections.ToList();
        // Iterating over a copy lets rejected entries be removed from binCollections during the
        // loop.
        foreach (var binCollection in binCollections.ToList())
        {
            if (!filter.ShouldShow(binCollection))
            {
                _logger.LogDebug("Not showing {bc}: filter.ShouldShow was false.", binCollection.VersionOrGitHash);
                binCollections.Remove(binCollection);
            }
        }

        items.AddRange(binCollections.Select(b => new ListEditorItem
        {
            DisplayName = b.SemanticVersion is null ? $"{b.FileNameWithoutExtension} ({b.DateCreatedUTC:g})" : b.SemanticVersion.ToString()!,
            Value = b.VersionOrGitHash
        }));

        return items;
    }
}
