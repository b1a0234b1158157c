/*
 * Shows the SEPA mandate details that the user agrees to before SMS verification. OnNavigatedTo
 * takes the SepaSettings and userAction passed from the order form. BindValues formats the
 * settings into display strings, and the action is mapped to a label. Confirming forwards the same
 * settings object and action to SepaOrderSmsVerification. The conditions command opens the
 * issuer's terms link through the system launcher.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization.Billing;
using NORVARIO.SelfCare.App.Services;
using Bravinor.A1.SelfCare.Model.BillSettings;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;

namespace NORVARIO.SelfCare.App.ViewModels.Billing
{
    public class SepaOrderDisclaimerViewModel : ViewModelBase, INavigatedAware
    {
        protected override string PageName { get; set; } = "SEPA trajni nalog - strinjanje s pogoji";
        
        /// <summary>
        /// Raw action code kept for forwarding. ChangeType holds only its display label.
        /// </summary>
        private string _userAction;
        /// <summary>
        /// Set only from the sepaOrder navigation parameter. Both commands and BindValues
        /// dereference it, so they rely on that parameter having been passed.
        /// </summary>
        private SepaSettings _sepaSettings;
        
        private string _changeType;
        public string ChangeType
        {
            get => _changeType;
            set => SetProperty(ref _changeType, value);
        }
        
        private string _userBan;
        public string UserBan
        {
            get => _userBan;
            set => SetProperty(ref _userBan, value);
        }
        
        private string _userName;
        public string UserName
        {
            get => _userName;
            set => SetProperty(ref _userName, value);
        }
        
        private string _userAddress;
        public string UserAddress
        {
            get => _userAddress;
            set => SetProperty(ref _userAddress, value);
        }

        private string _zipCode;
        public string ZipCode
        {
            get => _zipCode;
            set => SetProperty(ref _zipCode, value);
        }

        private string _userIban;
        public string UserIban
        {
            get => _userIban;
            set => SetProperty(ref _userIban, value);
        }
        
        private string _swiftBic;
        public string SwiftBic
        {
            get => _swiftBic;
            set => SetProperty(ref _swiftBic, value);
        }
        
        private string _recipientName;
        public string RecipientName
        {
            get => _recipientName;
            set => SetProperty(ref _recipientName, value);
        }
        
        private string _paymentType;
        public string PaymentType
        {
            get => _paymentType;
            set => SetProperty(ref _paymentType, value);
        }
        
        private string _dateAndCity;
        public string DateAndCity
        {
            get => _dateAndCity;
            set => SetProperty(ref _dateAndCity, value);
        }
        
        private DelegateCommand _sepaOrderConfirmCommand;
        /// <summary>
        /// Created lazily on first access and then reused, so bindings see the same command
        /// instance.
        /// </summary>
        public DelegateCommand SepaOrderConfirmCommand =>
            _sepaOrderConfirmCommand ?? (_sepaOrderConfirmCommand = new DelegateCommand(SepaOrderConfirmCommand_Execute));

        private DelegateCommand _generalConditionsCommand;
        public DelegateCommand GeneralConditionsCommand =>
            _generalConditionsCommand ?? (_generalConditionsCommand = new DelegateCommand(GeneralConditionsCommand_Execute));

        public SepaOrderDisclaimerViewModel(INavigationService navigationService, ISelfCareService selfCareService,
            IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics,ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics,loggerService)
        {
            _loggerService.Trace("PageVisit", "SepaOrderDisclaimer");
        }

        private void BindValues()
        {
            // Each composite field joins its parts with fixed separators. For example, a ZipCode
            // of 1000 and a Zip of X become "1000 X", and null parts appear as empty text.
            UserBan = _sepaSettings.PayerCode;
            UserName = $"{_sepaSettings.FirstName} {_sepaSettings.LastName}";
            UserAddress = $"{_sepaSettings.Address} {_sepaSettings.AddressNumber}";
            ZipCode = $"{_sepaSettings.ZipCode} {_sepaSettings.Zip}";
            UserIban = _sepaSettings.Iban;
            SwiftBic = _sepaSettings.Bic;
            RecipientName = $"{_sepaSettings.IssuerName}, {_sepaSettings.IssuerTaxNumber}, {_sepaSettings.IssuerAddress}, {_sepaSettings.IssuerZipCode} {_sepaSettings.IssuerZip}, {_sepaSettings.IssuerCountry}";
            // DayOfDebit is inserted as it is. A value of 15 gives "Periodična (15 v mesecu)".
            PaymentType = $"Periodična ({_sepaSettings.DayOfDebit} v mesecu)";
            // The agreement date is formatted with the invariant culture as a two-digit day,
            // two-digit month and four-digit year joined by dots, followed by a fixed city name.
            DateAndCity = $"{_sepaSettings.DateOfAgrement.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture)}, Ljubljana";
        }

        private async void GeneralConditionsCommand_Execute()
        {
            // The boolean result of TryOpenAsync, which tells whether the link could be opened, is
            // ignored.
            await Launcher.TryOpenAsync(_sepaSettings.IssuerTermsUrl);
        }

        private async void SepaOrderConfirmCommand_Execute()
        {
            // Waits 100 ms before navigating, the same pause SepaOrderViewModel takes before
            // opening this page.
            await Task.Delay(100);
            await
                _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("SepaOrderSmsVerification"),
                new NavigationParameters
                {
                    {"sepaOrder", _sepaSettings},
                    {"userAction", _userAction}
                });
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("sepaOrder"))
            {
                // The explicit cast throws InvalidCastException if the parameter holds another
                // type.
                _sepaSettings = (SepaSettings) parameters["sepaOrder"];
                BindValues();
            }

            // An unrecognised action keeps the previous ChangeType label, but it is still stored
            // and forwarded.
            if (parameters.ContainsKey("userAction"))
            {
                _userAction = (string) parameters["userAction"];
                switch (_userAction)
                {
                    case "activate":
                        ChangeType = "aktivacija";
                        break;
                    case "deactivate":
                        ChangeType = "deaktivacija";
                        break;
                    case "change":
                        ChangeType = "sprememba";
                        break;
                }
            }
        }
    }
}
