/*
 * Loads the available billing cycles, shows them as selectable, expandable items and submits a
 * change of the billing day. Each time the page appears, GetData fetches the cycles, maps them
 * into BillingCycleDetail items and records the preselected item's id as both the current and the
 * original id. Tapping an item moves the current id, and ActivateCommand is enabled only while
 * that id differs from the original and the model allows changes. Activating asks the user to
 * confirm, sends the new cycle and publishes the outcome as navigation parameters for a
 * confirmation page.
 */
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using NORVARIO.SelfCare.App.Services;
using System.Collections.Generic;
using System.Linq;
using NORVARIO.SelfCare.App.Localization.Billing;
using NORVARIO.SelfCare.App.Domain.Billing;
using Bravinor.A1.SelfCare.Model;
using Xamarin.Forms.Internals;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model.BillSettings;
using NORVARIO.SelfCare.App.Localization;

namespace NORVARIO.SelfCare.App.ViewModels.Billing
{
    public class BillingCycleViewModel : ViewModelBase
    {
        /// <summary>
        /// _currentItemId follows the user's taps and _originalItemId keeps the item that was
        /// selected at load time; activation is possible only while the two differ.
        /// </summary>
        private string _currentItemId;
        private string _originalItemId;
        /// <summary>
        /// Set by GetData from the profile's service status; while it is false, taps are ignored
        /// and activation stays disabled.
        /// </summary>
        public bool CanActivate;

        public List<BillingCycleDetail> BillingCycleDetailCollection { get; set; }

        public DelegateCommand<string> ExpandDetailsCommand { get; }
        public DelegateCommand<string> TapItemCommand { get; }

        public DelegateCommand ActivateCommand { get; }
        public BillingCycleModel BillingCycle;

        protected override string PageName { get; set; } = BillingCycleResources.PageTitle;

        public BillingCycleViewModel(INavigationService navigationService, ISelfCareService selfCareService,
            IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "BillingCycle");
            ExpandDetailsCommand = new DelegateCommand<string>(ExpandDetailsCommand_Execute);
            TapItemCommand = new DelegateCommand<string>(TapItemCommand_Execute);
            ActivateCommand = new DelegateCommand(ActivateCommand_Execute, ActivateCommand_CanExecute);
        }

        private bool ActivateCommand_CanExecute() => CanActivate && BillingCycle != null && BillingCycle.IsChangePosible && _currentItemId != _originalItemId;

        private async void ActivateCommand_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:BillingCycle] ActivateCommand_Execute");
            var option = BillingCycleDetailCollection.First(o => o.ItemId == _currentItemId);

            string message = BillingCycleResources.BillingCycleChangeDialog;
            string fee = option?.Fee;

            // With a fee, the fee resource and a line break go before the confirmation text, and
            // the combined string is formatted with the fee as argument 0.
            if (!string.IsNullOrEmpty(fee))
            {
                message = string.Format(BillingCycleResources.BillingCycleFeeMessage + "\n" + message, fee ?? string.Empty);
            }
            bool result = await ShowDialogAsync(string.Empty, message, CommonResources.AlertButtonNo, CommonResources.AlertButtonYes);
            if (!result)
                return;

            // The outcome, success or error, is not handled here but published as parameters for
            // the BillingCycleChangeConfirm page.
            var response = await InvokeServiceWithProgress(() => _selfCareService.PutBillCycle(_currentItemId));

            _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>().Publish(
                new NavigationParameters
                {
                    {"page", "BillingCycleChangeConfirm"},
                    {"isError", response.HasError},
                    {"errorCode", response.ErrorCode},
                    {"errorDescription", response.ErrorDescription},
                    {"message", response.Result?.Message }
                });

            // log analytic event
            if (response.HasError == false)
            {
                // Logged only after a successful change, with the chosen day of the month as the
                // value.
                _selfCareAnalytics.LogEvent("billing_period", "day_of_month", option?.DayOfMonth);
            }
        }

        private async void TapItemCommand_Execute(string itemId)
        {
            if (!CanActivate)
                return;

            var option = BillingCycleDetailCollection.First(o => o.ItemId == itemId);
            // When the model does not allow changes, the tapped item's disclaimer is shown instead
            // of selecting the item.
            if (!BillingCycle.IsChangePosible)
            {
                await ShowDialogAsync(CommonResources.Explanation, option.Disclaimer, CommonResources.AlertButtonOk, null);
                return;
            }

            if (option.IsChecked)
                return;

            // The item was unchecked at this point, so this always checks it; the new id then
            // makes ActivateCommand re-evaluate whether it can run.
            option.IsChecked = !option.IsChecked;
            _currentItemId = itemId;

            ActivateCommand.RaiseCanExecuteChanged();

            return;
        }

        private void ExpandDetailsCommand_Execute(string itemId)
        {
            _loggerService.Trace("PageAction", $"[Page:BillingCycle] ExpandDetailsCommand_Execute[itemId={itemId}]");
            // Only an empty list stops here; the rest acts as an accordion in which at most one
            // item is expanded.
            if (BillingCycleDetailCollection?.Any() == false)
                return;

            //close all items except currently expading one
            BillingCycleDetailCollection.Where(o => o.DetailsVisible && o.ItemId != itemId).ForEach((o) =>
            {
                o.DetailsVisible = false;
                o.SeparatorVisible = true;
            });

            // expand/collapse current item
            BillingCycleDetailCollection.Where(o => o.ItemId == itemId).ForEach((o) =>
            {
                // Details and separator are toggled together, so an expanded item hides its
                // separator; tapping the expanded item again collapses it.
                o.DetailsVisible = !o.DetailsVisible;
                o.SeparatorVisible = !o.SeparatorVisible;
            });

            // hide last item separator
            BillingCycleDetailCollection.Last().SeparatorVisible = false;
        }

        private async void GetData()
        {
            _loggerService.Trace("PageAction", "[Page:BillingCycle] GetData");
            ShowProgress = true;

            // Only a loaded profile whose ActiveServiceStatus is ACTIVE allows changing the cycle.
            CanActivate = XApp.UserProfile != null && XApp.UserProfile.ActiveServiceStatus == "ACTIVE";

            var response = await _selfCareService.GetBillCycleAsync();

            // If the page became inactive during the request, the data is discarded but
            // BillingCycleDetailsReceivedEvent is still published.
            if (!IsActive)
            {
                this.BillingCycle = null;
                this.BillingCycleDetailCollection = null;
                _eventAggregator.GetEvent<BillingCycleDetailsReceivedEvent>().Publish();
                return;
            }

            await this.ProcessResponse(response, null, null,
                async (result) =>
                {
                    // A missing or empty list clears the model, alerts the user and navigates
                    // back; this path returns true and publishes no event.
                    if (result?.BillingCycles == null || !result.BillingCycles.Any())
                    {
                        this.BillingCycle = null;
                        this.BillingCycleDetailCollection = null;

                        await NoDataAlert();
                        await NavigateBack();
                        return true;
                    }
                    return false;
                },
                 (result) =>
                 {
                     this.BillingCycle = response.Result;
                     // Disclaimer and IsEnabled come from the parent model, so every item shares
                     // them; for example, BillingCycleDay 15 gives DayOfMonth "15" and a Title
                     // built from DayOfMonthPostfix with 15.
                     this.BillingCycleDetailCollection = response.Result?.BillingCycles?.Select(b => new BillingCycleDetail
                     {
                         Disclaimer = this.BillingCycle.Disclaimer,
                         IsEnabled = this.BillingCycle.IsChangePosible,
                         Details = b.Description,
                         ItemId = b.BillingCycleId,
                         DayOfMonth = $"{b.BillingCycleDay}",
                         Title = string.Format(CommonResources.DayOfMonthPostfix, b.BillingCycleDay),
                         DetailsVisible = false,
                         SeparatorVisible = true,
                         IsChecked = b.IsSelected,
                         Fee = b.OneTimeFee
                     }).ToList();

                     if (this.BillingCycleDetailCollection?.Any() == true)
                     {
                         // The first checked item seeds both ids, so activation starts disabled;
                         // with no checked item, both ids keep their earlier values.
                         var selectedItem = this.BillingCycleDetailCollection.FirstOrDefault(x => x.IsChecked);
                         if (selectedItem != null)
                         {
                             _currentItemId = selectedItem.ItemId;
                             _originalItemId = selectedItem.ItemId;
                         }

                         this.BillingCycleDetailCollection.Last().SeparatorVisible = false;
                     }

                     _eventAggregator.GetEvent<BillingCycleDetailsReceivedEvent>().Publish();
                 },
                 () =>
                 {
                     // On failure the list is cleared and the event is still published.
                     this.BillingCycleDetailCollection = null;
                     _eventAggregator.GetEvent<BillingCycleDetailsReceivedEvent>().Publish();
                 }
            );
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Reloads on every appearance; because GetData is async void, OnAppearing returns
            // before the loading finishes.
            GetData();
        }
    }

}
