/*
 * Drives a carousel of past usage pages. Each time the carousel settles on a position, the view
 * copies that entry's month labels and chevron visibility into the view model and the chevrons,
 * and rebuilds a row of tappable dot crumbs. The crumbs and the left and right taps move the
 * carousel by setting its Position. While the page is shown, it listens for active profile changes
 * and sends the user back to the landing page. That subscription is made in OnAppearing and
 * dropped in OnDisappearing, so the two must stay paired.
 */
using System;
using CarouselView.FormsPlugin.Abstractions;
using Prism;
using Prism.Events;
using Prism.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.ViewModels.Usage;

namespace NORVARIO.SelfCare.App.Views.Usage
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UsagePast2 : CyvotorContentPage
    {
        private readonly IEventAggregator _eventAggregator;
        public UsagePast2(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            var vm = viewModelBase as UsagePast2ViewModel;

            // Delivered on the UI thread, so the navigation in RefreshPageOnProfileChange runs
            // there.
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);
            // Loads data only when the view model has no pages yet, so coming back to the page
            // keeps its current data. A null view model makes this false and skips the call.
            if (vm?.PageCount == 0)
            {
                vm.OnAppearing();
            }
            UsageDetails.PositionSelected += PositionSelected;
        }

        private void PositionSelected(object sender, PositionSelectedEventArgs e)
        {
            var vm = viewModelBase as UsagePast2ViewModel;
            if (vm != null)
            {
                // Skips the update when the selected position is past the end of the list, for
                // example while the list is null or still empty.
                if (vm.PastUsageList?.Count > e.NewValue)
                {
                    vm.MonthLeft = vm.PastUsageList[e.NewValue].MonthLeft;
                    vm.MonthRight = vm.PastUsageList[e.NewValue].MonthRight;
                    LeftChevron.IsVisible = vm.PastUsageList[e.NewValue].ShowLeftChevron;
                    RightChevron.IsVisible = vm.PastUsageList[e.NewValue].ShowRightChevron;

                    PageCrumbs?.Children?.Clear();
                    // One recognizer is shared by every crumb, and Gr_Tapped tells the crumbs
                    // apart by the tapped label's ClassId.
                    TapGestureRecognizer gr = new TapGestureRecognizer();
                    gr.Tapped += Gr_Tapped;
                    // Builds PageCount - 1 crumbs. With PageCount 4, i runs from 1 to 3, crumb i
                    // gets ClassId i - 1 (0, 1, 2), and a crumb is highlighted when the entry's
                    // Step equals i.
                    for (int i = 1; i < vm.PageCount; i++)
                    {
                        Label lbl = new Xamarin.Forms.Label
                        {
                            FormattedText = new FormattedString()
                        };
                        lbl.HorizontalOptions = LayoutOptions.Center;
                        lbl.Text = " • ";
                        lbl.FontSize = 60;
                        lbl.TextColor = (i == vm.PastUsageList[e.NewValue].Step)
                                        ? (Color)Application.Current.Resources["PageCrumbSecondaryColor"]
                                        : (Color)Application.Current.Resources["PageCrumbColor"];
                        lbl.ClassId = (i - 1).ToString();
                        lbl.GestureRecognizers.Add(gr);

                        PageCrumbs?.Children?.Add(lbl);
                    }
                }
            }
        }

        private void Gr_Tapped(object sender, EventArgs e)
        {
            if (sender is Label label)
            {
                // ClassId holds the zero-based carousel position that was stored when the crumb
                // was built.
                UsageDetails.Position = int.Parse(label.ClassId);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
            viewModelBase.OnDisappearing();
        }


        private async void RefreshPageOnProfileChange()
        {
            await viewModelBase.ReturnToLanding();
        }

        public override bool CyvotorBackPressed()
        {
            // Starts the return to the landing page without waiting for it to finish, then returns
            // false.
            viewModelBase.ReturnToLanding();
            return false;
        }

        private void NavLeft_OnTapped(object sender, EventArgs e)
        {
            if (UsageDetails.Position > 0)
                UsageDetails.Position -= 1;
        }

        private void NavRight_OnTapped(object sender, EventArgs e)
        {
            var vm = viewModelBase as UsagePast2ViewModel;
            // The highest position is PageCount - 2, which matches the PageCount - 1 crumbs. With
            // PageCount 4, right taps stop at position 2.
            if (vm != null && UsageDetails.Position < vm.PageCount - 2)
                UsageDetails.Position += 1;
        }
    }
}
