/*
 * Wraps the billing-settings endpoints for bill type, bill cycle, itemized billing and SEPA direct
 * debit (SDD), all through one shared WebApiClient. Settings are read with GET and a plain
 * RequestBase, and each read returns a settings model. Changes go through PUT, POST or DELETE with
 * a dedicated request type, and most of them return an OrderResult. The SDD PDF comes back as a
 * raw Stream rather than a model. No state is kept besides the client from the constructor.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.BillSettings;
using System.IO;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class BillSettings : IBillSettings
    {
        private readonly WebApiClient client;

        public BillSettings(WebApiClient client)
        {
            this.client = client;
        }

        [Get("BillSettings")]
        public async Task<BillSettingsModel> GetBillSettingsAsync(RequestBase request)
        {
            BillSettingsModel response = await client.SendAsync<BillSettingsModel>(request);
            return response;
        }

        [Get("BillSettings/BillType")]
        public async Task<BillTypeModel> GetBillTypeAsync(RequestBase request)
        {
            BillTypeModel response = await client.SendAsync<BillTypeModel>(request);
            return response;
        }

        [Put("BillSettings/BillType")]
        public async Task<OrderResult> PutBillTypeAsync(ChangeBillTypeRequest request)
        {
            OrderResult response = await client.SendAsync<OrderResult>(request);
            return response;
        }

        [Put("BillSettings/BillType/OnlineBillAuto")]
        public async Task<AutoChangeBillTypeResponse> ChangeBillTypeAutomaticallyToOnlineBillAsync()
        {
            // No request object is passed, so nothing caller-specific reaches this call from the
            // method; it uses the parameterless SendAsync overload.
            AutoChangeBillTypeResponse response = await client.SendAsync<AutoChangeBillTypeResponse>();
            return response;
        }

        [Get("BillSettings/BillCycle")]
        public async Task<BillingCycleModel> GetBillCycleAsync(RequestBase request)
        {
            BillingCycleModel response = await client.SendAsync<BillingCycleModel>(request);
            return response;
        }

        [Put("BillSettings/BillCycle")]
        public async Task<OrderResult> PutBillCycleAsync(ChangeBillCycleRequest request)
        {
            OrderResult response = await client.SendAsync<OrderResult>(request);
            return response;
        }

        [Get("BillSettings/BillItemized")]
        public async Task<BillItemizedModel> GetBillItemizedAsync(RequestBase request)
        {
            BillItemizedModel response = await client.SendAsync<BillItemizedModel>(request);
            return response;
        }
        [Put("BillSettings/BillItemized")]
        public async Task<OrderResult> PutBillItemizedAsync(ChangeBillItemizedRequest request)
        {
            OrderResult response = await client.SendAsync<OrderResult>(request);
            return response;
        }
        [Get("BillSettings/SDD")]
        public async Task<SepaSettings> GetSepaAsync(RequestBase request)
        {
            SepaSettings response = await client.SendAsync<SepaSettings>(request);
            return response;
        }

        [Post("BillSettings/ValidateIbanAndGetBic")]
        public async Task<BicResponse> ValidateIbanAndGetBic(ValidateIbanAndGetBicRequest request)
        {
            // The BicResponse is passed back untouched, so acting on the validation result is left
            // to the caller.
            BicResponse response = await client.SendAsync<BicResponse>(request);
            return response;
        }

        /// <summary>
        /// ActivateSepaAsync and UpdateSepaAsync take the same ChangeSepaRequest and differ only in
        /// the verb on their attribute: POST to activate, PUT to update.
        /// </summary>
        [Post("BillSettings/SDD")]
        public async Task<OrderResult> ActivateSepaAsync(ChangeSepaRequest request)
        {
            OrderResult response = await client.SendAsync<OrderResult>(request);
            return response;
        }

        [Delete("BillSettings/SDD")]
        public async Task<OrderResult> DeactivateSepaAsync(DeactivateSepaRequest request)
        {
            // Unlike every other call in this class, this one uses the longer SendAsync overload
            // and passes its own method name, null and two boolean flags explicitly. nameof keeps
            // the passed name in step with the method if it is renamed.
            return await client.SendAsync<OrderResult>(request, nameof(DeactivateSepaAsync), null, false, true);
        }

        [Put("BillSettings/SDD")]
        public async Task<OrderResult> UpdateSepaAsync(ChangeSepaRequest request)
        {
            OrderResult response = await client.SendAsync<OrderResult>(request);
            return response;
        }

        [Get("BillSettings/SDD/{Eid}/Pdf")]
        public async Task<Stream> GetSepaDocumentAsync(GetSepaDocumentRequest request)
        {
            // GetStreamAsync is used instead of SendAsync because the result is a document stream.
            // The Stream is handed back without being read or disposed, so the caller must dispose
            // it.
            Stream response = await client.GetStreamAsync(request);
            return response;
        }
    }
}
