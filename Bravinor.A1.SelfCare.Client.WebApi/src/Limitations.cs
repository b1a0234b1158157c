/*
 * Exposes the Limitations part of the web API through ILimitations. Each method carries an HTTP
 * verb and route attribute and hands its request object to one shared WebApiClient, awaiting what
 * comes back. The phone-setting reads (mobile payments, usage barrings, SIM and prepaid barrings)
 * fetch PhoneSettingsBaseModel lists and return them as IPhoneSettings lists. Most change calls
 * return nothing, except these: the barrings-provisioning toggles return a bool, and the freeze
 * toggle returns an OrderResultModel. The class keeps no state besides the client, so nothing in
 * it ties the calls to an order.
 */
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Bravinor.A1.SelfCare.Model.Limitations;
using Bravinor.A1.SelfCare.Client.Attributes;
using System.Linq;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Limitations : ILimitations
    {
        /// <summary>
        /// Public field, so code outside the class can read or replace the client after
        /// construction. Every method uses whatever the field holds at call time.
        /// </summary>
        public WebApiClient client;

        public Limitations(WebApiClient client)
        {
            this.client = client;
        }

        [Get("Limitations/MobilePayments")]
        public async Task<List<IPhoneSettings>> GetMobilePayments(RequestBase request)
        {
            // ToList<IPhoneSettings> copies the PhoneSettingsBaseModel items into a new list typed
            // by the interface; this works because IEnumerable is covariant and the base model
            // implements IPhoneSettings. A null result from SendAsync would make ToList throw
            // ArgumentNullException.
            return (await client.SendAsync<List<PhoneSettingsBaseModel>>(request)).ToList<IPhoneSettings>();
        }

        [Get("Limitations/UsageBarrings")]
        public async Task<List<IPhoneSettings>> GetUsageBarrings(RequestBase request)
        {
            // Same conversion as GetMobilePayments; only the route differs.
            return (await client.SendAsync<List<PhoneSettingsBaseModel>>(request)).ToList<IPhoneSettings>();
        }

        [Get("Limitations/Sim")]
        public async Task<List<IPhoneSettings>> GetSimLimitationsAsync(RequestBase request)
        {
            return (await client.SendAsync<List<PhoneSettingsBaseModel>>(request)).ToList<IPhoneSettings>();
        }

        [Get("Limitations/PrepaidBarrings")]
        public async Task<List<IPhoneSettings>> GetPrepaidBarrings(PrepaidRequestBase request)
        {
            // Same conversion again, but this method takes a PrepaidRequestBase instead of a
            // RequestBase.
            return (await client.SendAsync<List<PhoneSettingsBaseModel>>(request)).ToList<IPhoneSettings>();
        }

        /// <summary>
        /// The route template holds an {Id} placeholder, and the ChangePhoneSettingRequest is the
        /// method's only input.
        /// </summary>
        [Post("Limitations/MobilePayments/{Id}")]
        public async Task ChangeMobilePaymentLimitation(ChangePhoneSettingRequest request)
        {
            await client.SendAsync(request);
        }

        [Post("Limitations/UsageBarrings/{Id}")]
        public async Task ChangeUsageBarringLimitation(ChangePhoneSettingRequest request)
        {
            await client.SendAsync(request);
        }

        [Post("Limitations/Sim/{Id}")]
        public async Task ChangeSimLimitationsAsync(ChangePhoneSettingRequest request)
        {
            await client.SendAsync(request);
        }

        /// <summary>
        /// Unlike the other three change methods, this one is tagged Put rather than Post, though
        /// it takes the same ChangePhoneSettingRequest.
        /// </summary>
        [Put("Limitations/PrepaidBarrings/{Id}")]
        public async Task ChangePrepaidBarring(ChangePhoneSettingRequest request)
        {
            await client.SendAsync(request);
        }

        [Get("Limitations/Reconnect")]
        public async Task<EligibilityCheck> ReconnectEligibilityCheckAsync(RequestBase request)
        {
            // GET and POST share the Limitations/Reconnect route. This call reads an
            // EligibilityCheck and passes auth: false, while ReconnectAsync posts a
            // ReconnectRequest with no auth argument.
            return await client.SendAsync<EligibilityCheck>(request, auth: false);
        }

        [Post("Limitations/Reconnect")]
        public async Task ReconnectAsync(ReconnectRequest request)
        {
            await client.SendAsync(request);
        }
        
        [Get("Limitations/GetBarringsProvisioning")]
        public async Task<List<BarringsProvisioningType>> GetBarringsProvisioning(RequestBase request)
        {
            // Returned as deserialized, with no interface conversion, unlike the phone-setting
            // reads above.
            return await client.SendAsync<List<BarringsProvisioningType>>(request);
        }

        [Put("Limitations/ActivateBarringsProvisioning/{Id}")]
        public async Task<bool> ActivateBarringsProvisioning(BarringsProvisioningRequest request)
        {
            // Activate and Deactivate differ only in route. Both pass auth: false and return the
            // bool that SendAsync<bool> yields.
            return await client.SendAsync<bool>(request, auth: false);
        }

        [Put("Limitations/DeactivateBarringsProvisioning/{Id}")]
        public async Task<bool> DeactivateBarringsProvisioning(BarringsProvisioningRequest request)
        {
            return await client.SendAsync<bool>(request, auth: false);
        }

        [Get("Limitations/GetBlockingForCustomer")]
        public async Task<BlockingForCustomerResponse> GetBlockingForCustomerAsync(RequestBase request)
        {
            return await client.SendAsync<BlockingForCustomerResponse>(request);
        }

        [Post("Limitations/AddBlockingsForCustomer")]
        public async Task AddBlockingsForCustomerAsync(BlockingsForCustomerRequest request)
        {
            // Add, Remove and Update all POST the same BlockingsForCustomerRequest type to
            // separate routes and return nothing to the caller.
            await client.SendAsync(request);
        }

        [Post("Limitations/RemoveBlockingsForCustomer")]
        public async Task RemoveBlockingsForCustomerAsync(BlockingsForCustomerRequest request)
        {
            await client.SendAsync(request);
        }

        [Post("Limitations/UpdateBlockingsForCustomer")]
        public async Task UpdateBlockingsForCustomerAsync(BlockingsForCustomerRequest request)
        {
            await client.SendAsync(request);
        }

        [Get("Limitations/Freeze")]
        public async Task<FreezeServiceModel> GetFreezeServiceBlockadeAsync(RequestBase request)
        {
            return await client.SendAsync<FreezeServiceModel>(request, auth: false);
        }

        [Post("Limitations/Freeze")]
        public async Task<OrderResultModel> ToggleFreezeServiceBlockadeAsync(RequestBase request)
        {
            // Shares its route with the GET above. The POST returns an OrderResultModel rather
            // than the FreezeServiceModel that the GET reads.
            return await client.SendAsync<OrderResultModel>(request, auth: false);
        }
    }
}
