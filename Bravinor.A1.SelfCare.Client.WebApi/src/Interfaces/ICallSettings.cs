/*
 * Declares reading and changing call settings. Reads return the interface type IPhoneSettings, so
 * callers see only that contract, not concrete types. Both change calls take
 * ChangePhoneSettingRequest and return an OrderResult, while reading a single other setting takes
 * a CallSettingsOtherRequest.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.CallSettings;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface ICallSettings
    {
        Task<List<IPhoneSettings>> GetCallForwardings(RequestBase request);
        Task<OrderResult> ChangeCallForwarding(ChangePhoneSettingRequest request);

        Task<List<IPhoneSettings>> GetOthersAsync(RequestBase request);
        Task<IPhoneSettings> GetOtherAsync(CallSettingsOtherRequest request);
        Task<OrderResult> ChangeOtherAsync(ChangePhoneSettingRequest request);

        /// <summary>
        /// Hidden-number settings can only be read here; no matching change call is declared.
        /// </summary>
        Task<List<IPhoneSettings>> GetHiddenMsisdn(RequestBase request);
    }
}
