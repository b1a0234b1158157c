/*
 * Shows up to three addresses (subscriber, user and invoice) that arrive through navigation as one
 * AddressData object. Each address is turned into multi-line display text, with visibility and
 * editability flags exposed for binding. OnNavigatedTo reads the object, fills the bound
 * properties through GetUserInfo and keeps the object. Later, the ChangeAddress command hands that
 * same object and the chosen type to the EditAddress page. OnNavigatedTo must run with the
 * parameter before the command can carry any address data.
 */
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Services;
using Bravinor.A1.SelfCare.Model.CustomerInformation;
using Bravinor.A1.SelfCare.Model.UserAccount;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class UserAddressesViewModel : ViewModelBase, INavigatedAware
    {
        private bool _subscriberAddressVisible;
        public bool SubscriberAddressVisible
        {
            get => _subscriberAddressVisible;
            set => SetProperty(ref _subscriberAddressVisible, value);
        }

        private string _subscriberData;
        public string SubscriberData
        {
            get => _subscriberData;
            set => SetProperty(ref _subscriberData, value);
        }

        private bool _userAddressVisible;
        public bool UserAddressVisible
        {
            get => _userAddressVisible;
            set => SetProperty(ref _userAddressVisible, value);
        }

        private string _userData;
        public string UserData
        {
            get => _userData;
            set => SetProperty(ref _userData, value);
        }

        private bool _userDataChangeable;
        public bool UserDataChangeable
        {
            get => _userDataChangeable;
            set => SetProperty(ref _userDataChangeable, value);
        }

        private bool _invoiceAddressVisible;
        public bool InvoiceAddressVisible
        {
            get => _invoiceAddressVisible;
            set => SetProperty(ref _invoiceAddressVisible, value);
        }

        private string _invoiceAddressData;
        public string InvoiceAddressData
        {
            get => _invoiceAddressData;
            set => SetProperty(ref _invoiceAddressData, value);
        }

        private bool _invoiceDataChangeable;
        public bool InvoiceDataChangeable
        {
            get => _invoiceDataChangeable;
            set => SetProperty(ref _invoiceDataChangeable, value);
        }

        /// <summary>
        /// Assigned only in OnNavigatedTo; until an "AddressData" parameter arrives it stays null,
        /// and ChangeAddress would pass null on to EditAddress.
        /// </summary>
        private AddressData _addressData;

        private bool _subscriberDataChangeable;
        public bool SubscriberDataChangeable
        {
            get => _subscriberDataChangeable;
            set => SetProperty(ref _subscriberDataChangeable, value);
        }

        /// <summary>
        /// The parameter is nullable so a binding can supply no value; a null parameter makes the
        /// command do nothing.
        /// </summary>
        public DelegateCommand<AddressType?> ChangeAddress { get; }

        protected override string PageName { get; set; } = "fizični naslovi";

        public UserAddressesViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService) : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "UserAddresses");
            ChangeAddress = new DelegateCommand<AddressType?>(ChangeAddress_Execute);
        }

        private async void ChangeAddress_Execute(AddressType? type)
        {
            if (!type.HasValue)
                return;

            // Each of the three known types is refused when its matching Changeable flag is false;
            // any other enum value reaches the default branch and navigates without a check.
            switch (type.Value)
            {
                case AddressType.Invoice:
                    if (!InvoiceDataChangeable)
                        return;
                    break;
                case AddressType.Subscriber:
                    if (!SubscriberDataChangeable)
                        return;
                    break;
                case AddressType.User:
                    if (!UserDataChangeable)
                        return;
                    break;
                default:
                    break;
            }

            // Every accepted call waits 100 ms before navigating.
            await Task.Delay(100);            
            // EditAddress receives the whole stored AddressData plus the requested type, so it
            // gets all three addresses, not just the one being edited.
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("EditAddress", false), new NavigationParameters { { "AddressData", _addressData }, { "Type", type } });
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Builds the text from a name line and two address lines. With private info First/Last and
        /// an address Street "Main", Location "5", Zip "1000", City "Town", the result is "First
        /// Last\nMain 5\n1000 Town".
        /// </summary>
        private string GetUserInfo(CompanyInfo companyInfo, PrivateInfo privateInfo, Bravinor.A1.SelfCare.Model.CustomerInformation.Address.AddressInfo regularAddress)
        {
            string info = string.Empty;

            if (companyInfo != null)
            {
                // Company info wins over private info when both are present, so the private name
                // is then ignored.
                info = companyInfo.CompanyName;
            }
            else if (privateInfo != null)
            {
                info = $"{info}{privateInfo.FirstName} {privateInfo.LastName}";
            }

            var addressInfo = regularAddress?.RegularAddress;

            if (addressInfo != null)
            {
                info = $"{info}\n{addressInfo.Street} {addressInfo.Location}";
                info = $"{info}\n{addressInfo.Zip} {addressInfo.City}";
            }

            // With neither company nor private info, the text starts with the newline added before
            // the street line; only that one leading character is removed.
            if (info.StartsWith("\n"))
                info = info.Remove(0, 1);

            return info;
        }

        /// <summary>
        /// Without an "AddressData" key nothing is updated, and all bound properties keep their
        /// earlier values.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("AddressData"))
            {
                _addressData = (AddressData)parameters["AddressData"];

                // The subscriber flag is set even when no subscriber address exists. The user and
                // invoice flags are only assigned when their section is visible; otherwise they
                // keep their earlier value, false at first.
                SubscriberDataChangeable = _addressData.SubscriberAddressChangeable;
                SubscriberAddressVisible = _addressData.SubscriberAddress != null;

                if (_addressData.SubscriberAddress != null)
                {
                    SubscriberData = GetUserInfo(_addressData.SubscriberAddress.Company, 
                        _addressData.SubscriberAddress.Private, 
                        _addressData.SubscriberAddress.Address);
                }

                // The user section needs both the visibility flag in the data and a non-null user
                // address.
                UserAddressVisible = _addressData.UserAddressVisible && _addressData.UserAddress != null;

                if (UserAddressVisible)
                {
                    UserData = GetUserInfo(_addressData.UserAddress?.Company,
                        _addressData.UserAddress?.Private,
                        _addressData.UserAddress?.Address);

                    UserDataChangeable = _addressData.UserAddressChangeable; 
                }

                // The invoice section depends only on whether a bill address exists.
                InvoiceAddressVisible = _addressData.BillAddress != null;

                if (InvoiceAddressVisible)
                {
                    InvoiceAddressData = GetUserInfo(_addressData.BillAddress?.Company,
                        _addressData.BillAddress?.Private,
                        _addressData.BillAddress?.Address);

                    InvoiceDataChangeable = _addressData.BillAddressChangeable;
                }
            } 
        }
    }
}
