using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Localization.User;
using NORVARIO.SelfCare.App.ViewModels.User;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeleteProfile : CyvotorBaseContentPage
    {
        public DeleteProfile()
        {
            // Builds the page's controls from its XAML, which is compiled at build time because of
            // the class attribute; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
