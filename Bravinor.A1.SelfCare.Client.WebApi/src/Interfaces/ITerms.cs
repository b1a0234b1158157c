/*
 * Declares async read and save of a contract term notification. The save takes the
 * TermNotification model itself, the same type the read returns.
 */
using Bravinor.A1.SelfCare.Model.Bob;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface ITerms
    {
        #region GetContractTermNotificationByCustomerTaxNumberAsync
        Task<TermNotification> GetContractTermNotificationByCustomerTaxNumber(GetTermNotificationByCustomerTaxNumberRequest request);
        #endregion

        #region SaveContractTermNotificationAsync

        Task SaveContractTermNotification(TermNotification request);

        #endregion
    }
}
