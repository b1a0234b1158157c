/*
 * Reads and changes phone call settings. The three list getters fetch List<PhoneSettingsBaseModel>
 * and re-wrap it as List<IPhoneSettings>, passing a name string and ignoreVersion: true. The
 * single-item getter also sets ignoreVersion. The two change methods post a
 * ChangePhoneSettingRequest with default options and return an OrderResult.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.CallSettings;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class CallSettings : ICallSettings
    {
        private readonly WebApiClient client;

        public CallSettings(WebApiClient webApiClient)
        {
            client = webApiClient;
        }

        [Get("CallSettings/CallForwardings")]
        public async Task<List<IPhoneSettings>> GetCallForwardings(RequestBase request) => (await client.SendAsync<List<PhoneSettingsBaseModel>>(request, "GetCallForwardings", ignoreVersion: true)).ToList<IPhoneSettings>();

        [Post("CallSettings/CallForwardings/{Id}")]
        public async Task<OrderResult> ChangeCallForwarding(ChangePhoneSettingRequest request) => await client.SendAsync<OrderResult>(request);

        [Get("CallSettings/Other")]
        public async Task<List<IPhoneSettings>> GetOthersAsync(RequestBase request) => (await client.SendAsync<List<PhoneSettingsBaseModel>>(request, "GetOthersAsync", ignoreVersion: true)).ToList<IPhoneSettings>();

        [Get("CallSettings/Other/{Id}")]
        public async Task<IPhoneSettings> GetOtherAsync(CallSettingsOtherRequest request) => await client.SendAsync<PhoneSettingsBaseModel>(request, ignoreVersion: true);

        [Post("CallSettings/Other/{Id}")]
        public async Task<OrderResult> ChangeOtherAsync(ChangePhoneSettingRequest request) => await client.SendAsync<OrderResult>(request);

        [Get("CallSettings/HiddenMsisdn")]
        public async Task<List<IPhoneSettings>> GetHiddenMsisdn(RequestBase request) => (await client.SendAsync<List<PhoneSettingsBaseModel>>(request, "GetHiddenMsisdn", ignoreVersion: true)).ToList<IPhoneSettings>();
    }
}
