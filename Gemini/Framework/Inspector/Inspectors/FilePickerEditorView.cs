/*
 * Code-behind for a user control that only loads its XAML content.
 */
using System.Windows.Controls;

namespace Gemini.Framework.Inspector.Inspectors
{
	public partial class FilePickerEditorView : UserControl
	{
		public FilePickerEditorView()
		{
			this.InitializeComponent();
		}
	}
}
