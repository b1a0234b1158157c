/*
 * Wraps the package and tariff endpoints of the self-care Web API as typed async methods. Each
 * method carries an HTTP verb attribute with a relative route and hands its request object to the
 * WebApiClient given at construction, returning whatever that client produces as the declared
 * result type. The class keeps no state beyond that client reference, so its methods impose no
 * call order on one another.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Packages;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Packages : IPackages
    {
        /// <summary>
        /// Shared by every method and never reassigned after the constructor. There is no null
        /// check, so a null client fails only on the first call, with a NullReferenceException.
        /// </summary>
        private WebApiClient client;
        public Packages(WebApiClient client)
        {
            this.client = client;
        }
        [Get("PostpaidPlans")]
        public async Task<List<PackagePostpaidModel>> GetPostpaidPlansAsync(RequestBase request)
        {
            return await client.SendAsync<List<PackagePostpaidModel>>(request);
        }
        /// <summary>
        /// Same route and result type as GetPostpaidPlansAsync. The only difference is the
        /// api-version=2.0 query string fixed into the route, so a caller picks the version by
        /// choosing the method, not by changing the request.
        /// </summary>
        [Get("PostpaidPlans?api-version=2.0")]
        public async Task<List<PackagePostpaidModel>> GetPostpaidPlansV2Async(RequestBase request)
        {
            return await client.SendAsync<List<PackagePostpaidModel>>(request);
        }
        /// <summary>
        /// The {Id} placeholder in the route has no method parameter of its own.
        /// ChangePackageRequest is the only per-call input.
        /// </summary>
        [Put("PostpaidPlans/{Id}")]
        public async Task<OrderResult> ChangePackage(ChangePackageRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }
        [Get("PostpaidPlans/{Id}/Impact")]
        public Task<PackageMigrationFee> GetPostpaidPlanMigrationFeeAsync(PackageMigrationFeeRequest request)
        {
            // Returns the client's task directly instead of awaiting it. Callers get the same
            // result, but an exception thrown synchronously by SendAsync surfaces at the call
            // itself rather than inside the returned task.
            return client.SendAsync<PackageMigrationFee>(request);
        }
        [Get("PostpaidPlans/{Id}/PortalChangeRequest")]
        public Task<PortalChangeRequestModel> GetPortalChangeRequestAsync(PortalChangeRequest request)
        {
            return client.SendAsync<PortalChangeRequestModel>(request);
        }
        /// <summary>
        /// Marked Anonymous, unlike the other plan endpoints in this class; what that changes about
        /// the call is decided by WebApiClient.
        /// </summary>
        [Get("PostpaidPlans/CheckPortalChangePin")]
        [Anonymous]
        public Task<PortalChangeRequestModel> CheckPortalChangePinAsync(PortalChangePinRequest request)
        {
            return client.SendAsync<PortalChangeRequestModel>(request);
        }
        [Get("FixedPostpaidPlans")]
        public Task<List<PackagePostpaidLineUsernameModel>> GetFixedPlansAsync(RequestBase request)
        {
            return client.SendAsync<List<PackagePostpaidLineUsernameModel>>(request);
        }
        [Get("PrepaidTariffs")]
        public Task<List<PackagePrepaidModel>> GetPrepaidTariffsAsync(PrepaidRequestBase request)
        {
            return client.SendAsync<List<PackagePrepaidModel>>(request);
        }
        [Put("PrepaidTariffs/{Id}")]
        public async Task<OrderResult> ChangePrepaidPackageAsync(ChangePrepaidPackageRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }
        [Get("PostpaidPlans/{Id}")]
        public async Task<PackagePostpaidModel> GetPostpaidPlanAsync(GetPackageRequest request)
        {
            return await client.SendAsync<PackagePostpaidModel>(request);
        }
        [Get("PostpaidPlans/{Id}?api-version=2.0")]
        public async Task<PackagePostpaidModel> GetPostpaidPlanV2Async(GetPackageRequest request)
        {
            return await client.SendAsync<PackagePostpaidModel>(request);
        }
        [Get("FixedPostpaidPlans/{Id}")]
        public async Task<PackagePostpaidLineUsernameModel> GetFixedPlanAsync(GetPackageRequest request)
        {
            return await client.SendAsync<PackagePostpaidLineUsernameModel>(request);
        }
        [Get("App/PostpaidPlansConfiguration")]
        public async Task<List<PackageGroupConfiguration>> GetPostpaidPlansConfigurationAsync()
        {
            // Takes no request object. Instead it passes its own method name as a string together
            // with true, and it is the only call in this class that uses that SendAsync overload.
            return await client.SendAsync<List<PackageGroupConfiguration>>(nameof(GetPostpaidPlansConfigurationAsync), true);
        }
    }
}
