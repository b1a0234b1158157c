/*
 * Shows the user's current device together with their customer profile. Each time the page appears
 * it requests both at once, merges the two responses into one combined model and passes that model
 * through ProcessResponse. The outcome is stored in MyDeviceData and announced with
 * MyDeviceDetailReceivedEvent whether the load succeeded, came back empty or failed. A separate
 * command leads to the change-device page.
 */
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.DeviceData;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Bravinor.A1.SelfCare.Model.CustomerInformation;
using Bravinor.A1.SelfCare.Model.Phone;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain;

namespace NORVARIO.SelfCare.App.ViewModels.DeviceData
{
    public class MyDeviceViewModel : ViewModelBase
    {
        /// <summary>
        /// A plain field raises no PropertyChanged. Consumers learn of a new value through
        /// MyDeviceDetailReceivedEvent, which each handler below publishes after assigning the
        /// field.
        /// </summary>
        public DeviceWithProfileModel MyDeviceData;

        public DelegateCommand ChangeDeviceCommand { get; }

        protected override string PageName { get; set; } = "Moj telefon in SIM"; 

        public MyDeviceViewModel(
            INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService) : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "MyDevice");

            ChangeDeviceCommand = new DelegateCommand(ChangeDeviceCommand_Execute);
        }

        private async void ChangeDeviceCommand_Execute()
        {
            // Waits 100 ms before navigating to the change-device page.
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("ChangeDevice", false));
        }

        private void GetData()
        {
            ShowProgress = true;
            _loggerService.Trace("PageAction", "[Page:MyDevice] GetData");
            // Called from OnAppearing, so the data is reloaded every time the page appears.
            GetMyDeviceData(XApp.UserProfile);
        }

        private async void GetMyDeviceData(ActiveUserProfile activeUserProfile)
        {
            _loggerService.Trace("PageAction", "[Page:MyDevice] GetMyDeviceData");

            // Both requests are started before either is awaited, so they run concurrently.
            // WhenAll waits for both, which makes the Result reads below non-blocking.
            var responseDevice = _selfCareService.GetDeviceAsync();
            var responseProfile = _selfCareService.GetCustomerProfileAsync();
            await Task.WhenAll(responseDevice, responseProfile);

            var response = MergeData(responseDevice.Result, responseProfile.Result);

            // The system-upgrade dialog is raised here because the ProcessResponse call below does
            // not set showDialogOnError and shows no error dialog of its own. It appears even if
            // the page is no longer active.
            if (responseProfile.Result.HasError &&
                ErrorCodes.SystemUpgradeInProgress.Equals(responseProfile.Result.ErrorCode))
            {
                await ShowDialogAsync(CommonResources.Error,
                    CommonResources.SystemUpgradeMessage,
                    CommonResources.AlertButtonOk);
            }

            if (!IsActive) return; // We don't need the response anymore, user left the page

            // The empty, success and error handlers all publish the event, so listeners hear once
            // per load while the page is active.
            await ProcessResponse(response, onEmptyResult: async result =>
              {
                  if (result != null) return false;

                  await Task.Yield();
                  MyDeviceData = null;
                  _eventAggregator.GetEvent<MyDeviceDetailReceivedEvent>().Publish();
                  return true;
              },
              onSuccess: result =>
              {
                  MyDeviceData = result;
                  _eventAggregator.GetEvent<MyDeviceDetailReceivedEvent>().Publish();
              },
              onErrorAnalytics: () =>
              {
                  MyDeviceData = null;
                  _eventAggregator.GetEvent<MyDeviceDetailReceivedEvent>().Publish();
              });
        }

        private string GetNonEmptyValue(string data1, string data2)
        {
            // Returns the first argument that is neither null nor empty. For example, (null, "E2")
            // gives "E2" and ("", null) gives an empty string.
            if (!string.IsNullOrEmpty(data1))
            {
                return data1;
            }
            else if (!string.IsNullOrEmpty(data2))
            {
                return data2;
            }
            else
            {
                return string.Empty;
            }
        }

        private Model<DeviceWithProfileModel> MergeData(Model<DeviceDataModel> responseDeviceResult, Model<ProfileDataModel> responseProfileResult)
        {
            // The device response wins: its error code and description are used whenever they are
            // non-empty, and HasError is set if either side reports an error.
            var result = new Model<DeviceWithProfileModel>
            {
                ErrorCode = GetNonEmptyValue(responseDeviceResult.ErrorCode, responseProfileResult.ErrorCode),
                ErrorDescription = GetNonEmptyValue(responseDeviceResult.ErrorDescription, responseProfileResult.ErrorDescription),
                HasError = responseDeviceResult.HasError || responseProfileResult.HasError
            };

            // A response with no error flag but a missing Result is turned into an error with code
            // "-1" and the no-data message, so it takes ProcessResponse's error path. For example,
            // a device result present and a profile result null, neither flagged, gives HasError
            // true.
            if ((responseDeviceResult.Result == null || responseProfileResult.Result == null) && !result.HasError)
            {
                result.HasError = true;
                result.ErrorDescription = MyDeviceResources.Message_NoData;
                result.ErrorCode = "-1";
            } 
            else
            {
                // Also reached when either response already carries an error. The combined model
                // is built anyway, but HasError still sends it down the error path.
                result.Result = new DeviceWithProfileModel() { Profile = responseProfileResult.Result, DeviceData = responseDeviceResult.Result };
            }
            
            return result;
        }

        public override void OnAppearing()
        {
            // The base call sets IsActive first, which GetMyDeviceData checks before handling the
            // response.
            base.OnAppearing();
            GetData();
        }
    }

}
