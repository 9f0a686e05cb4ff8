namespace GarviZa.Modules.ProjectManager.Documents.ProjectInfo
{
    /// <summary>
    /// Interaction logic for ProjectInfoView.xaml
    /// </summary>
    public partial class ProjectInfoView
    {
        /// <summary>
        /// Code-behind that only loads the XAML.
        /// </summary>
        public ProjectInfoView()
        {
            InitializeComponent();
        }
    }
}
