/*
 * View for the password dialog that exposes the password box text through IPasswordView. It puts
 * keyboard focus on the box once loaded and shows a warning tooltip below the box while Caps Lock
 * is on. Caps Lock is checked through the Windows Forms key-state call on each key down, so the
 * warning appears or disappears with the next key press.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using NullGuard;
using System.Threading.Tasks;
using Gemini.Properties;
using Control = System.Windows.Forms.Control;

namespace Gemini.Framework.Dialogs
{
	public partial class PasswordDialogView : UserControl, IPasswordView
	{
		public string Password => PasswordBox.Password;

		public PasswordDialogView()
		{
			InitializeComponent();

			Loaded += OnLoaded;
		}

		private async void OnLoaded(object sender, RoutedEventArgs e)
		{
			//Small delay to make sure focus can be set properly
			await Task.Delay(10);
         
			//Set focus on the password box after opening
			Keyboard.Focus(PasswordBox);
		}

		private void PasswordBox_OnKeyDown(object? sender, System.Windows.Input.KeyEventArgs e)
		{
			if (Control.IsKeyLocked(System.Windows.Forms.Keys.CapsLock))
			{
				// A tooltip is built only when none is set, so repeated key presses with Caps Lock
				// on do not stack new ones.
				if (PasswordBox.ToolTip == null)
				{
					var tt = new ToolTip
					{
						Content = Resources.Warning_CapsLock,
						PlacementTarget = sender as UIElement,
						Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom,
					};

					PasswordBox.ToolTip = tt;
					tt.IsOpen = true;
				}
			}
			else
			{
				if (PasswordBox.ToolTip is ToolTip tt)
					tt.IsOpen = false;

				// Clearing the tooltip lets the next key press with Caps Lock on build a fresh
				// one.
				PasswordBox.ToolTip = null;
			}
		}
	}
}
