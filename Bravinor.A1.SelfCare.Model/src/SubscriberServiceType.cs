namespace Bravinor.A1.SelfCare.Model
{
    /// <summary>
    /// Kind of service a subscriber line carries. Several names are used for the same kind; they
    /// share its value.
    /// </summary>
    public enum SubscriberServiceType
    {
        /// <summary>
        /// A mobile line (the default).
        /// </summary>
        Mobile,

        /// <summary>
        /// A fixed line.
        /// </summary>
        Fixed,

        /// <summary>
        /// A TV service.
        /// </summary>
        Tv,

        /// <summary>
        /// A prepaid line.
        /// </summary>
        Prepaid,

        /// <summary>
        /// Same as Mobile.
        /// </summary>
        MOBILE = Mobile,

        /// <summary>
        /// Same as Mobile.
        /// </summary>
        MobileNumber = Mobile,

        /// <summary>
        /// Same as Mobile.
        /// </summary>
        MobileTelephony = Mobile,

        /// <summary>
        /// A postpaid mobile line; same as Mobile.
        /// </summary>
        Postpaid = Mobile,

        /// <summary>
        /// Same as Fixed.
        /// </summary>
        FixedLine = Fixed,

        /// <summary>
        /// Same as Fixed.
        /// </summary>
        Landline = Fixed,

        /// <summary>
        /// Same as Tv.
        /// </summary>
        TV = Tv,

        /// <summary>
        /// Same as Tv.
        /// </summary>
        Television = Tv,

        /// <summary>
        /// Same as Tv.
        /// </summary>
        TvService = Tv,

        /// <summary>
        /// Same as Tv.
        /// </summary>
        TvSubscription = Tv,

        /// <summary>
        /// Same as Tv.
        /// </summary>
        IPTV = Tv,

        /// <summary>
        /// A set-top box; same as Tv.
        /// </summary>
        Stb = Tv
    }
}
