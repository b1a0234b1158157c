/*
 * Identifies a device by Username, DeviceId and DeviceName, alongside the shared RequestBase
 * fields.
 */
namespace Bravinor.A1.SelfCare.Model.Options
{
    public class MobiaTvDeviceData : RequestBase
    {
        public string Username { get; set; }
        public string DeviceId { get; set; }
        public string DeviceName { get; set; }
    }
}
