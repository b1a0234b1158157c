/*
 * Declares two checks on a BobFusionRequest: whether a customer exists, and fusion eligibility.
 */
using Bravinor.A1.SelfCare.Model.Bob;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IBobFusion
    {
		Task<bool> CheckCustomerExistenceAsync(BobFusionRequest request);

		Task<BobFusionResponse> IsFusionEligibleAsync(BobFusionRequest request);
    }
}
