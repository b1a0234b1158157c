/*
 * Wraps the device routes of the web API: reading and changing the device record and looking up
 * manufacturers, models and insurances. Each method passes its request to the shared WebApiClient
 * and awaits the typed result, so failures reach the caller as exceptions from the awaited task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Phone;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Device : IDevice
    {
        readonly WebApiClient client;

        public Device(WebApiClient client)
        {
            this.client = client;
        }

        [Get("Device")]
        public async Task<PhoneSettingsDataModel> GetDeviceAsync(RequestBase request)
        {
            return await client.SendAsync<PhoneSettingsDataModel>(request);
        }

        /// <summary>
        /// The Put returns no value, so the caller sees only completion or an exception.
        /// </summary>
        [Put("Device")]
        public async Task PutDeviceAsync(ChangeDeviceRequest request)
        {
            await client.SendAsync(request);
        }

        /// <summary>
        /// No request object is sent, so nothing from the caller shapes this call beyond the route.
        /// </summary>
        [Get("Device/manufacturers")]
        public async Task<List<string>> GetDeviceManufacturersAsync()
        {
            return await client.SendAsync<List<string>>();
        }

        [Get("Device/models")]
        public async Task<List<DeviceDataModel>> GetDeviceModelsAsync(DeviceDataRequest request)
        {
            return await client.SendAsync<List<DeviceDataModel>>(request);
        }

        [Get("Device/insurances")]
        public async Task<List<DeviceInsurance>> GetDeviceInsurancesAsync(DeviceInsurancesRequest request)
        {
            return await client.SendAsync<List<DeviceInsurance>>(request);
        }
    }
}
