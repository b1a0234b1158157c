/*
 * Code-behind for a page whose layout is compiled from its XAML; it adds only a constructor, so
 * any other behavior comes from the markup and CyvotorBaseContentPage.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.ViewModels.User;
using Bravinor.A1.SelfCare.Model.UserAccount;
using Prism.Mvvm;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserEmails : CyvotorBaseContentPage
    {
        public UserEmails()
        {
            // Builds the XAML-defined elements; any code reading them must run after this call.
            InitializeComponent();
        }
    }
}
