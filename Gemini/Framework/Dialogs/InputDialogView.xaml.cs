/*
 * Code-behind for the input dialog view that moves keyboard focus to the text box shortly after
 * the view loads.
 */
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
			// Waits briefly after loading before taking focus.
			await Task.Delay(100);
			InputTextBox.Focus();
		}

		/// <summary>
		/// Detaches itself, so it runs only on the first text change.
		/// </summary>
		private void OnTextChangedFirstTime(object sender, TextChangedEventArgs e)
		{
			InputTextBox.TextChanged -= OnTextChangedFirstTime;
		}
	}
}
