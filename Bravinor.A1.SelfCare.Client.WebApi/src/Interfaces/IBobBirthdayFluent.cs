/*
 * Declares recording a birthday vote and reading the total vote count as a long.
 */
using Bravinor.A1.SelfCare.Model.Bob;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IBobBirthdayFluent
    {
		Task AddBobBirthdayVoteAsync(BobBirthdayVote request);

        Task<long> GetBobBirthdayVotesCount();
    }
}
