using AndroidX.Core.View;
using NORVARIO.SelfCare.App.Helpers;
using Android.Views;
using Plugin.CurrentActivity;

namespace NORVARIO.SelfCare.App.Droid.Helpers
{
    public class SafeAreasImplementation : ISafeAreas
    {
        public double[] GetSafeAreas()
        {
            //In Android there is no SafeAreas implementation, there is ActionBar that have different sizes, depends of device
            //ActionBar can be hidden by fullscreen view or other methods(ActionBar is part of window)
            return new double[4];
        }

        public void RequestApplyInsets()
        {
            // Asks the content view to have window insets dispatched again, so views that react to
            // insets can refresh.
            ViewCompat.RequestApplyInsets(CrossCurrentActivity.Current.Activity.Window.DecorView.FindViewById(Android.Resource.Id.Content));
        }
    }
}
