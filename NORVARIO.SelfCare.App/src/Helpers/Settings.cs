/*
 * Exposes app settings as typed static properties over Xamarin.Essentials Preferences, each with
 * the default returned when its key has never been written. The password is the exception: it
 * lives in SecureStorage, and reading it moves any copy left in Preferences across. Key names are
 * constants, and the public ones let code outside this class use the same entries. Nothing is
 * cached here, so every get reads the store and every set writes it at once.
 */
using System;
using NORVARIO.SelfCare.App.Services;
using Xamarin.Essentials;

namespace NORVARIO.SelfCare.App.Helpers
{
    public static class Settings
    {
        private const string FirstLoginKey = "FirstLoginKey";
        private const string AutoLoginKey = "AutoLoginKey";
        private const string NetworkAutologinKey = "NetworkAutologinKey";
        private const string FingerprintAssistedLoginKey = "FingerprintAssistedLoginKey";
        private const string AgreeToTermsKey = "AgreeToTermsKey";
        private const string SelectedEnvironmentKey = "SelectedEnvironmentKey";
        private const string SmsRequiredStatusKey = "SmsRequiredStatusKey";
        private const string NetworkQualityCampaignOpenedKey = "NetworkQualityCampaignOpenedKey";

        /// <summary>
        /// Values used with FingerprintAssistedLogin; a setting that was never written reads back
        /// as FingerprintUndefined.
        /// </summary>
        public static string FingerprintUndefined = "undefined";
        public static string FingerprintEnabled = "enabled";
        public static string FingerprintDisabled = "disabled";
        
        /// <summary>
        /// Widget key.
        /// </summary>
        public const string WidgetCacheTimeKey = "WidgetCacheTimeKey"; 

        /// <summary>
        /// Widget response key.
        /// </summary>
        public const string WidgetCachedResponseKey = "WidgetCachedResponseKey";
        
        public const string WidgetServiceKey = "WidgetServiceKey";

        /// <summary>
        /// Service Uri.
        /// </summary>
        public const string WidgetServiceUriKey = "WidgetServiceUriKey";

        /// <summary>
        /// ServiceType
        /// </summary>
        public const string WidgetServiceTypeKey = "WidgetServiceTypeKey";

        /// <summary>
        /// Service Ben.
        /// </summary>
        public const string WidgetServiceBenKey = "WidgetServiceBenKey";

        /// <summary>
        /// Service Ban
        /// </summary>
        public const string WidgetServiceBanKey = "WidgetServiceBanKey";
        
        /// <summary>
        /// Username is kept in plain Preferences. PasswordKey names both the SecureStorage entry
        /// and any Preferences entry the Password getter moves over.
        /// </summary>
        private const string UsernameKey = "UsernameKey";
        private const string PasswordKey = "PasswordKey";

        public const string FirebaseTokenKey = "FirebaseTokenKey";
        public const string LastFirebaseTokenUpdateKey = "LastFirebaseTokenUpdateKey";
        public const string PushNotificationsEnabledKey = "PushNotificationsEnabledKey";
        
        public const string NightModeKey = "NightModeKey";

        public static string Username
        {
            get => Preferences.Get(UsernameKey, string.Empty);
            set => Preferences.Set(UsernameKey, value);
        }

        public static string Password
        {
            get
            {
                // GetResult blocks the calling thread until SecureStorage answers; null means no
                // secure password is stored.
                var password = SecureStorage.GetAsync(PasswordKey).GetAwaiter().GetResult();
                // A password found only in Preferences is copied into SecureStorage and then
                // removed from Preferences, so this move happens once. If the secure write throws,
                // the removal is skipped and the Preferences value stays in place.
                if (password == null && Preferences.ContainsKey(PasswordKey))
                {
                    password = Preferences.Get(PasswordKey, string.Empty);
                    SecureStorage.SetAsync(PasswordKey, password).GetAwaiter().GetResult();
                    Preferences.Remove(PasswordKey);
                }
                // An absent password reads as an empty string, never null.
                return password ?? string.Empty;
            }
            set
            {
                // Assigning null deletes the secure entry instead of storing an empty value.
                if (value == null)
                {
                    SecureStorage.Remove(PasswordKey);
                }
                else
                {
                    SecureStorage.SetAsync(PasswordKey, value).GetAwaiter().GetResult();
                }
                // Runs after either branch, so no Preferences copy outlives a set. Without it,
                // after assigning null the getter could bring an old Preferences copy back.
                Preferences.Remove(PasswordKey);
            }
        }
        public static string SelectedEnvironment
        {
            get => Preferences.Get(SelectedEnvironmentKey, string.Empty);
            set => Preferences.Set(SelectedEnvironmentKey, value);
        }

        public static bool AgreeToTerms
        {
            get => Preferences.Get(AgreeToTermsKey, false);
            set => Preferences.Set(AgreeToTermsKey, value);
        }

        /// <summary>
        /// Defaults to true, so an unwritten key reads as a first login until it is set to false.
        /// </summary>
        public static bool FirstLogin
        {
            get => Preferences.Get(FirstLoginKey, true);
            set => Preferences.Set(FirstLoginKey, value);
        }

        public static bool AutoLogin
        {
            get => Preferences.Get(AutoLoginKey, false);
            set => Preferences.Set(AutoLoginKey, value);
        }

        public static bool NetworkAutologin
        {
            get => Preferences.Get(NetworkAutologinKey, false);
            set => Preferences.Set(NetworkAutologinKey, value);
        }
        public static string FingerprintAssistedLogin
        {
            get => Preferences.Get(FingerprintAssistedLoginKey, FingerprintUndefined);
            set => Preferences.Set(FingerprintAssistedLoginKey, value);
        }

        public static bool SmsRequiredStatus
        {
            // Also defaults to true, unlike most flags here.
            get => Preferences.Get(SmsRequiredStatusKey, true);
            set => Preferences.Set(SmsRequiredStatusKey, value);
        }

        public static bool NetworkQualityCampaignOpened
        {
            get => Preferences.Get(NetworkQualityCampaignOpenedKey, false);
            set => Preferences.Set(NetworkQualityCampaignOpenedKey, value);
        }

        public static string FirebaseToken
        {
            // Null, not empty, when no token has been stored.
            get => Preferences.Get(FirebaseTokenKey, (string)null);
            set => Preferences.Set(FirebaseTokenKey, value);
        }

        public static DateTime LastFirebaseTokenUpdate
        {
            // The default is computed on each read from the current local time, so an unset value
            // always looks exactly one year old.
            get => Preferences.Get(LastFirebaseTokenUpdateKey, DateTime.Now.AddYears(-1));
            set => Preferences.Set(LastFirebaseTokenUpdateKey, value);
        }

        public static bool PushNotificationsEnabled
        {
            get => Preferences.Get(PushNotificationsEnabledKey, false);
            set => Preferences.Set(PushNotificationsEnabledKey, value);
        }

        public static NightMode NightMode
        {
            // Stored as its int value, with Auto as the default. An int with no matching member is
            // cast back without error.
            get => (NightMode)Preferences.Get(NightModeKey, (int)NightMode.Auto);
            set => Preferences.Set(NightModeKey, (int)value);
        }

        private const string WidgetVpnEndpointKey = "WidgetVpnEndpointKey";
        private const string WidgetVpnPortKey = "WidgetVpnPortKey";
        private const string LastBroadcastedVpnStateKey = "LastBroadcastedVpnStateKey";
        private const string A1VpnDataKey = "A1VpnDataKey";

        /// <summary>
        /// The VPN endpoint the VPN widgets connect to; empty until set.
        /// </summary>
        public static string WidgetVpnEndpoint
        {
            get => Preferences.Get(WidgetVpnEndpointKey, string.Empty);
            set => Preferences.Set(WidgetVpnEndpointKey, value);
        }

        /// <summary>
        /// The port of the VPN endpoint; empty until set.
        /// </summary>
        public static string WidgetVpnPort
        {
            get => Preferences.Get(WidgetVpnPortKey, string.Empty);
            set => Preferences.Set(WidgetVpnPortKey, value);
        }

        /// <summary>
        /// The tunnel state last broadcast to the VPN widgets (true when up).
        /// </summary>
        public static bool LastBroadcastedVpnState
        {
            get => Preferences.Get(LastBroadcastedVpnStateKey, false);
            set => Preferences.Set(LastBroadcastedVpnStateKey, value);
        }

        /// <summary>
        /// The app's VPN data sent with a VPN toggle request, stored as JSON; empty until set.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> A1VpnData
        {
            // Deserializes on every get and returns a new dictionary each time, so edits to it are
            // kept only after assigning it back. An unset key reads as "{}", which gives an empty
            // dictionary. Assigning null stores "null", and later reads return null.
            get => Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, string>>(Preferences.Get(A1VpnDataKey, "{}"));
            set => Preferences.Set(A1VpnDataKey, Newtonsoft.Json.JsonConvert.SerializeObject(value));
        }
    }
}
