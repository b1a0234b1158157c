/*
 * Drives a page where the user edits how bills are delivered: a bill type, an email address, SMS
 * reminder options and whether the bill is itemized. OnNavigatedTo keeps the incoming
 * BillTypeModel, and OnAppearing then calls GetBillOptions, which copies that model into the bound
 * properties and fetches the itemized setting from the self-care service. Every editable property
 * setter re-evaluates SaveData, which is enabled only while changes are allowed and either the
 * bill type fields or the itemized flag differ from what was loaded. Saving validates locally,
 * asks for confirmation and sends the bill type, then HandleItemizedBill sends the itemized flag
 * if it changed and publishes a MenuItemNavigationParametersEvent describing the outcome.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.BillSettings;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using XBilling = NORVARIO.SelfCare.App.Localization.Billing;
using XRes = NORVARIO.SelfCare.App.Localization.CommonResources;

namespace NORVARIO.SelfCare.App.ViewModels.Billing
{
    public class BillTypeSettingsViewModel : ViewModelBase, INavigationAware, INavigatedAware
    {
        /// <summary>
        /// Model received through navigation. BillTypeChanged compares against it and
        /// SaveData_Execute copies from it, so it must be set before a changed bill type can be
        /// detected or saved.
        /// </summary>
        private BillTypeModel _billTypeModel;
        /// <summary>
        /// Itemized flag as first loaded from GetBillItemizedAsync; BillItemizedChanged compares
        /// DetailedBill with this baseline.
        /// </summary>
        private bool _originalBillItemizedValue;
        public Dictionary<string, string> BillTypes;
        private string _billType;

        public string BillType
        {
            get
            {
                return _billType;
            }
            set
            {
                SetProperty(ref _billType, value);
                // Each editable setter re-queries SaveData, so the save button tracks whether
                // anything differs from the loaded values.
                SaveData.RaiseCanExecuteChanged();
            }
        }

        private string _email;
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                SetProperty(ref _email, value);
                SaveData.RaiseCanExecuteChanged();
            }
        }

        private bool _detailedBill;
        public bool DetailedBill
        {
            get
            {
                return _detailedBill;
            }
            set
            {
                SetProperty(ref _detailedBill, value);
                SaveData.RaiseCanExecuteChanged();
            }
        }

        private bool _smsReminder;
        public bool SmsReminder
        {
            get
            {
                return _smsReminder;
            }
            set
            {
                SetProperty(ref _smsReminder, value);
                // Turning the reminder off also turns off the due-date reminder. For example,
                // setting SmsReminder to false while SmsDueReminder is true leaves both false, and
                // the nested setter raises its own CanExecuteChanged as well.
                if (!_smsReminder)
                {
                    SmsDueReminder = false;
                }
                SaveData.RaiseCanExecuteChanged();
            }
        }

        private bool _smsDueReminder;
        public bool SmsDueReminder
        {
            get
            {
                return _smsDueReminder;
            }
            set
            {
                SetProperty(ref _smsDueReminder, value);
                SaveData.RaiseCanExecuteChanged();
            }
        }

        private string _smsNumber;
        public string SmsNumber
        {
            get
            {
                return _smsNumber;
            }
            set
            {
                SetProperty(ref _smsNumber, value);
                SaveData.RaiseCanExecuteChanged();
            }
        }

        private bool _emailShowError;
        public bool EmailShowError
        {
            get
            {
                return _emailShowError;
            }
            set
            {
                SetProperty(ref _emailShowError, value);
            }
        }

        private bool _phoneNumberShowError;
        public bool PhoneNumberShowError
        {
            get
            {
                return _phoneNumberShowError;
            }
            set
            {
                SetProperty(ref _phoneNumberShowError, value);
            }
        }

        private bool _canChangeBillItemized;
        public bool CanChangeBillItemized
        {
            get
            {
                return _canChangeBillItemized;
            }
            set
            {
                SetProperty(ref _canChangeBillItemized, value);
            }
        }

        private bool _smsMandatoryShowError;
        public bool SmsMandatoryShowError
        {
            get
            {
                return _smsMandatoryShowError;
            }
            set
            {
                SetProperty(ref _smsMandatoryShowError, value);
            }
        }

        private bool _isChangePossible;
        public bool IsChangePossible
        {
            get
            {
                return _isChangePossible;
            }
            set
            {
                SetProperty(ref _isChangePossible, value);
            }
        }

        private string _disclaimer;
        public string Disclaimer
        {
            get
            {
                return _disclaimer;
            }
            set
            {
                SetProperty(ref _disclaimer, value);
            }
        }

        private string _emailErrorText;
        public string EmailErrorText
        {
            get
            {
                return _emailErrorText;
            }
            set
            {
                SetProperty(ref _emailErrorText, value);
            }
        }

        private string _phoneNumberErrorText;
        public string PhoneNumberErrorText
        {
            get
            {
                return _phoneNumberErrorText;
            }
            set
            {
                SetProperty(ref _phoneNumberErrorText, value);
            }
        }

        protected override string PageName { get; set; } = XBilling.BillTypeSettingsResources.PageTitle;

        public string ItemizedBillDisclaimer { get; set; }
        public DelegateCommand SaveData { get; }
        public DelegateCommand ItemizedBillChangeCommand { get; }
        public DelegateCommand<CyvotorCheckbox> BillTypeCheckboxCheckedCommand { get; }

        private string _contactNumber;

        public BillTypeSettingsViewModel(
            INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "BillTypeSettings");
            SaveData = new DelegateCommand(SaveData_Execute, SaveData_CanExecute);
            ItemizedBillChangeCommand = new DelegateCommand(ItemizedBillChangeCommand_Execute);
            BillTypeCheckboxCheckedCommand = new DelegateCommand<CyvotorCheckbox>(BillTypeCheckboxCheckedCommand_Execute);
        }

        /// <summary>
        /// Toggles the tapped checkbox only when IsChangePossible is set. Otherwise the Disclaimer
        /// loaded from the model is shown and the checkbox stays as it was.
        /// </summary>
        private async void BillTypeCheckboxCheckedCommand_Execute(CyvotorCheckbox cb)
        {
            if (!IsChangePossible)
            {
                await _dialogService.DisplayAlertAsync(XRes.Explanation, Disclaimer, XRes.AlertButtonOk);
            }
            else
            {
                cb.Checked = !cb.Checked;
            }
        }

        /// <summary>
        /// Flips DetailedBill when CanChangeBillItemized allows it, and otherwise explains why with
        /// ItemizedBillDisclaimer. The flip re-evaluates SaveData through the setter.
        /// </summary>
        private async void ItemizedBillChangeCommand_Execute()
        {
            if (CanChangeBillItemized)
            {
                DetailedBill = !DetailedBill;
            }
            else
            {
                await _dialogService.DisplayAlertAsync(XBilling.BillTypeSettingsResources.DialogTitle, ItemizedBillDisclaimer, XRes.AlertButtonOk);
            }
        }

        /// <summary>
        /// Enabled only while changes are allowed and at least one of the two groups of settings
        /// differs from the loaded values.
        /// </summary>
        private bool SaveData_CanExecute()
        {
            return IsChangePossible && (BillTypeChanged() || BillItemizedChanged());
        }

        private bool BillItemizedChanged()
        {
            return !(DetailedBill == _originalBillItemizedValue);
        }

        /// <summary>
        /// Builds a copy of the loaded model and overwrites only the fields the current bill type
        /// exposes with the UI values. It then compares the two as JSON, so edits to fields the
        /// bill type does not use do not count. With BillType "O216" and a changed Email the result
        /// is true. With a bill type outside BillTypeEnum.O214O215O216O217O218, SMS edits are
        /// ignored.
        /// </summary>
        private bool BillTypeChanged()
        {
            // Before GetBillOptions has run there is nothing to compare, so nothing counts as
            // changed.
            if (_billTypeModel == null)
            {
                return false;
            }
            // Copies every field, including ones the UI never edits, so they serialize identically
            // and only the overwritten fields can make the JSON differ.
            var origModel = new BillTypeModel
            {
                BillTypeId = _billTypeModel.BillTypeId,
                Email = _billTypeModel.Email,
                SmsReminder = _billTypeModel.SmsReminder,
                SmsDueDateReminder = _billTypeModel.SmsDueDateReminder,
                SmsReminderPhoneNumber = _billTypeModel.SmsReminderPhoneNumber,
                Disclaimer = _billTypeModel.Disclaimer,
                BillTypes = _billTypeModel.BillTypes,
                IsChangePossible = _billTypeModel.IsChangePossible,
                BillingType = _billTypeModel.BillingType
            };

            origModel.BillTypeId = BillType;

            if (BillType == "O216" || BillType == "O218")
            {
                origModel.Email = Email;
            }

            if (BillTypeEnum.O214O215O216O217O218.Contains(origModel.BillTypeId))
            {
                origModel.SmsDueDateReminder = SmsDueReminder;
                origModel.SmsReminder = SmsReminder;

                // The phone number counts only while the reminder is on, so editing it with the
                // reminder off leaves the comparison unchanged.
                if (SmsReminder)
                {
                    origModel.SmsReminderPhoneNumber = SmsNumber;
                }
            }

            // Both sides are BillTypeModel instances, so they serialize with the same property
            // order and the string comparison is a field-by-field comparison.
            return JsonConvert.SerializeObject(origModel) != JsonConvert.SerializeObject(_billTypeModel);
        }

        /// <summary>
        /// Runs only the itemized update when the bill type settings are unchanged. Otherwise it
        /// validates, asks for confirmation, sends the bill type and then hands on to
        /// HandleItemizedBill.
        /// </summary>
        private async void SaveData_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:BillTypeSettings] SaveData_Execute");

            // Collects failures from every check before returning, so all invalid fields show
            // their errors together.
            var validationerror = false;

            if (BillTypeChanged())
            {
                // Only these five fields go into the request; Disclaimer, BillTypes,
                // IsChangePossible and BillingType are not copied.
                var newBillType = new BillTypeModel()
                {
                    BillTypeId = _billTypeModel.BillTypeId,
                    Email = _billTypeModel.Email,
                    SmsReminder = _billTypeModel.SmsReminder,
                    SmsDueDateReminder = _billTypeModel.SmsDueDateReminder,
                    SmsReminderPhoneNumber = _billTypeModel.SmsReminderPhoneNumber
                };

                newBillType.BillTypeId = BillType;

                // Email is required and checked only for bill types "O216" and "O218". For other
                // types the loaded email is sent as it was.
                if (BillType == "O216" || BillType == "O218")
                {
                    newBillType.Email = Email;
                    if (string.IsNullOrEmpty(Email))
                    {
                        validationerror = true;
                        EmailShowError = true;
                        EmailErrorText = XRes.ErrorEmpty;
                    }
                    else if (!Regex.IsMatch(Email, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$"))
                    {
                        validationerror = true;
                        EmailShowError = true;
                        EmailErrorText = XRes.ErrorInvalidEmail;
                    }
                    else
                    {
                        EmailShowError = false;
                    }
                }

                if (BillTypeEnum.O214O215O216O217O218.Contains(BillType))
                {
                    newBillType.SmsDueDateReminder = SmsDueReminder;
                    newBillType.SmsReminder = SmsReminder;

                    // The number is required and sent when either reminder is on. With both off,
                    // the loaded number is sent as it was.
                    if (SmsDueReminder || SmsReminder)
                    {
                        newBillType.SmsReminderPhoneNumber = SmsNumber;

                        if (string.IsNullOrEmpty(SmsNumber))
                        {
                            PhoneNumberErrorText = XRes.ErrorEmpty;
                            validationerror = true;
                            PhoneNumberShowError = true;
                        }
                        else if ((SmsNumber.Length != 9) || (!SmsNumber.All(char.IsDigit)))
                        {
                            // A number passes only with exactly nine characters, all digits:
                            // "041234567" passes, while "41234567" (eight characters) and
                            // "04123456a" fail.
                            PhoneNumberErrorText = XRes.ErrorInvalidPhoneNumber;
                            validationerror = true;
                            PhoneNumberShowError = true;
                        }
                        else
                        {
                            PhoneNumberShowError = false;
                        }
                    }
                }

                // Bill type "O217" additionally requires the SMS reminder to be checked.
                if (BillType == "O217")
                {
                    if (!SmsReminder)
                    {
                        SmsMandatoryShowError = true;
                        validationerror = true;
                    }
                    else
                    {
                        SmsMandatoryShowError = false;
                    }
                }

                // Any failed check stops here, before the confirmation dialog and before any
                // service call.
                if (validationerror)
                {
                    return;
                }

                // A false result from the confirmation leaves without saving and without touching
                // ShowProgress.
                var confirmSave = await ShowDialogAsync(string.Empty, XBilling.BillTypeSettingsResources.BillTypeChangeDialog, XRes.AlertButtonNo, XRes.AlertButtonYes);

                if (!confirmSave)
                {
                    return;
                }

                ShowProgress = true;

                // VerifyToken is awaited before PutBillType; its result is not inspected here.
                await _selfCareService.VerifyToken();

                var responseBillType = await _selfCareService.PutBillType(newBillType);

                // On failure the itemized flag is not sent, even if it changed. ProcessErrorCode
                // decides which dialog or field errors appear.
                if (responseBillType.HasError)
                {
                    ShowProgress = false;

                    ProcessErrorCode(responseBillType);

                    return;
                }

                // HandleItemizedBill is async void, so the analytics event below is logged without
                // waiting for the itemized request to finish.
                HandleItemizedBill(true, responseBillType.Result?.Message);

                // The option value joins three optional tokens with single spaces, so empty tokens
                // leave gaps. With DetailedBill and SmsDueReminder on and SmsReminder off, it
                // gives "razclenjen_racun  sms_opomnik".
                _selfCareAnalytics.LogEvent("billing_type", new Dictionary<string, string>
                {
                    { "type", BillType},
                    { "option", (DetailedBill ? "razclenjen_racun" : string.Empty) + " " +  (SmsReminder ? "sms_obvestilo" : string.Empty) + " "  +   (SmsDueReminder ? "sms_opomnik" : string.Empty)  }
                }
               );
            }
            else
            {
                // The bill type is unchanged, so only the itemized flag may need sending, and the
                // finished event reports billTypeSaved as false.
                HandleItemizedBill(false, null);
            }
        }

        /// <summary>
        /// Sends the itemized flag when it differs from the loaded value, then publishes one
        /// MenuItemNavigationParametersEvent carrying the bill-type outcome passed in plus the
        /// itemized outcome. ShowProgress is cleared on both paths.
        /// </summary>
        private async void HandleItemizedBill(bool hasBillType, string resultMessage)
        {
            if (BillItemizedChanged())
            {
                var responseItemizied = await _selfCareService.PutBillItemizedAsync(DetailedBill);

                // Progress is cleared only after the itemized request returns.
                ShowProgress = false;

                _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>().Publish(new NavigationParameters
                {
                    { "page", "BillTypeSettingsFinished" },
                    { "billTypeSaved", hasBillType },
                    { "billOptionSaved", true },
                    { "billItemized", DetailedBill },
                    { "isError", responseItemizied.HasError },
                    { "errorCode", responseItemizied.ErrorCode },
                    { "errorDescription", responseItemizied.ErrorDescription },
                    { "BillTypeMessage", resultMessage },
                    { "BillItemizedMessage", responseItemizied.Result?.Message }
                });

                return;
            }

            // The itemized flag is unchanged, so the event carries only the bill-type result and
            // billOptionSaved set to false, with no error keys.
            ShowProgress = false;
            _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>().Publish(new NavigationParameters
            {
                { "page", "BillTypeSettingsFinished" },
                { "billTypeSaved", hasBillType },
                { "billOptionSaved", false },
                { "BillTypeMessage", resultMessage }
            });
        }

        /// <summary>
        /// Server validation failures are analysed in detail, and any other error code gets the
        /// generic dialog.
        /// </summary>
        private async void ProcessErrorCode(Domain.Model<OrderResult> response)
        {
            if (response.ErrorCode == "ModelStateNotValid")
            {
                ProcessValidationErrors(response.ValidationErrors);
                return;
            }

            await ShowDialogAsync(string.Empty, XBilling.BillTypeSettingsResources.BillTypeSettingsGenericError, XRes.AlertButtonOk, null);
        }

        /// <summary>
        /// Checks error codes in a fixed priority. A duplicated order, an order in progress and an
        /// empty-field error each show their own dialog and stop, in that order. Otherwise the
        /// email, phone and SMS-mandatory flags are set from the list. A generic dialog then
        /// appears when "OrderValidationError" is present or when none of the three field errors
        /// was found.
        /// </summary>
        private async void ProcessValidationErrors(List<ValidationError> validationErrors)
        {
            // A missing or empty list gives no detail to show, so the generic dialog is used.
            if (validationErrors == null || !validationErrors.Any())
            {
                await ShowDialogAsync(string.Empty, XBilling.BillTypeSettingsResources.BillTypeSettingsGenericError, XRes.AlertButtonOk, null);
                return;
            }

            if (validationErrors.Exists(x => x.ErrorCode.Equals("OrderDuplicatedError")))
            {
                await ShowDialogAsync(string.Empty, XBilling.BillTypeSettingsResources.BillTypeSettingsOrderDuplicated, XRes.AlertButtonOk, null);
                return;
            }

            if (validationErrors.Exists(x => x.ErrorCode.Equals("OrderInProgress")))
            {
                await ShowDialogAsync(string.Empty, XBilling.BillTypeSettingsResources.BillTypeSettingsOrderInProgress, XRes.AlertButtonOk, null);
                return;
            }

            if (validationErrors.Exists(x => x.ErrorCode.Equals("notempty_error")))
            {
                await ShowDialogAsync(string.Empty, XBilling.BillTypeSettingsResources.BillTypeSettingsNotEmptyError, XRes.AlertButtonOk, null);
                return;
            }

            // Set by any of the three field-error checks below, not only the email one. When it
            // stays false, the generic dialog is shown at the end.
            bool emailError = false;

            if (validationErrors.Exists(x => x.ErrorCode.Equals("InvalidEmailAddress")))
            {
                EmailShowError = true;
                emailError = true;
            }
            else
            {
                EmailShowError = false;
            }

            if (validationErrors.Exists(x => x.ErrorCode.Equals("InvalidSmsReminderPhoneNumber")))
            {
                PhoneNumberShowError = true;
                emailError = true;
            }
            else
            {
                PhoneNumberShowError = false;
            }

            if (validationErrors.Exists(x => x.ErrorCode.Equals("SmsReminderMustBeChecked")))
            {
                SmsMandatoryShowError = true;
                emailError = true;
            }
            else
            {
                SmsMandatoryShowError = false;
            }

            // Checked after the field flags, so those flags stay set while this dialog is shown.
            if (validationErrors.Exists(x => x.ErrorCode.Equals("OrderValidationError")))
            {
                await ShowDialogAsync(string.Empty, XBilling.BillTypeSettingsResources.BillTypeSettingsGenericError, XRes.AlertButtonOk, null);
                return;
            }

            if (!emailError)
            {
                await ShowDialogAsync(string.Empty, XBilling.BillTypeSettingsResources.BillTypeSettingsGenericError, XRes.AlertButtonOk, null);
            }
        }

        /// <summary>
        /// Loads the page state from the navigation parameter, pre-fills the SMS number and then
        /// fetches the itemized setting. Each callback that sets CanChangeBillItemized also
        /// publishes BillTypeSettingsReceivedEvent.
        /// </summary>
        private async void GetBillOptions(INavigationParameters parameters)
        {
            // OnNavigatedTo stores these parameters only when they contain this key, so the lookup
            // finds it. _billTypeModel is assigned before the setters below run, so the SaveData
            // re-checks they trigger compare against this model.
            _billTypeModel = (BillTypeModel)parameters["BillTypeModel"];

            BillType = _billTypeModel.BillTypeId;
            BillTypes = _billTypeModel.BillTypes;
            Email = _billTypeModel.Email;
            SmsNumber = _billTypeModel.SmsReminderPhoneNumber;
            // SmsDueReminder is set before SmsReminder because the SmsReminder setter clears the
            // due-date reminder when it is off. In this order, a loaded state with the reminder
            // off always ends with both reminders off.
            SmsDueReminder = _billTypeModel.SmsDueDateReminder;
            SmsReminder = _billTypeModel.SmsReminder;
            IsChangePossible = _billTypeModel.IsChangePossible;
            Disclaimer = _billTypeModel.Disclaimer;

            // With the reminder off, the stored number is replaced by the active mobile service
            // number when there is one, so turning reminders on starts from that value.
            if (!SmsReminder)
            {
                var smsNumberCur = string.Empty;

                if (XApp.UserProfile.ActiveService == SubscriberServiceType.Mobile)
                {
                    smsNumberCur = XApp.UserProfile.ActiveSubscriberService;
                }

                if (!string.IsNullOrEmpty(smsNumberCur))
                {
                    // A leading "386" is replaced with "0": "38641234567" becomes "041234567",
                    // which is nine digits as the save validation requires.
                    if (smsNumberCur.StartsWith("386"))
                    {
                        smsNumberCur = "0" + smsNumberCur.Substring(3);
                    }

                    SmsNumber = smsNumberCur;
                }
            }

            // The callbacks below are handed to ProcessResponse, which decides which of them runs
            // for this response.
            var response = await _selfCareService.GetBillItemizedAsync();

            await this.ProcessResponse<BillItemizedModel>(
                response,
                null,
                null,
                async (BillItemizedModel result) =>
                {
                    // A non-null result makes this callback return false. A null one disables
                    // itemized changes, publishes the received event and returns true.
                    if (result != null)
                    {
                        return false;
                    }

                    await Task.Yield();
                    CanChangeBillItemized = false;
                    ItemizedBillDisclaimer = XBilling.BillTypeSettingsResources.BillTypeSettingsChangeNotPossible;
                    _eventAggregator.GetEvent<BillTypeSettingsReceivedEvent>().Publish();
                    return true;
                },
                (BillItemizedModel result) =>
                {
                    // Itemized changes need both the bill type permission and the itemized
                    // result's own permission. The baseline is set before DetailedBill, so the
                    // setter's SaveData re-check sees no change.
                    CanChangeBillItemized = IsChangePossible && result.IsChangePossible;
                    _originalBillItemizedValue = result.IsBillItemized;
                    DetailedBill = result.IsBillItemized;
                    ItemizedBillDisclaimer = result.Disclaimer;
                    _eventAggregator.GetEvent<BillTypeSettingsReceivedEvent>().Publish();
                },
                () =>
                {
                    // This path disables itemized changes with the generic not-possible text and
                    // leaves DetailedBill and its baseline untouched.
                    CanChangeBillItemized = false;
                    ItemizedBillDisclaimer = XBilling.BillTypeSettingsResources.BillTypeSettingsChangeNotPossible;
                    _eventAggregator.GetEvent<BillTypeSettingsReceivedEvent>().Publish();
                },
                null,
                false);
        }

        /// <summary>
        /// _loadData and _loadParams carry the parameters from OnNavigatedTo to OnAppearing, where
        /// loading starts.
        /// </summary>
        bool _loadData = false;
        INavigationParameters _loadParams = null;

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only a navigation that brings a BillTypeModel triggers a reload. Any other clears
            // the flag, so the page appears again without reloading its current values.
            if (parameters.ContainsKey("BillTypeModel"))
            {
                _loadParams = parameters;
                _loadData = true;
                return;
            }

            _loadData = false;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            // ShowProgress is raised before the load starts; GetBillOptions is async void and is
            // not awaited.
            if (_loadData)
            {
                ShowProgress = true;
                GetBillOptions(_loadParams);
            }
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }
    }
}
