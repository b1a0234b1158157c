/*
 * Builds the Landing page's visual tree at run time from its XAML and binds the named elements to
 * the page's fields, so the rest of the page's code can reach them. __InitComponentRuntime first
 * loads the XAML into this instance and then resolves each x:Name in turn. The lookups only
 * succeed after the load has filled the page's name scope. The elements fall into notification
 * placeholders followed by usage, mobile payments, contract, package, prepaid account and device
 * cards, and each of those six cards has its own activity indicator.
 */
using Prism.Commands;
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.ViewModels.General;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.General
{
    public partial class Landing : CyvotorContentPage
    {
        /// <summary>
        /// Declared as decimal, so dividing by it stays in decimal arithmetic: 3072 / Gigabyte
        /// gives exactly 3, and 1536 / Gigabyte gives 1.5 rather than a truncated integer.
        /// </summary>
        private const decimal Gigabyte = 1024;

        /// <summary>
        /// Loads the page's XAML into this instance and then fills each element field from the
        /// resulting name scope. It has to run before any code touches these fields, because until
        /// it does they stay null.
        /// </summary>
        private void __InitComponentRuntime()
        {
            // Passing typeof(Landing) rather than GetType() ties the lookup to Landing's own XAML
            // resource, so a derived page still loads this markup. This call must come first,
            // because it creates the elements and registers their x:Name values that the lookups
            // below depend on.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::NORVARIO.SelfCare.App.Views.General.Landing));
            // FindByName<T> casts whatever is registered under the name to T. A name absent from
            // the XAML leaves the field null, while an element of a different type makes the cast
            // throw and stops the remaining assignments.
            NotificationPlaceholder = this.FindByName<global::Xamarin.Forms.ContentView>("NotificationPlaceholder");
            TnpsNotificationPlaceholder = this.FindByName<global::Xamarin.Forms.ContentView>("TnpsNotificationPlaceholder");
            EbillNotificationPlaceholder = this.FindByName<global::Xamarin.Forms.ContentView>("EbillNotificationPlaceholder");
            ZppNotificationPlaceholder = this.FindByName<global::Xamarin.Forms.ContentView>("ZppNotificationPlaceholder");
            // Usage card: frame, title and chevron, followed by the quick usage bar with its start
            // date, end date and amount labels.
            UsageFrame = this.FindByName<global::Xamarin.Forms.StackLayout>("UsageFrame");
            UsageTitle = this.FindByName<global::Xamarin.Forms.Label>("UsageTitle");
            UsageChevron = this.FindByName<global::Xamarin.Forms.Label>("UsageChevron");
            // The type argument names the custom slim progress bar control, so the XAML element
            // registered as QuickUsageBar must be that control or a subclass of it.
            QuickUsageBar = this.FindByName<global::NORVARIO.SelfCare.App.CustomControls.CyvotorSlimProgressBar>("QuickUsageBar");
            QuickUsageLayout = this.FindByName<global::Xamarin.Forms.StackLayout>("QuickUsageLayout");
            QuickUsageStartDate = this.FindByName<global::Xamarin.Forms.Label>("QuickUsageStartDate");
            BillingPeriodLabel = this.FindByName<global::Xamarin.Forms.Label>("BillingPeriodLabel");
            QuickUsageEndDate = this.FindByName<global::Xamarin.Forms.Label>("QuickUsageEndDate");
            QuickUsageAmountLayout = this.FindByName<global::Xamarin.Forms.StackLayout>("QuickUsageAmountLayout");
            QuickUsageAmount = this.FindByName<global::Xamarin.Forms.Label>("QuickUsageAmount");
            BarGrid = this.FindByName<global::Xamarin.Forms.Grid>("BarGrid");
            // Indicator for the usage card; the other cards below keep to this pattern, each
            // ending with its own ServiceProgress indicator.
            DataUsageServiceProgress = this.FindByName<global::NORVARIO.SelfCare.App.CustomControls.CyvotorActivityIndicator>("DataUsageServiceProgress");
            // Mobile payments card, with a separate error label next to the usage label and grid.
            MobilePaymentsFrame = this.FindByName<global::Xamarin.Forms.StackLayout>("MobilePaymentsFrame");
            MobilePaymentsChevron = this.FindByName<global::Xamarin.Forms.Label>("MobilePaymentsChevron");
            MobilePaymentsUsageError = this.FindByName<global::Xamarin.Forms.Label>("MobilePaymentsUsageError");
            MobilePaymentsLayout = this.FindByName<global::Xamarin.Forms.StackLayout>("MobilePaymentsLayout");
            MobilePaymentsGrid = this.FindByName<global::Xamarin.Forms.Grid>("MobilePaymentsGrid");
            MobilePaymentsUsageLabel = this.FindByName<global::Xamarin.Forms.Label>("MobilePaymentsUsageLabel");
            MobilePaymentsServiceProgress = this.FindByName<global::NORVARIO.SelfCare.App.CustomControls.CyvotorActivityIndicator>("MobilePaymentsServiceProgress");
            // Contract card: chevron, error label, contract name, billing day and binding
            // expiration date.
            MyContractFrame = this.FindByName<global::Xamarin.Forms.StackLayout>("MyContractFrame");
            CustomerProfileContractChevron = this.FindByName<global::Xamarin.Forms.Label>("CustomerProfileContractChevron");
            // Although its name ends in Command, the field holds the TapGestureRecognizer element
            // itself, and the same applies to the package and device tap fields.
            MyContractDetailsCommand = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("MyContractDetailsCommand");
            ContractNameError = this.FindByName<global::Xamarin.Forms.Label>("ContractNameError");
            ContractName = this.FindByName<global::Xamarin.Forms.Label>("ContractName");
            ContractBillingInformation = this.FindByName<global::Xamarin.Forms.StackLayout>("ContractBillingInformation");
            ContractBillingInformationDay = this.FindByName<global::Xamarin.Forms.Label>("ContractBillingInformationDay");
            ContractBindingExpirationLayout = this.FindByName<global::Xamarin.Forms.StackLayout>("ContractBindingExpirationLayout");
            ContractBindingExpirationDate = this.FindByName<global::Xamarin.Forms.Label>("ContractBindingExpirationDate");
            // The contract card and the package card each carry a CombineAndSave members layout
            // and placeholder. The package card's pair takes a 2 suffix because x:Name values must
            // be unique within the page's name scope, and loading fails on duplicates.
            CombineAndSaveMembers = this.FindByName<global::Xamarin.Forms.StackLayout>("CombineAndSaveMembers");
            CombineAndSavePlaceholder = this.FindByName<global::Xamarin.Forms.ContentView>("CombineAndSavePlaceholder");
            ContractServiceProgress = this.FindByName<global::NORVARIO.SelfCare.App.CustomControls.CyvotorActivityIndicator>("ContractServiceProgress");
            // Package card: chevron, tap recognizer, error label, package name, static IP and
            // binding expiration.
            MyPackageFrame = this.FindByName<global::Xamarin.Forms.StackLayout>("MyPackageFrame");
            CustomerProfileChevron = this.FindByName<global::Xamarin.Forms.Label>("CustomerProfileChevron");
            MyPackageDetailsCommand = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("MyPackageDetailsCommand");
            CustomerProfilePackageNameError = this.FindByName<global::Xamarin.Forms.Label>("CustomerProfilePackageNameError");
            CustomerProfilePackageName = this.FindByName<global::Xamarin.Forms.Label>("CustomerProfilePackageName");
            StaticIpLayout = this.FindByName<global::Xamarin.Forms.StackLayout>("StaticIpLayout");
            StaticIpLabel = this.FindByName<global::Xamarin.Forms.Label>("StaticIpLabel");
            BindingExpirationLayout = this.FindByName<global::Xamarin.Forms.StackLayout>("BindingExpirationLayout");
            BindingExpirationDate = this.FindByName<global::Xamarin.Forms.Label>("BindingExpirationDate");
            // Second CombineAndSave pair, belonging to the package card and kept apart from the
            // contract card's pair.
            CombineAndSaveMembers2 = this.FindByName<global::Xamarin.Forms.StackLayout>("CombineAndSaveMembers2");
            CombineAndSavePlaceholder2 = this.FindByName<global::Xamarin.Forms.ContentView>("CombineAndSavePlaceholder2");
            CustomerProfileServiceProgress = this.FindByName<global::NORVARIO.SelfCare.App.CustomControls.CyvotorActivityIndicator>("CustomerProfileServiceProgress");
            // Prepaid account card: MSISDN, a data error label and separate layouts for balance,
            // package, active usage and expiry.
            MyPrepaidAccountFrame = this.FindByName<global::Xamarin.Forms.StackLayout>("MyPrepaidAccountFrame");
            PrepaidAccountLayout = this.FindByName<global::Xamarin.Forms.StackLayout>("PrepaidAccountLayout");
            PrepaidAccountMsisdn = this.FindByName<global::Xamarin.Forms.Label>("PrepaidAccountMsisdn");
            PrepaidDataError = this.FindByName<global::Xamarin.Forms.Label>("PrepaidDataError");
            PrepaidAccountDataLayout = this.FindByName<global::Xamarin.Forms.StackLayout>("PrepaidAccountDataLayout");
            PrepaidBalanceLayout = this.FindByName<global::Xamarin.Forms.StackLayout>("PrepaidBalanceLayout");
            PrepaidAccountBalance = this.FindByName<global::Xamarin.Forms.Label>("PrepaidAccountBalance");
            PrepaidPackageLayout = this.FindByName<global::Xamarin.Forms.StackLayout>("PrepaidPackageLayout");
            PrepaidPackageName = this.FindByName<global::Xamarin.Forms.Label>("PrepaidPackageName");
            // This field and PrepaidAccountExpiryLayout are Grids, while the other Layout-named
            // fields are StackLayouts. The type argument has to follow the XAML element rather
            // than the naming pattern.
            PrepaidActiveUsageLayout = this.FindByName<global::Xamarin.Forms.Grid>("PrepaidActiveUsageLayout");
            PrepaidActiveUsageDate = this.FindByName<global::Xamarin.Forms.Label>("PrepaidActiveUsageDate");
            PrepaidAccountExpiryLayout = this.FindByName<global::Xamarin.Forms.Grid>("PrepaidAccountExpiryLayout");
            PrepaidAccountExpirationDate = this.FindByName<global::Xamarin.Forms.Label>("PrepaidAccountExpirationDate");
            PrepaidAccountServiceProgress = this.FindByName<global::NORVARIO.SelfCare.App.CustomControls.CyvotorActivityIndicator>("PrepaidAccountServiceProgress");
            // Device card: chevron, tap recognizer, error label, device name and the change-device
            // layout.
            MyDeviceFrame = this.FindByName<global::Xamarin.Forms.StackLayout>("MyDeviceFrame");
            MyDeviceChevron = this.FindByName<global::Xamarin.Forms.Label>("MyDeviceChevron");
            MyDeviceDetailsCommand = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("MyDeviceDetailsCommand");
            MyDeviceNameError = this.FindByName<global::Xamarin.Forms.Label>("MyDeviceNameError");
            MyDeviceName = this.FindByName<global::Xamarin.Forms.Label>("MyDeviceName");
            ChangeDeviceLayout = this.FindByName<global::Xamarin.Forms.StackLayout>("ChangeDeviceLayout");
            // Final lookup. Nothing here catches exceptions, so a failed load or cast reaches the
            // caller, and any fields after the failing line are left unassigned.
            MyDeviceServiceProgress = this.FindByName<global::NORVARIO.SelfCare.App.CustomControls.CyvotorActivityIndicator>("MyDeviceServiceProgress");
        }
    }
}
