namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    using System.Threading.Tasks;

    using Bravinor.A1.SelfCare.Model;
    using Bravinor.A1.SelfCare.Model.Options;
    using Bravinor.A1.SelfCare.Model.Packages;

    /// <summary>
    /// The i xplore tv.
    /// </summary>
    public interface IXploreTv
    {
        /// <summary>
        /// The change package async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <param name="securityToken">
        /// The security token.
        /// </param>
        /// <param name="pin">
        /// The pin.
        /// </param>
        /// <returns>
        /// The task.
        /// </returns>
        Task<OrderResult> ChangePackageXploreTvAsync(ChangePackageRequest request, string securityToken, string pin);

        /// <summary>
        /// The save tv program sets async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <param name="securityToken">
        /// The security token.
        /// </param>
        /// <param name="pin">
        /// The pin.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task SaveTvProgramSetsXploreTvAsync(SaveOptionsRequest request, string securityToken, string pin);

        /// <summary>
        /// The activate xplore tv other options async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <param name="securityToken">
        /// The security token.
        /// </param>
        /// <param name="pin">
        /// The pin.
        /// </param>
        /// <returns>
        /// The task.
        /// </returns>
        Task<OrderResult> ActivateTvOtherOptionsAsync(
            ActivateOptionRequest request,
            string securityToken,
            string pin);

        /// <summary>
        /// Deactivate other tv options.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <param name="securityToken">
        /// The security token.
        /// </param>
        /// <param name="pin">
        /// The pin.
        /// </param>
        /// <returns>
        /// The task.
        /// </returns>
        Task<OrderResult> DeactivateTvOtherOptionsAsync(
            DeactivateOptionRequest request,
            string securityToken,
            string pin);
        
        /// <summary>
        /// Send email activation links.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task SendEmailActivationLinksXploreTvAsync(RequestBase request);
    }
}
