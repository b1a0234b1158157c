namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    using System.Threading.Tasks;

    using Bravinor.A1.SelfCare.Model.Tribes;

    /// <summary>
    /// The i tribes.
    /// </summary>
    public interface ITribes
    {
        /// <summary>
        /// The is user eligible async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<IsUserEligibleResponse> IsUserEligibleAsync(IsUserEligibleRequest request);
    }
}
