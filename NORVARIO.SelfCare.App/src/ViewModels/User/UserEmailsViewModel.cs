/*
 * Shows the user's login, invoice and subscriber e-mail addresses, which come in as navigation
 * data, and opens the edit page for one of them. OnNavigatedTo copies the passed
 * EmailAddressesData into bindable address, visibility and changeability values and keeps the
 * object itself. The ChangeEmail command checks the changeability flag for the chosen address
 * type, then navigates to "EditEmail" with that same object and the type. So the command relies on
 * OnNavigatedTo having run first with "EmailData".
 */
using System;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using Bravinor.A1.SelfCare.Model.UserAccount;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class UserEmailsViewModel : ViewModelBase, INavigatedAware
    {
        private bool _userEmailChangeable;
        /// <summary>
        /// The object received on navigation, kept so it can be passed unchanged to the edit page.
        /// </summary>
        private EmailAddressesData _emailData;
        private string _userEmail;
        private bool _invoiceEmailVisible;
        private bool _invoiceEmailChangeable;
        private string _invoiceEmail;
        private bool _subscriberEmailChangeable;
        private string _subscriberEmail;
        private bool _isSubscriberEmailVisible;
        public bool UserEmailChangeable
        {
            get => _userEmailChangeable;
            set => SetProperty(ref _userEmailChangeable, value);
        }

        public string UserEmail
        {
            get => _userEmail;
            set => SetProperty(ref _userEmail, value);
        }

        public bool InvoiceEmailVisible
        {
            get => _invoiceEmailVisible;
            set => SetProperty(ref _invoiceEmailVisible, value);
        }

        public bool InvoiceEmailChangeable
        {
            get => _invoiceEmailChangeable;
            set => SetProperty(ref _invoiceEmailChangeable, value);
        }


        public string InvoiceEmail
        {
            get => _invoiceEmail;
            set => SetProperty(ref _invoiceEmail, value);
        }

        public bool SubscriberEmailChangeable
        {
            get => _subscriberEmailChangeable;
            set => SetProperty(ref _subscriberEmailChangeable, value);
        }


        public string SubscriberEmail
        {
            get => _subscriberEmail;
            set => SetProperty(ref _subscriberEmail, value);
        }

        public bool IsSubscriberEmailVisible
        {
            get => _isSubscriberEmailVisible;
            set => SetProperty(ref _isSubscriberEmailVisible, value);
        }

        /// <summary>
        /// The parameter is a nullable enum so a binding that sends no parameter arrives as null
        /// and is ignored.
        /// </summary>
        public DelegateCommand<ChangeEmailType?> ChangeEmail { get; }

        protected sealed override string PageName { get; set; } = "elektronski naslovi";

        public UserEmailsViewModel(INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "UserEmails");
            ChangeEmail = new DelegateCommand<ChangeEmailType?>(ChangeEmail_Execute);
        }

        /// <summary>
        /// A type whose changeability flag is false stops here. Enum values outside the three cases
        /// skip the checks and still navigate.
        /// </summary>
        private async void ChangeEmail_Execute(ChangeEmailType? type)
        {
            if (!type.HasValue)
                return;
            switch (type)
            {
                case ChangeEmailType.Invoice:
                    if (!InvoiceEmailChangeable) return;
                    break;
                case ChangeEmailType.Subscriber:
                    if (!SubscriberEmailChangeable) return;
                    break;
                case ChangeEmailType.User:
                    if (!UserEmailChangeable) return;
                    break;
            }
            // Adds a 100 ms pause before navigation starts.
            await Task.Delay(100);

            // If no "EmailData" parameter was ever received, _emailData is still null and is
            // passed as null.
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("EditEmail"), new NavigationParameters { { "EmailData", _emailData }, { "Type", type } });
        }

        /// <summary>
        /// Leaving the page changes nothing, so the values stay as they were until the next
        /// navigation brings new data.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Fills the invoice, user and subscriber addresses and their flags from the navigation
        /// data.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Without "EmailData" every value keeps its previous state.
            if (parameters.ContainsKey("EmailData"))
            {
                // A direct cast, so a value of another type under this key throws.
                _emailData = (EmailAddressesData)parameters["EmailData"];
                InvoiceEmailChangeable = _emailData.BillEmailAddressChangeable;
                InvoiceEmail = _emailData.BillEmailAddress;
                InvoiceEmailVisible = _emailData.BillEmailAddressVisible;
                UserEmailChangeable = _emailData.UserEmailAddressChangeable;
                UserEmail = _emailData.UserEmailAddress;
                SubscriberEmailChangeable = _emailData.SubscriberEmailAddressChangeable;
                SubscriberEmail = _emailData.SubscriberEmailAddress;
                // Unlike the invoice address, which has its own visibility flag, the subscriber
                // address is shown whenever it is non-null, even if it is empty.
                IsSubscriberEmailVisible = _emailData.SubscriberEmailAddress != null;
            }
        }
    }
}
