/*
 * Carries three text fields describing the cell, its location and the device.
 */
namespace NORVARIO.SelfCare.App.Domain.Devices
{
    public class DeviceDataInfo
    {
        public string CellInfo { get; set; }
        public string CellLocation { get; set; }
        public string DeviceInfo { get; set; }
    }
}
