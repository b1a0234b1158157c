/*
 * Builds, at runtime, a selectable list of bill types for the page's view model and keeps it in
 * step with user taps. While the page is shown it subscribes to two events on the UI thread: one
 * that signals bill types have arrived and triggers the list build, and one for a profile change
 * that routes the user elsewhere. Each row pairs a radio button with a label. Tapping a row either
 * records the chosen key on the view model or, when changes are not allowed, shows the model's
 * disclaimer. Navigation parameters are handed on to the view model.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.ViewModels.Billing;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Billing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillTypeSettings : CyvotorContentPage, INavigatedAware, IInitialize
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ILoggerService _loggerService;
        private readonly IPageDialogService _dialogService;

        public BillTypeSettings(ILoggerService loggerService, IPageDialogService dialogService, IEventAggregator eventAggregator) : base()
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
            _loggerService = loggerService;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Rebuilds the bill type content from scratch from the view model's BillTypes. The view
        /// model's current BillType decides which row starts checked.
        /// </summary>
        void RenderPage()
        {
            _loggerService.Trace($"PageAction", $"[Page:BillTypeSettings] RenderPage");

            var model = (BillTypeSettingsViewModel)viewModelBase;

            // With no bill types loaded, only the progress indicator is hidden and the existing
            // content is left untouched.
            if (model?.BillTypes == null)
            {
                model.ShowProgress = false;
                return;
            }

            // This single group object is assigned to every radio button created below, tying all
            // rows together.
            var groupRadioAnchor = new CyvotorBindableRadioGroup();

            StackLayout frameContent = new StackLayout
            {
                Margin = new Thickness(0, 10, 0, 0),
                Spacing = 0
            };

            frameContent.Children.Add(groupRadioAnchor);

            model.BillTypes.ForEach(billType =>
            {
                // Selected rows use the LabelNormal style and all others LabelNormalShadow, so the
                // label shows the selection as well as the button.
                Label currentLabel = new Label
                {
                    Style = (billType.Key == model.BillType) ? (Style)Application.Current.Resources["LabelNormal"] : (Style)Application.Current.Resources["LabelNormalShadow"],
                    Text = billType.Value,
                    FontSize = 16
                };

                // The button ignores input so taps reach the row's gesture recognizer instead. Its
                // IsEnabled value, taken from IsChangePossible, is what the tap command later
                // checks.
                var currentRb = new CyvotorRadioButton
                {
                    InputTransparent = true,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Start,
                    Group = groupRadioAnchor,
                    Checked = billType.Key == model.BillType,
                    IsEnabled = model.IsChangePossible
                };

                // Keeps the label style matched to the button whenever its checked state changes.
                // The font size is set again after the style swap, matching the 16 used at
                // creation.
                currentRb.CheckedChanged += (sender, args) =>
                {
                    currentLabel.Style = ((CyvotorRadioButton)sender).Checked ? (Style) Application.Current.Resources["LabelNormal"] : (Style) Application.Current.Resources["LabelNormalShadow"];
                    currentLabel.FontSize = 16;
                };

#pragma warning disable CS0618 // Type or member is obsolete

                frameContent.Children.Add(
                    new StackLayout
                    {
                        Margin = new Thickness(10, 10, 10, 10),
                        Padding = new Thickness(0),
                        Spacing = 0,
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            currentRb,
                            currentLabel
                        },
                        GestureRecognizers =
                        {
                            new TapGestureRecognizer
                            {
                                // The row's key is passed to the command as its parameter, so each
                                // row's command receives its own key.
                                CommandParameter = billType.Key,
                                Command = new Command(async (key) => {
                                    // A disabled button means IsChangePossible was false when the
                                    // rows were built, so the tap only explains why instead of
                                    // changing anything.
                                    if (!currentRb.IsEnabled) {
                                        await _dialogService.DisplayAlertAsync(CommonResources.Explanation, model.Disclaimer, CommonResources.AlertButtonOk);
                                    } else {
                                        // The button is checked first, then the key is written to
                                        // the view model, so the row's visual state and the model
                                        // change together.
                                        currentRb.Checked = true;
                                        model.BillType = (string)key;
                                    }
                                })
                            }
                        }

                    }); 
#pragma warning restore CS0618 // Type or member is obsolete
            });

            // The new layout replaces any earlier one. The parent layout is made visible and the
            // progress indicator hidden only after the build completes.
            BillTypeContent.Content = frameContent;
            ParentLayout.IsVisible = true;
            model.ShowProgress = false;
        }

        /// <summary>
        /// Declared async void because it serves as an event handler.
        /// </summary>
        async void RefreshPageOnProfileChange()
        {
            var vm = (BillTypeSettingsViewModel)viewModelBase;

            // When both the invoices item and the payment settings item are visible, the user goes
            // to payment settings; otherwise they go to the landing page.
            if (AppUserPermissions.IsInvoicesItemVisible() && AppUserPermissions.IsPaymentSettingsItemVisible())
            {
                vm.ReturnToPaymentSettings();
            }
            else
            {
                await vm.ReturnToLanding();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Both handlers touch views or navigation, so they are delivered on the UI thread.
            _eventAggregator.GetEvent<BillTypeSettingsReceivedEvent>().Subscribe(RenderPage, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);
            viewModelBase.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Unsubscribing keeps a hidden page from rebuilding its list or redirecting on later
            // events.
            _eventAggregator.GetEvent<BillTypeSettingsReceivedEvent>().Unsubscribe(RenderPage);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
            viewModelBase.OnDisappearing();
        }

        /// <summary>
        /// When the flyout detail stack holds just this page (count 1), it sends the user to
        /// landing and returns false. Any deeper stack returns true.
        /// </summary>
        public override bool CyvotorBackPressed()
        {
            var flyOut = Application.Current.MainPage as FlyoutPage;
            if(flyOut?.Detail.Navigation.NavigationStack.Count == 1) {
                viewModelBase.ReturnToLanding();
                return false;
            }

            return true;
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            ((BillTypeSettingsViewModel)BindingContext)?.OnNavigatedTo(parameters);
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Forwards to the view model's OnNavigatedTo, the same call OnNavigatedTo makes, so the
        /// view model receives parameters on both initialization and navigation.
        /// </summary>
        public void Initialize(INavigationParameters parameters)
        {
            ((BillTypeSettingsViewModel)BindingContext)?.OnNavigatedTo(parameters);
        }
    }
}
