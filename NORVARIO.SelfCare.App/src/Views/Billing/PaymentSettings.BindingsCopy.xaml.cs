/*
 * Builds the payment settings page and binds its controls to view model members by name in code.
 * The names resolve against the page's BindingContext at runtime, so they take effect once that
 * context holds those members. The constructor creates the named controls first and then applies
 * the bindings. When the page disappears, it either re-runs its appearing logic or navigates back
 * to the landing page, depending on two permission checks.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.ViewModels.Billing;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Billing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentSettings : CyvotorContentPage
    {
        public PaymentSettings()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because the named controls are only created
            // there and would be null before it.
            ApplyBindings();
        }

        private void ApplyBindings()
        {
            BillTypeCommand.SetBinding(TapGestureRecognizer.CommandProperty, nameof(PaymentSettingsViewModel.ChangeBillType));
            // The same flag drives both visibility and IsRunning, so the spinner hides and stops
            // together.
            BillTypeIndicator.SetBinding(IsVisibleProperty, nameof(PaymentSettingsViewModel.ShowBillTypeProgress));
            BillTypeIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(PaymentSettingsViewModel.ShowBillTypeProgress));

            SepaFrame.SetBinding(IsVisibleProperty, nameof(PaymentSettingsViewModel.SepaFrameVisible));

            SepaActivationCheckbox.SetBinding(CyvotorCheckbox.CommandProperty, nameof(PaymentSettingsViewModel.ChangeDirectDebit));
            SepaActivationCheckbox.SetBinding(CyvotorCheckbox.CommandParameterProperty, nameof(PaymentSettingsViewModel.DirectDebitChangeParam));

            // The checkbox and this tap both invoke ChangeDirectDebit, but with different bound
            // parameters, so the command can tell which control called it.
            var activationTap = new TapGestureRecognizer();
            activationTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(PaymentSettingsViewModel.ChangeDirectDebit));
            activationTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, nameof(PaymentSettingsViewModel.DirectDebitActivationParam));
            DirectDebitActivationStatus.GestureRecognizers.Add(activationTap);

            var documentTap = new TapGestureRecognizer();
            // No CommandParameter is bound here, so the command receives null.
            documentTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(PaymentSettingsViewModel.GetDirectDebitDocument));
            SepaDocumentLayout.GestureRecognizers.Add(documentTap);

            SepaIndicator.SetBinding(IsVisibleProperty, nameof(PaymentSettingsViewModel.ShowSepaProgress));
            SepaIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(PaymentSettingsViewModel.ShowSepaProgress));

            BillingCycleIndicator.SetBinding(IsVisibleProperty, nameof(PaymentSettingsViewModel.ShowBillingCycleProgress));
            BillingCycleIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(PaymentSettingsViewModel.ShowBillingCycleProgress));

            this.SetBinding(IsBusyProperty, nameof(PaymentSettingsViewModel.ShowProgress));
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();

            // If both permissions hold, the page stays in place and re-runs OnAppearing instead of
            // leaving.
            if (AppUserPermissions.IsInvoicesItemVisible() && AppUserPermissions.IsPaymentSettingsItemVisible())
            {
                OnAppearing();
                return;
            }

            await viewModelBase.ReturnToLanding();
        }
    }
}
