/*
 * Extends OptionModel with a TV channel set's data: channels, points, state flags, lists of
 * related set and package ids, a rank and upgrade suggestion texts. The nested TvSetChannelModel
 * describes one channel, and UnfilteredChannelData holds a list of them.
 */
using System;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class TvProgramSetsOptionModel : OptionModel
    {
        /// <summary>
        /// Starts as an empty list, unlike every other list property here, which stays null until
        /// assigned.
        /// </summary>
        public List<TvProgramSetsOptionModel.TvSetChannelModel> UnfilteredChannelData { get; set; } = new List<TvProgramSetsOptionModel.TvSetChannelModel>();
        /// <summary>
        /// Maps integer keys to strings; null until assigned.
        /// </summary>
        public Dictionary<int, string> Channels { get; set; }
        public string packageId { get; set; }
        public int TvChannelSetPoints { get; set; }
        public bool IsMixChannelSet { get; set; }
        public bool IsLocked { get; set; }
        public bool IsVirtual { get; set; }
        public List<string> IncompatibleSetIds { get; set; }
        public List<string> HdOnlyPackages { get; set; }
        public int FavRank { get; set; }
        public List<string> DisabledSetIds { get; set; }
        public List<string> SuggestUpgradeFrom { get; set; }
        public string SuggestUpgradeTo { get; set; }
        public string SuggestUpgradeTitle { get; set; }
        public string SuggestUpgradeMessage { get; set; }
        public List<string> LockItemForPackages { get; set; }
        public List<string> FreeItemForPackages { get; set; }
        public List<string> AssignedToTvOptionIds { get; set; }
        public bool IsDefaultSet { get; set; }

        /// <summary>
        /// One channel entry: integer Id, names, a single-character Type and an integer
        /// HdReference.
        /// </summary>
        public class TvSetChannelModel
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public char Type { get; set; }
            public string NameSd { get; set; }
            public int HdReference { get; set; }
        }
    }
}
