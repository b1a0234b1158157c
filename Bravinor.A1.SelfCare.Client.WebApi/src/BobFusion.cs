/*
 * Answers two questions about one BobFusionRequest through the shared WebApiClient. Whether the
 * customer exists comes back as a bare bool; whether the request is fusion-eligible comes back as
 * a BobFusionResponse. Both are GET calls that pass the request unchanged.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Bob;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi;

public class BobFusion : IBobFusion
{
    private readonly WebApiClient client;

    public BobFusion(WebApiClient client)
    {
        this.client = client;
    }

    [Get("BobFusion/CustomerExist")]
    public async Task<bool> CheckCustomerExistenceAsync(BobFusionRequest request)
    {
        var response = await client.SendAsync<bool>(request);
        return response;
    }

    [Get("BobFusion/IsFusionEligible")]
    public async Task<BobFusionResponse> IsFusionEligibleAsync(BobFusionRequest request)
    {
        var response = await client.SendAsync<BobFusionResponse>(request);
        return response;
    }
}
