/*
 * Shows past usage as a carousel whose child pages each get a row of dot crumbs. Child positions
 * come from a counter that advances as children are added. While visible, the page listens for
 * active-profile changes and returns to landing when one arrives. On appearing, it asks the view
 * model to load if it has no pages yet. On disappearing, it stops listening and notifies the view
 * model.
 */
namespace NORVARIO.SelfCare.App.Views.Usage
{
    using Prism;
    using Prism.Events;
    using Prism.Ioc;
    using NORVARIO.SelfCare.App.ViewModels.Usage;
    using System;
    using Xamarin.Forms;
    using NORVARIO.SelfCare.App.Domain;
    using NORVARIO.SelfCare.App.SubcriptionEvents;

    public partial class UsagePast : CyvotorCarouselPage
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// 1-based position of the next child to get crumbs; raised after each child with a
        /// PageCrumbs layout and never reset.
        /// </summary>
        private int _pageNum = 1;

        public UsagePast(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            UsagePastViewModel viewModel = viewModelBase as UsagePastViewModel;

            // Paired with the Unsubscribe in OnDisappearing so the handler only fires while this
            // page is shown.
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);

            // A view model of another type gives null, so the comparison fails and nothing loads.
            if (viewModel?.PageCount == 0)
            {
                viewModel.OnAppearing();
            }
        }

        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);

            StackLayout pageCrumbs = child.FindByName<StackLayout>("PageCrumbs");

            if (pageCrumbs != null)
            {
                UsagePastViewModel viewModel = viewModelBase as UsagePastViewModel;

                Label label = new Label
                {
                    FormattedText = new FormattedString(),
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };

                // Runs for i from 1 to PageCount-1, so PageCount 4 gives three dots. The third
                // child added (_pageNum 3) highlights the third dot.
                for (int i = 1; i < viewModel?.PageCount; i++)
                {
                    label.FormattedText.Spans.Add(new Span
                    {
                        Text = " • ",
                        FontSize = 40,
                        ForegroundColor = i == _pageNum ? (Color)Prism.PrismApplicationBase.Current.Resources["PageCrumbSecondaryColor"] : (Color)Prism.PrismApplicationBase.Current.Resources["PageCrumbColor"]
                    });
                }

                _pageNum++;

                pageCrumbs.Children.Add(label);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);

            viewModelBase.OnDisappearing();
        }

        async void RefreshPageOnProfileChange()
        {
            await viewModelBase.ReturnToLanding();
        }

        public override bool CyvotorBackPressed()
        {
            // The returned task is not awaited, so false is returned before navigation finishes.
            viewModelBase.ReturnToLanding();

            return false;
        }
    }
}
