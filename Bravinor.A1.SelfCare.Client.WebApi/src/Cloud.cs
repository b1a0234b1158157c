/*
 * Client for domain, web hosting, mailbox, e-mail alias and SiSafe option calls. Resources are
 * addressed by path, and the verb picks the action: GET lists, POST creates, validates or turns
 * on, PUT changes and DELETE removes. Route placeholders such as {Email}, {Alias} or
 * {SiSafeOptionId} name the item. The getters take a RequestBase and return typed data. Every
 * write call except email address validation uses the non-generic SendAsync and returns no value.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Cloud;
using Bravinor.A1.SelfCare.Model.Options;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Cloud : ICloud
    {
        private readonly WebApiClient client;

        public Cloud(WebApiClient webApiClient)
        {
            client = webApiClient;
        }

        [Get("Domains")]
        public async Task<CloudDomainsData> GetDomainsAsync(RequestBase request)
        {
            return await client.SendAsync<CloudDomainsData>(request);
        }

        [Get("WebHostings")]
        public async Task<CloudWebHostingsData> GetWebHostingsAsync(RequestBase request)
        {
            return await client.SendAsync<CloudWebHostingsData>(request);
        }

        [Get("Mailboxes")]
        public async Task<CloudEmailInboxData> GetMailboxesAsync(RequestBase request)
        {
            return await client.SendAsync<CloudEmailInboxData>(request);
        }

        [Post("Mailboxes")]
        public async Task CreateMailboxAsync(CloudUserData request)
        {
            await client.SendAsync(request);
        }

        /// <summary>
        /// This is the only POST in the class that returns typed data (CheckEmailAddressData);
        /// alias validation below returns none.
        /// </summary>
        [Post("Mailboxes/Validate")]
        public async Task<CheckEmailAddressData> ValidateEmailAddressAsync(CheckEmailAddressRequest request)
        {
            return await client.SendAsync<CheckEmailAddressData>(request);
        }

        /// <summary>
        /// The {Email} segment picks the mailbox; the password and size changes share that prefix
        /// and differ only in the final segment and the request type.
        /// </summary>
        [Put("Mailboxes/{Email}/Password")]
        public async Task ChangeMailboxPasswordAsync(CloudChangePasswordRequest request)
        {
            await client.SendAsync(request);
        }

        [Put("Mailboxes/{Email}/Size")]
        public async Task ChangeMailboxSizeAsync(CloudChangeQuotaRequest request)
        {
            await client.SendAsync(request);
        }
       
        [Delete("Mailboxes/{Email}")]
        public async Task DeleteMailboxAsync(CloudDeleteMailboxRequest request)
        {
            await client.SendAsync(request);
        }

        [Get("EmailAliases")]
        public async Task<CloudEmailAliasesData> GetEmailAliasesAsync(RequestBase request)
        {
            return await client.SendAsync<CloudEmailAliasesData>(request);
        }

        [Post("EmailAliases")]
        public async Task CreateEmailAliasAsync(CloudEmailAliasRequest request)
        {
            await client.SendAsync(request);
        }

        /// <summary>
        /// Posts the same CloudEmailAliasRequest as CreateEmailAliasAsync, but to the Validate
        /// sub-path, and returns no result.
        /// </summary>
        [Post("EmailAliases/Validate")]
        public async Task ValidateEmailAliasAsync(CloudEmailAliasRequest request)
        {
            await client.SendAsync(request);
        }

        /// <summary>
        /// The {Alias} segment names the alias to change; DeleteAliasAsync uses the same path with
        /// DELETE.
        /// </summary>
        [Put("EmailAliases/{Alias}")]
        public async Task ChangeMailboxAliasAsync(CloudChangeEmailAliasRequest request)
        {
            await client.SendAsync(request);
        }

        [Delete("EmailAliases/{Alias}")]
        public async Task DeleteAliasAsync(CloudDeleteAliasRequest request)
        {
            await client.SendAsync(request);
        }

        [Get("SiSafeOptions")]
        public async Task<List<OptionModel>> GetSiSafeOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// All three SiSafe write calls send the same CloudSiSafeRequest to the same path; only
        /// POST, PUT or DELETE distinguishes turning an option on, changing it or turning it off.
        /// </summary>
        [Post("SiSafeOptions/{SiSafeOptionId}")]
        public async Task TurnOnSiSafeOptionsAsync(CloudSiSafeRequest request)
        {
            await client.SendAsync(request);
        }

        [Put("SiSafeOptions/{SiSafeOptionId}")]
        public async Task ChangeSiSafeOptionsAsync(CloudSiSafeRequest request)
        {
            await client.SendAsync(request);
        }
    
        [Delete("SiSafeOptions/{SiSafeOptionId}")]
        public async Task TurnOffSiSafeOptionsAsync(CloudSiSafeRequest request)
        {
            await client.SendAsync(request);
        }
    }
}
