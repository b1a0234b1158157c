/*
 * Holds phone-book publishing and data-use choices for a number. It also has flags for whether
 * changes are possible, whether email can be changed and whether the number is business, plus a
 * disclaimer text.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class NumberSecrecySettingsData
    {
        /// <summary>
        /// The false assignments match the bool defaults. The real effect is that AcademicTitle and
        /// ScientificTitle start as empty strings instead of null. Disclaimer, PublishCompanyId,
        /// EmailChangePossible, IsChangePossible and IsBusiness are left at their defaults.
        /// </summary>
        public NumberSecrecySettingsData()
        {
            PhoneBookPostingActive = false;
            PublishEmail = false;
            PublishTaxNumber = false;
            PublishAcademicTitle = false;
            AcademicTitle = string.Empty;
            PublishScientificTitle = false;
            ScientificTitle = string.Empty;
            AllowCommercialPurposes = false;
            AllowResearchPurposes = false;
        }
        public bool IsChangePossible { get; set; }

        public string Disclaimer { get; set; }

        public bool PhoneBookPostingActive { get; set; }

        public bool PublishEmail { get; set; }

        public bool PublishTaxNumber { get; set; }

        public bool PublishAcademicTitle { get; set; }

        public string AcademicTitle { get; set; }

        public bool PublishScientificTitle { get; set; }

        public string ScientificTitle { get; set; }

        public bool AllowCommercialPurposes { get; set; }

        public bool AllowResearchPurposes { get; set; }

        public bool PublishCompanyId { get; set; }

        public bool EmailChangePossible { get; set; }

        public bool IsBusiness { get; set; }

    }
}
