/*
 * Declares the asynchronous device operations: reading and changing a device's settings, listing
 * manufacturers, and listing device models and device insurances for a given request.
 */
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Phone;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IDevice
    {
        Task<PhoneSettingsDataModel> GetDeviceAsync(RequestBase request);
        Task PutDeviceAsync(ChangeDeviceRequest request);
        Task<List<string>> GetDeviceManufacturersAsync();
        Task<List<DeviceDataModel>> GetDeviceModelsAsync(DeviceDataRequest request);
        Task<List<DeviceInsurance>> GetDeviceInsurancesAsync(DeviceInsurancesRequest request);
    }
}
