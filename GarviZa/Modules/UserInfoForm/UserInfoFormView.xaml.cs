/*
 * Code-behind for the user info form that only loads its XAML.
 */
namespace GarviZa.Modules.UserInfoForm
{
    public partial class UserInfoFormView
    {
        public UserInfoFormView()
        {
            InitializeComponent();
        }
    }
}
