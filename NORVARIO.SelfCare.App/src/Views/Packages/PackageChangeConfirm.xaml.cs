/*
 * Renders the confirmation screen for a package or bundle change once the view model raises the
 * migration-data event. Subscriptions to that event and to active profile changes are added in
 * OnNavigatedTo and removed in OnDisappearing, and both are delivered on the UI thread. When data
 * arrives, RenderMigrationFeeData fills the labels for one of three cases: prepaid bundle
 * activation, prepaid deactivation, or a postpaid package. It then builds a tappable pre-contract
 * message and reveals the layout. A profile change sends the view model back to the landing page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Localization.Packages;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Events;
using Prism.Navigation;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Views.Packages
{
    public partial class PackageChangeConfirm : CyvotorBaseContentPage, INavigatedAware
    {
        /// <summary>
        /// Used only to add and remove the two page event subscriptions.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly ILoggerService _loggerService;

        public PackageChangeConfirm(
            ILoggerService loggerService,
            IEventAggregator eventAggregator)
        {
            InitializeComponent();
            this._loggerService = loggerService;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Async void so it fits the event's Action handler, which means no caller awaits or
        /// observes ReturnToLanding.
        /// </summary>
        private async void RefreshPageOnProfileChange()
        {
            await viewModelBase.ReturnToLanding();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModelBase.OnAppearing();
        }

        private void RenderMigrationFeeData()
        {
            this._loggerService.Trace("PageAction", "[Page:PackageChangeConfirm] RenderMigrationFeeData");

            // A direct cast, so it throws InvalidCastException if the bound view model is of
            // another type.
            var viewModel = (ViewModels.Packages.PackageChangeConfirmViewModel)viewModelBase;
            

            // Prepaid clears the package-to and type labels. Bundle activation fills the name,
            // pricing and required fee. Deactivation sets only the question and leaves the fee
            // labels untouched.
            if (viewModel.PackagePlan == PackagePlan.Prepaid)
            {
                PackageTo.Text = string.Empty;
                PackageType.Text = string.Empty;

                if (viewModel.IsTargetBundle)
                {
                    PackageName.Text = " " + viewModel.PackageName + "?";
                    ChangeDialog.Text = PackageChangeConfirmResources.MigrationFee_AreYouSureBundleActivate ?? "";
                    BundlePricingText.Text = string.Format(
                        PackageChangeConfirmResources.MigrationFee_BundleActivationPrice,
                        viewModel.PackageName ?? string.Empty,
                        viewModel.Price ?? string.Empty);
                    RequiredFeeText.Text = string.Format(
                        PackageChangeConfirmResources.MigrationFee_RequiredFee,
                        viewModel.Price ?? string.Empty);
                }
                else
                {
                    PackageName.Text = string.Empty;
                    ChangeDialog.Text = PackageChangeConfirmResources.MigrationFee_AreYouSureBundleDeactivate;
                }
            }
            else
            { 
                // The postpaid path hides the fee line and fills the target package name and the
                // postpaid type label.
                RequiredFeeText.IsVisible = false;
                PackageName.Text = " " + viewModel.PackageName + "?";
                PackageTo.Text = PackageChangeConfirmResources.PackageTo;
                ChangeDialog.Text = PackageChangeConfirmResources.MigrationFee_AreYouSurePackage;
                PackageType.Text = " " + PackageChangeConfirmResources.Postpaid + " ";
            }

            if (!string.IsNullOrEmpty(viewModel.PreContractMessage))
            {
                // Example: "A#linkInfo#B#linkContract#C" splits to ["A","B#linkContract#C"], and
                // the marker is inserted at index 1 to give ["A","#linkInfo#","B#linkContract#C"].
                // The loop then expands index 2, giving
                // ["A","#linkInfo#","B","#linkContract#","C"].
                List<string> splitMessageList = viewModel.PreContractMessage.Split("#linkInfo#").ToList();
                splitMessageList.Insert(1, "#linkInfo#");

                int index = 0;
                foreach (string message in splitMessageList)
                {
                    if (message.Contains("#linkContract#"))
                    {
                        // Replaces the first piece that holds the contract marker with its split
                        // parts and the marker between them. Any later pieces with the marker stay
                        // unsplit.
                        splitMessageList.RemoveAt(index);
                        var splitMessageInner = message.Split("#linkContract#").ToList();
                        splitMessageInner.Insert(1, "#linkContract#");
                        splitMessageList.InsertRange(index, splitMessageInner);
                        // The list was just changed while being enumerated, so continuing the
                        // foreach would throw InvalidOperationException.
                        break;

                    }
                    index += 1;
                }


                // Built in code so each span can carry its own tap recognizer.
                var preContractLabel = new Label
                {
                    Style = (Style)Xamarin.Forms.Application.Current.Resources["LabelNormal"],
                    FontSize = 14,
                    Margin = new Thickness(0, 11, 0, 0),
                    FormattedText = new FormattedString()
                };

                foreach (var m in splitMessageList)
                {
                    var span = new Span();

                    switch (m)
                    {
                        // Marker tokens become fixed link text bound to view model commands. Every
                        // other piece is shown as plain text.
                        case "#linkInfo#":
                            span.Text = "Predhodne informacije";
                            span.TextColor = (Color)Xamarin.Forms.Application.Current.Resources["LabelLinkColor"];
                            span.AddSpanGestureRecognizer(new TapGestureRecognizer
                            {
                                Command = viewModel.RetrievePreContracInfoCommand
                            });
                            break;
                        case "#linkContract#":
                            span.Text = "Povzetek pogodbe";
                            span.TextColor = (Color)Xamarin.Forms.Application.Current.Resources["LabelLinkColor"];
                            span.AddSpanGestureRecognizer(new TapGestureRecognizer
                            {
                                Command = viewModel.RetrieveContractPreviewCommand
                            });
                            break;
                        default:
                            span.Text = m;
                            break;
                    }
                    preContractLabel.FormattedText.Spans.Add(span);
                }
                PreContractView.Content = preContractLabel;
            }


            // Runs last, so the layout stays hidden and progress keeps showing until the data
            // event arrives.
            ParentLayout.IsVisible = true;
            viewModel.ShowProgress = false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Removes the subscriptions added in OnNavigatedTo. Without this, each return to the
            // page would add another handler.
            _eventAggregator.GetEvent<PackageMigrationDataReceivedEvent>().Unsubscribe(RenderMigrationFeeData);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);

            viewModelBase.OnDisappearing();
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // UIThread delivery is required because the handler sets control properties directly.
            _eventAggregator.GetEvent<PackageMigrationDataReceivedEvent>().Subscribe(RenderMigrationFeeData, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);
        }
    }
}
