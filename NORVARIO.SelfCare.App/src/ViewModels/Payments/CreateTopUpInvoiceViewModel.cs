/*
 * Collects a customer's name, street and city for a top-up transaction, asks the self-care service
 * for an invoice PDF, saves it through a platform file-download service, and then returns to the
 * top-up overview. The transaction id arrives as a navigation parameter in OnNavigatedTo and is
 * held in a field until SendData runs. Each of the three input setters re-evaluates SendData, so
 * the command is enabled only while all three fields are filled. Service errors go through
 * ProcessErrorCode, which either inspects the validation errors or shows a translated message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain.System;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Bravinor.A1.SelfCare.Model;
using NORVARIO.SelfCare.App.Localization.Billing;
using NORVARIO.SelfCare.App.Localization.Payments;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace NORVARIO.SelfCare.App.ViewModels.Payments
{
    public class CreateTopUpInvoiceViewModel : ViewModelBase, INavigatedAware
    {
        private string _customerName;

        public string CustomerName
        {
            get => _customerName;
            // SendData is assigned only in the constructor, so this setter (and the street and
            // city setters) would throw if it ran before construction finished. Raising
            // CanExecuteChanged on every set keeps the send button in step with the required
            // fields.
            set
            {
                SetProperty(ref _customerName, value);
                SendData.RaiseCanExecuteChanged();
            }
        }

        private string _customerNameErrorText;

        public string CustomerNameErrorText
        {
            get => _customerNameErrorText;
            set => SetProperty(ref _customerNameErrorText, value);
        }

        private bool _customerNameShowError;

        public bool CustomerNameShowError
        {
            get => _customerNameShowError;
            set => SetProperty(ref _customerNameShowError, value);
        }

        private string _customerStreet;

        public string CustomerStreet
        {
            get => _customerStreet;
            set
            {
                SetProperty(ref _customerStreet, value);
                SendData.RaiseCanExecuteChanged();
            }
        }

        private string _customerStreetErrorText;

        public string CustomerStreetErrorText
        {
            get => _customerStreetErrorText;
            set => SetProperty(ref _customerStreetErrorText, value);
        }

        private bool _customerStreetShowError;

        public bool CustomerStreetShowError
        {
            get => _customerStreetShowError;
            set => SetProperty(ref _customerStreetShowError, value);
        }

        private string _customerCity;

        public string CustomerCity
        {
            get => _customerCity;
            set
            {
                SetProperty(ref _customerCity, value);
                SendData.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Set only from the "transactionId" navigation parameter. It is sent with the invoice
        /// request and also names the saved file, so "abc" becomes "abc.pdf". If the parameter
        /// never arrived, it stays null and the file name becomes ".pdf".
        /// </summary>
        private string _transactionId;

        public DelegateCommand SendData { get; }

        protected override string PageName { get; set; } = "ustvari račun";

        public CreateTopUpInvoiceViewModel(INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService) : base(navigationService,
            selfCareService,
            dialogService,
            selfCareAnalytics,
            loggerService)
        {
            loggerService.Trace("PageVisit", "CreateTopUpInvoice");

            SendData = new DelegateCommand(SendData_Execute, SendData_CanExecute);
        }

        private bool SendData_CanExecute()
        {
            // Only null or empty counts as missing, so whitespace-only input such as " " still
            // enables the command.
            return !string.IsNullOrEmpty(CustomerName)
                   && !string.IsNullOrEmpty(CustomerStreet)
                   && !string.IsNullOrEmpty(CustomerCity);
        }

        /// <summary>
        /// As an async void command handler, this cannot be awaited by its caller. The ShowProgress
        /// check below is what stops a second tap from starting a parallel request.
        /// </summary>
        private async void SendData_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:CreateTopUpInvoice] SendData_Execute");

            // Storage permission is checked first because the PDF is written to device storage. If
            // permission is denied, no request is made and progress is never shown.
            if (!await PermissionChecks.HasStoragePermissions(_dialogService, CommonResources.NeedStoragePermissions))
            {
                return;
            }

            // ShowProgress doubles as a busy flag. It is set before the 300 ms pause, so taps
            // during the pause or the request return here.
            if (ShowProgress)
            {
                return;
            }

            ShowProgress = true;

            await Task.Delay(300);

            // The token check is awaited before the PDF request, so the request is not sent until
            // that check completes.
            await _selfCareService.VerifyToken();

            Domain.Model<Stream> response = await _selfCareService.PostTopUpsBillPdfAsync(
                CustomerCity,
                CustomerName,
                CustomerStreet,
                _transactionId);

            // The progress flag is cleared before error handling starts. ProcessErrorCode is async
            // void, so this method ends without waiting for its dialog.
            if (response.HasError)
            {
                ShowProgress = false;
                ProcessErrorCode(response);
            }
            else
            {
                // The whole response stream is read into a byte array in memory before it is
                // handed to the saver.
                byte[] pdf = HelperFunctions.ReadFully(response.Result);
                var fileDownloader = DependencyService.Get<IFileDownload>();
                // The saver reports its outcome through FileSaveResult and the out path, and also
                // receives a callback that clears ShowProgress.
                FileSaveResult fileSaveResult = fileDownloader.Save(_transactionId + ".pdf", pdf,
                    out string fileSavePath,
                    () => ShowProgress = false);

                if (!fileSaveResult.Success)
                {
                    _loggerService.Trace("FileSaveError", $"[Page:CreateTopUpInvoice] FilePath: {fileSaveResult.FilePath}, FileName: {fileSaveResult.FileName}, ErrorMessage: {fileSaveResult.ErrorMessage}");
                    
                    ShowProgress = false;

                    // Error code -1 gets an explanatory dialog that includes the save path, or an
                    // empty string when no path came back. Any other failure code gets the generic
                    // file-save error.
                    if (fileSaveResult.ErrorCode == -1)
                    {
                        await _dialogService.DisplayAlertAsync(
                            CommonResources.Explanation,
                            string.Format(CommonResources.UnableToViewPdfFile, fileSavePath ?? string.Empty),
                            CommonResources.AlertButtonOk);
                    }
                    else
                    {
                        await _dialogService.DisplayAlertAsync(
                            CommonResources.Error,
                            InvoicesResources.FileSaveError,
                            CommonResources.AlertButtonOk);
                    }
                }
                else
                {
                    // ShowProgress is not cleared on this success path; only the callback passed
                    // to Save does that.
                    GoToOverview();
                }
            }
        }

        /// <summary>
        /// Maps the service error code to one dialog. ModelStateNotValid is examined per validation
        /// error. The three named codes each show CreateTopUpInvoiceResources.ErrorInvalidTaxId,
        /// and any other code is passed through TranslateErrorCode.
        /// </summary>
        private async void ProcessErrorCode(Domain.Model<Stream> response)
        {
            switch(response.ErrorCode)
            {
                case "ModelStateNotValid":
                    ProcessValidationErrors(response.ValidationErrors);
                    break;
                case "InvalidTaxNumber":
                    await ShowDialogAsync(
                        "napaka",
                        CreateTopUpInvoiceResources.ErrorInvalidTaxId,
                        CommonResources.AlertButtonOk);
                    break;
                case "WrongTransactionId":
                    await ShowDialogAsync(
                        "napaka",
                        CreateTopUpInvoiceResources.ErrorInvalidTaxId,
                        CommonResources.AlertButtonOk);
                    break;
                case "WrongTransactionStatus":
                    await ShowDialogAsync(
                        "napaka",
                        CreateTopUpInvoiceResources.ErrorInvalidTaxId,
                        CommonResources.AlertButtonOk);
                    break;
                default:

                    await ShowDialogAsync(
                        "napaka",
                        TranslateErrorCode(response.ErrorCode),
                        CommonResources.AlertButtonOk);
                    break;
            }
        }

        /// <summary>
        /// Shows at most one dialog. A null or empty list gives the generic error. Any
        /// InvalidTaxNumber entry gives the tax-id message. Otherwise the first notempty_error
        /// entry is reported with its field label, and if nothing matches, no dialog appears.
        /// </summary>
        private async void ProcessValidationErrors(List<ValidationError> validationErrors)
        {
            if (validationErrors == null || !validationErrors.Any())
            {
                await ShowDialogAsync(
                    string.Empty,
                    CommonResources.GenericError,
                    CommonResources.AlertButtonOk);
                return;
            }

            if (validationErrors.Exists(x => x.ErrorCode.Equals("InvalidTaxNumber")))
            {
                await ShowDialogAsync(
                    "napaka",
                    CreateTopUpInvoiceResources.ErrorInvalidTaxId,
                    CommonResources.AlertButtonOk);
                return;
            }

            var validationError = validationErrors.FirstOrDefault(x => x.ErrorCode.Equals("notempty_error"));

            if (validationError != null)
            {
                await ShowDialogAsync(
                    "napaka",
                    string.Format(CreateTopUpInvoiceResources.ErrorEmptyField, MapFieldName(validationError.PropertyName) ?? string.Empty),
                    CommonResources.AlertButtonOk);
            }
        }

        /// <summary>
        /// Turns server-side property names into the labels used in the form. Any name not listed,
        /// including null, falls to the default case and returns an empty string.
        /// </summary>
        private string MapFieldName(string fieldName)
        {
            switch(fieldName)
            {
                case "CustomerName":
                    return "Naziv";
                case "CustomerStreet":
                    return "Ulica";
                case "CustomerCity":
                    return "Pošta";
                case "CustomerTaxNumber":
                    return "ID za DDV";
                default:
                    return string.Empty;
            }
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Without the key, the previous transaction id is kept. A value that is not a string
            // throws on the cast.
            if(parameters.ContainsKey("transactionId"))
            {
                _transactionId = (string)parameters["transactionId"];
            }
        }

        public void GoToOverview()
        {
            // Navigation goes through the shared event aggregator rather than the navigation
            // service; the MenuItemSelectedEvent subscriber performs the page change.
            _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("TopUpOverview");
        }
    }
}
