using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NORVARIO.SelfCare.App.Enums;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Helpers
{
    /// <summary>
    /// Formatting and small device helpers shared by pages and view models, and the channel that
    /// carries the SMS code from the platform's SMS receiver to the login screen.
    /// </summary>
    public static class HelperFunctions
    {
        /// <summary>
        /// Group id and name given to packages whose group has no configuration.
        /// </summary>
        public const string OtherPackagesGroup = "OTHER";

        /// <summary>
        /// Service numbers of the smart-home (home and business solution) lines start with this
        /// prefix.
        /// </summary>
        public const string SmartHomeNumberPrefix = "3868";

        private static readonly CultureInfo SlovenianCulture = new CultureInfo("sl-SI");
        private static readonly object _subscribersLock = new object();
        private static readonly List<SmsSubscription> _subscribers = new List<SmsSubscription>();

        /// <summary>
        /// Registers callback for the payloads sent under key. A subscriber registers once per
        /// key; registering again replaces its callback. Subscribers are held weakly, so a
        /// collected view model stops receiving.
        /// </summary>
        public static void Subscribe<T>(object subscriber, SmsData key, Action<T> callback)
        {
            lock (_subscribersLock)
            {
                _subscribers.RemoveAll(s => !s.Subscriber.TryGetTarget(out object target) || (ReferenceEquals(target, subscriber) && s.Key == key));
                _subscribers.Add(new SmsSubscription
                {
                    Subscriber = new WeakReference<object>(subscriber),
                    Key = key,
                    Callback = payload =>
                    {
                        if (payload is T value)
                        {
                            callback(value);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Sends payload to every living subscriber of key. SmsData names that share a value
        /// (OtpCode and SmsReceived) are one channel.
        /// </summary>
        public static void Notify<T>(SmsData key, T payload)
        {
            List<Action<object>> callbacks;
            lock (_subscribersLock)
            {
                _subscribers.RemoveAll(s => !s.Subscriber.TryGetTarget(out object _));
                callbacks = _subscribers.Where(s => s.Key == key).Select(s => s.Callback).ToList();
            }

            foreach (Action<object> callback in callbacks)
            {
                callback(payload);
            }
        }

        /// <summary>
        /// An amount as shown to the user: two decimals with a decimal comma, then the currency,
        /// e.g. 12.5 and "€" give "12,50 €". A missing amount gives an empty string.
        /// </summary>
        public static string GetCurrency(decimal? amount, string currency)
        {
            if (!amount.HasValue)
            {
                return string.Empty;
            }

            string text = amount.Value.ToString("N2", SlovenianCulture);
            return string.IsNullOrEmpty(currency) ? text : text + " " + currency;
        }

        /// <summary>
        /// See <see cref="GetCurrency(decimal?, string)"/>.
        /// </summary>
        public static string GetCurrency(double? amount, string currency)
        {
            return GetCurrency(amount.HasValue ? (decimal?)amount.Value : null, currency);
        }

        /// <summary>
        /// Reads the stream from its current position to the end.
        /// </summary>
        public static byte[] ReadFully(Stream input)
        {
            using (var memoryStream = new MemoryStream())
            {
                input.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Turns every HTML line break (&lt;br&gt;, &lt;br/&gt;, &lt;br /&gt;, any case) into a
        /// new line. Null stays null.
        /// </summary>
        public static string ReplaceBRwithNewline(string text)
        {
            if (text == null)
            {
                return null;
            }

            return Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// True for service numbers of smart-home lines (see SmartHomeNumberPrefix), written with
        /// or without a leading "+". Blank numbers are not.
        /// </summary>
        public static bool IsSmartHomeNumber(string service)
        {
            if (string.IsNullOrWhiteSpace(service))
            {
                return false;
            }

            return service.Trim().TrimStart('+').StartsWith(SmartHomeNumberPrefix, StringComparison.Ordinal);
        }

        /// <summary>
        /// Only iPhones from the iPhone X on (model ids iPhone10,3, iPhone10,6 and iPhone11 and
        /// later, except the SE models) have Face ID; every other device authenticates by
        /// fingerprint.
        /// </summary>
        public static bool DeviceHasFaceId()
        {
            if (Device.RuntimePlatform != Device.iOS)
            {
                return false;
            }

            string model = DeviceInfo.Model ?? string.Empty;
            Match match = Regex.Match(model, @"^iPhone(\d+),(\d+)$");
            if (!match.Success)
            {
                return false;
            }

            int major = int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            int minor = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
            bool isSe = (major == 12 && minor == 8) || (major == 14 && minor == 6);
            return !isSe && (major > 10 || (major == 10 && (minor == 3 || minor == 6)));
        }

        /// <summary>
        /// Cuts the value to two decimals without rounding: 1.239 gives 1.23.
        /// </summary>
        public static double TruncateDouble(double value)
        {
            return Math.Truncate(value * 100) / 100;
        }

        /// <summary>
        /// See <see cref="TruncateDouble(double)"/>. A missing value stays missing.
        /// </summary>
        public static double? TruncateDouble(double? value)
        {
            return value.HasValue ? TruncateDouble(value.Value) : (double?)null;
        }

        /// <summary>
        /// Cuts the value to two decimals without rounding: 1.239 gives 1.23.
        /// </summary>
        public static decimal TruncateDecimal(decimal value)
        {
            return Math.Truncate(value * 100) / 100;
        }

        /// <summary>
        /// See <see cref="TruncateDecimal(decimal)"/>. A missing value stays missing.
        /// </summary>
        public static decimal? TruncateDecimal(decimal? value)
        {
            return value.HasValue ? TruncateDecimal(value.Value) : (decimal?)null;
        }

        /// <summary>
        /// The display name of the bill type id from the model's id-to-name map; the id itself
        /// when the map does not hold it, and an empty string for a blank id.
        /// </summary>
        public static string MapBillingType(string billTypeId, Dictionary<string, string> billTypes)
        {
            if (string.IsNullOrEmpty(billTypeId))
            {
                return string.Empty;
            }

            if (billTypes != null && billTypes.TryGetValue(billTypeId, out string name) && !string.IsNullOrEmpty(name))
            {
                return name;
            }

            return billTypeId;
        }

        /// <summary>
        /// The text with its first letter in upper case: "march" gives "March".
        /// </summary>
        public static string UpperCaseFirst(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return char.ToUpper(text[0], SlovenianCulture) + text.Substring(1);
        }

        /// <summary>
        /// A Slovenian number in its national form, grouped by three: "38641123456" and
        /// "+386 41 123 456" give "041 123 456". Other numbers come back without spaces.
        /// </summary>
        public static string FormatMsisdn(string msisdn)
        {
            if (string.IsNullOrWhiteSpace(msisdn))
            {
                return msisdn;
            }

            string digits = new string(msisdn.Where(char.IsDigit).ToArray());
            if (digits.StartsWith("386") && digits.Length > 3)
            {
                digits = "0" + digits.Substring(3);
            }

            if (digits.Length != 9 || digits[0] != '0')
            {
                return digits;
            }

            return $"{digits.Substring(0, 3)} {digits.Substring(3, 3)} {digits.Substring(6, 3)}";
        }

        private class SmsSubscription
        {
            public WeakReference<object> Subscriber;
            public SmsData Key;
            public Action<object> Callback;
        }
    }
}
