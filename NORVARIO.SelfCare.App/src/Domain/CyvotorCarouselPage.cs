/*
 * Carousel page base that caches its binding context as ViewModelBase on appearing. It reports the
 * active screen for analytics unless the page is excluded. CyvotorBackPressed returns true unless
 * overridden.
 */
using NORVARIO.SelfCare.App.ViewModels;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Domain
{
    public class CyvotorCarouselPage : CarouselPage
    {
        protected ViewModelBase viewModelBase;

        public virtual bool CyvotorBackPressed()
        {
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModelBase = BindingContext as ViewModelBase;
            if (BindingContext is ViewModelBase viewModel)
            {
                if (!viewModel.ExcludePageFromAnalytics)
                    viewModel.SetActiveScreen();
            }
        }
    }
}
