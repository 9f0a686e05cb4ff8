/*
 * Code-behind for a user control that only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.ProjectManager.Documents
{
   public partial class NodeOverviewDocumentView : UserControl
   {
      public NodeOverviewDocumentView()
      {
         InitializeComponent();
      }
   }
}
