/*
 * Defines the tribe error codes as string constants and translates domain error codes, passed as
 * numeric strings, into them. Each constant's value is its own name, so comparing against the
 * constant or its literal text gives the same result. ConvertFromDomain performs the translation
 * and falls back to UnknownError for anything it does not recognise.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class TribesErrorCodes
    {
        /// <summary>
        /// nameof makes each value equal its identifier, so SubscriberNotActive holds
        /// "SubscriberNotActive". Renaming a constant therefore changes the string handed to
        /// callers.
        /// </summary>
        public const string SubscriberNotActive = nameof(SubscriberNotActive);
        public const string SubscriberTypeNotEligible = nameof(SubscriberTypeNotEligible);
        public const string ProfileForSubscriberDoesNotExist = nameof(ProfileForSubscriberDoesNotExist);
        public const string ProfileForSubscriberAlreadyExists = nameof(ProfileForSubscriberAlreadyExists);
        public const string ProfileForSubscriberExistsButIsNotTribeMember = nameof(ProfileForSubscriberExistsButIsNotTribeMember);
        public const string SubscriberAlreadyTribeMember = nameof(SubscriberAlreadyTribeMember);
        public const string SubscriberHasPendingReqInvToGivenTribe = nameof(SubscriberHasPendingReqInvToGivenTribe);
        public const string SubscriberNotHavePendingRequestForGivenTribeId = nameof(SubscriberNotHavePendingRequestForGivenTribeId);
        public const string SubscriberNotHavePendingInvitationForGivenTribeId = nameof(SubscriberNotHavePendingInvitationForGivenTribeId);
        public const string SubscriberNotHaveActiveProfile = nameof(SubscriberNotHaveActiveProfile);
        public const string SubscriberIdAndProfileIdDoNotMatch = nameof(SubscriberIdAndProfileIdDoNotMatch);
        public const string PricePlanNotEligible = nameof(PricePlanNotEligible);
        public const string SubscriberIdNotMemberOfGivenTribe = nameof(SubscriberIdNotMemberOfGivenTribe);
        /// <summary>
        /// Written as a literal rather than with nameof, but the text matches the identifier, so it
        /// behaves like the others. If either one is renamed, the two must be changed together.
        /// </summary>
        public const string MinimumMembershipPeriodNotReached = "MinimumMembershipPeriodNotReached";
        public const string NoFreeSlotsInTribe = nameof(NoFreeSlotsInTribe);
        public const string MinimumProfileChangePeriodNotReached = nameof(MinimumProfileChangePeriodNotReached);
        public const string ProfileNickNameTooLong = nameof(ProfileNickNameTooLong);
        public const string TribeNameTooLong = nameof(TribeNameTooLong);
        public const string TribeDescriptionTooLong = nameof(TribeDescriptionTooLong);
        public const string MinimumTribeChangePeriodNotReached = nameof(MinimumTribeChangePeriodNotReached);
        public const string TribeIdIsNotValid = nameof(TribeIdIsNotValid);
        public const string TribeIdIsNotActive = nameof(TribeIdIsNotActive);
        public const string EligibilityActionNotValid = nameof(EligibilityActionNotValid);
        public const string TribeTypeIdNotValid = nameof(TribeTypeIdNotValid);
        public const string AvatarIdNotValid = nameof(AvatarIdNotValid);
        /// <summary>
        /// A literal like MinimumMembershipPeriodNotReached, equal to its identifier, so it must
        /// likewise be kept in step with the name.
        /// </summary>
        public const string AvatarTypeNotValid = "AvatarTypeNotValid";
        public const string AvatarImageNotValid = nameof(AvatarImageNotValid);
        public const string AvatarTypeTribeIdProfileIdCombinationInvalid = nameof(AvatarTypeTribeIdProfileIdCombinationInvalid);
        /// <summary>
        /// Result of ConvertFromDomain for every code that has no case of its own.
        /// </summary>
        public const string UnknownError = nameof(UnknownError);

        /// <summary>
        /// Maps a domain code to one of the constants above by exact, case-sensitive string match.
        /// For example, "180" gives NoFreeSlotsInTribe. Codes are compared as text, so "0180" or "
        /// 180" fall through to UnknownError, as do null and any number not listed.
        /// </summary>
        public static string ConvertFromDomain(string domainErrorCode)
        {
            switch (domainErrorCode)
            {
                // The listed codes are not contiguous. A value lying between two cases, such as
                // "101", has no mapping and becomes UnknownError.
                case "100":
                    return SubscriberNotActive;
                case "105":
                    return SubscriberTypeNotEligible;
                case "110":
                    return ProfileForSubscriberDoesNotExist;
                case "115":
                    return ProfileForSubscriberAlreadyExists;
                case "120":
                    return ProfileForSubscriberExistsButIsNotTribeMember;
                case "130":
                    return SubscriberAlreadyTribeMember;
                case "135":
                    return SubscriberHasPendingReqInvToGivenTribe;
                case "136":
                    return SubscriberNotHavePendingRequestForGivenTribeId;
                case "137":
                    return SubscriberNotHavePendingInvitationForGivenTribeId;
                case "140":
                    return SubscriberNotHaveActiveProfile;
                case "145":
                    return SubscriberIdAndProfileIdDoNotMatch;
                case "150":
                    return PricePlanNotEligible;
                case "160":
                    return SubscriberIdNotMemberOfGivenTribe;
                case "170":
                    return MinimumMembershipPeriodNotReached;
                case "180":
                    return NoFreeSlotsInTribe;
                case "190":
                    return MinimumProfileChangePeriodNotReached;
                case "200":
                    return ProfileNickNameTooLong;
                case "210":
                    return TribeNameTooLong;
                case "220":
                    return TribeDescriptionTooLong;
                case "230":
                    return MinimumTribeChangePeriodNotReached;
                case "300":
                    return TribeIdIsNotValid;
                case "310":
                    return TribeIdIsNotActive;
                case "900":
                    return EligibilityActionNotValid;
                case "910":
                    return TribeTypeIdNotValid;
                case "920":
                    return AvatarIdNotValid;
                case "930":
                    return AvatarTypeNotValid;
                case "940":
                    return AvatarImageNotValid;
                case "950":
                    return AvatarTypeTribeIdProfileIdCombinationInvalid;
                // Unlisted codes, the empty string and null all end up here, so the method never
                // returns null.
                default:
                    return UnknownError;
            }
        }
    }
}
