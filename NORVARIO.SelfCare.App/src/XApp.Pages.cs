using Prism.Ioc;

namespace NORVARIO.SelfCare.App
{
    public partial class XApp
    {
        /// <summary>
        /// Every page under the name the code navigates by, with its view model where the naming
        /// convention does not find it.
        /// </summary>
        partial void RegisterPages(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<Views.General.PreLoginChecks>();
            containerRegistry.RegisterForNavigation<Views.General.HomeMasterDetail>();
            containerRegistry.RegisterForNavigation<Views.General.InAppSearch>();
            containerRegistry.RegisterForNavigation<Views.General.TermsAndConditions>();

            containerRegistry.RegisterForNavigation<Views.User.Login>();
            containerRegistry.RegisterForNavigation<Views.User.LoginWithFingerprint>();
            containerRegistry.RegisterForNavigation<Views.User.FingerprintSetup>();
            containerRegistry.RegisterForNavigation<Views.User.ChangePassword>();
            containerRegistry.RegisterForNavigation<Views.User.LostPasswordStepOne>();
            containerRegistry.RegisterForNavigation<Views.User.LostPasswordStepTempCode>();
            containerRegistry.RegisterForNavigation<Views.User.LostPasswordStepTwo>();
            containerRegistry.RegisterForNavigation<Views.User.RegistrationStart, ViewModels.User.RegistrationViewModel>();
            containerRegistry.RegisterForNavigation<Views.User.RegistrationAuthenticate, ViewModels.User.RegistrationViewModel>();
            containerRegistry.RegisterForNavigation<Views.User.RegistrationUserDetails>();
            containerRegistry.RegisterForNavigation<Views.User.RegistrationComplete>();
            containerRegistry.RegisterForNavigation<Views.User.ChangeAppTheme>();
            containerRegistry.RegisterForNavigation<Views.User.DeleteProfile>();
            containerRegistry.RegisterForNavigation<Views.User.EditProfile>();
            containerRegistry.RegisterForNavigation<Views.User.EditEmail>();
            containerRegistry.RegisterForNavigation<Views.User.EditAddress>();
            containerRegistry.RegisterForNavigation<Views.User.UserEmails>();
            containerRegistry.RegisterForNavigation<Views.User.UserAddresses>();
            containerRegistry.RegisterForNavigation<Views.User.GdprQuickConsent>();

            containerRegistry.RegisterForNavigation<Views.Usage.UsageCurrent>();
            containerRegistry.RegisterForNavigation<Views.Payments.MobilePayments>();
            containerRegistry.RegisterForNavigation<Views.Payments.PayInvoice>();
            containerRegistry.RegisterForNavigation<Views.Payments.PaymentStatus, ViewModels.Billing.PaymentStatusViewModel>();
            containerRegistry.RegisterForNavigation<Views.Payments.ReconnectConfirmation>();
            containerRegistry.RegisterForNavigation<Views.Payments.TopUpOverview>();
            containerRegistry.RegisterForNavigation<Views.Payments.TopUpOrder>();
            containerRegistry.RegisterForNavigation<Views.Payments.TopUpTransfer>();

            containerRegistry.RegisterForNavigation<Views.DeviceData.MyDevice>();
            containerRegistry.RegisterForNavigation<Views.DeviceData.ChangeDevice>();

            containerRegistry.RegisterForNavigation<Views.Packages.PackagesPage>();
            containerRegistry.RegisterForNavigation<Views.Packages.CurrentPackageDetails>();
            containerRegistry.RegisterForNavigation<Views.Packages.PackageComparison>();
            containerRegistry.RegisterForNavigation<Views.Packages.DisclaimerTypeEpic>();
            containerRegistry.RegisterForNavigation<Views.Packages.PackageChangeConfirm>();
            containerRegistry.RegisterForNavigation<Views.Packages.PackageOptionChange>();

            containerRegistry.RegisterForNavigation<Views.Options.OptionDetails>();
            containerRegistry.RegisterForNavigation<Views.Info.OptionChangeConfirm, ViewModels.Options.OptionChangeConfirmViewModel>();

            containerRegistry.RegisterForNavigation<Views.Billing.BillingCycle>();
            containerRegistry.RegisterForNavigation<Views.Billing.BillTypeSettings>();
            containerRegistry.RegisterForNavigation<Views.Billing.PaymentSettings>();
            containerRegistry.RegisterForNavigation<Views.Billing.SepaOrder>();
            containerRegistry.RegisterForNavigation<Views.Billing.SepaOrderDisclaimer>();
            containerRegistry.RegisterForNavigation<Views.Billing.SepaOrderSmsVerification>();

            containerRegistry.RegisterForNavigation<Views.Campaigns.Surveys.VocSurvey>();
        }
    }
}
