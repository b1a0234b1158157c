/*
 * One Combine and Save member entry: two search values kept as strings and a list of promotion
 * characteristics.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Campaigns
{
    public class CombineAndSaveInformation
    {
        public string SearchOtherGroupMembers { get; set; }
        public string SearchGroupEligibleSubscribers { get; set; }
        public List<CombineAndSavePromotionInfoCharacteristics> CombineAndSavePromotionInfo { get; set; }
    }
}
