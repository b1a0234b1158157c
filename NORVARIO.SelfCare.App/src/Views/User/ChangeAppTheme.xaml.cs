/*
 * Code-behind for a page whose XAML is compiled at build time, deriving from CyvotorContentPage.
 */
using NORVARIO.SelfCare.App.Domain;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangeAppTheme : CyvotorContentPage
    {
        public ChangeAppTheme()
        {
            // Loads the compiled XAML; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
