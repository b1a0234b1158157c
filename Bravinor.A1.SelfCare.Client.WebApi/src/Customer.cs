/*
 * Wraps the customer routes of the web API: addresses, email addresses, contact channels, full and
 * basic profiles, per-key settings, number-secrecy settings, billing orders and marketing data.
 * Every method has an attribute giving the HTTP verb and a route under Customer/, and its body
 * hands only the request object to the WebApiClient from the constructor. It then awaits the call
 * and returns the typed result. The class holds no state beyond that client and imposes no order
 * on calls.
 */
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.UserAccount;
using System.Collections.Generic;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.CustomerInformation;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Customer : ICustomer
    {
        /// <summary>
        /// The one client that every call goes through; the constructor sets it and no method here
        /// changes it.
        /// </summary>
        WebApiClient client;

        public Customer(WebApiClient client)
        {
            this.client = client;
        }

        [Get("Customer/addresses")]
        public async Task<AddressData> GetCustomerAddressesAsync(RequestBase request)
        {
            return await client.SendAsync<AddressData>(request);
        }

        [Get("Customer/IsPrepaid")]
        public async Task<bool> IsServicePrepaidAsync(RequestBaseService request)
        {
            return await client.SendAsync<bool>(request);
        }

        /// <summary>
        /// The route holds an {AddressType} placeholder, yet the method gives the client nothing
        /// but the AddressChangeRequest; the other templated routes below follow the same shape.
        /// </summary>
        [Put("Customer/addresses/{AddressType}")]
        public async Task<OrderResult> UpdateCustomerAddressesAsync(AddressChangeRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        [Get("Customer/emailaddresses")]
        public async Task<EmailAddressesData> GetEmailAddressesAsync(RequestBase request)
        {
            return await client.SendAsync<EmailAddressesData>(request);
        }

        [Put("Customer/emailaddresses/{AddressType}")]
        public async Task<OrderResult> UpdateEmailAddressesAsync(EmailChangeRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        [Get("Customer/contactchannels")]
        public async Task<ContactChannelsData> GetContactChannelsAsync(RequestBase request)
        {
            return await client.SendAsync<ContactChannelsData>(request);
        }

        [Put("Customer/contactchannels/{ContactChannel}")]
        public async Task<OrderResult> UpdateContactChannelsAsync(ContactChannelChangeRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        [Get("Customer/Profile")]
        public async Task<ProfileDataModel> GetCustomerProfileAsync(RequestBase request)
        {
            return await client.SendAsync<ProfileDataModel>(request);
        }

        [Get("Customer/Profile/basic")]
        public async Task<BasicProfileDataModel> GetBasicCustomerProfileAsync(RequestBase request)
        {
            return await client.SendAsync<BasicProfileDataModel>(request);
        }

        /// <summary>
        /// Returns the whole list the server sends for the UserSettingsRequest, where the next
        /// method asks for a single setting by {Key}.
        /// </summary>
        [Get("Customer/settings")]
        public async Task<List<UserSettings>> GetCustomerSettingsAsync(UserSettingsRequest request)
        {
            return await client.SendAsync<List<UserSettings>>(request);
        }

        [Get("Customer/settings/{Key}")]
        public async Task<UserSettings> GetCustomerSettingAsync(UserSettingRequest request)
        {
            return await client.SendAsync<UserSettings>(request);
        }

        /// <summary>
        /// The upsert uses its own request type and a {KeyName} placeholder, while the read and
        /// delete routes use {Key} with UserSettingRequest. The task carries no value, so the
        /// caller learns only of success or of an exception raised by the client.
        /// </summary>
        [Put("Customer/settings/{KeyName}")]
        public async Task AddOrUpdateCustomerSettingAsync(UserSettingUpsertRequest request)
        {
            await client.SendAsync(request);
        }

        [Delete("Customer/settings/{Key}")]
        public async Task DeleteCustomerSettingAsync(UserSettingRequest request)
        {
            await client.SendAsync(request);
        }

        /// <summary>
        /// Reads the number-secrecy settings; the method is asynchronous even though its name has
        /// no Async suffix, and the update below uses the same route under Put.
        /// </summary>
        [Get("Customer/NumberSecrecySettings")]
        public async Task<NumberSecrecySettingsData> GetPhonebookPostingSettings(RequestBase request)
        {
            return await client.SendAsync<NumberSecrecySettingsData>(request);
        }

        [Put("Customer/NumberSecrecySettings")]
        public async Task<OrderResult> UpdatePhonebookPostingSettings(NumberSecrecySettingsRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        [Get("Customer/BillingOrders")]
        public async Task<List<CustomerBillingOrder>> GetCustomerBillingOrdersAsync(RequestBase request)
        {
            return await client.SendAsync<List<CustomerBillingOrder>>(request);
        }

        [Get("Customer/MarketingData")]
        public async Task<MarketingData> GetMarketingDataAsync(MarketingDataRequest request)
        {
            return await client.SendAsync<MarketingData>(request);
        }
    }
}
