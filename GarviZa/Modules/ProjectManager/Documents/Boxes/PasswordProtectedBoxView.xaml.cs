/*
 * Code-behind for the password box view; it only loads the XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows;
namespace GarviZa.Modules.ProjectManager.Documents.Boxes
{
    /// <summary>
    /// Interaction logic for PasswordProtectedBoxView.xaml
    /// </summary>
    public partial class PasswordProtectedBoxView
    {
        public PasswordProtectedBoxView()
        {
            InitializeComponent();
        }
    }
}
