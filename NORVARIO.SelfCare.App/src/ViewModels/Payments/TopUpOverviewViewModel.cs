/*
 * Drives the top-up overview screen: each time the page appears, it decides whether the transfer
 * option is offered and, if the user's permissions allow, loads the top-up history. The history
 * load and the recharge check are both async void calls that are not awaited, so their results
 * reach the bound properties whenever the service replies. Two commands open the transfer and
 * order pages. TopUpsHistory, IsHistoryAvailable and IsTopUpTransferAvailable are the state the
 * view binds to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.TopUps;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Services;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.TopUps;
using Prism.Navigation;
using Prism.Services;

namespace NORVARIO.SelfCare.App.ViewModels.Payments
{
    public class TopUpOverviewViewModel : ViewModelBase
    {
        public TopUpOverviewViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "TopUpOverview");
            GoToTopUpTransfer = new Prism.Commands.DelegateCommand(GoToTopUpTransfer_Execute);
            GoToTopUpOrder = new Prism.Commands.DelegateCommand(GoToTopUpOrder_Execute);
        }

        private List<CyvotorVoucher> _topUpsHistory;
        /// <summary>
        /// Raises change notification on every assignment, even when the same list or null is
        /// assigned again, unlike the SetProperty-backed properties below, which notify only when
        /// the value changes.
        /// </summary>
        public List<CyvotorVoucher> TopUpsHistory
        {
            get => _topUpsHistory;
            set
            {
                _topUpsHistory = value;
                RaisePropertyChanged("TopUpsHistory");
            }
        }

        private bool _isHistoryAvailable;
        public bool IsHistoryAvailable
        {
            get => _isHistoryAvailable;
            set => SetProperty(ref _isHistoryAvailable, value);
        }

        private bool isTopUpTransferAvailable;
        public bool IsTopUpTransferAvailable
        {
            get => isTopUpTransferAvailable;
            set => SetProperty(ref isTopUpTransferAvailable, value);
        }

        public Prism.Commands.DelegateCommand GoToTopUpTransfer { get; }
        public Prism.Commands.DelegateCommand GoToTopUpOrder { get; }

        protected override string PageName { get; set; } = "polnjenje";

        /// <summary>
        /// Waits 100 ms and then navigates to the transfer page; the order command below follows
        /// the same steps and differs only in the target page name.
        /// </summary>
        private async void GoToTopUpTransfer_Execute()
        {
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("TopUpTransfer", false));
        }

        private async void GoToTopUpOrder_Execute()
        {
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("TopUpOrder", false));
        }

        /// <summary>
        /// Loads the history and hands the response to the base ProcessResponse with a custom
        /// precondition and a success handler. If the page stopped being active while the request
        /// was pending, the response is dropped without any dialogs or property updates.
        /// </summary>
        private async void GetData()
        {
            _loggerService.Trace("PageAction", "[Page:TopUpOverview] GetData");
            ShowProgress = true;
            Model<TopUpsModel> response = await _selfCareService.GetTopUpHistory();
            ShowProgress = false;

            // The moment we comeback to this page, if this activated page is no longer active then it is no longer visible to user, therefore it doesn't make
            // sense to continue with the result interpretation notifications.
            if (IsActive == false)
            {
                return;
            }

            await ProcessResponse(
                response: response,
                preConditionCheck: async result =>
                {
                    if (result == null || (result.Vouchers != null && result.Vouchers.Any()))
                    {
                        return false;
                    }
                    TopUpsHistory = null;
                    await Task.Yield();
                    return true;
                },
                onSuccess: result => TopUpsHistory = ConvertToCyvotorVouchers(result.Vouchers));
        }

        /// <summary>
        /// Private users get the transfer option only if the package call succeeded, returned at
        /// least one package, and the first package's Id is not "T20". Every other user type gets
        /// it, including when no profile is loaded, because a null profile fails the Private
        /// comparison.
        /// </summary>
        private async void VerifyRechargeModes()
        {
            if (XApp.UserProfile?.User == UserType.Private)
            {
                var packages = await _selfCareService.GetPrepaidPackageListAsync(XApp.UserProfile?.ActiveSubscriberService);
                IsTopUpTransferAvailable = !packages.HasError && packages.Result.Any() && packages.Result.First().Id != "T20";
                return;
            }
            IsTopUpTransferAvailable = true;
        }

        /// <summary>
        /// Wraps each TopUp in a CyvotorVoucher and turns off the divider on the last entry only;
        /// for example, three top-ups give three vouchers, and only the third has ShowDivider
        /// false. An empty input returns an empty list.
        /// </summary>
        private List<CyvotorVoucher> ConvertToCyvotorVouchers(IList<TopUp> topUpList)
        {
            var topUpClientList = topUpList.Select(topUp => new CyvotorVoucher(topUp)).ToList();
            if (topUpClientList.Any())
            {
                topUpClientList.Last().ShowDivider = false;
            }
            return topUpClientList;
        }

        /// <summary>
        /// Runs on every appearance, so the recharge check and history load repeat each time the
        /// user returns; VerifyRechargeModes is not awaited and may finish after the history
        /// request has started.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            VerifyRechargeModes();
            IsHistoryAvailable = AppUserPermissions.IsTopUpHistoryVisible();
            if (IsHistoryAvailable)
            {
                GetData();
            }
        }
    }
}
