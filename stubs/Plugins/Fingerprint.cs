// Stand-in for Plugin.Fingerprint (not served here): written from this project's callers.
using System;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace Plugin.Fingerprint
{
    /// <summary>
    /// The phone's fingerprint sensor.
    /// </summary>
    public static class CrossFingerprint
    {
        /// <summary>
        /// The sensor of the stand-in phone.
        /// </summary>
        public static IFingerprint Current { get; } = new StandInFingerprint();
    }

    /// <summary>
    /// The stand-in phone's sensor. Two settings of the phone decide what it answers, read at each
    /// call: SELFCARE_FINGERPRINT ("enrolled", "none" or "nosensor"; unset: none enrolled) and
    /// SELFCARE_FINGERPRINT_SCAN, the result of the next scan ("pass", "fail", "cancel" or
    /// "fallback"; unset: pass).
    /// </summary>
    internal sealed class StandInFingerprint : IFingerprint
    {
        public Task<FingerprintAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false)
        {
            return Task.FromResult(GetAvailability());
        }

        public Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default)
        {
            FingerprintAuthenticationResultStatus status;
            if (cancellationToken.IsCancellationRequested)
            {
                status = FingerprintAuthenticationResultStatus.Canceled;
            }
            else if (GetAvailability() != FingerprintAvailability.Available)
            {
                status = FingerprintAuthenticationResultStatus.NotAvailable;
            }
            else
            {
                switch (Setting("SELFCARE_FINGERPRINT_SCAN"))
                {
                    case "":
                    case "pass":
                        status = FingerprintAuthenticationResultStatus.Succeeded;
                        break;
                    case "fail":
                        status = FingerprintAuthenticationResultStatus.Failed;
                        break;
                    case "cancel":
                        status = FingerprintAuthenticationResultStatus.Canceled;
                        break;
                    case "fallback":
                        status = FingerprintAuthenticationResultStatus.FallbackRequested;
                        break;
                    default:
                        status = FingerprintAuthenticationResultStatus.UnknownError;
                        break;
                }
            }

            Console.WriteLine($"[phone] fingerprint \"{authRequestConfig.Reason}\": {status}");
            return Task.FromResult(new FingerprintAuthenticationResult { Status = status });
        }

        private static FingerprintAvailability GetAvailability()
        {
            switch (Setting("SELFCARE_FINGERPRINT"))
            {
                case "enrolled":
                    return FingerprintAvailability.Available;
                case "nosensor":
                    return FingerprintAvailability.NoSensor;
                default:
                    return FingerprintAvailability.NoFingerprint;
            }
        }

        private static string Setting(string name)
        {
            return (Environment.GetEnvironmentVariable(name) ?? string.Empty).Trim().ToLowerInvariant();
        }
    }
}

namespace Plugin.Fingerprint.Abstractions
{
    /// <summary>
    /// A fingerprint sensor.
    /// </summary>
    public interface IFingerprint
    {
        /// <summary>
        /// Whether fingerprint authentication can be used.
        /// </summary>
        Task<FingerprintAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false);

        /// <summary>
        /// Asks the user for a fingerprint.
        /// </summary>
        Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Whether fingerprint authentication can be used, or why not.
    /// </summary>
    public enum FingerprintAvailability
    {
        /// <summary>It can be used.</summary>
        Available,

        /// <summary>The device has no sensor.</summary>
        NoSensor,

        /// <summary>The operating system has no fingerprint API.</summary>
        NoApi,

        /// <summary>There is no implementation for the platform.</summary>
        NoImplementation,

        /// <summary>No fingerprint is enrolled.</summary>
        NoFingerprint,

        /// <summary>The app may not use the sensor.</summary>
        NoPermission,

        /// <summary>The user denied the use.</summary>
        Denied,

        /// <summary>Not known.</summary>
        Unknown
    }

    /// <summary>
    /// The outcome of a fingerprint request.
    /// </summary>
    public enum FingerprintAuthenticationResultStatus
    {
        /// <summary>Not known.</summary>
        Unknown,

        /// <summary>The fingerprint matched.</summary>
        Succeeded,

        /// <summary>The user chose the fallback (password).</summary>
        FallbackRequested,

        /// <summary>The fingerprint did not match.</summary>
        Failed,

        /// <summary>The user cancelled.</summary>
        Canceled,

        /// <summary>Too many failed attempts.</summary>
        TooManyAttempts,

        /// <summary>Fingerprint authentication cannot be used.</summary>
        NotAvailable,

        /// <summary>The user denied it.</summary>
        Denied,

        /// <summary>An error happened.</summary>
        UnknownError
    }

    /// <summary>
    /// The outcome of a fingerprint request.
    /// </summary>
    public class FingerprintAuthenticationResult
    {
        /// <summary>
        /// The outcome.
        /// </summary>
        public FingerprintAuthenticationResultStatus Status { get; set; }
    }

    /// <summary>
    /// What the fingerprint dialog shows.
    /// </summary>
    public class AuthenticationRequestConfiguration
    {
        /// <summary>
        /// A request with its title and reason.
        /// </summary>
        public AuthenticationRequestConfiguration(string title, string reason)
        {
            Title = title;
            Reason = reason;
        }

        /// <summary>
        /// The dialog's title.
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// Why the app asks.
        /// </summary>
        public string Reason { get; }

        /// <summary>
        /// The cancel button's text.
        /// </summary>
        public string CancelTitle { get; set; }

        /// <summary>
        /// The fallback button's text.
        /// </summary>
        public string FallbackTitle { get; set; }

        /// <summary>
        /// Whether the device PIN or pattern may be used instead.
        /// </summary>
        public bool AllowAlternativeAuthentication { get; set; }
    }
}
