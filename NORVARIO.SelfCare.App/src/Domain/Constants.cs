
/*
 * Gathers shared constant values: string names, some paired with day or hour spans; option and
 * channel-set identifiers; an error code; a package group name; a notification request code; and
 * placeholder tokens with the text that replaces them in order-impact messages.
 */
namespace NORVARIO.SelfCare.App.Domain
{
    public class Constants
    {
        public const string EmailVerificationClickedDate = "EmailVerificationClickedDate";

        /// <summary>
        /// Spans differ in unit: this one, EbillInfoBoxDaySpan and ZppInfoboxSpan stand beside
        /// day-based names, and PlaceOfBirthHourSpan is named in hours.
        /// </summary>
        public const int EmailVerificationDaySpan = 3;

        public const string GangInfoBoxDisplayed = "GangInfoBoxDisplayed";

        public const string TnpsInfoBoxDisplayedDate = "TnpsInfoBoxDisplayedDate";

        public const string PlaceOfBirthClickedDate = "PlaceOfBirthClickedDate";

        public const int PlaceOfBirthHourSpan = 24;

        public const string GdprPopupDisplayedDate = "GdprPopupDisplayedDate";

        public const string EBillInfoBoxDisplayedDate = "EBillInfoBoxDisplayedDate";

        public const int EbillInfoBoxDaySpan = 30;

        public const string A1GuardOptionId = "O3162";

        public const string HboGoOptionId = "O3261";

        public const string HboPremiumChannelSetId = "O3249";

        public const string HboPremiumPromotionChannelSetId = "O3263";

        public const string AppPrizeContestConsent = "AppPrizeContestConsent";
        /// <summary>
        /// Each placeholder token pairs with the replacement constant just below it: #linkInfo#
        /// with OrderImpactInfoReplacement, and #linkContract# with OrderImpactContractReplacement.
        /// </summary>
        public const string OrderImpactInfoPlaceholder = "#linkInfo#";
        public const string OrderImpactInfoReplacement = "Predhodne informacije";
        public const string OrderImpactContractPlaceholder = "#linkContract#";
        public const string OrderImpactContractReplacement = "Povzetek pogodbe";
        public const string ZppInfoboxClosedDate = "ZppInfoboxClosedDate";
        public const int ZppInfoboxSpan = 1;

        public const string TribeProfileAlreadyExistsErrorCode = "MAX115";

        public const string PackageGroupFastMile = "KOMBO_FM";

        public const int PushNotificationFirebaseKeyResendAfterDays = 0;

        /// <summary>
        /// Request code of the notification permission request (Android 13 and later).
        /// </summary>
        public const int Request_Post_Notifications = 1001;
    
    }
}
