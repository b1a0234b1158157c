/*
 * Code-behind for a XAML page whose markup is compiled ahead of time and loaded when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserAddresses : NORVARIO.SelfCare.App.Domain.CyvotorBaseContentPage
    {
        public UserAddresses()
        {
            // Builds the controls declared in the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
