/*
 * Builds the package-details page's label layout, turns flag strings into display text, shows the
 * missing-package error, and ties event handling to page visibility. OnAppearing subscribes the
 * package-details and profile-change handlers, and OnDisappearing removes them, so they only run
 * while the page is shown.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.Packages;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.ViewModels.Packages;
using Prism.Events;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Packages {
    public partial class CurrentPackageDetails : CyvotorBaseContentPage {

        #region Inner methods

        /// <summary>
        /// With Top, the info label goes above the value and the value gets a 5-unit top margin to
        /// separate them; any other position puts the value first and leaves its margin unchanged.
        /// </summary>
        private void AttachDataToLayout(View labelValue, View labelInfo, StackLayout innerStackLayout, InfoTextPosition textPosition) {
            if (textPosition == InfoTextPosition.Top) {
                labelValue.Margin = new Thickness(0, 5, 0, 0);

                innerStackLayout.Children.Add(labelInfo);
                innerStackLayout.Children.Add(labelValue);
            } else {
                innerStackLayout.Children.Add(labelValue);
                innerStackLayout.Children.Add(labelInfo);
            }
        }

        /// <summary>
        /// The match ignores case through ToUpper, so "y" gives "Da" and "false" gives the
        /// BoolFalse resource; any other text, such as "12", is returned as given.
        /// </summary>
        private static string MapStringToLocalizedString(string propertyObject) {
            switch (propertyObject.ToUpper()) {
                case "N":
                    return "Ne";
                case "Y":
                    return "Da";
                case "TRUE":
                    return CommonResources.BoolTrue;
                case "FALSE":
                    return CommonResources.BoolFalse;
                default:
                    return propertyObject;
            }
        }

        /// <summary>
        /// Unlike the mapper above, this match is case-sensitive, so "y" is returned unchanged.
        /// </summary>
        private static string YnToLocalizedString(string propertyObject) {
            return propertyObject switch
            {
                "Y" => CommonResources.BoolTrue,
                "N" => CommonResources.BoolFalse,
                _ => propertyObject,
            };
        }

        private void ShowErrorDialogAndReturn(CurrentPackageDetailsViewModel model) {
            // The dialog and navigation run on the main thread, and GoBack waits until the
            // dialog's task completes.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await model.ShowDialogAsync(CommonResources.AlertHeaderGeneralError, CurrentPackageDetailsResources.Error_NoPackageId, CommonResources.AlertButtonOk);
                await model.GoBack();
            });
        }

        private async void RefreshPageOnProfileChange() {
            // async void lets this method serve directly as the event callback; a profile change
            // leaves this page for the landing page.
            await viewModelBase.ReturnToLanding();
        }
        #endregion

        #region Prism LifeCycles
        protected override void OnAppearing() {
            base.OnAppearing();

            // BackgroundThread means RenderPackageDetailsData runs off the UI thread.
            _eventAggregator.GetEvent<PackageDetailsReceivedEvent>().Subscribe(RenderPackageDetailsData, ThreadOption.BackgroundThread);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);

            viewModelBase.OnAppearing();
        }

        protected override void OnDisappearing() {
            base.OnDisappearing();

            // These calls remove the same handlers added in OnAppearing; without them, each
            // appearance would add another subscription.
            _eventAggregator.GetEvent<PackageDetailsReceivedEvent>().Unsubscribe(RenderPackageDetailsData);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);

            viewModelBase.OnDisappearing();
        }

        #endregion
    }
}
