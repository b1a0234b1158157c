namespace NORVARIO.SelfCare.App.Domain.User
{
    /// <summary>
    /// The two choices on the registration start page, by their index in its radio group.
    /// </summary>
    public enum MobileOrFixed
    {
        MobileNumber = 0,
        FixedPhoneNumber = 1
    }
}
