/*
 * Declares reads of a Tnps poll, one regular and one anonymous, sharing request and response
 * types.
 */
using Bravinor.A1.SelfCare.Model.Polls;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IPolls
    {
        Task<TnpsResponseModel> GetTnpsPoll(TnpsRequest request);
        Task<TnpsResponseModel> GetTnpsPollAnonymous(TnpsRequest request);
    }
}
