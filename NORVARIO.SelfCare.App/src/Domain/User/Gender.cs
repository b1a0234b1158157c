namespace NORVARIO.SelfCare.App.Domain.User
{
    /// <summary>
    /// Gender by its index in the registration form's radio group; 1 is registered as "F", any
    /// other value as "M".
    /// </summary>
    public enum Gender
    {
        Male = 0,
        Female = 1
    }
}
