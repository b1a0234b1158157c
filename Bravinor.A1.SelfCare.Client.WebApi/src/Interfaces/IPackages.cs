/*
 * Declares async reads and changes for tariff packages: postpaid plans in V1 and V2 forms, fixed
 * plans, prepaid tariffs, migration fees, portal change requests and plan group configuration.
 * Changes return an OrderResult, like the option members in IOptions, while the reads return the
 * package models directly.
 */
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Packages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IPackages
    {
        #region GetPostpaidPlansAsync

        /// <summary>
        /// The V1 and V2 list reads share request and return types, as do the single-plan V1 and V2
        /// reads below.
        /// </summary>
        Task<List<PackagePostpaidModel>> GetPostpaidPlansAsync(Model.RequestBase request);

        #endregion

        #region GetPostpaidPlansV2Async

        Task<List<PackagePostpaidModel>> GetPostpaidPlansV2Async(Model.RequestBase request);

        #endregion

        #region GetPostpaidPlanAsync

        /// <summary>
        /// Fetches one plan selected by a GetPackageRequest; GetFixedPlanAsync takes the same
        /// request type.
        /// </summary>
        Task<PackagePostpaidModel> GetPostpaidPlanAsync(Model.Packages.GetPackageRequest request);

        #endregion

        #region GetPostpaidPlanV2Async

        Task<PackagePostpaidModel> GetPostpaidPlanV2Async(Model.Packages.GetPackageRequest request);

        #endregion

        #region ChangePackage

        Task<Model.OrderResult> ChangePackage(Model.Packages.ChangePackageRequest request);

        #endregion

        #region GetFixedPlansAsync

        /// <summary>
        /// Fixed plans use PackagePostpaidLineUsernameModel, a type separate from
        /// PackagePostpaidModel.
        /// </summary>
        Task<List<PackagePostpaidLineUsernameModel>> GetFixedPlansAsync(Model.RequestBase request);

        #endregion

        #region GetFixedPlanAsync

        Task<PackagePostpaidLineUsernameModel> GetFixedPlanAsync(Model.Packages.GetPackageRequest request);

        #endregion

        #region GetPrepaidTariffsAsync

        /// <summary>
        /// Prepaid reads take a PrepaidRequestBase instead of the RequestBase used by the postpaid
        /// reads.
        /// </summary>
        Task<List<PackagePrepaidModel>> GetPrepaidTariffsAsync(Model.PrepaidRequestBase request);

        #endregion

        #region ChangePrepaidPackageAsync

        Task<Model.OrderResult> ChangePrepaidPackageAsync(Model.Packages.ChangePrepaidPackageRequest request);

        #endregion

        #region GetPostpaidPlanMigrationFeeAsync

        Task<PackageMigrationFee> GetPostpaidPlanMigrationFeeAsync(PackageMigrationFeeRequest request);

        #endregion

        #region GetPortalChangeRequestAsync

        Task<PortalChangeRequestModel> GetPortalChangeRequestAsync(PortalChangeRequest request);

        #endregion

        #region GetPostpaidPlansConfigurationAsync

        /// <summary>
        /// Takes no request, so no argument can vary the configuration list this returns.
        /// </summary>
        Task<List<PackageGroupConfiguration>> GetPostpaidPlansConfigurationAsync();

        #endregion

        #region CheckPortalChangePinAsync

        /// <summary>
        /// Returns the same PortalChangeRequestModel as GetPortalChangeRequestAsync, so one code
        /// path can handle both results.
        /// </summary>
        Task<PortalChangeRequestModel> CheckPortalChangePinAsync(PortalChangePinRequest request);

        #endregion
    }
}
