/*
 * Code-behind that only loads the control's XAML layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
	public partial class MemoryReferenceView : UserControl
	{
		public MemoryReferenceView()
		{
			InitializeComponent();
		}
	}
}
