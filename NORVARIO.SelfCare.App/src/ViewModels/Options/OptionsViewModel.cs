/*
 * Builds the list of options the signed-in customer may open, and navigates to an option's detail
 * page when it is tapped. Each time the page appears, GetOptionsList loads the customer profile
 * and stores its package type on the shared XApp.UserProfile. It then picks entries from
 * AvailableOptions.OptionCollection by service, price plan, user type, roles and the incoming SMS
 * flag. The result reaches the view through OptionItems and NoData.
 */
namespace NORVARIO.SelfCare.App.ViewModels.Options
{
    using NORVARIO.SelfCare.App.Domain.Options;
    using NORVARIO.SelfCare.App.Enums;
    using NORVARIO.SelfCare.App.Helpers;
    using NORVARIO.SelfCare.App.Localization;
    using NORVARIO.SelfCare.App.Services;
    using Bravinor.A1.SelfCare.Model;
    using Bravinor.A1.SelfCare.Model.Auth;
    using Bravinor.A1.SelfCare.Model.Packages;
    using Newtonsoft.Json;
    using Prism.Commands;
    using Prism.Events;
    using Prism.Navigation;
    using Prism.Services;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    public class OptionsViewModel : ViewModelBase
    {
        private List<OptionItem> _optionItems;
        private bool _noData;

        protected override string PageName { get; set; } = "opcije";

        public List<OptionItem> OptionItems
        {
            get { return _optionItems; }
            set { SetProperty(ref _optionItems, value); }
        }

        public bool NoData
        {
            get { return _noData; }
            set { SetProperty(ref _noData, value); }
        }

        public DelegateCommand<ItemTappedEventArgs> ItemTappedCommand { get; }


        public OptionsViewModel(
            INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            ItemTappedCommand = new DelegateCommand<ItemTappedEventArgs>(ItemTappedCommand_Execute);

            this._loggerService.Trace("PageVisit", "Options");
        }


        /// <summary>
        /// Started without awaiting from OnAppearing. ShowProgress is true only while the profile
        /// request is pending, which is when ItemTappedCommand_Execute ignores taps.
        /// </summary>
        private async void GetOptionsList()
        {
            ShowProgress = true;
            var customerProfile = await _selfCareService.GetCustomerProfileAsync();
            ShowProgress = false;
            // A system-upgrade error code first gets its own dialog. Every error then goes to the
            // default handling, and no list is built, so OptionItems keeps its earlier value.
            if (customerProfile.HasError)
            {
                if (customerProfile.HasError && ErrorCodes.SystemUpgradeInProgress.Equals(customerProfile.ErrorCode))
                {
                    await ShowDialogAsync(CommonResources.Error, CommonResources.SystemUpgradeMessage, CommonResources.AlertButtonOk);
                }

                await DefaultProcessErrorCode(customerProfile.ErrorCode);
                return;
            }
            // Must run before the filters below, because both of them compare against
            // ActivePricePlan.
            XApp.UserProfile.ActivePricePlan = customerProfile.Result.PackageType;

            List<OptionItem> completeOptionsList = new List<OptionItem>();


            _loggerService.Trace("PageAction", "[Page:Options] [GetOptionsList: ActiveService=" + XApp.UserProfile.ActiveService + ", ActivePricePlan=" + XApp.UserProfile.ActivePricePlan + "]");

            // Railway users see only the Data option, whatever the other checks would give, and
            // the method returns before NoData is recomputed.
            if (XApp.UserProfile.IsSlovenianRailwayUser)
            {
                completeOptionsList.Add(AvailableOptions.OptionCollection.First(o => o.OptionType == OptionTypeEnum.Data));

                OptionItems = new List<OptionItem>(completeOptionsList);
                return;
            }

            // available for prepaid userType, postpaid OWNER and postpaid Admin roles
            if (XApp.UserProfile.ActiveService == SubscriberServiceType.MobileTelephony
                && (new List<PricePlanType> { PricePlanType.Prepaid, PricePlanType.Postpaid }).Any(o => o == XApp.UserProfile.ActivePricePlan)
                && (XApp.UserProfile.User == UserType.CableUser || XApp.UserProfile.User == UserType.BusinessUser && XApp.UserProfile.Roles.Any(o => (new string[] { "User_Owner", "User_Admin", "User_Full" }).Any(u => u == o))))
            {
                // Data needs mobile telephony on a prepaid or postpaid plan, and either a cable
                // user or a business user with the role User_Owner, User_Admin or User_Full.
                // Because && binds tighter than ||, the role test applies only to business users.
                // For example, a postpaid business user with none of those roles gets no Data
                // option.
                completeOptionsList.Add(AvailableOptions.OptionCollection.First(o => o.OptionType == OptionTypeEnum.Data));
            }

            if (XApp.UserProfile.ActiveService == SubscriberServiceType.MobileTelephony
                && (new List<PricePlanType> { PricePlanType.Prepaid, PricePlanType.Postpaid }).Any(o => o == XApp.UserProfile.ActivePricePlan)
                && (XApp.UserProfile.User == UserType.CableUser || XApp.UserProfile.User == UserType.BusinessUser))
            {
                // Uses the same service, plan and user-type test as above but without the role
                // check, so that same business user still gets the other option when incoming SMS
                // is enabled.
                if (XApp.UserProfile.IsIncomingSmsEnabled)
                {
                    completeOptionsList.Add(AvailableOptions.OptionCollection.First(o => o.OptionType == OptionTypeEnum.OtherOption));
                }
            }
            
            // True only when neither option qualified.
            NoData = completeOptionsList.Count == 0;
            OptionItems = new List<OptionItem>(completeOptionsList);
        }


        private async void ItemTappedCommand_Execute(ItemTappedEventArgs args)
        {
            if(ShowProgress)
            {
                return;
            }

            // The tapped item is cast straight to OptionItem, so the bound list must hold only
            // OptionItem values.
            OptionTypeEnum opType = ((OptionItem)args.Item).OptionType;
            await Task.Delay(100); // visual timeout - otherwise you can't see which item is tapped

            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("OptionDetails"),
                new NavigationParameters()
                {
                    { "optionType", opType }
                });
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            GetOptionsList();
        }
    }
}
