/*
 * Declares reading a direct bill payment and unsubscribing from direct bills, both keyed by a
 * string id.
 */
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model.Bills;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IDirectBillPayment
    {
        Task<DirectBillPaymentModel> GetBill(string id);
        Task UnsubscribeFromDirectBills(string id);
    }
}
