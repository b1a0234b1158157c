/*
 * Declares hosted cloud service calls grouped by region: domains and web hostings, mailboxes,
 * email aliases, and a safety option set. Every read takes a RequestBase and returns a data model.
 * Every change takes its own request type and returns a bare Task, so failures can surface only as
 * faults.
 */
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Cloud;
using Bravinor.A1.SelfCare.Model.Options;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface ICloud
    {
        #region CloudDomains
        Task<CloudDomainsData> GetDomainsAsync(RequestBase request);
        Task<CloudWebHostingsData> GetWebHostingsAsync(RequestBase request);
        #endregion

        #region CloudMailboxes
        Task<CloudEmailInboxData> GetMailboxesAsync(RequestBase request);
        Task CreateMailboxAsync(CloudUserData request);
        /// <summary>
        /// Mailbox address validation returns a CheckEmailAddressData result, while alias
        /// validation below returns a bare Task.
        /// </summary>
        Task<CheckEmailAddressData> ValidateEmailAddressAsync(CheckEmailAddressRequest request);
        Task ChangeMailboxPasswordAsync(CloudChangePasswordRequest request);
        Task ChangeMailboxSizeAsync(CloudChangeQuotaRequest request);
        Task DeleteMailboxAsync(CloudDeleteMailboxRequest request);
        #endregion

        #region CloudAliases
        Task<CloudEmailAliasesData> GetEmailAliasesAsync(RequestBase request);
        Task CreateEmailAliasAsync(CloudEmailAliasRequest request);
        Task ValidateEmailAliasAsync(CloudEmailAliasRequest request);
        Task ChangeMailboxAliasAsync(CloudChangeEmailAliasRequest request);
        Task DeleteAliasAsync(CloudDeleteAliasRequest request);
        #endregion

        #region Saturnus
        /// <summary>
        /// The reads here return generic OptionModel items, and the three write calls share one
        /// CloudSiSafeRequest type.
        /// </summary>
        Task<List<OptionModel>> GetSiSafeOptionsAsync(RequestBase request);
        Task TurnOnSiSafeOptionsAsync(CloudSiSafeRequest request);
        Task ChangeSiSafeOptionsAsync(CloudSiSafeRequest request);
        Task TurnOffSiSafeOptionsAsync(CloudSiSafeRequest request);
        #endregion
    }
}
