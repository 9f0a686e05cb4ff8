/*
 * Code-behind for the log list view that only loads its markup-defined layout.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.Communication.Dialogs {
	public partial class LogListView : UserControl {
		public LogListView() {
			InitializeComponent();
		}
	}
}
