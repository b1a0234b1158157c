namespace NORVARIO.SelfCare.App.Domain.User
{
    /// <summary>
    /// Registration steps; the converter compares against these values.
    /// </summary>
    public enum RegistrationSectionType
    {
        Form,
        SmsCode,
        PukCode
    }
}
