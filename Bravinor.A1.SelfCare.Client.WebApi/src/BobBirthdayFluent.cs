/*
 * Records a birthday vote and reads the running vote total, both through the shared WebApiClient.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Bob;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi;

public class BobBirthdayFluent : IBobBirthdayFluent
{
    private readonly WebApiClient _client;

    public BobBirthdayFluent(WebApiClient client)
    {
        _client = client;
    }

    [Post("BobBirthdayVotes")]
    public async Task AddBobBirthdayVoteAsync(BobBirthdayVote request)
    {
        // The call is typed as BobBirthdayVote, but its result is discarded, so the method only
        // signals completion.
        await _client.SendAsync<BobBirthdayVote>(request);
    }

    [Get("BobBirthdayVotes/Count")]
    public async Task<long> GetBobBirthdayVotesCount()
    {
        // No request object is sent; the count comes back as a plain long.
        return await _client.SendAsync<long>();
    }
}
