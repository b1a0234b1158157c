namespace NORVARIO.SelfCare.App.Enums
{
    /// <summary>
    /// Ordered from least to most access, values 0 to 2.
    /// </summary>
    public enum ConsentAccessTypeEnum
    {
        NoAccess,
        CanView,
        CanEditAndView
    }
}
