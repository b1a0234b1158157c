/*
 * Declares the asynchronous customer operations: profile reads, a prepaid check, per-user
 * settings, and read/update pairs for addresses, email addresses, contact channels and phonebook
 * posting, plus billing orders and marketing data. Most reads take a RequestBase, while each of
 * the four Update methods takes its own change request type and returns an OrderResult.
 */
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.CustomerInformation;
using Bravinor.A1.SelfCare.Model.UserAccount;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface ICustomer
    {
        Task<ProfileDataModel> GetCustomerProfileAsync(RequestBase request);
        Task<BasicProfileDataModel> GetBasicCustomerProfileAsync(RequestBase request);

        Task<bool> IsServicePrepaidAsync(RequestBaseService request);
        /// <summary>
        /// Settings come as a list read, a single read, an upsert and a delete, and the single read
        /// and the delete share the UserSettingRequest type.
        /// </summary>
        Task<List<UserSettings>> GetCustomerSettingsAsync(UserSettingsRequest request);
        Task<UserSettings> GetCustomerSettingAsync(UserSettingRequest request);
        Task AddOrUpdateCustomerSettingAsync(UserSettingUpsertRequest request);
        Task DeleteCustomerSettingAsync(UserSettingRequest request);

        Task<AddressData> GetCustomerAddressesAsync(RequestBase request);
        Task<OrderResult> UpdateCustomerAddressesAsync(AddressChangeRequest request);

        Task<EmailAddressesData> GetEmailAddressesAsync(RequestBase request);
        Task<OrderResult> UpdateEmailAddressesAsync(EmailChangeRequest request);

        Task<ContactChannelsData> GetContactChannelsAsync(RequestBase request);
        Task<OrderResult> UpdateContactChannelsAsync(ContactChannelChangeRequest request);
        Task<NumberSecrecySettingsData> GetPhonebookPostingSettings(RequestBase request);
        Task<OrderResult> UpdatePhonebookPostingSettings(NumberSecrecySettingsRequest request);

        Task<List<CustomerBillingOrder>> GetCustomerBillingOrdersAsync(RequestBase request);
        Task<MarketingData> GetMarketingDataAsync(MarketingDataRequest request);
    }
}
