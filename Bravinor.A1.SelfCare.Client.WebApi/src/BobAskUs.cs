/*
 * Sends an AskUsRequest by POST to BobAskUs/AskUs through the shared WebApiClient and returns only
 * a completion task, since nothing is read back from the call.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.App;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi;

public class BobAskUs : IBobAskUs
{
    private readonly WebApiClient _client;

    public BobAskUs(WebApiClient client)
    {
        _client = client;
    }

    [Bravinor.A1.SelfCare.Client.Attributes.Post("BobAskUs/AskUs")]
    public async Task AskUsAsync(AskUsRequest request)
    {
        await _client.SendAsync(request);
    }
}
