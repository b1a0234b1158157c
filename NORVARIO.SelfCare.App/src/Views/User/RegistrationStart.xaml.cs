/*
 * Code-behind for the first registration page, which loads its XAML and sends the device back
 * press to the registration view model's cancel command.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.User;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationStart : CyvotorContentPage
    {
        public RegistrationStart()
        {
            InitializeComponent();
            AssignTopMargin = true;
        }

        /// <summary>
        /// The cast throws InvalidCastException if viewModelBase is not a RegistrationViewModel.
        /// </summary>
        public override bool CyvotorBackPressed()
        {
            ((RegistrationViewModel)this.viewModelBase).CancelCommand.Execute();
            return false;
        }
    }
}
