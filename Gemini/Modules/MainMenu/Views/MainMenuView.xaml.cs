using System.Windows.Controls;

namespace Gemini.Modules.MainMenu.Views
{
    /// <summary>
    /// Interaction logic for MainMenuView.xaml
    /// </summary>
    public partial class MainMenuView
    {
        public MainMenuView()
        {
            // Loads the markup, which holds the menu.
            InitializeComponent();
        }
    }
}
