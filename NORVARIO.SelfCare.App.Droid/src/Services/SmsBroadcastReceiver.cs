/*
 * Receives SMS Retriever broadcasts and accepts only successful retrievals whose text contains the
 * login-code phrase. It pulls the six-character code that follows the colon and publishes it
 * through HelperFunctions.Notify under SmsData.OtpCode. Any exception thrown while handling ends
 * the handler without notifying.
 */
namespace NORVARIO.SelfCare.App.Droid.Services
{
    using Android.App;
    using Android.Content;
    using NORVARIO.SelfCare.App.Enums;

    using NORVARIO.SelfCare.App.Helpers;
    using Android.Gms.Auth.Api.Phone;
    using Android.Gms.Common.Apis;
    using Android.OS;
    using System;
    using System.Linq;
    using System.Text.RegularExpressions;

    [BroadcastReceiver(Enabled = true, Exported = true)]
    [IntentFilter(new[] { SmsRetriever.SmsRetrievedAction })]
    public class SmsBroadcastReceiver : BroadcastReceiver
    {
        // This is what the verification message sent by the server looks like
        // Následující koda za prijavo (code) je: 123456. Velja za 15 min.
        private static readonly string[] OtpMessageBodyKeywordSet = new[]
        {
            "koda za prijavo (code) je:"
        };

        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                if (intent.Action != SmsRetriever.SmsRetrievedAction)
                {
                    return;
                }

                var extras = intent.Extras;

                if (extras == null)
                {
                    return;
                }

                // The status extra is a Statuses object. Timeout and any other code fall through
                // without notifying.
                var status = (Statuses)extras.Get(SmsRetriever.ExtraStatus);

                switch (status.StatusCode)
                {
                    case CommonStatusCodes.Success:
                        var message = extras.GetString(SmsRetriever.ExtraSmsMessage);

                        // Messages without a keyword phrase are ignored, so unrelated SMS text
                        // never becomes a code.
                        if (!OtpMessageBodyKeywordSet.Any(k => message.Contains(k)))
                        {
                            return;
                        }

                        var otp = ExtractOtp(message);

                        HelperFunctions.Notify(SmsData.OtpCode, otp);

                        break;
                    case CommonStatusCodes.Timeout:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        private static string ExtractOtp(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }

            // The lookbehind requires a colon and one whitespace character before exactly six
            // uppercase letters or digits. In the sample above it matches 123456 after "je: ".
            // With no match, Value is empty.
            var match = Regex.Match(text, "(?<=\\:\\s)[A-Z0-9]{6}");

            return match.Value;
        }
    }
}
