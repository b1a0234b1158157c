/*
 * One promotion characteristic as a code, name and value, all strings.
 */
namespace Bravinor.A1.SelfCare.Model.Campaigns
{
    public class CombineAndSavePromotionInfoCharacteristics
    {
        public string characteristicCode { get; set; }
        public string characteristicName { get; set; }
        public string characteristicValue { get; set; }
    }
}
