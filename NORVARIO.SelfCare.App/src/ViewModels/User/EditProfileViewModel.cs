/*
 * Lets the user edit their profile. OnNavigatedTo fills the bindable fields from a
 * GetProfileDataResponse passed under "ProfileData". The SendData command then validates the form,
 * asks for confirmation and saves. Saving calls UpdateProfileDataAsync with the edited names and
 * gender, plus the address fields copied unchanged from the loaded profile. For permitted users it
 * also calls UpdatePlaceOfBirthAsync, but only when the place of birth changed. Server errors
 * become a single dialog through ProcessErrorCode, and success shows a dialog and navigates back.
 */
using Bravinor.A1.SelfCare.Model.UserAccount;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Localization.User;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.User;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class EditProfileViewModel : ViewModelBase, INavigatedAware
    {
        /// <summary>
        /// Profile as received on navigation. Its address, postal code and postal address are sent
        /// back unchanged on save, so it must be set before SendData runs.
        /// </summary>
        private GetProfileDataResponse _profileData;

        private string _userName;

        private string _firstName;
        private string _lastName;
        private string _roleType;
        private string _roleUser;
        private string _placeOfBirth;
        /// <summary>
        /// Place of birth as loaded. It is compared on save so that an unchanged value is not sent
        /// a second time.
        /// </summary>
        private string _originalPlaceOfBirth;
        /// <summary>
        /// Set by OnNavigatedTo from the permission check. It gates both place-of-birth validation
        /// and the place-of-birth update call.
        /// </summary>
        private bool _placeOfBirthRequested;

        private bool _firstNameShowError;
        private string _firstNameErrorText;
        private bool _lastNameShowError;
        private string _lastNameErrorText;
        private bool _placeOfBirthShowError;
        private string _placeOfBirthErrorText;

        public string UserName
        {
            get { return _userName; }
            set
            {
                SetProperty(ref _userName, value);
                SendData.RaiseCanExecuteChanged();
            }
        }

        public string FirstName
        {
            get { return _firstName; }
            set
            {
                SetProperty(ref _firstName, value);
                SendData.RaiseCanExecuteChanged();
            }
        }

        public string RoleType
        {
            get { return _roleType; }
            set
            {
                SetProperty(ref _roleType, value);
            }
        }

        public string LastName
        {
            get { return _lastName; }
            set
            {
                SetProperty(ref _lastName, value);
                SendData.RaiseCanExecuteChanged();
            }
        }

        public string RoleUser
        {
            get { return _roleUser; }
            set
            {
                SetProperty(ref _roleUser, value);
            }
        }

        /// <summary>
        /// Selected gender. 0 is sent as "M", 1 as "F", and -1 means nothing is chosen, which keeps
        /// SendData disabled.
        /// </summary>
        public int GenderTypeIndex
        {
            get { return _genderTypeIndex; }
            set
            {
                SetProperty(ref _genderTypeIndex, value);
                SendData.RaiseCanExecuteChanged();
            }
        }

        public string PlaceOfBirth
        {
            get { return _placeOfBirth; }
            set
            {
                SetProperty(ref _placeOfBirth, value);
                SendData.RaiseCanExecuteChanged();
            }
        }

        public bool PlaceOfBirthRequested
        {
            get { return _placeOfBirthRequested; }
            set { SetProperty(ref _placeOfBirthRequested, value); }
        }

        public bool FirstNameShowError
        {
            get { return _firstNameShowError; }
            set { SetProperty(ref _firstNameShowError, value); }
        }
        public string FirstNameErrorText
        {
            get { return _firstNameErrorText; }
            set { SetProperty(ref _firstNameErrorText, value); }
        }
        public bool LastNameShowError
        {
            get { return _lastNameShowError; }
            set { SetProperty(ref _lastNameShowError, value); }
        }
        public string LastNameErrorText
        {
            get { return _lastNameErrorText; }
            set { SetProperty(ref _lastNameErrorText, value); }
        }
        public bool PlaceOfBirthShowError
        {
            get { return _placeOfBirthShowError; }
            set { SetProperty(ref _placeOfBirthShowError, value); }
        }
        public string PlaceOfBirthErrorText
        {
            get { return _placeOfBirthErrorText; }
            set { SetProperty(ref _placeOfBirthErrorText, value); }
        }

        public DelegateCommand SendData { get; }

        protected override string PageName { get; set; } = "nastavitve profila";

        /// <summary>
        /// Starts at -1, so a profile whose gender is neither "M" nor "F" loads with no selection.
        /// </summary>
        private int _genderTypeIndex = -1;

        public EditProfileViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService
        ) : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "EditProfile");
            
            // Created here because every setter that feeds SendData_CanChange calls
            // SendData.RaiseCanExecuteChanged, so the command must exist before any of those
            // setters runs.
            SendData = new DelegateCommand(SendData_ExecuteAsync, SendData_CanChange);
        }

        private async void SendData_ExecuteAsync()
        {
            // Validation comes before the confirmation dialog, so field errors appear without
            // asking the user anything first.
            if (!ValidateForm())
            {
                return;
            }

            bool userResponse = await ShowDialogAsync(string.Empty, EditProfileResources.ChangeProfileDialog, CommonResources.AlertButtonNo, CommonResources.AlertButtonYes);

            // Anything other than a true answer stops here with nothing sent to the server.
            if (!userResponse)
                return;

            ShowProgress = true;
            await _selfCareService.VerifyToken();

            string gender = null;

            // Index 0 sends "M" and 1 sends "F". Any other index sends null as the gender.
            switch (_genderTypeIndex)
            {
                case 0:
                    gender = "M";
                    break;
                case 1:
                    gender = "F";
                    break;
                default: break;
            }

            // Names and gender come from the form. The three address values are echoed from
            // _profileData, so this call leaves them as they were loaded.
            Model<string> updateProfileResponse = await _selfCareService.UpdateProfileDataAsync(FirstName, LastName, _profileData.Address, _profileData.PostalCode, _profileData.PostalAddress, gender);

            // On failure the place of birth is not attempted and the page stays open.
            if (updateProfileResponse.HasError)
            {
                ShowProgress = false;
                ProcessErrorCode(updateProfileResponse);
                return;
            }

            // Example: loaded "X" and still "X" gives no second call; loaded "X" and edited to "Y"
            // calls UpdatePlaceOfBirthAsync("Y").
            if (PlaceOfBirthRequested && PlaceOfBirth != _originalPlaceOfBirth)
            {
                Model<bool> placeOfBirthResponse = await _selfCareService.UpdatePlaceOfBirthAsync(PlaceOfBirth);

                ShowProgress = false;
                // The profile update is already saved at this point. A place-of-birth failure only
                // shows an error, then skips the success dialog and the navigation back.
                if (placeOfBirthResponse.HasError)
                {
                    bool userResponseBirthPlace = await ShowDialogAsync("napaka", EditProfileResources.PlaceOfBirthError, CommonResources.AlertButtonOk);
                    return;
                }
            }


            ShowProgress = false;

            bool userResponse2 = await ShowDialogAsync("sprememba profila", EditProfileResources.ChangeProfileSuccess, CommonResources.AlertButtonOk);

            // A short pause between the success dialog and GoBackAsync. The analytics event is
            // logged only after navigation has completed.
            await Task.Delay(100);
            await _navigationService.GoBackAsync();

            _selfCareAnalytics.LogEvent("user_settings_changed", "type", "user_profile");
        }

        /// <summary>
        /// Checks every field instead of stopping at the first failure, so all errors show
        /// together, and it clears the flag of each field that passes. Place of birth is checked
        /// only when it is requested. Each error text is set before its flag, so the message is in
        /// place when the error becomes visible.
        /// </summary>
        private bool ValidateForm()
        {
            bool retValue = true;
            if (string.IsNullOrEmpty(FirstName))
            {
                FirstNameErrorText = CommonResources.ErrorEmpty;
                FirstNameShowError = true;
                retValue = false;
            } else
            {
                FirstNameShowError = false;
            }

            if (string.IsNullOrEmpty(LastName))
            {
                LastNameErrorText = CommonResources.ErrorEmpty;
                LastNameShowError = true;
                retValue = false;
            } else
            {
                LastNameShowError = false;
            }
            if (PlaceOfBirthRequested && string.IsNullOrEmpty(PlaceOfBirth))
            {
                PlaceOfBirthErrorText = CommonResources.ErrorEmpty;
                PlaceOfBirthShowError = true;
                retValue = false;
            } else
            {
                PlaceOfBirthShowError = false;
            }

            return retValue;
        }

        private async void ProcessErrorCode(Model<string> response)
        {
            string errorCode = response.ErrorCode;

            // ModelStateNotValid carries per-field errors. Every other code becomes one translated
            // dialog.
            switch (errorCode)
            {
                case "ModelStateNotValid":
                    ProcessValidationErrors(response.ValidationErrors);
                    break;

                default:
                    await ShowDialogAsync("napaka", TranslateErrorCode(errorCode), CommonResources.AlertButtonOk);
                    break;
            }
        }

        private async void ProcessValidationErrors(System.Collections.Generic.List<Bravinor.A1.SelfCare.Model.ValidationError> validationErrors)
        {
            // Only the first validation error is shown, and the list must hold at least one entry.
            string errorCode = validationErrors.First().ErrorCode;

            switch (errorCode) {
                case "gender_error":
                    await ShowDialogAsync("napaka", EditProfileResources.InvalidGender, CommonResources.AlertButtonOk);
                    break;

                default:
                    await ShowDialogAsync("napaka", TranslateErrorCode(errorCode), CommonResources.AlertButtonOk);
                    break;
            }
        }
        /// <summary>
        /// Example: FirstName "X" with an empty LastName gives false, and both names set with
        /// GenderTypeIndex -1 also gives false. Place of birth is not part of this check; it is
        /// validated only when the command executes.
        /// </summary>
        private bool SendData_CanChange()
        {
            return !string.IsNullOrEmpty(FirstName)
                && !string.IsNullOrEmpty(LastName)
                && (GenderTypeIndex > -1);
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Without a "ProfileData" entry nothing is loaded and _profileData stays null.
            if (parameters.ContainsKey("ProfileData"))
            {
                _profileData = (GetProfileDataResponse)parameters["ProfileData"];
                UserName = _profileData.UserName;
                RoleType = _profileData.RoleType;
                FirstName = _profileData.FirstName;
                LastName = _profileData.LastName;

                // Place of birth is loaded and remembered only for users who pass this check. For
                // everyone else it is neither validated nor sent.
                if (AppUserPermissions.IsResidentialMsisdnOwnerOrAdmin())
                {
                    PlaceOfBirth = _profileData.PlaceOfBirth;
                    _originalPlaceOfBirth = _profileData.PlaceOfBirth;
                    PlaceOfBirthRequested = true;
                } else
                {
                    PlaceOfBirthRequested = false;
                }

                // Any other gender value leaves GenderTypeIndex at -1.
                if (_profileData.Gender == "M")
                {
                    GenderTypeIndex = 0;
                }
                else if (_profileData.Gender == "F")
                {
                    GenderTypeIndex = 1;
                }
            }
        }
    }
}
