/*
 * Closing page of a package change: a back press is turned into a return to the landing screen
 * through the view model, and navigation parameters received here are passed on to the page's view
 * model.
 */
using System;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.Packages;
using Prism.Navigation;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Packages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PackageChangeFinish : CyvotorContentPage
    {
        public PackageChangeFinish()
        {
            InitializeComponent();
            AssignTopMargin = true;
        }

        public override bool CyvotorBackPressed()
        {
            // Starts the landing navigation without waiting for it, so the method returns false at
            // once.
            GoToLanding();
            return false;
        }

        private async void GoToLanding()
        {
            await viewModelBase.ReturnToLanding();
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Parameters are dropped when the binding context is not a
            // PackageChangeFinishViewModel.
            if (BindingContext is PackageChangeFinishViewModel viewmModel)
            {
                viewmModel.OnNavigatedTo(parameters);
            }
        }
    }
}
