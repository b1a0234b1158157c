/*
 * An order result that adds a RedirectUrl to OrderResultModel.
 */
namespace Bravinor.A1.SelfCare.Model.PaymentOrders
{
    public class PaymentOrderResponse : OrderResultModel
    {
        public string RedirectUrl { get; set; }
    }
}
