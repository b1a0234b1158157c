/*
 * Describes one device by its numeric Id, Manufacturer, Model and image file name;
 * PhoneSettingsDataModel builds on it.
 */
namespace Bravinor.A1.SelfCare.Model.Phone
{
    public class DeviceDataModel
    {
        public int Id { get; set; }
        public string Manufacturer { get; set; }
        public string ImageFileName { get; set; }
        public string Model { get; set; }
    }
}
