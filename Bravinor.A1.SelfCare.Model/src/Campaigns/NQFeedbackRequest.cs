/*
 * Network quality feedback from a customer: whether they are satisfied, an optional reason, a
 * comment, location as address or coordinates, contact number, whether they want a reply, and cell
 * and device data. ToString builds a single log line from every field, and MapReasonToSloText
 * turns the reason into fixed Slovenian text.
 */
using Bravinor.A1.SelfCare.Model.Common;

namespace Bravinor.A1.SelfCare.Model.Campaigns
{
    public class NQFeedbackRequest
    {
        public const string CampaignNotActive = "NQCampaignNotActive";

        public bool IsCustomerSatisfied { get; set; }
        public UnsatisfiedFeedbackReason? Reason { get; set; }
        public string Comment { get; set; }
        public string Address { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public string ContactNumber { get; set; }
        public bool CustomerRequiresFeedback { get; set; }
        public string CellInfo { get; set; }
        public string CellLocation { get; set; }
        public string DeviceData { get; set; }

        public override string ToString()
        {
            // The class declares no base type, so base.ToString() is the object default and yields
            // the type name; a null Reason, Latitude or Longitude formats as empty text.
            return string.Format("{0} IsCustomerSatisfied:{1}, Reason:{2}, Comment:{3}, Address:{4}, Latitude:{5}, Longitute:{6}, ContantNumber:{7}, CustomerRequiresFeedback:{8}, CellInfo:{9}, CellLocation:{10}, DeviceData:{11}", base.ToString(), IsCustomerSatisfied, Reason, Comment, Address, Latitude, Longitude, ContactNumber, CustomerRequiresFeedback, CellInfo, CellLocation, DeviceData);
        }

        public string MapReasonToSloText()
        {
            // A null Reason and any enum value not listed here both fall to the default case,
            // which returns the same text as Other.
            switch (Reason)
            {
                case UnsatisfiedFeedbackReason.LosingLteSignal:
                    return "Izgubljam LTE signal.";
                case UnsatisfiedFeedbackReason.NoLte:
                    return "4G/LTE omrežje ni na voljo (samo 3G omrežje).";
                case UnsatisfiedFeedbackReason.SlowDataTransfer:
                    return "Počasen prenos podatkov.";
                case UnsatisfiedFeedbackReason.BadQualityOfVideo:
                    return "Slaba kvaliteta video vsebin.";
                case UnsatisfiedFeedbackReason.NoSignalInside:
                    return "Nimam signala v notranjosti prostora.";
                case UnsatisfiedFeedbackReason.Other:
                    return "Drugo.";
                default:
                    return "Drugo.";
            }
        }
    }
}
