/*
 * Declares async creation and validation of payment orders for bills and top-ups, with anonymous
 * variants for top-ups. The create members return a PaymentOrderResponse, while the validate
 * members return a bare Task, so their outcome is only completion or a fault.
 */
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.PaymentOrders;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IPaymentOrders
    {
        #region CreateBillPaymentOrderAsync

        Task<Model.PaymentOrders.PaymentOrderResponse> CreateBillPaymentOrderAsync(Model.PaymentOrders.BillPaymentOrderRequest request);

        #endregion

        #region CreateTopUpsOrderAsync

        Task<Model.PaymentOrders.PaymentOrderResponse> CreateTopUpsOrderAsync(Model.PaymentOrders.TopUpPaymentOrderRequest request);

        #endregion

        #region CreateTopUpsOrderAnonymousAsync

        /// <summary>
        /// Anonymous and regular top-up creation share TopUpPaymentOrderRequest, so only the method
        /// chosen separates them.
        /// </summary>
        Task<Model.PaymentOrders.PaymentOrderResponse> CreateTopUpsOrderAnonymousAsync(Model.PaymentOrders.TopUpPaymentOrderRequest request);

        #endregion

        #region CreateTopUpsOrderValidateAsync

        Task CreateTopUpOrderValidateAsync(Model.PaymentOrders.TopUpPaymentOrderRequest request);

        #endregion

        #region CreateTopUpsOrderValidateAnonymousAsync

        Task CreateTopUpOrderValidateAnonymousAsync(Model.PaymentOrders.TopUpPaymentOrderRequest request);

        #endregion
    }
}
