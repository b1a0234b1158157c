/*
 * Loads and edits a user's GDPR consents as a tree of CyvotorGdprItem nodes. OnAppearing first
 * asks the service whether the user may see consents and records read-write or read-only access.
 * GetConsents then fetches the ConsentList, PrepareConsents turns it into groups, consents,
 * attributes and list values, and a GdprConsentsReadyEvent tells listeners the access type. Every
 * attribute is also gathered in a flat list, so the save command is enabled only while each one is
 * valid. Checkbox handlers on list values update that validity and the selection of their parents,
 * and saving sends the stored ConsentList and then reloads it.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model.Consents;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class GdprConsentsViewModel : ViewModelBase
    {

        /// <summary>
        /// Root of the tree bound by the view, with one item per kept consent group; each
        /// PrepareConsents call replaces it as a whole.
        /// </summary>
        private List<CyvotorGdprItem> _gdprItems;
        public List<CyvotorGdprItem> GdprItems
        {
            get
            {
                return _gdprItems;
            }
            set
            {
                SetProperty(ref _gdprItems, value);
            }
        }

        /// <summary>
        /// The model object last loaded; SaveDataCommand_Execute sends this same object back rather
        /// than rebuilding it from GdprItems.
        /// </summary>
        private ConsentList _consentList;

        /// <summary>
        /// Flat list of every attribute item at any depth, including ones nested under list values;
        /// reset by PrepareConsents and read by SaveDataCommand_CanExecute.
        /// </summary>
        private List<CyvotorGdprItem> _attributes;

        private bool _showSaveButton;
        public bool ShowSaveButton
        {
            get { return _showSaveButton; }
            set { SetProperty(ref _showSaveButton, value); }
        }

        private string _canViewConsentsDisclaimer;

        public string CanViewConsentsDisclaimer
        {
            get { return _canViewConsentsDisclaimer; }
            set { SetProperty(ref _canViewConsentsDisclaimer, value); }
        }

        /// <summary>
        /// Set by CheckEligibility before GetConsents runs, and published with
        /// GdprConsentsReadyEvent once the consents are prepared.
        /// </summary>
        private ConsentAccessTypeEnum _consentType;

        private string _canEditConsentDisclaimer;

        public string CanEditConsentDisclaimer
        {
            get { return _canEditConsentDisclaimer; }
            set { SetProperty(ref _canEditConsentDisclaimer, value); }
        }

        public DelegateCommand CloseCommand { get; }

        public DelegateCommand SaveDataCommand { get; }

        public DelegateCommand GoToPolicyUrl { get; }

        protected override string PageName { get; set; } = "zasebnost";

        public GdprConsentsViewModel(INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            loggerService.Trace("PageVisit", "GdprConsents");
            CloseCommand = new DelegateCommand(CloseCommand_Execute);
            // The second delegate lets the view disable saving; it is queried again each time a
            // list value's CheckedChanged handler calls RaiseCanExecuteChanged.
            SaveDataCommand = new DelegateCommand(SaveDataCommand_Execute, SaveDataCommand_CanExecute);
            GoToPolicyUrl = new DelegateCommand(GoToPolicyUrl_Execute);
        }

        private void GoToPolicyUrl_Execute()
        {
            Launcher.TryOpenAsync(new Uri(GdprResources.InfoBoxLinkUrl));
        }

        /// <summary>
        /// Logical AND of IsValid over every collected attribute; with no attributes loaded yet, or
        /// none in the data, saving stays enabled. Example: attributes that are valid, invalid and
        /// valid give false.
        /// </summary>
        private bool SaveDataCommand_CanExecute()
        {
            if (_attributes == null || _attributes.Count <= 0)
                return true;
            var isValidTmp = true;
            foreach (var cyvotorGdprItem in _attributes)
            {
                isValidTmp = isValidTmp && cyvotorGdprItem.IsValid;
            }
            return isValidTmp;
        }

        /// <summary>
        /// Awaits VerifyToken before the save, as GetConsents does before its load. On success the
        /// consents are fetched again, which rebuilds GdprItems and _attributes from the new
        /// response.
        /// </summary>
        private async void SaveDataCommand_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:GdprConsents] SaveDataCommand_Execute");
            ShowProgress = true;
            await _selfCareService.VerifyToken();
            var response = await _selfCareService.SaveConsents(_consentList);
            ShowProgress = false;

            if (response.HasError)
            {
                ProcessErrorCode(response);
                return;
            }
            await ShowDialogAsync(string.Empty, "podatki so se uspešno shranili", CommonResources.AlertButtonOk);
            GetConsents();
        }

        /// <summary>
        /// Shows one fixed failure message whatever the response's error code.
        /// </summary>
        private async void ProcessErrorCode(Model<bool> response)
        {
            var error = response.ErrorCode;
            await ShowDialogAsync(string.Empty, "prišlo je do napake pri shranjevanju. prosimo, poskusi kasneje.", CommonResources.AlertButtonOk);
        }

        private async void CloseCommand_Execute()
        {
            await ReturnToLanding();
        }

        /// <summary>
        /// Consents are loaded only when CheckEligibility returns true; each of its false paths has
        /// already shown a dialog, navigated back or published NoAccess.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            ShowProgress = true;
            var isEligible = await CheckEligibility();
            if (isEligible)
            {
                GetConsents();
            }
        }

        /// <summary>
        /// Three outcomes: a missing or failed response, or a role that is not applicable, shows a
        /// dialog and returns to landing. A role that cannot view consents keeps the page, sets
        /// CanViewConsentsDisclaimer and publishes NoAccess. Otherwise the edit disclaimer and
        /// ReadWrite or ReadOnly access are stored and true is returned.
        /// </summary>
        private async Task<bool> CheckEligibility()
        {
            await Task.Delay(100);
            var response = await _selfCareService.IsUserEligibleForGdpr();
            // Property pattern that matches only a non-null response with no error and a non-null
            // Result.
            if (response is { HasError: false, Result: not null })
            {
                if (response.Result.IsApplicable == false)
                {
                    await ShowDialogAsync("napaka", GdprResources.GdprInvalidRole, CommonResources.AlertButtonOk);
                    await ReturnToLanding();
                    return false;
                }
                if (response.Result.CanViewConsents == false)
                {
                    CanViewConsentsDisclaimer = response.Result.CanViewConsentsDisclaimer;
                    _eventAggregator.GetEvent<GdprConsentsReadyEvent>().Publish(ConsentAccessTypeEnum.NoAccess);
                    return false;
                }
                CanEditConsentDisclaimer = response.Result.CanEditConsentsDisclaimer;
                // Example: CanEditConsents true gives ReadWrite, false gives ReadOnly.
                _consentType = response.Result.CanEditConsents ?
                    ConsentAccessTypeEnum.ReadWrite :
                    ConsentAccessTypeEnum.ReadOnly;
                return true;
            }
            await ShowDialogAsync("napaka", GdprResources.GdprRoleError, CommonResources.AlertButtonOk);
            await ReturnToLanding();
            return false;
        }


        private async void GetConsents()
        {
            _loggerService.Trace("PageAction", "[Page:GdprConsents] GetConsents");
            await _selfCareService.VerifyToken();
            await Task.Delay(100);
            var response = await _selfCareService.GetConsents();

            // The page may have been left while the awaits ran; a response arriving after that is
            // dropped without touching the view state.
            if (!IsActive) return;
            // Both callbacks prepare the tree and publish the access type. The first does so only
            // for a non-null result without consent groups and then returns true; for any other
            // result it returns false.
            await ProcessResponse(response, null, ReturnToLanding, async result =>
            {
                // Has consents or no consents?
                if (result == null || result.ConsentGroups != null && result.ConsentGroups.Any())
                {
                    return false;
                }
                PrepareConsents(result);

                // publish that we are done - don't have consents
                await Task.Yield();
                _eventAggregator.GetEvent<GdprConsentsReadyEvent>().Publish(_consentType);
                return true;
            }, result =>
            {

                PrepareConsents(result);
                // publish that we are done - have consents
                _eventAggregator.GetEvent<GdprConsentsReadyEvent>().Publish(_consentType);
            }, null, null);
        }

        /// <summary>
        /// Builds the tree top down: each group, its consents through ProcessConsent, their
        /// attributes and child consents, and list values below attributes. Groups are always
        /// marked selected. A group whose Consents is null is left out, while one with an empty
        /// Consents list is kept with an empty SubItems list.
        /// </summary>
        private void PrepareConsents(ConsentList consentList)
        {
            _consentList = consentList;
            var newGdprItems = new List<CyvotorGdprItem>();
            // Cleared before the walk because ProcessConsent and ProcessListValue append to it;
            // without the reset, a reload after saving would keep validating the old attributes as
            // well.
            _attributes = new List<CyvotorGdprItem>();

            if (consentList.ConsentGroups != null)
            foreach (var consentGroup in consentList.ConsentGroups)
            {
                var groupItem = new CyvotorGdprItem()
                {
                    IsSelected = true,
                    IsGroup = true,
                    Code = consentGroup.Code,
                    Description = consentGroup.Description,
                    HasSubItems = consentGroup.Consents != null && consentGroup.Consents.Any()

                };

                if (consentGroup.Consents != null)
                {
                    groupItem.SubItems = new List<CyvotorGdprItem>();
                    foreach (var consent in consentGroup.Consents)
                    {
                        // Top-level consents get no parent, so SelectAllParents climbs from a
                        // consent no higher than that consent and never reaches the group item.
                        groupItem.SubItems.Add(ProcessConsent(consent, null));
                    }
                    newGdprItems.Add(groupItem);
                }
            }
            GdprItems = newGdprItems;
        }

        /// <summary>
        /// Recursive: attributes go through ProcessAttribute and into _attributes, and child
        /// consents go back through this method with the new item as their parent. IsSelected comes
        /// from consent.Checked, with null read as unchecked.
        /// </summary>
        private CyvotorGdprItem ProcessConsent(Consent consent, CyvotorGdprItem parent)
        {
            var gdprItem = new CyvotorGdprItem
            {
                IsSelected = consent.Checked ?? false,
                Code = consent.Code,
                Description = consent.Description,
                UserQuestion = consent.UserQuestion,
                OriginalConsent = consent,
                DescriptonAdditionalDetails = consent.DescriptionAdditionalDetails,
                Parent = parent
            };
            if (consent.Attributes != null && consent.Attributes.Any())
            {
                gdprItem.HasAttributes = true;
                gdprItem.Attributes = new List<CyvotorGdprItem>();
                foreach (var attribute in consent.Attributes)
                {
                    var newAttribute = ProcessAttribute(attribute, gdprItem);
                    _attributes.Add(newAttribute);
                    gdprItem.Attributes.Add(newAttribute);
                }
            }
            if (consent.ChildConsents != null && consent.ChildConsents.Any())
            {
                gdprItem.HasSubItems = true;
                gdprItem.SubItems = new List<CyvotorGdprItem>();
                foreach (var subItem in consent.ChildConsents)
                {
                    gdprItem.SubItems.Add(ProcessConsent(subItem, gdprItem));
                }
            }
            return gdprItem;
        }

        /// <summary>
        /// Attributes start unselected and valid, carrying the minimum and maximum number of
        /// checked list values. Each list value gets a CheckedChanged handler that recounts all
        /// values of this attribute, sets its validity, sets the parent's selection and queries the
        /// save command again.
        /// </summary>
        private CyvotorGdprItem ProcessAttribute(ConsentAttribute attribute, CyvotorGdprItem parent)
        {
            var cyvotorAttribute = new CyvotorGdprItem
            {
                Description = attribute.Description,
                Code = attribute.Code,
                IsSelected = false,
                IsAttribute = true,
                MinSubItemsChecked = attribute.MinimumRequired,
                MaxSubItemsChecked = attribute.MaximumAllowed,
                IsValid = true,
                Parent = parent
            };
            if (attribute.ListValues != null && attribute.ListValues.Any())
            {
                cyvotorAttribute.HasSubItems = true;
                cyvotorAttribute.SubItems = new List<CyvotorGdprItem>();
                foreach (var listValue in attribute.ListValues)
                {
                    var newValue = ProcessListValue(listValue, cyvotorAttribute);
                    // Runs once per list value, so any parent holding an attribute with list
                    // values is marked with AttributeChangeAllowed.
                    parent.AttributeChangeAllowed = true;
                    newValue.CheckedChanged += (sender, args) =>
                    {
                        int numberOfSelectedItems = 0;
                        foreach (var subItem in cyvotorAttribute.SubItems)
                        {
                            if (subItem.IsSelected)
                                numberOfSelectedItems++;

                            // Validity is set inside the loop, so only the result after the last
                            // sub-item counts. Example: with a minimum of 1 and a maximum of 2,
                            // three checked values end as invalid, while none checked withdraws the
                            // consent and stays valid.
                            if ((numberOfSelectedItems > 0 && numberOfSelectedItems < cyvotorAttribute.MinSubItemsChecked) || numberOfSelectedItems > cyvotorAttribute.MaxSubItemsChecked)
                            {
                                cyvotorAttribute.IsValid = false;
                            }
                            else
                            {
                                cyvotorAttribute.IsValid = true;
                            }
                        }
                        // The parent's selection follows the count: one or more checked values
                        // select it, and none clears it, before SelectAllParents walks upward.
                        parent.IsSelected = numberOfSelectedItems > 0;
                        SelectAllParents(parent, true);
                        SaveDataCommand.RaiseCanExecuteChanged();
                    };
                    cyvotorAttribute.SubItems.Add(newValue);
                }
            }
            return cyvotorAttribute;
        }

        /// <summary>
        /// Walks up the Parent chain, selecting each item, and stops at the first one that has
        /// sub-items with any of them unselected. Example: a consent with two child consents, one
        /// checked and one unchecked, is left as it is, and nothing above it is visited. With
        /// sameLevelCheck false every ancestor is selected.
        /// </summary>
        private void SelectAllParents(CyvotorGdprItem gdprItem, bool sameLevelCheck)
        {
            if (gdprItem != null)
            {
                bool sameLevelNotSelected = false;
                if (sameLevelCheck && gdprItem.HasSubItems)
                {
                    sameLevelNotSelected = gdprItem.SubItems.Any(x => !x.IsSelected);
                }

                if (!sameLevelNotSelected)
                {
                    gdprItem.IsSelected = true;
                    SelectAllParents(gdprItem.Parent, sameLevelCheck);
                }
            }
        }

        /// <summary>
        /// List values keep their Checked state, with null read as false, and the source ListValue.
        /// Child attributes are built with the enclosing attribute, not this list value, as their
        /// parent, and are added to _attributes, so their validity also gates saving.
        /// </summary>
        private CyvotorGdprItem ProcessListValue(ListValue listValue, CyvotorGdprItem parent)
        {
            var gdprListValue = new CyvotorGdprItem
            {
                Description = listValue.Description,
                Value = listValue.Value,
                IsSelected = listValue.Checked ?? false,
                IsAttributeValue = true,
                OriginalListValue = listValue,
                Parent = parent
            };
            if (listValue.ChildAttributes != null && listValue.ChildAttributes.Any())
            {
                gdprListValue.HasAttributes = true;
                gdprListValue.Attributes = new List<CyvotorGdprItem>();
                foreach (var attribute in listValue.ChildAttributes)
                {
                    var childAttribute = ProcessAttribute(attribute, parent);
                    _attributes.Add(childAttribute);
                    gdprListValue.Attributes.Add(childAttribute);
                }
            }

            return gdprListValue;
        }
    }
}
