namespace NORVARIO.SelfCare.App.Domain.User
{
    /// <summary>
    /// Registration steps; the converter compares against these values.
    /// </summary>
    public enum RegistrationSectionType
    {
        Form,
        SmsCode,
        PukCode,

        /// <summary>
        /// The mobile number is entered on the form.
        /// </summary>
        MobileNumber = Form
    }
}
