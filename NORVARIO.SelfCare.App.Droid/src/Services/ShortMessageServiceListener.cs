/*
 * Starts the Play services SMS Retriever for the application context, so that a matching incoming
 * SMS is delivered as an SmsRetrievedAction broadcast, which SmsBroadcastReceiver handles.
 */
using Android.App;
using Android.Gms.Auth.Api.Phone;
using Android.Gms.Tasks;
using NORVARIO.SelfCare.App.Services;

namespace NORVARIO.SelfCare.App.Droid.Services
{
    public class ShortMessageServiceListener : IShortMessageServiceListener
    {
        private class SuccessListener : Java.Lang.Object, IOnSuccessListener
        {
            public void OnSuccess(Java.Lang.Object result) { }
        }

        private class FailureListener : Java.Lang.Object, IOnFailureListener
        {
            public void OnFailure(Java.Lang.Exception e)
            {
                var message = e.Message;
            }
        }

        public void ListenToMessage()
        {
            // The listeners are attached after the start call returns. The success listener does
            // nothing, so the retrieved text arrives only through the broadcast.
            var task = SmsRetriever.GetClient(Application.Context).StartSmsRetriever();

            task.AddOnSuccessListener(new SuccessListener());
            task.AddOnFailureListener(new FailureListener());                    
        }
    }
}
