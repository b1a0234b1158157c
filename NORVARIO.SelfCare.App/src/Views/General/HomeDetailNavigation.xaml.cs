using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.General
{
    // INFO: Xamarin bug does not allow us to use base.Push on full namespace => create wrapper around NavigationPage
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeDetailNavigation : NavigationPage
    {
        public HomeDetailNavigation()
        {
            // Loads the XAML that sets the bar colours and autowires the view model.
            InitializeComponent();
        }
    }
}
