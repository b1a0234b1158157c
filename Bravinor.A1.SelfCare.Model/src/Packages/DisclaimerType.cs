namespace Bravinor.A1.SelfCare.Model.Packages
{
    /// <summary>
    /// How the disclaimer of a package or option is shown.
    /// </summary>
    public enum DisclaimerType
    {
        /// <summary>
        /// Shown the usual way.
        /// </summary>
        Default,

        /// <summary>
        /// Not shown.
        /// </summary>
        Hidden,

        /// <summary>
        /// Shown as the EPIC disclaimer.
        /// </summary>
        EPIC
    }
}
