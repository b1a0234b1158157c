/*
 * Backs a page for editing a subscriber or invoice postal address. OnNavigatedTo reads the address
 * type and current data from navigation parameters and copies them into four bindable fields. Each
 * field change re-checks whether SendData may run, which needs all four fields to be non-empty.
 * BeginRefreshSuggestions debounces the text it is given and fetches address suggestions from the
 * self-care service, and UpdateFields fills street, post code and city from a picked suggestion.
 * SendData asks for confirmation and posts the address. It then shows the server message and
 * publishes a ProfileSettings menu selection, or shows an error dialog.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.User;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.CustomerInformation;
using Bravinor.A1.SelfCare.Model.UserAccount;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class EditAddressViewModel : ViewModelBase, INavigatedAware
    {
        /// <summary>
        /// Holds the pending debounce delay. Each BeginRefreshSuggestions call cancels the previous
        /// source and replaces it, so only the last call within 500 ms goes on to query
        /// suggestions.
        /// </summary>
        private CancellationTokenSource _lastToken;
        private string _customerStreetName;
        private string _customerHouseNumber;
        private string _customerPostCode;
        private string _customerCity;
        /// <summary>
        /// -1 means no radio option is chosen. SetUserData sets 0 for a private holder and 1 for a
        /// company, and leaves -1 when neither is present.
        /// </summary>
        private int _addressTypeRadioIndex = -1;
        /// <summary>
        /// Starts at 200, the height of four 50-unit rows, which is the cap RefreshSuggestions
        /// applies.
        /// </summary>
        private int _suggestionHeight = 200;
        private AddressType _addressType;
        private bool _isSuggestionListVisible;
        private bool _isSuggestionListEmpty;
        /// <summary>
        /// Starts true, so the first BeginRefreshSuggestions call is skipped. UpdateFields sets it
        /// again, so the call after a picked suggestion is skipped too, and each skip clears it.
        /// </summary>
        private bool _ignoreSuggestionRefresh = true;

        public EditAddressViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "EditAddress");
            // The CanExecute predicate is re-checked whenever one of the four address fields is
            // assigned.
            SendData = new DelegateCommand(SendData_Execute, SendData_CanChange);
        }

        public bool IsSuggestionListVisible
        {
            get { return _isSuggestionListVisible; }
            set { SetProperty(ref _isSuggestionListVisible, value); }
        }

        public bool IsSuggestionListEmpty
        {
            get { return _isSuggestionListEmpty; }
            set { SetProperty(ref _isSuggestionListEmpty, value); }
        }

        private ObservableCollection<AddressSuggestion> _addressList;

        public ObservableCollection<AddressSuggestion> AddressList
        {
            get { return _addressList; }
            set { SetProperty(ref _addressList, value); }
        }

        /// <summary>
        /// Each of the four address setters raises CanExecuteChanged, so the command follows the
        /// non-empty check in SendData_CanChange.
        /// </summary>
        public string CustomerStreetName
        {
            get { return _customerStreetName; }
            set
            {
                SetProperty(ref _customerStreetName, value);
                SendData.RaiseCanExecuteChanged();
            }
        }

        public string CustomerHouseNumber
        {
            get { return _customerHouseNumber; }
            set
            {
                SetProperty(ref _customerHouseNumber, value);
                SendData.RaiseCanExecuteChanged();
            }
        }

        public string CustomerPostCode
        {
            get { return _customerPostCode; }
            set
            {
                SetProperty(ref _customerPostCode, value);
                SendData.RaiseCanExecuteChanged();
            }
        }

        public string CustomerCity
        {
            get { return _customerCity; }
            set
            {
                SetProperty(ref _customerCity, value);
                SendData.RaiseCanExecuteChanged();
            }
        }

        public int AddressTypeRadioIndex
        {
            get { return _addressTypeRadioIndex; }
            set { SetProperty(ref _addressTypeRadioIndex, value); }
        }

        public int SuggestionHeight
        {
            get { return _suggestionHeight; }
            set { SetProperty(ref _suggestionHeight, value); }
        }

        protected override string PageName { get; set; } = "sprememba naslova";

        public DelegateCommand SendData { get; }

        /// <summary>
        /// Returns at once for a skipped call. Otherwise it waits 500 ms and queries only if no
        /// newer call cancelled the wait. A cancelled delay throws, and the empty catch swallows
        /// that along with any exception from the lookup itself.
        /// </summary>
        public async Task BeginRefreshSuggestions(string address)
        {
            if (_ignoreSuggestionRefresh)
            {
                _ignoreSuggestionRefresh = false;
                return;
            }

            // Null text, or text under 3 characters such as "Ma", leaves the current list and any
            // pending delay untouched, because this returns before the previous source is
            // cancelled.
            if (address == null || address.Length < 3) return;

            _lastToken?.Cancel();
            _lastToken = new CancellationTokenSource();
            try
            {
                await Task.Delay(500, _lastToken.Token);
                if (!_lastToken.IsCancellationRequested)
                {
                    await RefreshSuggestions(address);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Makes the suggestion panel visible in both outcomes. On an error or an empty result it
        /// only flags the list as empty and keeps the previous AddressList and height.
        /// </summary>
        private async Task RefreshSuggestions(string address)
        {
            await _selfCareService.VerifyToken();
            var response = await _selfCareService.AddressSuggestionAsync(address);
            IsSuggestionListVisible = true;
            if (!response.HasError && response.Result?.List?.Any() == true)
            {
                IsSuggestionListEmpty = false;
                // MasterLine picks a short label. If Street equals Village it uses Village; if
                // Village equals PostName it uses Street alone; otherwise it uses "Street
                // (Village)". For example, Street "Main", Village "Hill" and PostName "Town" give
                // "Main (Hill)".
                AddressList = new ObservableCollection<AddressSuggestion>(response.Result.List.Select(
                    o => new AddressSuggestion
                    {
                        AddressItem = o,
                        OneLiner = o.Street + ", " + o.Post + ", " + o.PostName,
                        MasterLine = o.Street == o.Village ? o.Village : o.Village == o.PostName ? o.Street : o.Street + " (" + o.Village + ")",
                        DetailLine = o.Post + ", " + o.PostName
                    }));
                // Height is 50 per row, capped at four rows: 2 suggestions give 100, and 7 give
                // 200.
                var heightCounter = AddressList.Count < 4 ? AddressList.Count : 4;
                SuggestionHeight = 50 * heightCounter;
                return;
            }
            IsSuggestionListEmpty = true;
        }

        /// <summary>
        /// Leaves the house number as it was, and sets the street to the display MasterLine rather
        /// than the raw street value. Each assignment re-checks SendData.
        /// </summary>
        public void UpdateFields(AddressSuggestion item)
        {
            _ignoreSuggestionRefresh = true;
            IsSuggestionListVisible = false;
            CustomerStreetName = item.MasterLine;
            CustomerPostCode = item.AddressItem.Post;
            CustomerCity = item.AddressItem.PostName;
        }

        /// <summary>
        /// All four fields must be non-null and non-empty; text made only of spaces counts as
        /// filled.
        /// </summary>
        private bool SendData_CanChange() => !string.IsNullOrEmpty(CustomerCity) && !string.IsNullOrEmpty(CustomerHouseNumber) && !string.IsNullOrEmpty(CustomerPostCode) && !string.IsNullOrEmpty(CustomerStreetName);

        /// <summary>
        /// Only Subscriber and Invoice map to a change request. Any other type, including User,
        /// returns before the confirmation dialog, so nothing is sent.
        /// </summary>
        private async void SendData_Execute()
        {
            ChangeAddressType type;
            switch (_addressType)
            {
                case AddressType.Subscriber:
                    type = ChangeAddressType.SubscriberAddress;
                    break;
                case AddressType.Invoice:
                    type = ChangeAddressType.BillAddress;
                    break;
                default:
                    return;
            }

            var result = await ShowDialogAsync("", EditAddressResources.ChangeAddressDialog, CommonResources.AlertButtonNo, CommonResources.AlertButtonYes);
            if (!result) return;
            ShowProgress = true;

            await _selfCareService.VerifyToken();
            var response = await _selfCareService.UpdateCustomerAddressesAsync(type, CustomerStreetName, CustomerHouseNumber, CustomerPostCode, CustomerCity);
            // Progress is cleared before either branch, so the error and success dialogs appear
            // without the progress indicator.
            ShowProgress = false;
            if (response.HasError)
            {
                ProcessErrorCode(response);
            }
            else
            {
                await ShowDialogAsync("sprememba naslova", response.Result?.Message, CommonResources.AlertButtonOk);
                _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("ProfileSettings");
                _selfCareAnalytics.LogEvent("user_settings_changed", "type", "user_address");
            }
        }

        /// <summary>
        /// Maps the one known refusal text to a localized message; every other code goes through
        /// TranslateErrorCode.
        /// </summary>
        private async void ProcessErrorCode(Domain.Model<OrderResult> response)
        {
            var code = response.ErrorCode;

            switch (code)
            {
                case "User is not allowed to change address.":
                    await ShowDialogAsync("napaka", EditAddressResources.UserIsNotAllowed, CommonResources.AlertButtonOk);
                    break;
                default:
                    await ShowDialogAsync("napaka", TranslateErrorCode(code), CommonResources.AlertButtonOk);
                    break;
            }
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        /// <summary>
        /// Company info takes precedence over private info for the radio index. The address fields
        /// are overwritten only when regularAddress is present, and each becomes null if
        /// RegularAddress is missing, which disables SendData.
        /// </summary>
        private void SetUserData(CompanyInfo companyInfo, PrivateInfo privateInfo, Bravinor.A1.SelfCare.Model.CustomerInformation.Address.AddressInfo regularAddress)
        {
            if (companyInfo != null)
            {
                AddressTypeRadioIndex = 1;
            }
            else if (privateInfo != null)
            {
                AddressTypeRadioIndex = 0;
            }

            if (regularAddress != null)
            {
                CustomerStreetName = regularAddress.RegularAddress?.Street;
                CustomerHouseNumber = regularAddress.RegularAddress?.Location;
                CustomerPostCode = regularAddress.RegularAddress?.Zip;
                CustomerCity = regularAddress.RegularAddress?.City;
            }
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Without a Type key nothing is loaded. AddressData is read only once a type is known,
            // and the explicit casts throw if a parameter holds another type.
            if (parameters.ContainsKey("Type"))
            {
                _addressType = (AddressType)parameters["Type"];
                if (parameters.ContainsKey("AddressData"))
                {
                    AddressData data = (AddressData)parameters["AddressData"];
                    switch (_addressType)
                    {
                        case AddressType.Subscriber:
                            SetUserData(data.SubscriberAddress?.Company, data.SubscriberAddress?.Private, data.SubscriberAddress?.Address);
                            break;

                        case AddressType.User:
                            SetUserData(data.UserAddress?.Company, data.UserAddress?.Private, data.UserAddress?.Address);
                            break;

                        case AddressType.Invoice:
                            SetUserData(data.BillAddress?.Company, data.BillAddress?.Private, data.BillAddress?.Address);
                            break;
                    }
                }
            }
        }
    }
}
