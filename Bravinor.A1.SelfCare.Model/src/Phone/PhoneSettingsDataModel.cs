/*
 * Extends DeviceDataModel with the phone model, image and offers URLs, the binding end date as
 * text, and a nullable cost for ending the binding ahead of time.
 */
namespace Bravinor.A1.SelfCare.Model.Phone
{
    public class PhoneSettingsDataModel : DeviceDataModel
    {
        public string PhoneModel { get; set; }
        public string PhoneImageUrl { get; set; }
        public string BindingEndDate { get; set; }
        public double? BindingAheadOfTimeCost { get; set; }
        public string PhoneOffersUrl { get; set; }
    }
}
