/*
 * Code-behind for the input dialog view that moves keyboard focus into the input text box shortly
 * after the control loads.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Gemini.Framework.Dialogs
{
	/// <summary>
	/// Interaction logic for InputDialogView.xaml
	/// </summary>
	public partial class InputDialogView : UserControl
	{
		public InputDialogView()
		{
			InitializeComponent();
			Loaded += OnLoaded;
		}

		private async void OnLoaded(object sender, RoutedEventArgs e)
		{
			await Task.Delay(100);
			InputTextBox.Focus();
		}

		void OnTextChangedFirstTime(object sender, TextChangedEventArgs e)
		{
			// Detaches itself on the first text change, so this handler runs only once.
			InputTextBox.TextChanged -= OnTextChangedFirstTime;
		}
	}
}
