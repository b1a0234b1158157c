/*
 * Fills a package option change page from navigation parameters: title, confirmation text and
 * action go to the view model, while both fee texts are written straight onto named page elements.
 * Appearing and disappearing are passed on to the view model.
 */
using System;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.ViewModels.Packages;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Packages {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PackageOptionChange : CyvotorBaseContentPage, INavigatedAware {
        public PackageOptionChange() {
            InitializeComponent();
        }

        public void OnNavigatedFrom(INavigationParameters parameters) { }

        public void OnNavigatedTo(INavigationParameters parameters) {
            // The cast throws if the page's view model is not a PackageOptionChangeViewModel.
            var viewModel = (PackageOptionChangeViewModel) viewModelBase;

            // Only "Title" is checked, so any caller that sends it must also send the other four
            // keys with matching types, or the lookups and casts below throw.
            if (parameters.ContainsKey("Title")) {
                viewModel.Title = (string) parameters["Title"];
                viewModel.ConfirmationText = (string) parameters["ConfirmationText"];
                FeeInfo.Text = (string) parameters["FeeInfo"];
                FeeInfoNewPrice.Text = (string) parameters["FeeInfoNewPrice"];
                viewModel.PackageOptionChangeAction = (PackageOptionChangeEnum) parameters["Action"];
            }
        }

        protected override void OnAppearing() {
            base.OnAppearing();
            // The page's own handling runs first, then the view model's.
            viewModelBase.OnAppearing();

        }

        protected override void OnDisappearing() {
            base.OnDisappearing();
            viewModelBase.OnDisappearing();
        }
    }
}
