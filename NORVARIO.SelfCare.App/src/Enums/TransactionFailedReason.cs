/*
 * String constants naming why a transaction failed; callers compare against these exact values.
 */
namespace NORVARIO.SelfCare.App.Enums
{
    public class TransactionFailedReason
    {
        public const string Denied = "Denied";

        public const string Technical = "Techincal";

        public const string Unknown = "Unknown";
    }
}
