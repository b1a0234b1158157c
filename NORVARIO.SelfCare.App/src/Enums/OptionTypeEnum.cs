namespace NORVARIO.SelfCare.App.Enums
{
    /// <summary>
    /// The enum serves us to identify on which screen the popup will be shown
    /// </summary>
    public enum OptionTypeEnum
    {
        /// <summary>
        /// Numbering starts at 1, so default(OptionTypeEnum) is 0 and matches no member.
        /// </summary>
        MessageOption = 1,
        CallOption = 2,
        Data = 3,
        RoamingOption = 4,
        PublicAdministrationOption = 5,
        OtherOption = 6,
        TvThemeOption = 7,
        ThematicPackagesOption = 8,
        TvExclusiveOption = 9,
        TvOtherOption = 10,
        TvVodOption = 11,
        InternetSpeed = 12,
        /// <summary>
        /// Numbers are explicit; adding a member needs its own new number.
        /// </summary>
        MobiaTv = 13,
        SimplOptions = 14,
        PrepaidBundle = 15,
        A1Play = 16,
        A1PlayPrepaid = 17,
        TvOtherOptionsFixCustom = 18
    }
}
