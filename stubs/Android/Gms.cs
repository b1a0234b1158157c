// Stand-in for Google Play services (Common, Tasks, SMS Retriever) (not served here): written from the Android
// head's callers. The SMS retriever delivers an SMS given to the stand-in phone while it is started.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.StandIn;

namespace Android.Gms.Common
{
    /// <summary>
    /// Play services status codes.
    /// </summary>
    public static class ConnectionResult
    {
        /// <summary>Available.</summary>
        public const int Success = 0;
    }

    /// <summary>
    /// Play services availability; the stand-in phone has them.
    /// </summary>
    public class GoogleApiAvailability : Java.Lang.Object
    {
        /// <summary>The instance.</summary>
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        /// <summary>The availability code.</summary>
        public int IsGooglePlayServicesAvailable(Context context)
        {
            return ConnectionResult.Success;
        }
    }
}

namespace Android.Gms.Common.Apis
{
    /// <summary>
    /// Common status codes.
    /// </summary>
    public static class CommonStatusCodes
    {
        /// <summary>Success.</summary>
        public const int Success = 0;

        /// <summary>Timed out.</summary>
        public const int Timeout = 15;
    }

    /// <summary>
    /// A result status.
    /// </summary>
    public class Statuses : Java.Lang.Object
    {
        /// <summary>A status of a code.</summary>
        public Statuses(int statusCode)
        {
            StatusCode = statusCode;
        }

        /// <summary>The code.</summary>
        public int StatusCode { get; }
    }
}

namespace Android.Gms.Tasks
{
    /// <summary>Hears about success.</summary>
    public interface IOnSuccessListener
    {
        /// <summary>The task succeeded.</summary>
        void OnSuccess(Java.Lang.Object result);
    }

    /// <summary>Hears about failure.</summary>
    public interface IOnFailureListener
    {
        /// <summary>The task failed.</summary>
        void OnFailure(Java.Lang.Exception e);
    }

    /// <summary>Hears about completion.</summary>
    public interface IOnCompleteListener
    {
        /// <summary>The task completed.</summary>
        void OnComplete(Task task);
    }

    /// <summary>
    /// A Play services task; the stand-in's tasks are complete when handed out, and listeners run on the UI loop.
    /// </summary>
    public class Task : Java.Lang.Object
    {
        /// <summary>A completed task.</summary>
        public Task(Java.Lang.Object result, Java.Lang.Exception exception, bool canceled)
        {
            Result = result;
            Exception = exception;
            IsCanceled = canceled;
        }

        /// <summary>Whether it was canceled.</summary>
        public bool IsCanceled { get; }

        /// <summary>Whether it succeeded.</summary>
        public bool IsSuccessful => !IsCanceled && Exception == null;

        /// <summary>The result.</summary>
        public Java.Lang.Object Result { get; }

        /// <summary>The failure, or null.</summary>
        public Java.Lang.Exception Exception { get; }

        /// <summary>Adds a success listener.</summary>
        public Task AddOnSuccessListener(IOnSuccessListener listener)
        {
            if (IsSuccessful)
            {
                Phone.Ui.Post(() => listener.OnSuccess(Result));
            }
            return this;
        }

        /// <summary>Adds a failure listener.</summary>
        public Task AddOnFailureListener(IOnFailureListener listener)
        {
            if (Exception != null)
            {
                Phone.Ui.Post(() => listener.OnFailure(Exception));
            }
            return this;
        }

        /// <summary>Adds a completion listener.</summary>
        public Task AddOnCompleteListener(IOnCompleteListener listener)
        {
            Phone.Ui.Post(() => listener.OnComplete(this));
            return this;
        }
    }
}

namespace Android.Gms.Auth.Api.Phone
{
    /// <summary>
    /// The SMS retriever: once started (for five minutes), an SMS that reaches the phone is broadcast to the app with
    /// SmsRetrievedAction.
    /// </summary>
    public static class SmsRetriever
    {
        /// <summary>Broadcast: an SMS was retrieved.</summary>
        public const string SmsRetrievedAction = "com.google.android.gms.auth.api.phone.SMS_RETRIEVED";

        /// <summary>Extra: the status.</summary>
        public const string ExtraStatus = "com.google.android.gms.auth.api.phone.EXTRA_STATUS";

        /// <summary>Extra: the SMS text.</summary>
        public const string ExtraSmsMessage = "com.google.android.gms.auth.api.phone.EXTRA_SMS_MESSAGE";

        private static DateTime _startedUntil = DateTime.MinValue;

        /// <summary>The client of a context.</summary>
        public static SmsRetrieverClient GetClient(Context context)
        {
            return new SmsRetrieverClient();
        }

        /// <summary>
        /// An SMS reaches the phone: while the retriever is started it is broadcast to the app (and the retriever
        /// stops); returns whether it was delivered.
        /// </summary>
        public static bool Deliver(string text)
        {
            if (DateTime.UtcNow > _startedUntil)
            {
                return false;
            }
            _startedUntil = DateTime.MinValue;
            Intent intent = new Intent(SmsRetrievedAction);
            intent.ExtrasStore.Put(ExtraStatus, new Android.Gms.Common.Apis.Statuses(Android.Gms.Common.Apis.CommonStatusCodes.Success));
            intent.ExtrasStore.Put(ExtraSmsMessage, text);
            return Android.StandIn.Phone.SendBroadcast(intent) > 0;
        }

        internal static void Start()
        {
            _startedUntil = DateTime.UtcNow.AddMinutes(5);
        }
    }

    /// <summary>
    /// Starts the SMS retriever.
    /// </summary>
    public class SmsRetrieverClient : Java.Lang.Object
    {
        /// <summary>Starts listening for five minutes.</summary>
        public Android.Gms.Tasks.Task StartSmsRetriever()
        {
            SmsRetriever.Start();
            return new Android.Gms.Tasks.Task(null, null, false);
        }
    }
}

namespace Plugin.CurrentActivity
{
    /// <summary>
    /// The activity in front and the app context.
    /// </summary>
    public interface ICurrentActivity
    {
        /// <summary>The activity in front.</summary>
        Android.App.Activity Activity { get; set; }

        /// <summary>The app context.</summary>
        Context AppContext { get; }

        /// <summary>Starts following the activities, from an activity.</summary>
        void Init(Android.App.Activity activity, Android.OS.Bundle bundle);
    }

    /// <summary>
    /// The current activity plugin.
    /// </summary>
    public static class CrossCurrentActivity
    {
        /// <summary>The plugin.</summary>
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();

        private sealed class CurrentActivityImplementation : ICurrentActivity
        {
            private bool _following;

            public Android.App.Activity Activity { get; set; }

            public Context AppContext => Android.App.Application.Context;

            public void Init(Android.App.Activity activity, Android.OS.Bundle bundle)
            {
                Activity = activity;
                if (!_following)
                {
                    _following = true;
                    Phone.ActivityChanged += a => Activity = a;
                }
            }
        }
    }
}
