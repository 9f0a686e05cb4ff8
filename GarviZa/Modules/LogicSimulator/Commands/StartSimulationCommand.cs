/*
 * Defines the F5 command that starts a simulation of the open logic project, or stops it if one is
 * already running. To start, the handler validates the project, compiles it, saves a backup of the
 * project into the app state and then starts an EmulC3Runner. The runner's Stopped event clears
 * the held runner and removes that backup. Update shows the running state in the command's text,
 * icon and check mark. While a simulation runs, AllowRun lets through this command and a few
 * listed commands, and asks the runner about every other command.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Gemini.Modules.Shell;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Validation;
using GarviZa.Modules.AppState;
using GarviZa.Modules.Debugging.Commands;
using GarviZa.Modules.ErrorList;
using GarviZa.Modules.ErrorList.Commands;
using GarviZa.Modules.InspectorTool;
using GarviZa.Modules.InspectorTool.Commands;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.LogicEditor.Views;
using GarviZa.Modules.OnlineMode;
using GarviZa.Modules.ProjectManager;
using GarviZa.Modules.ProjectManager.Commands;
using GarviZa.Modules.Toolbox;
using GarviZa.Modules.Toolbox.Commands;
using GarviZa.Properties;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Input;
using ELROLIA.Common.Framework;
using JetBrains.Annotations;

namespace GarviZa.Modules.LogicSimulator.Commands;

/// <summary>
/// Only describes the command; the Handler class below does the work when it is invoked.
/// </summary>
public class StartSimulationCommand : CommandDefinition
{
    public override string Name
    {
        [NotNull]
        get
        {
            // This string is the command's identifier, separate from the text that Update shows.
            return "Project.StartSimulation";
        }
    }

    public override string Icon
    {
        [NotNull]
        get
        {
            return ELROLIA.Common.Framework.Icons.Play;
        }
    }

    public override KeyGesture Gesture
    {
        [NotNull]
        get
        {
            return new KeyGesture(Key.F5);
        }
    }

    /// <summary>
    /// The handler keeps the state of a running simulation, and through IAllowRunCommand it can
    /// block or allow other commands while a simulation runs.
    /// </summary>
    public class Handler : GlobalCommandHandler<StartSimulationCommand>, IAllowRunCommand
    {
        private IDialogManager _dialogManager;
        private IProjectValidator _projectValidator;
        private IProjectManager _projectManager;
        private IErrorList _errorList;
        private IShell _shell;
        private IAppState _appState;
        private readonly ILogger _logger;
        /// <summary>
        /// This is null whenever no simulation is running, so IsRunning depends only on this field.
        /// </summary>
        private EmulC3Runner _emulRunner;

        public Handler(
            [NotNull] IDialogManager dialogManager,
            [NotNull] IProjectValidator projectValidator,
            [NotNull] IProjectManager projectManager,
            [NotNull] IErrorList errorList,
            [NotNull] IShell shell,
            [NotNull] IAppState appState)
        {
            // All six services are checked before any is stored, so a null argument leaves no
            // half-built handler.
            if (dialogManager == null)
            {
                throw new System.ArgumentNullException(nameof(dialogManager), "dialogManager is null.");
            }
            if (projectValidator == null)
            {
                throw new System.ArgumentNullException(nameof(projectValidator), "projectValidator is null.");
            }
            if (projectManager == null)
            {
                throw new System.ArgumentNullException(nameof(projectManager), "projectManager is null.");
            }
            if (errorList == null)
            {
                throw new System.ArgumentNullException(nameof(errorList), "errorList is null.");
            }
            if (shell == null)
            {
                throw new System.ArgumentNullException(nameof(shell), "shell is null.");
            }
            if (appState == null)
            {
                throw new System.ArgumentNullException(nameof(appState), "appState is null.");
            }
            _dialogManager = dialogManager;
            _projectValidator = projectValidator;
            _projectManager = projectManager;
            _errorList = errorList;
            _shell = shell;
            _appState = appState;
            _logger = ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        }

        private bool IsRunning => _emulRunner != null;

        /// <summary>
        /// The setter moves the Stopped subscription from the old runner to the new one, so only
        /// the current runner can clear the state; assigning null detaches it.
        /// </summary>
        private EmulC3Runner EmulRunner
        {
            get
            {
                return _emulRunner;
            }
            set
            {
                if (_emulRunner != null)
                {
                    _emulRunner.Stopped -= OnEmulStopped;
                }
                _emulRunner = value;
                if (_emulRunner != null)
                {
                    _emulRunner.Stopped += OnEmulStopped;
                }
            }
        }

        /// <summary>
        /// Raised by the runner when it stops, including through the Stop call in Run; it clears
        /// the runner and removes the backup from the saved app state.
        /// </summary>
        private void OnEmulStopped(object sender, EventArgs e)
        {
            EmulRunner = null;
            RemoveAppStateBackup();
        }

        public override void Update([NotNull] Gemini.Framework.Commands.Command command)
        {
            if (command == null)
            {
                throw new System.ArgumentNullException(nameof(command), "command is null.");
            }
            // The command is usable only while a project is open, whether or not a simulation is
            // running.
            command.Enabled = _projectManager.ProjectViewModel != null;
            command.Checked = IsRunning;
            command.Text = IsRunning ? Resources.StopSimulation : Resources.StartSimulation;
            command.Icon = IsRunning ? ELROLIA.Common.Framework.Icons.Stop : ELROLIA.Common.Framework.Icons.Play;
        }

        public override async Task Run([NotNull] Gemini.Framework.Commands.Command command)
        {
            if (command == null)
            {
                throw new System.ArgumentNullException(nameof(command), "command is null.");
            }
            // A 32-bit process only gets an error dialog; it neither starts nor stops anything.
            if (!Environment.Is64BitProcess)
            {
                await _dialogManager.ShowErrorMessage(Resources.ErrorSimulationRequires64Bit, DefaultButtonType.OK, System.Array.Empty<DefaultButtonType>());
            }
            else if (IsRunning)
            {
                // The stopped runner is not cleared here but in OnEmulStopped, which Stop raises,
                // so the runner is held here to be disposed after it.
                var runner = EmulRunner;
                runner.Stop();
                runner.Dispose();
            }
            else
            {
                // Run awaits the whole start sequence, so Update below already sees the new
                // running state.
                await StartEmul();
            }
            Update(command);
        }

        private async Task StartEmul()
        {
            // Returns with no effect if no project is open or the open one is not a
            // ProjectViewModel.
            if (!(_projectManager.ProjectViewModel is ProjectViewModel project))
            {
                return;
            }
            // Errors left from an earlier attempt are cleared first, so the list shows only this
            // validation's result.
            _errorList.ClearErrorItems();
            ProjectValidationResult result = _projectValidator.Validate(project.Project);
            if (result.Failed)
            {
                // If validation fails, only the errors are shown; nothing is compiled, backed up
                // or started.
                await _errorList.RefreshErrorItems(result, true, true);
            }
            else
            {
                // A null result from the compiler ends the start quietly, before any backup is
                // written.
                var compiledSim = await project.CompileSimulation();
                if (compiledSim != null)
                {
                    // The backup is written to the app state before the runner exists. A missing
                    // backup stops the start with an exception.
                    var backupProject = _projectManager.GetBackupProject();
                    if (backupProject == null)
                        throw new Exception("Failed to create backup?");

                    SaveAppStateWithBackup(backupProject);

                    // Assigning through the property also subscribes OnEmulStopped.
                    EmulRunner = new EmulC3Runner(_dialogManager, project, compiledSim);
                    // If Start reports failure, the runner is dropped, which detaches its Stopped
                    // handler.
                    if (!await EmulRunner.Start())
                    {
                        EmulRunner = null;
                    }
                    // Passing null clears the inspector whether or not the runner started.
                    IoC.Get<IInspectorTool>().Inspect((object)null);
                }
            }
        }

        private void SaveAppStateWithBackup(Protos.GarviZa.BackupProject_DTO backup)
        {
            _appState.State.BackupProject = backup;
            _appState.SaveState();
        }

        private void RemoveAppStateBackup()
        {
            // Clearing the backup is also saved right away, so the stored state matches the
            // stopped simulation.
            _appState.State.BackupProject = null!;
            _appState.SaveState();
        }

        /// <summary>
        /// Every enabled input connector with no connection gets a new EmulInput wired to it, and
        /// every enabled output with no connections gets a new EmulOutput. For example, a block
        /// with two enabled inputs, one already connected, gains one EmulInput. The open-connector
        /// lists are built before any block is added, so the added blocks are not scanned.
        /// </summary>
        private void CheckAndAddEmulVars(ProjectViewModel project)
        {
            List<LogicBlockViewModel> blocks = project.BlockViewModels.ToList<LogicBlockViewModel>();
            List<InputConnectorViewModel> openInputs = blocks
                .SelectMany<LogicBlockViewModel, InputConnectorViewModel>((LogicBlockViewModel b) => b.EnabledInputConnectors.Where((InputConnectorViewModel i) => i.Connection == null))
                .ToList<InputConnectorViewModel>();
            List<OutputConnectorViewModel> openOutputs = blocks
                .SelectMany<LogicBlockViewModel, OutputConnectorViewModel>((LogicBlockViewModel b) => b.EnabledOutputConnectors.Where((OutputConnectorViewModel o) => !o.Connections.Any<LogicConnectionViewModel>()))
                .ToList<OutputConnectorViewModel>();
            foreach (InputConnectorViewModel input in openInputs)
            {
                LogicGraphViewModel inputGraph = input.Block.Graph;
                EmulInput emulInput = new EmulInput();
                // Logic-change notification is switched off only while the block is added and
                // connected, then switched back on.
                inputGraph.Graph.IsNotifyingLogicChanged = false;
                inputGraph.Graph.AddBlock(emulInput);
                inputGraph.Graph.Connect(emulInput.Output, input.UnderlyingInputConnector);
                inputGraph.Graph.IsNotifyingLogicChanged = true;
            }
            foreach (OutputConnectorViewModel output in openOutputs)
            {
                LogicGraphViewModel outputGraph = output.Block.Graph;
                EmulOutput emulOutput = new EmulOutput();
                outputGraph.Graph.IsNotifyingLogicChanged = false;
                outputGraph.Graph.AddBlock(emulOutput);
                outputGraph.Graph.Connect(output.UnderlyingOutputConnector, emulOutput.Input);
                outputGraph.Graph.IsNotifyingLogicChanged = true;
            }
            // All blocks end up unselected, including any that were selected before.
            foreach (LogicBlockViewModel block in project.BlockViewModels)
            {
                block.IsSelected = false;
            }
        }

        private void RemoveEmulBlocks(ProjectViewModel project)
        {
            // The blocks are copied into lists because the loops below remove them from the
            // project.
            List<EmulInput> emulInputs = project.Project.Blocks.OfType<EmulInput>().ToList();
            List<EmulOutput> emulOutputs = project.Project.Blocks.OfType<EmulOutput>().ToList<EmulOutput>();
            foreach (EmulInput emulInput in emulInputs)
            {
                LogicGraph logicGraph = emulInput.Graph;
                logicGraph.IsNotifyingLogicChanged = false;
                // The connections are copied first, so disconnecting does not change the sequence
                // being walked.
                foreach (LogicConnection item in emulInput.Output.Connections.ToList())
                {
                    emulInput.Graph.Disconnect(item);
                }
                emulInput.Graph.RemoveBlock(emulInput);
                logicGraph.IsNotifyingLogicChanged = true;
            }
            foreach (EmulOutput emulOutput in emulOutputs)
            {
                LogicGraph logicGraph2 = emulOutput.Graph;
                logicGraph2.IsNotifyingLogicChanged = false;
                // An EmulOutput whose input is already unconnected is removed without a
                // disconnect.
                if (emulOutput.Input.Connection != null)
                {
                    emulOutput.Graph.Disconnect(emulOutput.Input.Connection);
                }
                emulOutput.Graph.RemoveBlock(emulOutput);
                logicGraph2.IsNotifyingLogicChanged = true;
            }
        }

        /// <summary>
        /// Shows or hides the toolbox and inspector together, but hides the error list in both
        /// cases. Each open logic editor's horizontal offset moves by the toolbox width. For
        /// example, with a 250-wide toolbox, showing adds 250 and hiding subtracts 250, so a show
        /// followed by a hide returns the offset to where it was.
        /// </summary>
        private void SetToolsVisibility(bool visibility)
        {
            IToolbox toolbox = IoC.Get<IToolbox>();
            IoC.Get<IToolbox>().IsVisible = visibility;
            IoC.Get<IInspectorTool>().IsVisible = visibility;
            // This is set to false whatever visibility is passed.
            IoC.Get<IErrorList>().IsVisible = false;
            foreach (LogicEditorViewModel item in _shell.Documents.OfType<LogicEditorViewModel>())
            {
                if (item.GetView() is LogicEditorView logicEditorView)
                {
                    if (visibility)
                    {
                        logicEditorView.ZoomAndPanControl.ContentOffsetX += toolbox.ActualWidth;
                    }
                    else
                    {
                        logicEditorView.ZoomAndPanControl.ContentOffsetX -= toolbox.ActualWidth;
                    }
                }
            }
        }

        /// <summary>
        /// The checks run in order: no simulation means any command may run; otherwise this handler
        /// itself is always allowed, so the user can stop the simulation.
        /// </summary>
        public async Task<bool> AllowRun([NotNull] CommandHandlerWrapper command)
        {
            if (command == null)
            {
                throw new System.ArgumentNullException(nameof(command), "command is null.");
            }
            if (!IsRunning)
            {
                return true;
            }
            if (command.CommandHandler == this)
            {
                return true;
            }
            // These listed commands are allowed during a simulation without asking.
            if (new Type[]
                {
                    typeof(OpenProjectOverviewDocumentCommand),
                    typeof(OpenAppDirCommand),
                    typeof(ShowInspectorToolCommand),
                    typeof(ShowToolboxCommand),
                    typeof(ShowErrorListCommand)
                }.Contains<Type>(command.CommandDefinitionType))
            {
                return true;
            }
            // Any other command runs only if the runner's AskToStop returns true.
            return await EmulRunner.AskToStop();
        }
    }
}
