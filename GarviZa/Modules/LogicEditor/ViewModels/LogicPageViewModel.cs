/*
 * View model for one logic page of a logic editor that wraps a LogicPage, owns the page's graph
 * view model, and offers rename, delete and verification commands. The constructor gets its
 * services from IoC, forwards the page's property changes under the same names, and ties the
 * graph's activation to its own. Deleting goes through the shared undo/redo manager as an
 * AddRemovePageAction, while renaming and verification write to the LogicPage directly.
 * Verification stores the hash the page had at that moment, and CanUnverifyPage checks it against
 * the current hash.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.ContextMenu;
using Gemini.Framework.Dialogs;
using Gemini.Modules.UndoRedo;
using NullGuard;
using GarviZa.Data;
using GarviZa.Data.Validation;
using GarviZa.Modules.AppState;
using GarviZa.Modules.LogicEditor.UndoableActions;
using GarviZa.Modules.PdfPrinter.UserControls;
using GarviZa.Modules.ProjectManager;
using GarviZa.Properties;
using ELROLIA.Common;
using DisallowNull = System.Diagnostics.CodeAnalysis.DisallowNullAttribute;

namespace GarviZa.Modules.LogicEditor.ViewModels
{
    public class LogicPageViewModel : Screen
    {

        private static readonly Microsoft.Extensions.Logging.ILogger Log
            = ELROLIA.Common.Framework.Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!);

        private readonly IDialogManager _dialogManager;
        private readonly IProjectValidator _projectValidator;
        private readonly IProjectManager _projectManager;
        private readonly IAppState _appState;

        #region Properties

        /// <summary>
        /// Gets underlying logic page.
        /// </summary>
        [AllowNull]
        public LogicPage Page => _page ?? throw new InvalidOperationException($"[NullGuard] Return value of property '{nameof(LogicPage)} {nameof(Page)}()' is null.");
        
        [AllowNull]
        public LogicPageInfoViewModel InfoViewModel => _infoViewModel ?? throw new InvalidOperationException($"[NullGuard] Return value of property '{nameof(LogicPageInfoViewModel)} {nameof(InfoViewModel)}()' is null.");
        
        /// <summary>
        /// Gets node that this page belongs to.
        /// </summary>
        [AllowNull]
        public NodeViewModel Node => Editor?.Node;

        [AllowNull]
        public ProjectViewModel Project => Node?.Project;

        /// <summary>
        /// Gets undo/redo manager.
        /// </summary>
        [AllowNull]
        public IUndoRedoManager UndoRedoManager => _undoRedoManager ?? throw new InvalidOperationException($"[NullGuard] Return value of property '{nameof(IUndoRedoManager)} {nameof(UndoRedoManager)}()' is null.");

        /// <summary>
        /// False when the editor has no node or the node has no project.
        /// </summary>
        public bool PasswordProtected => Project?.PasswordProtected ?? false;

        /// <summary>
        /// Gets or sets name of the page.
        /// </summary>
        [AllowNull]
        public string Name
        {
            get => Page.Name ?? throw new InvalidOperationException($"[NullGuard] Return value of property '{nameof(String)} {nameof(Name)}()' is null.");
            set
            {
                // Equal names return before the null check, so assigning the current name raises
                // no notification, while a null value always reaches the throw.
                if (string.Equals(Name, value, StringComparison.Ordinal))
                    return;

                if (value == null)
                    throw new ArgumentNullException(nameof(value), $"[NullGuard] Cannot set the value of property '{nameof(String)} {nameof(Name)}()' to null.");

                Page.Name = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Name)));
            }
        }

        /// <summary>
        /// Gets logic editor used for editing the page.
        /// </summary>
        [AllowNull]
        public LogicEditorViewModel Editor => _editor ?? throw new InvalidOperationException($"[NullGuard] Return value of property '{nameof(LogicEditorViewModel)} {nameof(Editor)}()' is null.");

        /// <summary>
        /// Gets context actions defined for this page.
        /// </summary>
        [AllowNull]
        public IObservableCollection<ContextAction> ContextActions => _contextActions ?? throw new InvalidOperationException($"[NullGuard] Return value of property '{nameof(IObservableCollection<ContextAction>)} {nameof(ContextActions)}()' is null.");

        /// <summary>
        /// Gets logic graph of this page.
        /// </summary>
        [AllowNull]
        public LogicGraphViewModel Graph => _graph ?? throw new InvalidOperationException($"[NullGuard] Return value of property '{nameof(LogicGraphViewModel)} {nameof(Graph)}()' is null.");

        #endregion

        #region Private members

        private readonly LogicEditorViewModel _editor;

        private readonly LogicPage _page;
        
        private readonly LogicPageInfoViewModel _infoViewModel;

        /// <summary>
        /// Underlying undo/redo manager.
        /// </summary>
        private readonly IUndoRedoManager _undoRedoManager;

        private readonly IObservableCollection<ContextAction> _contextActions;

        /// <summary>
        /// Underlying logic graph.
        /// </summary>
        private readonly LogicGraphViewModel _graph;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LogicPageViewModel"/> class.
        /// </summary>
        /// <param name="editor">
        /// Logic editor view model that encompasses this page.
        /// </param>
        /// <param name="page">
        /// Logic page represented by this view model.
        /// </param>
        /// <param name="undoRedoManager">
        /// Undo/redo manager used for handling undo/redo actions.
        /// </param>
        public LogicPageViewModel(LogicEditorViewModel editor, [DisallowNull] LogicPage page, [DisallowNull] IUndoRedoManager undoRedoManager)
        {
            if (editor == null)
                throw new ArgumentNullException(nameof(editor),"[NullGuard] editor is null.");

            if (page == null)
                throw new ArgumentNullException(nameof(page), "[NullGuard] page is null.");

            if (undoRedoManager == null)
                throw new ArgumentNullException(nameof(undoRedoManager), "[NullGuard] undoRedoManager is null.");

            // The services come from Caliburn's IoC container at construction, so the container
            // must be set up before any page view model is created.
            _dialogManager = IoC.Get<IDialogManager>();
            _projectValidator = IoC.Get<IProjectValidator>();
            _projectManager = IoC.Get<IProjectManager>();
            _appState = IoC.Get<IAppState>();
            _contextActions = new BindableCollection<ContextAction>();

            _editor = editor;

            _page = page;
            // Relays each LogicPage property change under the same name, so bindings to Name and
            // other pass-through properties refresh when the model changes.
            Page.PropertyChanged += (sender, args) =>
            {
                NotifyOfPropertyChange(args.PropertyName);
            };

            // The graph works on the page's logic with the same undo/redo manager and is parented
            // to this page view model.
            _graph = new LogicGraphViewModel(this, page.Logic, undoRedoManager)
            {
                Parent = this
            };

            _undoRedoManager = undoRedoManager;

            // synchronize activation and deactivation lifecycle
            _graph.ActivateWith(this);
            _graph.DeactivateWith(this);

            _infoViewModel = new LogicPageInfoViewModel(this);
            
            // Context menu entries bound to the RenamePage and DeletePage commands below.
            ContextActions.Add(new ContextAction(Resources.Rename, RenamePage));
            ContextActions.Add(new ContextAction(Resources.Remove, DeletePage));

            // Depends on _editor being assigned above, since Project is reached through Editor and
            // Node. A page with no project never subscribes to CanEditChanged.
            if(Project is not null)
                Project.CanEditChanged += (sender, args) =>
                {
                    NotifyOfPropertyChange(() => PasswordProtected);
                };
        }

        #endregion

        /// <summary>
        /// Does nothing when the editor cannot be edited or the user does not answer Yes. Otherwise
        /// it runs one undoable action that removes this page. If this is the editor's only page,
        /// the same action also inserts a new page, named from Resources.PageX with 1, at index 0.
        /// For example, deleting the sole page A removes A and inserts the new page, and undo
        /// removes the new page and puts A back at index 0.
        /// </summary>
        public async Task DeletePage()
        {
            if (Editor.CanEdit == false)
                return;

            var result = await _dialogManager.ShowInfoMessage(string.Format(Resources.RemovePageMessage, Name), DefaultButtonType.Yes, DefaultButtonType.No);

            if (result.Result != DefaultButtonType.Yes)
                return;

            LogicPage defaultPage = null;

            // add default page when there are no pages in editor
            if (Editor.Pages.Count() == 1)
            {
                defaultPage = new LogicPage
                {
                    Name = string.Format(Resources.PageX, 1)
                };
            }

            // Taken before execution because AddRemovePageAction reinserts the page at this index
            // on undo.
            var index = Editor.LogicContainer.PagesList.IndexOf(Page);

            UndoRedoManager.ExecuteAction(new AddRemovePageAction(Editor.LogicContainer, Page, index, defaultPage, 0));
        }

        /// <summary>
        /// Blocked only while the editor is online. The dialog accepts any input, a null result
        /// becomes an empty name, and the rename is not recorded for undo.
        /// </summary>
        public async Task RenamePage()
        {
            if (Editor.IsOnline == true)
                return;

            var dlg = new InputDialog(Resources.RenamePageMessage, Name, _ => true);
            await _dialogManager.ShowDialogAsync(dlg);
            if (!dlg.UserAccepted)
                return;

            Page.Name = dlg.Input ?? "";
        }

        /// <summary>
        /// Caliburn-style guard for VerifyPage: true only when the page is not already
        /// hash-verified and its hash is nonzero.
        /// </summary>
        public bool CanVerifyPage()
        {
            return Page.IsHashVerified == false && Page.Hash != 0;
        }

        /// <summary>
        /// Stops with an error dialog when the project validator reports failures for the page's
        /// logic. It also stops when the user declines the confirmation that shows the page
        /// checksum. On Yes it records the current hash, the UTC time in ticks, the local offset
        /// from UTC and the configured user name.
        /// </summary>
        public async Task VerifyPage()
        {
            var res = _projectValidator.Validate(Page.Logic);
            if (res.Failed)
            {
                await _dialogManager.ShowErrorMessage(Resources.PageHasErrorsMessage);
                return;
            }

            var userName = _appState.State.Settings.General.UserName;
            var userCompany = _appState.State.Settings.General.UserCompany;

            var result = await _dialogManager.ShowQuestion(string.Format(Resources.VerifyPageMessage, Name, InfoViewModel.Checksum), DefaultButtonType.Yes, DefaultButtonType.No);
            if (result.Result != DefaultButtonType.Yes)
                return;

            // The offset is local time minus UTC time, for example about 72,000,000,000 ticks (two
            // hours) at UTC+2.
            Page.PageVerificationInfo = new PageVerificationInfo()
            {
                Hash = Page.Hash,
                TimeZoneUtcOffsetTicks = (DateTime.Now - DateTime.UtcNow).Ticks,
                TimeUtcTicks = DateTime.UtcNow.Ticks,
                UserName = userName
            };            
        }

        /// <summary>
        /// Clears the stored verification info directly on the LogicPage, with no undo entry.
        /// </summary>
        public async Task UnverifyPage()
        {
            Page.PageVerificationInfo = null;
        }

        /// <summary>
        /// True only when verification info exists and was recorded for the hash the page has now.
        /// Once an edit changes Page.Hash, this command is no longer available.
        /// </summary>
        public bool CanUnverifyPage()
        {
            return Page.PageVerificationInfo != null && Page.PageVerificationInfo.Hash == Page.Hash;
        }
    }
}
