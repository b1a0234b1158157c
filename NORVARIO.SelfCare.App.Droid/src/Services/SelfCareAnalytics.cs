/*
 * Sends analytics events to Firebase Analytics on Android, but only when Google Play services was
 * available at construction and the app configuration has Firebase analytics turned on.
 * SetActiveScreenAsync records a screen name, and only the dictionary overload of LogEvent
 * attaches that name to its events.
 */
using Android.Gms.Common;
using Firebase.Analytics;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Annotations;
using NORVARIO.SelfCare.App.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Plugin.CurrentActivity;
using Android.OS;
using Android.Runtime;

namespace NORVARIO.SelfCare.App.Droid.Services
{
    public class SelfCareAnalytics : SelfCareAnalyticsBase
    {
        /// <summary>
        /// Stays null when Play services was unavailable at construction, and every LogEvent
        /// overload then returns without logging.
        /// </summary>
        private readonly FirebaseAnalytics _fbAnalytics;

        private string _activeScreenName = string.Empty;

        public SelfCareAnalytics()
        {
            if (
                GoogleApiAvailability
                    .Instance
                    .IsGooglePlayServicesAvailable(CrossCurrentActivity.Current.Activity) == ConnectionResult.Success)
            {
                _fbAnalytics = FirebaseAnalytics.GetInstance(CrossCurrentActivity.Current.Activity);
            }
        }

        public override void LogEvent([NotNull] string eventName, [NotNull] string paramName, string paramValue = "")
        {
            // A missing configuration counts as disabled, because null != true.
            if (XApp.ApplicationConfig?.FirebaseAnalyticsEnabled != true || _fbAnalytics == null)
            {
                return;
            }

            var bundle = new Bundle(1);
            bundle.PutString(paramName, paramValue);

            _fbAnalytics?.LogEvent(eventName, bundle);
        }

        public override void LogEvent([NotNull] string eventName)
        {
            if (XApp.ApplicationConfig?.FirebaseAnalyticsEnabled != true || _fbAnalytics == null)
            {
                return;
            }

            _fbAnalytics?.LogEvent(eventName, null);
        }

        public override void LogEvent([NotNull] string eventName, [NotNull] Dictionary<string, string> parameters)
        {
            if (XApp.ApplicationConfig?.FirebaseAnalyticsEnabled != true || _fbAnalytics == null)
            {
                return;
            }

            // Capacity is the caller's entry count plus one slot for the screen name. A caller
            // entry with the same key overwrites the screen name because it is put later.
            var bundle = new Bundle(parameters.Count + 1);

            bundle.PutString("AnalyticsParameterScreenName", _activeScreenName);

            // Null values are stored as empty strings.
            parameters.ForEach(o => bundle.PutString(o.Key, o.Value ?? string.Empty));

            _fbAnalytics?.LogEvent(eventName, bundle);
        }

        public override async Task SetActiveScreenAsync([NotNull] string screenName)
        {
            // Yielding first means the name is stored after the method has returned its task, so
            // an event logged without awaiting that task may still carry the previous name.
            await Task.Yield();

            _activeScreenName = screenName;
        }
    }
}
