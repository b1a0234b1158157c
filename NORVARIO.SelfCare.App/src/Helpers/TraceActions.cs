/*
 * Event names for trace records, such as page visits, successful web API calls and fingerprint
 * checks; each string equals its member name, and using the constants turns a misspelled name into
 * a compile error.
 */
namespace NORVARIO.SelfCare.App.Helpers
{
    public static class TraceActions
    {
        public const string PageAction = "PageAction";
        public const string DialogDetails = "DialogDetails";
        public const string DeviceInfo = "DeviceInfo";
        public const string PageVisit = "PageVisit";
        public const string WebApiCallSuccess = "WebApiCallSuccess";
        public const string InvalidateCache = "InvalidateCache";
        public const string DispatchEvents = "DispatchEvents";
        public const string MissingPlanConfiguration = "MissingPlanConfiguration";
        public const string FingerprintCheck = "FingerprintCheck";
        public const string FingerprintLogin = "FingerprintLogin";
    }
}
