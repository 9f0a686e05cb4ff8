/*
 * Tracks open dialogs in show order, where the last one shown is current, and open windows in a
 * separate list. Each shown dialog is added, given this manager, and removed again by its own
 * Closed handler; every add or remove raises the change notifications. Shutdown is refused while
 * any dialog is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Adorners;
using Gemini.Framework.Dialogs;
using ELROLIA.Common;
using Microsoft.Extensions.Logging;

namespace Gemini.Modules.DialogManager
{
	public sealed class DialogManager : PropertyChangedBase, IDialogManager, IGuardShutdown
	{
		private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!);
		
		public event EventHandler? IsDialogOpenChanged;
		public event EventHandler? DialogsChanged;

		public bool IsDialogOpen => _openDialogs.Any();

		/// <summary>
		/// Last shown wins: after showing A then B this is B, and closing B makes A current again.
		/// </summary>
		public IDialog? CurrentDialog => _openDialogs.LastOrDefault();

		public IEnumerable<IDialog> CurrentDialogs => _openDialogs.AsReadOnly();

		private readonly List<IDialog> _openDialogs = [];
		private readonly List<IWindow> _openWindows = [];


		/// <summary>
		/// Raised on every add and remove, not only when IsDialogOpen flips. Once the list is
		/// empty, keyboard focus returns to the main window.
		/// </summary>
		private void RaiseIsDialogOpenChanged()
		{
			NotifyOfPropertyChange(nameof(IsDialogOpen));
			IsDialogOpenChanged?.Invoke(this, EventArgs.Empty);
			DialogsChanged?.Invoke(this, EventArgs.Empty);
			if(IsDialogOpen) return;

			Log.LogDebug("All dialogs closed. Setting focus to mainWindow so we handle commands again.");
			Keyboard.Focus(Application.Current.MainWindow);
		}
		
		public Task ShowDialogAsync<TDialog>() where TDialog : IDialog
		{
			return ShowDialogAsync(IoC.Get<TDialog>())!;
		}

		public Task ShowDialogAsync(IDialog dialog)
		{
			if (dialog == null) throw new ArgumentNullException(nameof(dialog));

			Log.LogDebug($"Showing dialog: {dialog.GetType()}");

			// The handler captures this dialog instance, so closing it removes exactly that entry
			// and re-raises the notifications.
			dialog.Closed += (sender, args) =>
			{
				Log.LogDebug($"Closing dialog: {dialog.GetType()}");
				_openDialogs.Remove(dialog);
				RaiseIsDialogOpenChanged();
			};
			_openDialogs.Add(dialog);
			RaiseIsDialogOpenChanged();

			dialog.DialogManager = this;

			return dialog.ShowDialogAsync()!;
		}

		public Task<TResult> ShowResultDialogAsync<TResult>(IResultDialog<TResult> dialog)
		{
			if (dialog == null) throw new ArgumentNullException(nameof(dialog));

			Log.LogDebug($"Showing dialog: {dialog.GetType()}");

			dialog.Closed += (sender, args) =>
			{
				Log.LogDebug($"Closing dialog: {dialog.GetType()}");
				_openDialogs.Remove(dialog);
				RaiseIsDialogOpenChanged();
			};
			_openDialogs.Add(dialog);
			RaiseIsDialogOpenChanged();

			dialog.DialogManager = this;

			return dialog.ShowResultDialogAsync()!;
		}

		public void ShowWindow(IWindow window)
		{
			if (window == null) throw new ArgumentNullException(nameof(window));

			_openWindows.Add(window);

			window.Show();

			window.Closed += (sender, args) =>
				_openWindows.Remove(window);

			// Brings the main window back to the front after the secondary window is shown.
			Application.Current.MainWindow?.Activate();
		}
		
		/// <summary>
		/// Resolves to false while any dialog is open, blocking shutdown.
		/// </summary>
		public Task<bool> CanShutdownAsync(CancellationToken ct = default)
		{
			return Task.FromResult(!IsDialogOpen)!;
		}
	}
}
