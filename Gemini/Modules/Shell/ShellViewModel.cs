using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Documents;
using Gemini.Framework.Layout;
using Gemini.Framework.Tools;
using Gemini.Modules.MainMenu;
using Gemini.Modules.StatusBar;
using Gemini.Modules.ToolBars;
using Util;

namespace Gemini.Modules.Shell
{
	/// <summary>
	/// Conducts the open documents, one of them active (the selected document), and holds the shown tools, the
	/// main menu, the tool bar and the status bar that the view lays out around them.
	/// </summary>
	public class ShellViewModel : Conductor<IDocument>.Collection.OneActive, IShell
	{
		private ILayoutItem _activeLayoutItem;
		private bool _isVisible = true;

		/// <summary>
		/// The menu and tool bar builders fill the menu and the tool bar when they are made, so they are taken here
		/// for that. The key gesture binder needs the main window, which holds this shell, so it is made on
		/// initialization (see OnInitializeAsync).
		/// </summary>
		public ShellViewModel(IMainMenu mainMenu, IToolBar toolBar, IStatusBar statusBar, IMenuBuilder menuBuilder, IToolBarBuilder toolBarBuilder)
		{
			MainMenu = mainMenu;
			ToolBar = toolBar;
			StatusBar = statusBar;
		}

		public event EventHandler ActiveDocumentChanging;

		public event EventHandler ActiveDocumentChanged;

		public IMainMenu MainMenu { get; }

		public IToolBar ToolBar { get; }

		public IStatusBar StatusBar { get; }

		public bool IsVisible
		{
			get => _isVisible;
			set => Set(ref _isVisible, value);
		}

		public ILayoutItem ActiveLayoutItem
		{
			get => _activeLayoutItem;
			set
			{
				if (Set(ref _activeLayoutItem, value) && value is IDocument document && document != ActiveItem)
					ActivateItemAsync(document).FireAndForgetSafeAsync();
			}
		}

		public IDocument SelectedDocument => ActiveItem;

		public IObservableCollection<IDocument> Documents => Items;

		/// <summary>
		/// Every tool shown so far; a hidden tool stays here with IsVisible false.
		/// </summary>
		public IObservableCollection<ITool> Tools { get; } = new BindableCollection<ITool>();

		public void ShowTool<TTool>() where TTool : ITool => ShowTool(IoC.Get<TTool>());

		public void ShowTool(Type toolType) => ShowTool((ITool)IoC.GetInstance(toolType, null));

		public void ShowTool(ITool model)
		{
			if (!Tools.Contains(model))
				Tools.Add(model);
			model.IsVisible = true;
			model.ActivateAsync().FireAndForgetSafeAsync();
			ActiveLayoutItem = model;
		}

		public Task OpenDocumentAsync(IDocument model) => ActivateItemAsync(model);

		public Task CloseDocumentAsync(IDocument document) => DeactivateItemAsync(document, true);

		public async Task CloseAllDocuments()
		{
			foreach (var document in Items.ToList())
				await DeactivateItemAsync(document, true);
		}

		protected override Task OnInitializeAsync(CancellationToken cancellationToken)
		{
			// Subscribes to the main window's ViewLoaded, which comes after this shell is initialized.
			IoC.Get<ICommandKeyGestureBinder>();
			return base.OnInitializeAsync(cancellationToken);
		}

		protected override async Task ChangeActiveItemAsync(IDocument newItem, bool closePrevious, CancellationToken cancellationToken)
		{
			ActiveDocumentChanging?.Invoke(this, EventArgs.Empty);
			await base.ChangeActiveItemAsync(newItem, closePrevious, cancellationToken);
			NotifyOfPropertyChange(nameof(SelectedDocument));
			ActiveLayoutItem = newItem;
			ActiveDocumentChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// A closed document leaves Documents only after the next one is activated, so closing the last one raises
		/// ActiveDocumentChanged once more, when Documents is empty.
		/// </summary>
		public override async Task DeactivateItemAsync(IDocument item, bool close, CancellationToken cancellationToken = default)
		{
			await base.DeactivateItemAsync(item, close, cancellationToken);
			if (close && Items.Count == 0)
				ActiveDocumentChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
