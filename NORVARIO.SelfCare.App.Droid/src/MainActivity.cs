using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using System.Linq;
using NORVARIO.SelfCare.App.Domain;
using Plugin.CurrentActivity;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace NORVARIO.SelfCare.App.Droid
{
    /// <summary>
    /// The launcher activity: starts Xamarin.Forms, Xamarin.Essentials and the current-activity plugin, creates the
    /// push notification channel and loads the shared app with the Android platform initializer. Widgets open it with
    /// XApp.WidgetSetupExtra (the widget id); push notifications open it with the message's data pairs as extras.
    /// </summary>
    [Activity(Label = "Moj A1", MainLauncher = true, LaunchMode = LaunchMode.SingleTop,
              ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode)]
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// Channel of the push notifications FirebaseMessagingSvc posts.
        /// </summary>
        public const string DefaultNotificationChannelId = "a1_channel_default";

        /// <summary>
        /// The widget id from the last intent with XApp.WidgetSetupExtra until the app takes it, or null.
        /// </summary>
        public string WidgetSetupId { get; internal set; }

        /// <summary>
        /// The extras of the last intent that opened the activity (a push notification's data pairs) until the app takes
        /// them, or null.
        /// </summary>
        public Bundle LaunchExtras { get; internal set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            CrossCurrentActivity.Current.Init(this, savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);

            NotificationManager.FromContext(this).CreateNotificationChannel(
                new NotificationChannel(DefaultNotificationChannelId, "Default A1 notifications channel", NotificationImportance.Default));

            ReadExtras(Intent);
            LoadApplication(new XApp(new AndroidInitializer()));
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            Intent = intent;
            ReadExtras(intent);
        }

        /// <summary>
        /// The back button: the page in front (the top modal page, else the flyout's detail page) is asked first;
        /// its CyvotorBackPressed returns false when it handled the back itself.
        /// </summary>
        public override void OnBackPressed()
        {
            Page page = Xamarin.Forms.Application.Current?.MainPage;
            page = page?.Navigation.ModalStack.LastOrDefault() ?? (page as FlyoutPage)?.Detail ?? page;
            page = (page as NavigationPage)?.CurrentPage ?? page;
            if ((page as CyvotorContentPage)?.CyvotorBackPressed() == false || (page as CyvotorCarouselPage)?.CyvotorBackPressed() == false)
            {
                return;
            }
            base.OnBackPressed();
        }

        private void ReadExtras(Intent intent)
        {
            LaunchExtras = intent?.Extras;
            WidgetSetupId = intent?.GetStringExtra(XApp.WidgetSetupExtra);
        }
    }
}
