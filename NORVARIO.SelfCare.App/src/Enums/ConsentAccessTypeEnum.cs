namespace NORVARIO.SelfCare.App.Enums
{
    /// <summary>
    /// Ordered from least to most access, values 0 to 2.
    /// </summary>
    public enum ConsentAccessTypeEnum
    {
        NoAccess,
        CanView,
        CanEditAndView,

        /// <summary>
        /// The names the consent pages use for the same three levels.
        /// </summary>
        None = NoAccess,
        ReadOnly = CanView,
        ReadWrite = CanEditAndView
    }
}
