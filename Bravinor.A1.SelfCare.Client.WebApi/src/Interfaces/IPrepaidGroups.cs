/*
 * Declares async reads and changes for a prepaid group: its owner and members, member barring and
 * top-up settings. The owner and member reads take a RequestBase, while member-level calls take
 * PrepaidGroupsBaseRequest or a dedicated change request.
 */
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.PrepaidGroups;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IPrepaidGroups
    {
        #region GetOwnerAsync

        Task<Owner> GetOwnerAsync(RequestBase request);

        #endregion

        #region GetMembersAsync

        Task<List<Member>> GetMembersAsync(RequestBase request);

        #endregion

        #region AddMemberAsync

        Task AddMembersAsync(AddMemberRequest request);

        #endregion

        #region DeleteMemberAsync

        Task DeleteMembersAsync(PrepaidGroupsBaseRequest request);

        #endregion

        #region ChangeMemberBarringAsync

        Task ChangeMemberBarringAsync(ChangeMemberBarringRequest request);

        #endregion

        #region GetTopUpSettingsAsync

        /// <summary>
        /// Top-up settings are read with PrepaidGroupsBaseRequest, the type DeleteMembersAsync also
        /// takes, and changed with ChangeTopUpSettingRequest.
        /// </summary>
        Task<TopUpSetting> GetTopUpSettingsAsync(PrepaidGroupsBaseRequest request);

        #endregion

        #region ChangeTopUpSetting
        Task ChangeTopUpSettingAsync(ChangeTopUpSettingRequest request);

        #endregion
    }
}
