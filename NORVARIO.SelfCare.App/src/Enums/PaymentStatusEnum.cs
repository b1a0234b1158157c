/*
 * Payment statuses held as lowercase string constants rather than enum members: awaiting
 * confirmation, processed, aborted or failed.
 */
namespace NORVARIO.SelfCare.App.Enums
{
    public static class PaymentStatusEnum
    {
        public const string AwaitingConfirmation = "awaitingconfirmation";
        public const string Processed = "processed";
        public const string Aborted = "aborted";
        public const string Failed = "failed";
    }
}
