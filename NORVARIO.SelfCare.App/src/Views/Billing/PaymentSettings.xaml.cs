/*
 * Shows a billing payment-settings page with three sections: bill type, billing cycle and
 * direct-debit (SEPA) settings. Each section is filled in when its Prism event arrives on the UI
 * thread, and reads its data from the page's view model. Subscriptions are made in OnAppearing and
 * removed in OnDisappearing, so the handlers run only while the page is shown. A change of active
 * user profile re-runs that cycle, or sends the user back to landing if the permissions no longer
 * allow the page.
 */
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Billing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentSettings : NORVARIO.SelfCare.App.Domain.CyvotorContentPage
    {
        /// <summary>
        /// Source of the four events the page subscribes to while it is visible.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly NORVARIO.SelfCare.App.Services.ILoggerService _loggerService;

        /// <summary>
        /// InitializeComponent runs first so the named controls exist before any render method
        /// touches them.
        /// </summary>
        public PaymentSettings(NORVARIO.SelfCare.App.Services.ILoggerService loggerService, IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
            _loggerService = loggerService;
        }

        public void RenderBillTypeData()
        {
            _loggerService.Trace("PageAction", "[Page:PaymentSettings] RenderBillTypeData");
            // A direct cast throws if viewModelBase is some other type; a null passes through,
            // which the next check handles.
            NORVARIO.SelfCare.App.ViewModels.Billing.PaymentSettingsViewModel viewModel = (NORVARIO.SelfCare.App.ViewModels.Billing.PaymentSettingsViewModel)viewModelBase;
            if (viewModel == null)
            {
                return;
            }
            // Each branch sets ShowBillTypeProgress to false, so the progress indicator stops
            // whether or not data arrived.
            if (viewModel.BillTypeModel == null)
            {
                BillTypeError.Text = Localization.Billing.PaymentSettingsResources.MessageNoData;
                BillTypeError.IsVisible = true;
                BillTypeValue.IsVisible = false;
                BillTypeChevron.IsVisible = false;
                viewModel.ShowBillTypeProgress = false;
            }
            else
            {
                BillTypeError.IsVisible = false;
                BillTypeValue.Text = Helpers.HelperFunctions.MapBillingType(viewModel.BillTypeModel.BillTypeId, viewModel.BillTypeModel.BillTypes);
                BillTypeValue.IsVisible = true;
                BillTypeChevron.IsVisible = true;
                viewModel.ShowBillTypeProgress = false;
            }
        }

        public void RenderBillingCycle()
        {
            _loggerService.Trace("PageAction", "[Page:PaymentSettings] RenderBillingCycle");
            NORVARIO.SelfCare.App.ViewModels.Billing.PaymentSettingsViewModel viewModel = (NORVARIO.SelfCare.App.ViewModels.Billing.PaymentSettingsViewModel)viewModelBase;
            if (viewModel == null)
            {
                return;
            }
            // The null-conditional covers both a missing CustomerProfile and missing
            // BillingInformation; either one shows the no-data message.
            if (viewModel.CustomerProfile?.BillingInformation == null)
            {
                BillingCycleError.Text = Localization.Billing.PaymentSettingsResources.MessageNoData;
                BillingCycleError.IsVisible = true;
                BillingCycleValue.IsVisible = false;
                viewModel.ShowBillingCycleProgress = false;
            }
            else
            {
                BillingCycleError.IsVisible = false;
                // The cycle value is put into fixed literal text rather than a localization
                // resource.
                BillingCycleValue.Text = $"tvoje obračunsko obdobje je {viewModel.CustomerProfile.BillingInformation.BillingCycle}. v mesecu.";
                BillingCycleValue.IsVisible = true;
                viewModel.ShowBillingCycleProgress = false;
            }
        }

        public void RenderDirectDebitData()
        {
            _loggerService.Trace("PageAction", "[Page:PaymentSettings] RenderDirectDebitData");
            NORVARIO.SelfCare.App.ViewModels.Billing.PaymentSettingsViewModel viewModel = (NORVARIO.SelfCare.App.ViewModels.Billing.PaymentSettingsViewModel)viewModelBase;
            if (viewModel == null)
            {
                return;
            }
            // Without SEPA settings the whole direct-debit block is hidden, including the
            // disclaimer and status, and only the error is shown.
            if (viewModel.SepaSettings == null)
            {
                SepaError.Text = Localization.Billing.PaymentSettingsResources.MessageNoData;
                SepaError.IsVisible = true;
                DirectDebitDataLayout.IsVisible = false;
                SepaChevron.IsVisible = false;
                DirectDebitDisclaimer.IsVisible = false;
                DirectDebitActivationStatus.IsVisible = false;
                viewModel.ShowSepaProgress = false;
            }
            else
            {
                SepaError.IsVisible = false;
                SepaActivationCheckbox.Checked = viewModel.SepaSettings.Activated;
                // The two parameters follow the current state. With Activated true they become
                // "deactivate" and "change"; with false, both become "activate".
                viewModel.DirectDebitActivationParam = viewModel.SepaSettings.Activated ? "deactivate" : "activate";
                viewModel.DirectDebitChangeParam = viewModel.SepaSettings.Activated ? "change" : "activate";
                SepaActivationCheckbox.IsEnabled = viewModel.SepaSettings.IsChangePossible;
                DirectDebitActivationStatus.Text = viewModel.SepaSettings.Activated ? "aktiviran" : "neaktiviran";
                // Status text uses the LabelMainColor resource when a change is possible and
                // LabelShadowColor otherwise; both keys must exist in the application resources or
                // the lookup throws.
                DirectDebitActivationStatus.TextColor = viewModel.SepaSettings.IsChangePossible ? (Color)Application.Current.Resources["LabelMainColor"] : (Color)Application.Current.Resources["LabelShadowColor"];
                DirectDebitActivationStatus.IsVisible = true;
                // The document link is offered only when the document has both an Eid and a
                // FileName.
                if (viewModel.SepaSettings.SepaDocument?.Eid != null && viewModel.SepaSettings.SepaDocument.FileName != null)
                {
                    SepaDocument.Text = Localization.Billing.PaymentSettingsResources.DirectDebitDocument;
                    SepaDocumentLayout.IsVisible = true;
                }
                else
                {
                    SepaDocumentLayout.IsVisible = false;
                }
                // With IsChangePossible false and an empty Disclaimer, neither branch runs, so the
                // disclaimer keeps whatever visibility it already had.
                if (viewModel.SepaSettings.IsChangePossible)
                {
                    DirectDebitDisclaimer.IsVisible = false;
                }
                else if (!string.IsNullOrEmpty(viewModel.SepaSettings.Disclaimer))
                {
                    // The pattern is a verbatim string, so it matches the literal
                    // backslash-r-backslash-n text twice over and replaces it with one platform
                    // newline.
                    DirectDebitDisclaimer.Text = viewModel.SepaSettings.Disclaimer.Replace(@"\r\n\r\n", System.Environment.NewLine);
                    DirectDebitDisclaimer.IsVisible = true;
                }
                DirectDebitDataLayout.IsVisible = true;
                SepaChevron.IsVisible = viewModel.SepaSettings.IsChangePossible;
                viewModel.ShowSepaProgress = false;
            }
        }

        /// <summary>
        /// Calls OnDisappearing and then OnAppearing to drop and re-add the subscriptions and rerun
        /// the view model's appearing logic for the new profile. The pairing keeps handlers from
        /// being subscribed twice.
        /// </summary>
        private async void RefreshPageOnProfileChange()
        {
            OnDisappearing();
            // The page stays open only if both the invoices and payment-settings items are
            // permitted; otherwise the user goes to the landing page.
            if (Domain.User.AppUserPermissions.IsInvoicesItemVisible() && Domain.User.AppUserPermissions.IsPaymentSettingsItemVisible())
            {
                OnAppearing();
            }
            else
            {
                await viewModelBase.ReturnToLanding();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // ThreadOption.UIThread delivers each event on the UI thread, which the render methods
            // need because they set control properties.
            _eventAggregator.GetEvent<BillTypeReceivedEvent>().Subscribe(RenderBillTypeData, ThreadOption.UIThread);
            _eventAggregator.GetEvent<BillingCycleReceivedEvent>().Subscribe(RenderBillingCycle, ThreadOption.UIThread);
            _eventAggregator.GetEvent<SepaSettingsReceivedEvent>().Subscribe(RenderDirectDebitData, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);
            // The subscriptions are made before the view model's OnAppearing runs, so any of these
            // events it publishes reaches the page.
            viewModelBase.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Each Unsubscribe matches a Subscribe in OnAppearing by delegate, so repeated
            // appear/disappear cycles leave one handler per event.
            _eventAggregator.GetEvent<BillTypeReceivedEvent>().Unsubscribe(RenderBillTypeData);
            _eventAggregator.GetEvent<BillingCycleReceivedEvent>().Unsubscribe(RenderBillingCycle);
            _eventAggregator.GetEvent<SepaSettingsReceivedEvent>().Unsubscribe(RenderDirectDebitData);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
            viewModelBase.OnDisappearing();
        }

        public override bool CyvotorBackPressed()
        {
            // ReturnToLanding is started without awaiting it, and the method returns false at
            // once.
            viewModelBase.ReturnToLanding();
            return false;
        }
    }
}
