using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Gemini.Properties;
using NullGuard;

namespace Gemini.Framework.Dialogs;

/// <summary>
/// Interaction logic for PasswordDialogView.xaml
/// </summary>
public partial class PasswordDialogView : UserControl, IPasswordView
{
	#region Properties

	public string Password => PasswordBox.Password;

	#endregion


	#region Constructors

	public PasswordDialogView()
	{
		InitializeComponent();

		// Focus is set after Loaded, because the password box cannot take keyboard focus before
		// the control is part of a rendered window.
		Loaded += OnLoaded;
	}

	private async void OnLoaded(object sender, RoutedEventArgs e)
	{
		// Wait a little bit for the rendering to be done.
		await Task.Delay(10);

		// Set focus.
		Keyboard.Focus(PasswordBox);
	}

	private void PasswordBox_OnKeyDown(object sender, KeyEventArgs e)
	{
		// WPF has no direct Caps Lock state query here, so the Windows Forms helper reads the
		// current lock state on every key press.
		var isCapsLock = System.Windows.Forms.Control.IsKeyLocked(System.Windows.Forms.Keys.CapsLock);
		if (isCapsLock)
		{
			// If there is no tooltip yet, create one and show it.
			if (PasswordBox.ToolTip is null)
			{
				var tooltip = new ToolTip
				{
					Content = Gemini.Properties.Resources.Warning_CapsLock,
					PlacementTarget = sender as UIElement,
					Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom,
				};
				PasswordBox.ToolTip = tooltip;
				tooltip.IsOpen = true;
			}
		}
		else
		{
			// If there is still a tooltip open, close it.
			if (PasswordBox.ToolTip is ToolTip toolTip)
				toolTip.IsOpen = false;

			// Always clear the tooltip.
			PasswordBox.ToolTip = null;
		}
	}

	#endregion
}
