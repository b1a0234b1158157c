/*
 * Shared base for the postpaid, line and prepaid package models: group id, change message,
 * free-unit texts, reference text, sort index and TV flags.
 */
namespace Bravinor.A1.SelfCare.Model.Packages
{
    /// <summary>
    /// SerializableAttribute is not inherited, so each derived package model repeats it.
    /// </summary>
    [System.Serializable]
    public class PackageBaseModel : PackageAndOptionBaseModel
    {
        public string PackageGroupId { get; set; }
        public string NotificationMessageAfterChange { get; set; }

        public string TariffFreeMinutes { get; set; }
        public string TariffFreeMessages { get; set; }
        public string TariffFreeData { get; set; }
        public string TariffFreeDataSlo { get; set; }
        public string ReferenceDesc { get; set; }
        public string SortIndex { get; set; }
        public bool UsesOptionsForTvSets { get; set; }
        public bool UsesXploreTvOptions { get; set; }
        /// <summary>
        /// Defaults to true, while the other two bool flags default to false.
        /// </summary>
        public bool CanCustomizeTVSchema { get; set; } = true;
    }
}
