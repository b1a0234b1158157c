/*
 * Declares async roaming lookups: countries, operators for an OperatorRequest, and prices for a
 * RoamingPriceRequest.
 */
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Roaming;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IRoaming
    {
        #region GetRoamingCountries

        /// <summary>
        /// Takes no request, so no caller argument can vary the country list.
        /// </summary>
        Task<List<Country>> GetRoamingCountriesAsync();

        #endregion

        #region GetRoamingOperators

        Task<List<Operator>> GetRoamingOperatorsAsync(OperatorRequest request);

        #endregion

        #region GetRoamingPrices

        Task<List<RoamingPrice>> GetRoamingPricesAsync(RoamingPriceRequest request);

        #endregion
    }
}
