using Prism.Mvvm;
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.ViewModels.Packages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Navigation;

namespace NORVARIO.SelfCare.App.Views.Packages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PackageOptionChangeConfirm : CyvotorContentPage
    {
        public PackageOptionChangeConfirm()
        {
            InitializeComponent();
            AssignTopMargin = true;
        }

        /// <summary>
        /// BindingContext is set by the Prism view-model locator; the null check skips forwarding
        /// if it is missing.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            ((PackageOptionChangeConfirmViewModel) BindingContext)?.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Back press runs the same CloseCommand as the close button, so both dismissal paths
        /// behave alike; returning false is this base class's signal, whose meaning lives in
        /// CyvotorContentPage.
        /// </summary>
        public override bool CyvotorBackPressed()
        {
            ((PackageOptionChangeConfirmViewModel)BindingContext)?.CloseCommand.Execute();
            return false;
        }
    }
}
