/*
 * Reports the system light or dark theme, terminates the app process, and rebuilds the current
 * activity on night-mode changes, all through the activity tracked by CrossCurrentActivity.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using NORVARIO.SelfCare.App.Services;
using System.Threading.Tasks;
using Xamarin.Forms;
using ActivityCompat = AndroidX.Core.App.ActivityCompat;
using Notification = Android.App.Notification;
using Plugin.CurrentActivity;

namespace NORVARIO.SelfCare.App.Droid.Services
{
    public class SystemEnvironment : ISystemEnvironment
    {
        public Task<Theme> GetSystemTheme()
        {
            // The configuration's night mode is read only on SDK 29 or higher, and older devices
            // always report Light.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 29)
            {
                // Masking UiMode with NightMask keeps just the night bits. An undefined value
                // falls through to Light.
                var currentNightMode = CrossCurrentActivity.Current.Activity.Resources.Configuration.UiMode & UiMode.NightMask;
                switch (currentNightMode)
                {
                    case UiMode.NightNo:
                        return Task.FromResult(Theme.Light);
                    case UiMode.NightYes:
                        return Task.FromResult(Theme.Dark);
                }

                return Task.FromResult(Theme.Light);
            }

            return Task.FromResult(Theme.Light);
        }

        public void KillApp()
        {
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }

        public void SetNightMode(NightMode nightMode)
        {
            switch (nightMode)
            {
                case NightMode.Off:
                    break;
                case NightMode.On:
                    break;
                case NightMode.FollowSystem:                    
                    break;
            }
            // Recreate runs for every nightMode value, since each case only breaks. It rebuilds
            // the activity so that it reloads its resources.
            CrossCurrentActivity.Current.Activity.Recreate();
        }
    }

}
