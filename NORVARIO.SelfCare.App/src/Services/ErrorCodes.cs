/*
 * Error code strings whose values equal their own member names through nameof, e.g. TechnicalError
 * holds "TechnicalError".
 */
namespace NORVARIO.SelfCare.App.Services
{
    public static class ErrorCodes
    {
        public const string TechnicalError = nameof(TechnicalError);
        public const string InternetConnectionUnavailable = nameof(InternetConnectionUnavailable);
        /// <summary>
        /// From here the fields are static, not const, so they cannot be switch case labels.
        /// </summary>
        public static string InvalidCredentials = nameof(InvalidCredentials);
        public static string OptionActivationError = nameof(OptionActivationError);
        public static string GetOptionDetailsError = nameof(GetOptionDetailsError);
        public static string SystemUpgradeInProgress = nameof(SystemUpgradeInProgress);
    }
}
