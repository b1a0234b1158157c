/*
 * Drives a page that loads one discount offer and lets the user redeem it with a code. Each
 * appearance fetches the offer list through _selfCareService.GetDiscount and passes the response
 * to the inherited ProcessResponse, together with ReturnToLanding, an empty-list callback and a
 * success callback. The first entry becomes the offer when it is active and not a product.
 * Otherwise the page switches to its no-campaign state. The stored OfferID is later sent with the
 * typed code to ActivateDiscount, and a success dialog is followed by a return to the landing
 * page.
 */
using Prism.Navigation;
using Prism.Services;
using Prism.Commands;
using System;
using NORVARIO.SelfCare.App.Services;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.Advertising;
using NORVARIO.SelfCare.App.Helpers;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Options;
using Xamarin.Forms;
using System.Linq;
using Bravinor.A1.SelfCare.Model.Auth;

namespace NORVARIO.SelfCare.App.ViewModels.Advertising
{
    public class AdvertisingCampaignViewModel : ViewModelBase
    {
        protected override string PageName { get; set; } = "ponudba in akcije";
        private string _codeInput;
        private string _advertisingCampaignErrorText;
        private bool _wrongCodeErrorShow;
        /// <summary>
        /// Id of the offer accepted by PrepareCampaign. It is reset to an empty string on every
        /// load and sent as it is with the code, so it stays empty when no usable offer was found.
        /// </summary>
        private string OfferID;

        /// <summary>
        /// IsCampaignAvailable and ShowNoCampaignMessage are set together as opposite values, by
        /// PrepareCampaign and by NoCampaign.
        /// </summary>
        private bool isCampaignAvailable;
        private bool showNoCampaignMessage;

        public string CodeInput {
            get
            {
                return _codeInput;
            }
            set
            {
                SetProperty(ref _codeInput, value);
            }
        }

        public string AdvertisingCampaignErrorText
        {
            get
            {
                return _advertisingCampaignErrorText;
            }
            set
            {
                SetProperty(ref _advertisingCampaignErrorText, value);
            }
        }

        public bool WrongCodeErrorShow
        {
            get
            {
                return _wrongCodeErrorShow;
            }
            set
            {
                SetProperty(ref _wrongCodeErrorShow, value);
            }
        }

        public bool IsCampaignAvailable
        {

            get { return isCampaignAvailable; }
            set { SetProperty(ref isCampaignAvailable, value); }
        }

        public bool ShowNoCampaignMessage
        {
            get { return showNoCampaignMessage; }
            set { SetProperty(ref showNoCampaignMessage, value); }
        }

        public DelegateCommand ConfirmAdvertisingCampaign { get; }

        public AdvertisingCampaignViewModel(INavigationService navigationService, ISelfCareService selfCareService,
            IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics,ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics,loggerService)
        {
            _loggerService.Trace("PageVisit", "AdvertisingCampaign");
            ConfirmAdvertisingCampaign = new DelegateCommand(ConfirmAdvertisingCampaign_Execute);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Reloads on every appearance, not just the first, so the shown offer follows the
            // latest GetDiscount response.
            GetCampaign();
        }

        private async void GetCampaign()
        {
            // Clears the previous offer before the request, so a code confirmed during the load is
            // sent with an empty id rather than an old one.
            OfferID = "";
            
            ShowProgress = true;
            var response = await _selfCareService.GetDiscount();
            ShowProgress = false;

            await ProcessResponse(
               response,
               null,
               new Func<Task>(ReturnToLanding),
               async result =>
               {
                   // Reports true only for a non-null empty list, after switching to the
                   // no-campaign state. A null or non-empty list reports false and changes nothing
                   // here.
                   if (result is null || result.Any())
                       return false;

                   await Task.Yield();

                   NoCampaign();
                   return true;
               },
                result =>
                {
                    // Only the first entry is considered. FirstOrDefault yields null for an empty
                    // list, and PrepareCampaign turns null into the no-campaign state.
                    var _campaign = result.FirstOrDefault();
                    PrepareCampaign(_campaign);
                });
        }

        private void NoCampaign()
        {
            IsCampaignAvailable = false;
            ShowNoCampaignMessage = true;
            
        }

        private void PrepareCampaign(OptionModel campaign)
        { 
                if (campaign != null)
                {
                  // An offer is shown only when IsActive is true and IsProduct is false. For
                  // example, an active entry with IsProduct set still ends in NoCampaign.
                  if (campaign.IsActive && campaign.IsProduct == false)
                    {
                        OfferID = campaign.Id;
                        IsCampaignAvailable = true;
                        ShowNoCampaignMessage = false;
                    }
                    else
                    {
                        NoCampaign();
                    }
                }
                else
                {
                    NoCampaign();
                }
        }

        private async void ConfirmAdvertisingCampaign_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:AdvertisingCampaign] ConfirmAdvertisingCampaign");
            // Hides any earlier error first, so a successful retry does not keep showing the
            // previous message.
            WrongCodeErrorShow = false;
            
            // A null or empty code is rejected locally, without calling the service.
            if (string.IsNullOrEmpty(CodeInput))
            {
                WrongCodeErrorShow = true;
                AdvertisingCampaignErrorText = "podatek je obvezen!";
            }
            else
            {
                ShowProgress = true;
                var response = await _selfCareService.ActivateDiscount(CodeInput, OfferID);
                ShowProgress = false;

                if (!response.HasError)
                {
                    await ShowDialogAsync(string.Empty, AdvertisingCampaignResources.AdvertisingCampaignAccepted,
                         CommonResources.AlertButtonOk);
                    await ReturnToLanding();
                }
                else
                {
                    if (response.HasError)
                    {
                        WrongCodeErrorShow = true;
                        // Only PromotionCodeNotFound gets its own message. Any other error code
                        // shows the generic error text.
                        if (response.ErrorCode == "PromotionCodeNotFound")
                        {
                            AdvertisingCampaignErrorText = AdvertisingCampaignResources.AdvertisingCampaignPromotionCodeNotFound;
                        }
                        else
                        {
                            AdvertisingCampaignErrorText = CommonResources.GenericError;
                        }
                    }
                    
                }
            }
        }
    }
}
