/*
 * Carries a request to pay one bill by its BillId, along with the UseWebViewCallback flag and a
 * BackUrl, and lists the string codes for errors tied to such an order.
 */
namespace Bravinor.A1.SelfCare.Model.PaymentOrders
{
    public class BillPaymentOrderRequest : RequestBase
    {
        public const string BillNotFound = "BillNotFound";
        public const string NotEmptyError = "notempty_error";
        public const string OrderValidationError = "OrderValidationError";
        public const string OrderDuplicated = "OrderDuplicatedError";
        public const string OrderInProgress = "OrderInProgress";


        /// <summary>
        /// Gets or sets the bill id.
        /// </summary>
        /// <value>The bill id.</value>
        public string BillId { get; set; }

        public bool UseWebViewCallback { get; set; }

        public string BackUrl { get; set; }
        /// <summary>
        /// Logs BillId and the callback flag after the base request text, but leaves BackUrl out.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}, BillId: {BillId}, UseWebViewCallBack: {UseWebViewCallback}.";
        }
    }
}
