/*
 * Declares two lookup calls, one returning addresses for an AddressRequest and one returning
 * citizenships for a CitizenshipRequest.
 */
using Bravinor.A1.SelfCare.Model.Autocomplete;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IAutocomplete
    {
        Task<Addresses> AddressAsync(AddressRequest request);
        Task<CitizenshipsModel> CitizenshipAsync(CitizenshipRequest request);
    }
}
